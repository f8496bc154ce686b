// Machine identity for the registration code.
using System;
using System.IO;
using System.Management;

namespace BaseClass.Class
{
    public class HardwareInfo
    {
        /// <summary>This machine's id: the system disk's serial under Windows, the machine id elsewhere;
        /// "" when none can be read.</summary>
        public string GetHDid()
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    foreach (string f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                        if (File.Exists(f)) return File.ReadAllText(f).Trim().ToUpper();
                    return "";
                }
                using (ManagementObjectSearcher s = new ManagementObjectSearcher("select SerialNumber from Win32_PhysicalMedia"))
                    foreach (ManagementObject o in s.Get())
                    {
                        string v = Convert.ToString(o["SerialNumber"]).Trim();
                        if (v.Length > 0) return v;
                    }
            }
            catch (Exception) { }
            return "";
        }
    }
}
