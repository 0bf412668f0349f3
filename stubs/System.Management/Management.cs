// Stand-in for the framework's System.Management (WMI), which is a Windows service: Mono's
// System.Management throws NotImplementedException for every query. It holds only the members
// that src/Core calls and answers the two WQL forms that the code sends from a small repository
// in memory, filled from this machine (Win32_OperatingSystem, Win32_Processor).

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : Component
    {
        private static readonly Dictionary<String, ManagementBaseObject> sInstances = ReadThisMachine();

        private readonly String mQueryString;

        public ManagementObjectSearcher(String queryString)
        {
            mQueryString = queryString;
        }

        /// <summary>
        /// Sets the one instance of a class, or takes the class away when properties is null.
        /// </summary>
        public static void SetInstance(String className, IDictionary<String, object> properties)
        {
            lock (sInstances)
            {
                if (properties == null)
                    sInstances.Remove(className);
                else
                    sInstances[className] = new ManagementBaseObject(new Dictionary<String, object>(properties));
            }
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            Match classQuery = Regex.Match(mQueryString, "^SELECT \\* FROM meta_class WHERE __CLASS = \"((?:[^\"\\\\]|\\\\.)*)\"$", RegexOptions.IgnoreCase);
            // Both a star and a single property name return the stored object with all its
            // properties, and only one object per class, unlike WMI, which returns one object per
            // instance holding just the selected properties.
            Match instanceQuery = Regex.Match(mQueryString, "^SELECT (\\*|\\w+) FROM (\\w+)$", RegexOptions.IgnoreCase);
            lock (sInstances)
            {
                if (classQuery.Success)
                {
                    String className = Regex.Replace(classQuery.Groups[1].Value, "\\\\(.)", "$1");
                    if (sInstances.ContainsKey(className))
                        result.Add(new ManagementBaseObject(new Dictionary<String, object> { { "__CLASS", className } }));
                }
                else if (instanceQuery.Success)
                {
                    ManagementBaseObject instance;
                    if (!sInstances.TryGetValue(instanceQuery.Groups[2].Value, out instance))
                        throw new InvalidOperationException("Invalid class: " + instanceQuery.Groups[2].Value);
                    result.Add(instance);
                }
                else
                    throw new InvalidOperationException("Invalid query: " + mQueryString);
            }
            return new ManagementObjectCollection(result);
        }

        private static Dictionary<String, ManagementBaseObject> ReadThisMachine()
        {
            Dictionary<String, ManagementBaseObject> instances = new Dictionary<String, ManagementBaseObject>(StringComparer.OrdinalIgnoreCase);
            instances["Win32_Processor"] = new ManagementBaseObject(new Dictionary<String, object>
                { { "AddressWidth", (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32) } });

            if (File.Exists("/etc/os-release"))
            {
                foreach (String line in File.ReadAllLines("/etc/os-release"))
                {
                    if (line.StartsWith("PRETTY_NAME="))
                        instances["Win32_OperatingSystem"] = new ManagementBaseObject(new Dictionary<String, object>
                            { { "Caption", line.Substring("PRETTY_NAME=".Length).Trim('"') } });
                }
            }
            return instances;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> mObjects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            mObjects = objects;
        }

        public int Count
        {
            get { return mObjects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return mObjects.GetEnumerator();
        }

        /// <summary>
        /// The collection holds only managed objects, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<String, object> mProperties;

        internal ManagementBaseObject(Dictionary<String, object> properties)
        {
            mProperties = properties;
        }

        public object this[String propertyName]
        {
            // An unknown property name throws KeyNotFoundException here, where the real class
            // throws ManagementException.
            get { return mProperties[propertyName]; }
        }
    }
}
