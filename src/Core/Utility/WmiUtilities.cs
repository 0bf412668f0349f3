/*
 * Small WMI helpers: one checks whether a class exists by querying meta_class, and the others read
 * a field from the first instance of a class.
 */
#region using statements

using Intuit.Jalrato.Map.Core.Tracing;
using System.Management;
using System;

#endregion

namespace Intuit.Jalrato.Map.Core.Utility
{
    internal static partial class WmiUtilities
    {
        public static bool DoesWmiClassExist(String className)
        {
            // Backslashes and double quotes are escaped for the WQL string literal, e.g. a"b
            // becomes a\"b; null is searched as an empty name.
            String escapedClassName = (className ?? String.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
            using (ManagementObjectSearcher classSearcher = new ManagementObjectSearcher(
                "SELECT * FROM meta_class WHERE __CLASS = \"" + escapedClassName + "\""))
            using (ManagementObjectCollection classCollection = classSearcher.Get())
            {
                if (classCollection == null) // Defensive coding
                    return false;
                if (classCollection.Count <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// The value of the field on the first instance of the class; null when it has none.
        /// </summary>
        public static object QueryWmi(String domain, String field)
        {
            // domain and field go into the query unescaped, so they must be plain WQL names.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + field + " FROM " + domain))
            using (ManagementObjectCollection collection = searcher.Get())
                foreach (ManagementBaseObject managementObject in collection)
                    return managementObject[field];

            return null;
        }

        public static String QueryWmiText(String domain, String field)
        {
            // The cast passes null through but throws InvalidCastException when the field holds a
            // non-string, such as a number.
            return (String)QueryWmi(domain, field);
        }
    }
}
