/*
 * Holds a firewall configuration made of V1, V2 and advanced rule lists, read from XML that must
 * first pass a schema embedded as a resource. It also converts between this program's rule enums
 * and the NetFw COM enums. Deserialize runs schema validation and only then XmlSerializer, so a
 * document is read only after it validates. Each conversion method is a plain switch that throws
 * ArgumentOutOfRangeException for any value it does not list.
 */
#region using statements

using System.Xml;
using Intuit.Jalrato.Map.WindowsFirewallUtilities.Logger;
using Intuit.Jalrato.Map.WindowsFirewallUtilities.NetFw;
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;

#endregion

namespace Intuit.Jalrato.Map.WindowsFirewallUtilities.Configuration
{
    /// <summary>
    /// XmlSerializer fills the three public array properties; a rule list absent from the document
    /// leaves its property null.
    /// </summary>
    [Serializable]
    public class WindowsFirewall
    {
        private WindowsFirewallV1Rule[] windowsFirewallV1RulesField;

        private WindowsFirewallV2Rule[] windowsFirewallV2RulesField;

        private WindowsFirewallAdvancedRule[] windowsFirewallAdvancedRulesField;

        public WindowsFirewallV1Rule[] WindowsFirewallV1Rules
        {
            get
            {
                return this.windowsFirewallV1RulesField;
            }
            set
            {
                this.windowsFirewallV1RulesField = value;
            }
        }

        public WindowsFirewallV2Rule[] WindowsFirewallV2Rules
        {
            get
            {
                return this.windowsFirewallV2RulesField;
            }
            set
            {
                this.windowsFirewallV2RulesField = value;
            }
        }

        public WindowsFirewallAdvancedRule[] WindowsFirewallAdvancedRules
        {
            get
            {
                return this.windowsFirewallAdvancedRulesField;
            }
            set
            {
                this.windowsFirewallAdvancedRulesField = value;
            }
        }
        /// <summary>
        /// One logger for the class, obtained for its declaring type.
        /// </summary>
        private static readonly WfwLogger logger = WfwLogger.GetWfwLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reads a firewall configuration document once it is validated against the schema; a
        /// document that breaks it throws XmlSchemaValidationException and is not read.
        /// </summary>
        public static WindowsFirewall Deserialize(string xmlConfig)
        {
            // If validation throws, deserialization never starts.
            FirewallXmlValidation(xmlConfig);

            // The serializer expects a WindowsFirewall root element; text that does not map to the
            // class throws InvalidOperationException.
            using (StringReader reader = new StringReader(xmlConfig))
                return (WindowsFirewall)new XmlSerializer(typeof(WindowsFirewall)).Deserialize(reader);
        }

        /// <summary>
        /// Validates Firewall Xml against schema definitions
        /// </summary>
        private static void FirewallXmlValidation(string xmlConfig)
        {
            // The string is encoded as UTF-8 bytes so the reader can take it from a stream.
            using (MemoryStream stream = new MemoryStream(new UTF8Encoding().GetBytes(xmlConfig)))
            {
                XmlReader xmlReader = XmlReader.Create(stream);

                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.ValidationType = ValidationType.Schema;
                // The schema text comes from the embedded Resource1.FirewallXconfig string; a null
                // namespace takes the target namespace declared in the schema.
                xmlReaderSettings.Schemas.Add(null, XmlReader.Create(new StringReader(Resource1.FirewallXconfig)));

     
                // The inner reader only parses; this wrapping reader applies the schema settings.
                XmlReader validatingXmlReader = XmlReader.Create(xmlReader, xmlReaderSettings);

                // Reading every node drives validation; the nodes themselves are discarded.
                while (validatingXmlReader.Read())
                {

                }
            }
        }
        /// <summary>
        /// To NetFw enum - Protocol
        /// </summary>
        internal static NET_FW_IP_PROTOCOL_ ToNetFwProtocolType(Protocol protocol)
        {
            // Tcp, Udp and Any map to their NetFw counterparts, and FromNetFwProtocolType is the
            // exact inverse, so these three round-trip.
            switch (protocol)
            {
                case Protocol.Tcp:
                    return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;

                case Protocol.Udp:
                    return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;

                case Protocol.Any:
                    return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;

                default:
                    // A value cast from an integer that no case lists ends up here.
                    throw new ArgumentOutOfRangeException("Unexpected Protocol: " + protocol);
            }
        }

        /// <summary>
        /// From NetFw enum - Protocol
        /// </summary>
        internal static Protocol FromNetFwProtocolType(NET_FW_IP_PROTOCOL_ protocol)
        {
            switch (protocol)
            {
                case NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP:
                    return Protocol.Tcp;

                case NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP:
                    return Protocol.Udp;

                case NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY:
                    return Protocol.Any;

                default:
                    // Any other value, e.g. one cast from another IP protocol number, throws
                    // rather than mapping to Any.
                    throw new ArgumentOutOfRangeException("Unexpected Protocol: " + protocol);
            }
        }

        /// <summary>
        /// To NetFw enum - Scope
        /// </summary>
        internal static NET_FW_SCOPE_ ToNetFwScopeType(NetworkScope scope)
        {
            // Only All and LocalSubnet have a mapping; any other scope throws here and in
            // FromNetFwScopeType.
            switch (scope)
            {
                case NetworkScope.All:
                    return NET_FW_SCOPE_.NET_FW_SCOPE_ALL;

                case NetworkScope.LocalSubnet:
                    return NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected scope: " + scope);
            }
        }

        /// <summary>
        /// From NetFw enum - Scope
        /// </summary>
        internal static NetworkScope FromNetFwScopeType(NET_FW_SCOPE_ scope)
        {
            switch (scope)
            {
                case NET_FW_SCOPE_.NET_FW_SCOPE_ALL:
                    return NetworkScope.All;

                case NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET:
                    return NetworkScope.LocalSubnet;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected scope: " + scope);
            }
        }

        /// <summary>
        /// To NetFw enum - Direction
        /// </summary>
        internal static NET_FW_RULE_DIRECTION_ ToNetFwDirectionType(Direction direction)
        {
            // Maps In and Out to the NetFw rule directions; any other value throws.
            switch (direction)
            {
                case Direction.In:
                    return NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;

                case Direction.Out:
                    return NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected direction: " + direction);
            }
        }

        /// <summary>
        /// To NetFw enum - Profile
        /// </summary>
        internal static NET_FW_PROFILE_TYPE2_ ToNetFwProfileType(WindowsFirewallAdvancedRuleProfile profile)
        {
            // Each of the four profiles maps to its NET_FW_PROFILE2 value, and
            // FromNetFwProfileType undoes it.
            switch (profile)
            {
                case WindowsFirewallAdvancedRuleProfile.Domain:
                    return NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN;

                case WindowsFirewallAdvancedRuleProfile.Private:
                    return NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE;

                case WindowsFirewallAdvancedRuleProfile.Public:
                    return NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC;

                case WindowsFirewallAdvancedRuleProfile.All:
                    return NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected profile: " + profile);
            }
        }

        /// <summary>
        /// From NetFw enum - Profile
        /// </summary>
        internal static WindowsFirewallAdvancedRuleProfile FromNetFwProfileType(NET_FW_PROFILE_TYPE2_ profile)
        {
            // A combined value that equals none of the four listed members, such as Domain
            // together with Private, matches no case and throws.
            switch (profile)
            {
                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN:
                    return WindowsFirewallAdvancedRuleProfile.Domain;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE:
                    return WindowsFirewallAdvancedRuleProfile.Private;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC:
                    return WindowsFirewallAdvancedRuleProfile.Public;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL:
                    return WindowsFirewallAdvancedRuleProfile.All;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected profile: " + profile);
            }
        }

        /// <summary>
        /// To NetFw enum - Action
        /// </summary>
        internal static NET_FW_ACTION_ ToNetFwActionType(WindowsFirewallAdvancedRuleAction action)
        {
            // Block and Allow are the only actions mapped; any other value throws.
            switch (action)
            {
                case WindowsFirewallAdvancedRuleAction.Block:
                    return NET_FW_ACTION_.NET_FW_ACTION_BLOCK;

                case WindowsFirewallAdvancedRuleAction.Allow:
                    return NET_FW_ACTION_.NET_FW_ACTION_ALLOW;

                default:
                    throw new ArgumentOutOfRangeException("Unexpected action: " + action);
            }
        }

    }
}
