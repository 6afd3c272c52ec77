// Stand-in for System.Management (WMI). WMI is a Windows service, and Mono's own System.Management
// throws NotImplementedException, so with MONO_PATH naming this assembly's folder Mono loads it instead.
// It plays the machine's hardware from a plain text file, named by the environment variable
// WMI_STANDIN_FILE, with one line a value: Class.Property=value (e.g. Win32_BIOS.SerialNumber=ABC123).
// A query "SELECT ... FROM Class" gives one instance when the file names Class, and none otherwise;
// a property that the file lacks reads as null. Only the members that HardwareDetails calls are here.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            string wmiClass = queryString.Substring(queryString.ToUpperInvariant().LastIndexOf(" FROM ") + 6).Trim();
            Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            string path = Environment.GetEnvironmentVariable("WMI_STANDIN_FILE");
            bool found = false;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int dot = line.IndexOf('.');
                    int equals = line.IndexOf('=');
                    if (dot > 0 && equals > dot && string.Equals(line.Substring(0, dot).Trim(), wmiClass, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        properties[line.Substring(dot + 1, equals - dot - 1).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
            }
            List<ManagementBaseObject> instances = new List<ManagementBaseObject>();
            if (found)
                instances.Add(new ManagementObject(properties));
            return new ManagementObjectCollection(instances);
        }
    }

    public class ManagementObjectCollection
    {
        private readonly List<ManagementBaseObject> instances;

        internal ManagementObjectCollection(List<ManagementBaseObject> instances)
        {
            this.instances = instances;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(instances);
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            private readonly List<ManagementBaseObject> instances;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> instances)
            {
                this.instances = instances;
            }

            public ManagementBaseObject Current
            {
                get { return instances[index]; }
            }

            public bool MoveNext()
            {
                return ++index < instances.Count;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties)
        {
        }
    }
}
