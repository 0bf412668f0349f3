/*
 * xUnit tests of WindowsFirewall: reading a sample document that has exactly one rule of each
 * kind, rejecting a document that breaks the schema, and mapping each rule enum to and from the
 * firewall API constants. The reading test compares all fields of a rule at once as value tuples,
 * and the mapping test checks values one by one, round-trips over every enum member where From
 * methods are called, and values that must throw ArgumentOutOfRangeException.
 */
using System;
using System.Xml.Schema;
using Intuit.Jalrato.Map.WindowsFirewallUtilities.Configuration;
using Intuit.Jalrato.Map.WindowsFirewallUtilities.NetFw;
using Xunit;

namespace Tests
{
    public class FirewallTests
    {
        /// <summary>
        /// Names one, two and three and ports 80, 53 and 443 differ across the rules, so a value
        /// landing on the wrong rule fails an assertion.
        /// </summary>
        private const string Document = @"<WindowsFirewall>
  <WindowsFirewallV1Rules><WindowsFirewallV1Rule><Name>one</Name><Port>80</Port><Protocol>Tcp</Protocol><Scope>LocalSubnet</Scope></WindowsFirewallV1Rule></WindowsFirewallV1Rules>
  <WindowsFirewallV2Rules><WindowsFirewallV2Rule><Name>two</Name><Port>53</Port><Protocol>Udp</Protocol><Direction>Out</Direction></WindowsFirewallV2Rule></WindowsFirewallV2Rules>
  <WindowsFirewallAdvancedRules><WindowsFirewallAdvancedRule><Name>three</Name><Port>443</Port><Protocol>Any</Protocol><Direction>In</Direction><Profile>Private</Profile><Action>Block</Action></WindowsFirewallAdvancedRule></WindowsFirewallAdvancedRules>
</WindowsFirewall>";

        [Fact]
        public void ADocumentIsReadWithAllItsRules()
        {
            WindowsFirewall firewall = WindowsFirewall.Deserialize(Document);

            // Assert.Single fails unless the list holds exactly one rule and returns that rule.
            WindowsFirewallV1Rule v1 = Assert.Single(firewall.WindowsFirewallV1Rules);
            Assert.Equal(("one", 80, Protocol.Tcp, NetworkScope.LocalSubnet), (v1.Name, v1.Port, v1.Protocol, v1.Scope));
            WindowsFirewallV2Rule v2 = Assert.Single(firewall.WindowsFirewallV2Rules);
            Assert.Equal(("two", 53, Protocol.Udp, Direction.Out), (v2.Name, v2.Port, v2.Protocol, v2.Direction));
            WindowsFirewallAdvancedRule advanced = Assert.Single(firewall.WindowsFirewallAdvancedRules);
            Assert.Equal(("three", 443, Protocol.Any, Direction.In, WindowsFirewallAdvancedRuleProfile.Private, WindowsFirewallAdvancedRuleAction.Block),
                (advanced.Name, advanced.Port, advanced.Protocol, advanced.Direction, advanced.Profile, advanced.Action));
        }

        [Fact]
        public void ADocumentThatBreaksTheSchemaThrowsAndIsNotRead()
        {
            // Icmp is not a Protocol name; the expected XmlSchemaValidationException shows that
            // Deserialize checks the text against the schema and returns no object for it.
            Assert.Throws<XmlSchemaValidationException>(() => WindowsFirewall.Deserialize(Document.Replace("<Protocol>Udp</Protocol>", "<Protocol>Icmp</Protocol>")));
        }

        [Fact]
        public void MappingsToAndFromTheFirewallApi()
        {
            Assert.Equal(NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, WindowsFirewall.ToNetFwProtocolType(Protocol.Tcp));
            Assert.Equal(NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, WindowsFirewall.ToNetFwProtocolType(Protocol.Udp));
            Assert.Equal(NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY, WindowsFirewall.ToNetFwProtocolType(Protocol.Any));
            // Round trip over every member, so a member added to Protocol without a mapping both
            // ways fails here.
            foreach (Protocol protocol in Enum.GetValues(typeof(Protocol)))
                Assert.Equal(protocol, WindowsFirewall.FromNetFwProtocolType(WindowsFirewall.ToNetFwProtocolType(protocol)));
            // The test requires value 1 to be outside the protocols
            // WindowsFirewall.FromNetFwProtocolType accepts.
            Assert.Throws<ArgumentOutOfRangeException>(() => WindowsFirewall.FromNetFwProtocolType((NET_FW_IP_PROTOCOL_)1));

            Assert.Equal(NET_FW_SCOPE_.NET_FW_SCOPE_ALL, WindowsFirewall.ToNetFwScopeType(NetworkScope.All));
            Assert.Equal(NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET, WindowsFirewall.ToNetFwScopeType(NetworkScope.LocalSubnet));
            Assert.Equal(NetworkScope.LocalSubnet, WindowsFirewall.FromNetFwScopeType(NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET));
            Assert.Equal(NetworkScope.All, WindowsFirewall.FromNetFwScopeType(NET_FW_SCOPE_.NET_FW_SCOPE_ALL));
            // The custom scope has no NetworkScope member, so it must be rejected rather than
            // turned into All or LocalSubnet.
            Assert.Throws<ArgumentOutOfRangeException>(() => WindowsFirewall.FromNetFwScopeType(NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM));

            Assert.Equal(NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN, WindowsFirewall.ToNetFwDirectionType(Direction.In));
            Assert.Equal(NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT, WindowsFirewall.ToNetFwDirectionType(Direction.Out));
            // Direction and action are checked in the To direction only; an undefined value 9 must
            // throw rather than pass through as a cast.
            Assert.Throws<ArgumentOutOfRangeException>(() => WindowsFirewall.ToNetFwDirectionType((Direction)9));

            Assert.Equal(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN, WindowsFirewall.ToNetFwProfileType(WindowsFirewallAdvancedRuleProfile.Domain));
            Assert.Equal(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE, WindowsFirewall.ToNetFwProfileType(WindowsFirewallAdvancedRuleProfile.Private));
            Assert.Equal(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC, WindowsFirewall.ToNetFwProfileType(WindowsFirewallAdvancedRuleProfile.Public));
            Assert.Equal(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL, WindowsFirewall.ToNetFwProfileType(WindowsFirewallAdvancedRuleProfile.All));
            foreach (WindowsFirewallAdvancedRuleProfile profile in Enum.GetValues(typeof(WindowsFirewallAdvancedRuleProfile)))
                Assert.Equal(profile, WindowsFirewall.FromNetFwProfileType(WindowsFirewall.ToNetFwProfileType(profile)));
            // Value 7 is required to be outside the profiles the From mapping accepts.
            Assert.Throws<ArgumentOutOfRangeException>(() => WindowsFirewall.FromNetFwProfileType((NET_FW_PROFILE_TYPE2_)7));

            Assert.Equal(NET_FW_ACTION_.NET_FW_ACTION_BLOCK, WindowsFirewall.ToNetFwActionType(WindowsFirewallAdvancedRuleAction.Block));
            Assert.Equal(NET_FW_ACTION_.NET_FW_ACTION_ALLOW, WindowsFirewall.ToNetFwActionType(WindowsFirewallAdvancedRuleAction.Allow));
            Assert.Throws<ArgumentOutOfRangeException>(() => WindowsFirewall.ToNetFwActionType((WindowsFirewallAdvancedRuleAction)9));
        }
    }
}
