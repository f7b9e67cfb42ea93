/*
 * Holds settings for a USB wireless adapter. The chosen adapter type and the address, mask,
 * gateway, DNS and WINS values are kept in private fields through write-only properties, and
 * DHCPEnable is reduced to 0 or 1. The strings are stored as given with no format check, and each
 * starts as an empty string.
 */
using System;
using System.Runtime.Hosting;
using System.Windows.Forms;


namespace CalnoRix
{
    public class CWUSBIPSetting
    {
        private string _DeviceIP = "";
        private string _SubNetMask = "";
        private string _GateWay = "";
        private string _PrimaryDNS = "";
        private string _SecondaryDNS = "";

        private string _PrimaryWINS = "";
        private string _SecondaryWINS = "";

        /// <summary>
        /// ADAPTER1 is used until USBWirelessType is assigned.
        /// </summary>
        private USBWirelessAdapterType _USBWirelessType = USBWirelessAdapterType.ADAPTER1;
        /// <summary>
        /// -1 means DHCPEnable has never been assigned; after any assignment it holds 0 or 1.
        /// </summary>
        int _DHCPEnable = -1;
        ///////////////////////////////////////////////////////////////////////////   
        public CWUSBIPSetting()
        {
        }
        ///////////////////////////////////////////////////////////////////////////   
        public USBWirelessAdapterType USBWirelessType
        {
            // Stored without a range check, so any enum value, named or not, is accepted.
            set { _USBWirelessType = value; }
        }
        public int DHCPEnable
        {
            set
            {
                // Positive values enable DHCP, so 2 stores 1; zero and negative values store 0.
                if (value >= 1)
                {
                    _DHCPEnable = 1;
                }
                else
                {
                    _DHCPEnable = 0;
                }
            }
        }
        ///////////////////////////////////////////////////////////////////////////   
        public string DeviceIP
        {
            // The last assignment wins, and a null string is stored as null in place of the empty
            // default.
            set { _DeviceIP = value; }
        }

        public string SubNetMask
        {
            set { _SubNetMask = value; }
        }
        public string GateWay
        {
            set { _GateWay = value; }
        }
        public string PrimaryDNS
        {
            set { _PrimaryDNS = value; }
        }

        public string SecondaryDNS
        {
            set { _SecondaryDNS = value; }
        }
        public string PrimaryWINS
        {
            set { _PrimaryWINS = value; }
        }
        public string SecondaryWINS
        {
            set { _SecondaryWINS = value; }
        }
        ///////////////////////////////////////////////////////////////////////////   
        public void Save()
        {
        }
        ///////////////////////////////////////////////////////////////////////////   
        public void SetApply()
        {
        }
        /////////////////////////////////////////////////////////////////////////   
        public void SetUSBWirelessLANConfig(USBWirelessAdapterType Type, string SSID, string Passwd)
        {
          
        }
        public void SetUSBWirelessLANConfig(USBWirelessAdapterType Type, string SSID)
        {
          
        }
    }
}
