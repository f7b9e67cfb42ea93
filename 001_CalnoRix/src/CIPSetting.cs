/*
 * Collects wired network settings through write-only properties. Each address, mask, DNS and WINS
 * value is stored as given in a private string field that starts empty, and DHCPEnable is reduced
 * to 0 or 1. No string is checked for format.
 */
using System.Runtime.Hosting;
using System.Windows.Forms;


namespace CalnoRix
{
    public partial class CIPSetting
    {
        private string _DeviceIP = "";
        private string _SubNetMask = "";
        private string _GateWay = "";
        private string _PrimaryDNS = "";
        private string _SecondaryDNS = "";

        private string _PrimaryWINS = "";
        private string _SecondaryWINS = "";

        /// <summary>
        /// -1 means DHCPEnable has never been assigned; any assignment replaces it with 0 or 1.
        /// </summary>
        int _DHCPEnable = -1;
        ///////////////////////////////////////////////////////////////////////////
        public CIPSetting(int i)
        {
        }
        ///////////////////////////////////////////////////////////////////////////
        public int DHCPEnable
        {
            set
            {
                // Any positive value enables DHCP: 5 becomes 1, while 0 and every negative number,
                // such as -3, become 0.
                if (value >= 1)
                    _DHCPEnable = 1;
                else
                    _DHCPEnable = 0;
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        public string DeviceIP
        {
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
    }
}
