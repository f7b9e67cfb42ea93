using System.Xml;

namespace CalnoRix
{
    public partial class CIPSetting
    {
        /// <summary>The file the settings are saved to by RegistryAllSave.</summary>
        public string RegistryPath { set; private get; }

        /// <summary>Saves every address setting, in XML, to RegistryPath.</summary>
        public void RegistryAllSave()
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(RegistryPath, settings))
            {
                writer.WriteStartElement("CIPSetting");
                writer.WriteElementString("DHCPEnable", _DHCPEnable.ToString());
                writer.WriteElementString("DeviceIP", _DeviceIP);
                writer.WriteElementString("SubNetMask", _SubNetMask);
                writer.WriteElementString("GateWay", _GateWay);
                writer.WriteElementString("PrimaryDNS", _PrimaryDNS);
                writer.WriteElementString("SecondaryDNS", _SecondaryDNS);
                writer.WriteElementString("PrimaryWINS", _PrimaryWINS);
                writer.WriteElementString("SecondaryWINS", _SecondaryWINS);
                writer.WriteEndElement();
            }
        }
    }
}
