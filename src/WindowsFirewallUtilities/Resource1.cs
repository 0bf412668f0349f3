using System.IO;

namespace Intuit.Jalrato.Map.WindowsFirewallUtilities
{
    /// <summary>
    /// The assembly's string resources: the XSD of the firewall configuration document is embedded
    /// as FirewallXconfig.xsd.
    /// </summary>
    internal static class Resource1
    {
        internal static string FirewallXconfig
        {
            get
            {
                using (Stream stream = typeof(Resource1).Assembly.GetManifestResourceStream("FirewallXconfig.xsd"))
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
