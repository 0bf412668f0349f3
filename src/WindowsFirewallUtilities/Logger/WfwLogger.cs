using System;

namespace Intuit.Jalrato.Map.WindowsFirewallUtilities.Logger
{
    /// <summary>
    /// The logger of a firewall utilities class.
    /// </summary>
    internal class WfwLogger
    {
        public static WfwLogger GetWfwLogger(Type type)
        {
            return new WfwLogger();
        }
    }
}
