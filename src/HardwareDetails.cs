using System;
using System.Management;

namespace ARCOSClientManagerActiveX
{
    public class HardwareDetails
    {
        public string GetProcessorID()
        {
            return GetFirstValue("Win32_Processor", "ProcessorId");
        }

        public string GetBIOSSerialID()
        {
            return GetFirstValue("Win32_BIOS", "SerialNumber");
        }

        private string GetFirstValue(string wmiClass, string property)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass);
            foreach (ManagementObject instance in searcher.Get())
            {
                object value = instance[property];
                return value == null ? "" : value.ToString();
            }
            return "";
        }
    }
}
