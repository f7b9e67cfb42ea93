// Stand-in for the device host's object that CalnoRixCommon reaches as System.Runtime.Hosting.Runtime.HostingObject
// (the device program's host, which takes "?..." commands). It keeps the settings commands give in memory:
// "?<AREA>_SET<NAME> <value>" (or "?SET<NAME><value>"; NAME is upper-case letters and '_') stores value under
// AREA_NAME, and "?<AREA>_GET<NAME>" makes ReturnValue the value stored under AREA_NAME ("" when none). ControlSettingauthentication is an authentication
// with the host and always refuses here.
using System.Collections.Generic;

namespace System.Runtime.Hosting
{
    /// <summary>Commands to the device host.</summary>
    public interface IHostSys
    {
        void SendCommand(string command);
        /// <summary>The host's answer to the last query.</summary>
        string ReturnValue { get; }
        /// <summary>Asks the host whether the setting (here the date and time) may be changed.</summary>
        bool ControlSettingauthentication(DateTime value);
    }

    /// <summary>The device host of this program.</summary>
    public static class Runtime
    {
        public static readonly object HostingObject = new HostSys();

        private sealed class HostSys : IHostSys
        {
            private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();

            public string ReturnValue { get; private set; } = "";

            public void SendCommand(string command)
            {
                string text = command.TrimStart('?');
                foreach (string verb in new[] { "SET", "GET" })
                {
                    int at = text.IndexOf(verb, StringComparison.Ordinal);
                    if (at < 0) continue;
                    string area = text.Substring(0, at);
                    string rest = text.Substring(at + verb.Length);
                    if (verb == "GET")
                    {
                        string value;
                        ReturnValue = m_Settings.TryGetValue(area + rest.Trim(), out value) ? value : "";
                        return;
                    }
                    // The name runs up to the first character that is not an upper-case letter or '_'.
                    int split = 0;
                    while (split < rest.Length && (char.IsUpper(rest[split]) || rest[split] == '_')) split++;
                    m_Settings[area + rest.Substring(0, split)] = rest.Substring(split).Trim();
                    return;
                }
            }

            public bool ControlSettingauthentication(DateTime value)
            {
                return false;
            }
        }
    }
}
