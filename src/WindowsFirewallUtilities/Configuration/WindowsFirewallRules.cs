/*
 * Serializable property bags for the three firewall rule kinds and the enums their properties
 * take. Each property only stores and returns its backing field, with no checks, so any port
 * number or undefined enum value is kept. As the tests show, WindowsFirewall.Deserialize fills
 * these classes from XML elements named after the properties, with enum values written as member
 * names such as Tcp or LocalSubnet, and the WindowsFirewall.ToNetFw methods turn the enums into
 * firewall API constants.
 */
using System;

namespace Intuit.Jalrato.Map.WindowsFirewallUtilities.Configuration
{
    /// <summary>
    /// A port opened through the first firewall API, for a network scope.
    /// </summary>
    [Serializable]
    public class WindowsFirewallV1Rule
    {
        private string nameField;

        /// <summary>
        /// Not limited to a valid port range; 0 when never set.
        /// </summary>
        private int portField;

        /// <summary>
        /// An unset protocol reads as Tcp, the zero member of Protocol.
        /// </summary>
        private Protocol protocolField;

        /// <summary>
        /// An unset scope reads as All, the zero member.
        /// </summary>
        private NetworkScope scopeField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public int Port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        public Protocol Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        public NetworkScope Scope
        {
            get
            {
                return this.scopeField;
            }
            set
            {
                this.scopeField = value;
            }
        }
    }

    /// <summary>
    /// A port rule of the second firewall API, for one direction.
    /// </summary>
    [Serializable]
    public class WindowsFirewallV2Rule
    {
        private string nameField;

        private int portField;

        private Protocol protocolField;

        /// <summary>
        /// An unset direction reads as In.
        /// </summary>
        private Direction directionField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public int Port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        public Protocol Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        public Direction Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }
    }

    /// <summary>
    /// A rule of the advanced firewall API: direction, profile and action.
    /// </summary>
    [Serializable]
    public class WindowsFirewallAdvancedRule
    {
        private string nameField;

        private int portField;

        private Protocol protocolField;

        private Direction directionField;

        /// <summary>
        /// An unset profile reads as Domain, the zero member.
        /// </summary>
        private WindowsFirewallAdvancedRuleProfile profileField;

        private WindowsFirewallAdvancedRuleAction actionField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public int Port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        public Protocol Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        public Direction Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        public WindowsFirewallAdvancedRuleProfile Profile
        {
            get
            {
                return this.profileField;
            }
            set
            {
                this.profileField = value;
            }
        }

        public WindowsFirewallAdvancedRuleAction Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }
    }

    /// <summary>
    /// Tcp, Udp and Any map to NET_FW_IP_PROTOCOL_TCP, UDP and ANY; a document naming any other
    /// protocol, such as Icmp, fails schema validation.
    /// </summary>
    [Serializable]
    public enum Protocol
    {
        Tcp,
        Udp,
        Any
    }

    /// <summary>
    /// Has no counterpart of NET_FW_SCOPE_CUSTOM, which WindowsFirewall.FromNetFwScopeType rejects
    /// with ArgumentOutOfRangeException.
    /// </summary>
    [Serializable]
    public enum NetworkScope
    {
        All,
        LocalSubnet
    }

    /// <summary>
    /// Values outside In and Out make WindowsFirewall.ToNetFwDirectionType throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    [Serializable]
    public enum Direction
    {
        In,
        Out
    }

    /// <summary>
    /// Each member, All included, maps to its NET_FW_PROFILE2_ constant and back unchanged.
    /// </summary>
    [Serializable]
    public enum WindowsFirewallAdvancedRuleProfile
    {
        Domain,
        Private,
        Public,
        All
    }

    /// <summary>
    /// Block is the zero member, so an unset action reads as Block; other values make the mapping
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    [Serializable]
    public enum WindowsFirewallAdvancedRuleAction
    {
        Block,
        Allow
    }
}
