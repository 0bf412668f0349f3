#pragma warning disable 1591

namespace Intuit.Jalrato.Map.WindowsFirewallUtilities.NetFw
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;

    /// <summary>
    /// Writing new NetFwProducts() creates an instance through this class's GUID. Calls made
    /// through the class are routed to the COM object via the interfaces it implements.
    /// </summary>
    [Guid("304CE942-6E39-40D8-943A-B913C40C9CD4"), ComImport, CompilerGenerated]
    internal class NetFwProductsClass : INetFwProducts, NetFwProducts, IEnumerable
    {
        /// <summary>
        /// Count and Item together give indexed access to the collection, as an alternative to the
        /// enumerator.
        /// </summary>
        [DispId(0)]
        public virtual extern int Count { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(64), DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern NetFwProduct Item([In] int index);
        /// <summary>
        /// The custom marshaler turns the COM enumerator into an IEnumerator so foreach works over
        /// the products. The assembly named in the marshaler string must load at run time or the
        /// call fails.
        /// </summary>
        [TypeLibFunc(64), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Register returns a bare IUnknown reference as object. The caller gets an opaque COM
        /// handle with no typed members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [TypeLibFunc(64), DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Register([In, MarshalAs(UnmanagedType.Interface)] NetFwProduct product);
    }

    /// <summary>
    /// 6 and 0x11 (17) equal the IP protocol numbers for TCP and UDP. 0x100 (256) lies outside the
    /// 0–255 range of an IP protocol field, so it cannot clash with a real protocol.
    /// </summary>
    [Guid("9EA6F832-D29A-4B0C-9B53-03455C0F49A0"), CompilerGenerated]
    internal enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 0x11,
        NET_FW_IP_PROTOCOL_ANY = 0x100
    }

    /// <summary>
    /// Creatable through NetFwProduct. Its GUID is the class id, and its members forward to
    /// INetFwProduct.
    /// </summary>
    [Guid("DD8AC866-9D73-43B2-A4CC-912200BD498E"), ComImport, CompilerGenerated]
    internal class NetFwProductClass : INetFwProduct, NetFwProduct
    {
        /// <summary>
        /// The value crosses as a VARIANT, so any object placed here must be something the
        /// marshaler can convert to one. TypeLibFunc only adds metadata and does not change the
        /// call.
        /// </summary>
        [DispId(0)]
        public virtual extern object RuleCategories { [DispId(0), TypeLibFunc(16), MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Struct)] set; [return: MarshalAs(UnmanagedType.Struct)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This member has only a getter, so the path can be read but not set through this binding.
        /// </summary>
        [DispId(1)]
        public virtual extern string PathToSignedProductExe { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), TypeLibFunc(64), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        public virtual extern string DisplayName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), TypeLibFunc(64), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The values are single bits, so profiles combine with OR: PRIVATE | PUBLIC is 6. ALL,
    /// 0x7fffffff, sets every bit of a positive int and covers all three named profiles.
    /// default(NET_FW_PROFILE_TYPE2_) is 0 and matches no named value.
    /// </summary>
    [CompilerGenerated, Guid("356F6DC8-7FC2-4DBE-A52D-9558DD498751")]
    internal enum NET_FW_PROFILE_TYPE2_
    {
        NET_FW_PROFILE2_DOMAIN = 1,
        NET_FW_PROFILE2_PRIVATE = 2,
        NET_FW_PROFILE2_PUBLIC = 4,
        NET_FW_PROFILE2_ALL = 0x7fffffff
    }

    /// <summary>
    /// No values are given, so they are numbered 0 to 3 in declaration order. Reordering these
    /// names changes the numbers sent to and read from COM.
    /// </summary>
    [CompilerGenerated, Guid("8267AA4D-A928-4416-8196-0273F1AB9C0D")]
    internal enum NET_FW_SCOPE_
    {
        NET_FW_SCOPE_ALL,
        NET_FW_SCOPE_LOCAL_SUBNET,
        NET_FW_SCOPE_CUSTOM,
        NET_FW_SCOPE_MAX
    }

    /// <summary>
    /// TypeIdentifier makes this declaration equivalent to any other type with the same GUID, so
    /// interface identity depends on the GUID, not the name. Members must stay in declaration order
    /// because that order fixes the vtable slots.
    /// </summary>
    [Guid("D6AFC228-8857-45B9-AF67-43E97AAC3F5C"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwService
    {
        [DispId(1)]
        string Name { [DispId(1), TypeLibFunc(64), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        bool Customized { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes and returns the implicit 0–3 codes of NET_FW_SCOPE_.
        /// </summary>
        [DispId(3)]
        NET_FW_SCOPE_ Scope { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        string RemoteAddresses { [param: MarshalAs(UnmanagedType.BStr), In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; [TypeLibFunc(64), DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        bool Enabled { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The returned INetFwOpenPorts declares no members here, so the result can only be held or
        /// passed on.
        /// </summary>
        [DispId(6)]
        INetFwOpenPorts GloballyOpenPorts { [return: MarshalAs(UnmanagedType.Interface)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, CompilerGenerated, TypeIdentifier, Guid("79649BB4-903E-421B-94C9-79848E79F6EE")]
    internal interface INetFwServices : IEnumerable
    {
        [DispId(0)]
        int Count { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId -4 marks this as the COM enumeration member. The new modifier hides
        /// IEnumerable.GetEnumerator so that this declaration, with its marshaler, fills the COM
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(64)]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Creatable through NetFwMgr. It exposes the local policy handle and a reset call.
    /// </summary>
    [ComImport, CompilerGenerated, Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2")]
    internal class NetFwMgrClass : INetFwMgr, NetFwMgr
    {
        /// <summary>
        /// The returned INetFwPolicy declares no members, so the policy can only be held or passed
        /// on.
        /// </summary>
        [DispId(0)]
        public virtual extern INetFwPolicy LocalPolicy { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaults();
    }

    /// <summary>
    /// Creatable through new NetFwPolicy2(). Each member forwards to INetFwPolicy2 on the live COM
    /// object.
    /// </summary>
    [Guid("283BDC7E-B54A-4406-94E7-88D15F5AD916"), CompilerGenerated, ComImport]
    internal class NetFwPolicy2Class : INetFwPolicy2, NetFwPolicy2
    {
        /// <summary>
        /// Returns the active profiles as a bitmask of NET_FW_PROFILE_TYPE2_ values. For example, 4
        /// means only the public profile is active, and 5 means domain and public. Test a profile
        /// with (value &amp; (int)flag) != 0.
        /// </summary>
        [DispId(1)]
        public virtual extern int CurrentProfileTypes { [DispId(1), TypeLibFunc(65), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// COM exposes FirewallEnabled as a property that takes a profile argument. C# cannot
        /// declare such a property, so it appears as a get_/set_ method pair sharing DispId 0. The
        /// same split applies to the other get_/set_ pairs below.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_FirewallEnabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_FirewallEnabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool Enabled);
        /// <summary>
        /// The interface list crosses as a VARIANT in both directions, so callers work with it as
        /// an untyped object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ExcludedInterfaces([In] NET_FW_PROFILE_TYPE2_ profileType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void set_ExcludedInterfaces([In] NET_FW_PROFILE_TYPE2_ profileType, [In, MarshalAs(UnmanagedType.Struct)] object Interfaces);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_BlockAllInboundTraffic([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_BlockAllInboundTraffic([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool Block);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_NotificationsDisabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_NotificationsDisabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool disabled);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool get_UnicastResponsesToMulticastBroadcastDisabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_UnicastResponsesToMulticastBroadcastDisabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool disabled);
        [DispId(6)]
        public virtual extern INetFwRules Rules { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        public virtual extern INetFwServiceRestriction ServiceRestriction { [return: MarshalAs(UnmanagedType.Interface)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The profile argument is a plain int rather than the enum so callers can pass combined
        /// flags. For example, (int)(NET_FW_PROFILE2_DOMAIN | NET_FW_PROFILE2_PRIVATE) is 3.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableRuleGroup([In] int profileTypesBitmask, [MarshalAs(UnmanagedType.BStr), In] string group, [In] bool enable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool IsRuleGroupEnabled([In] int profileTypesBitmask, [In, MarshalAs(UnmanagedType.BStr)] string group);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreLocalFirewallDefaults();
        /// <summary>
        /// Unlike IsRuleGroupEnabled, this call takes no profile mask and asks only about the named
        /// group.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsRuleGroupCurrentlyEnabled([In, MarshalAs(UnmanagedType.BStr)] string group);
        /// <summary>
        /// Returns one of the implicit 0–2 codes of NET_FW_MODIFY_STATE_.
        /// </summary>
        [DispId(12)]
        public virtual extern NET_FW_MODIFY_STATE_ LocalPolicyModifyState { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Numbered implicitly: OK is 0, GP_OVERRIDE is 1 and INBOUND_BLOCKED is 2. A zero result
    /// therefore reads as OK.
    /// </summary>
    [Guid("741DA143-7551-4662-AAED-EE3E05923CDF"), CompilerGenerated, TypeIdentifier]
    internal enum NET_FW_MODIFY_STATE_
    {
        NET_FW_MODIFY_STATE_OK,
        NET_FW_MODIFY_STATE_GP_OVERRIDE,
        NET_FW_MODIFY_STATE_INBOUND_BLOCKED
    }

    /// <summary>
    /// Shares its GUID with NetFwProducts, so casting between the two asks COM for the same
    /// interface.
    /// </summary>
    [Guid("7E5976D9-F653-4828-AFD9-C57FAB38FE5B"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwProducts : IEnumerable
    {
        [DispId(0)]
        int Count { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        NetFwProduct Item([In] int index);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        object Register([In, MarshalAs(UnmanagedType.Interface)] NetFwProduct product);
    }

    /// <summary>
    /// CoClass lets new NetFwProducts() compile; the runtime then creates NetFwProductsClass
    /// through that class's GUID.
    /// </summary>
    [Guid("7E5976D9-F653-4828-AFD9-C57FAB38FE5B"), ComImport, CoClass(typeof(NetFwProductsClass)), CompilerGenerated]
    internal interface NetFwProducts : INetFwProducts
    {
    }

    [Guid("A1C3AF90-4F42-47F3-8AEB-10C35FACCAC1"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwProduct
    {
        [DispId(0)]
        object RuleCategories { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; [return: MarshalAs(UnmanagedType.Struct)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        string PathToSignedProductExe { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        string DisplayName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Same CoClass pattern, here resolving new NetFwProduct() to NetFwProductClass.
    /// </summary>
    [Guid("A1C3AF90-4F42-47F3-8AEB-10C35FACCAC1"), ComImport, CoClass(typeof(NetFwProductClass)), CompilerGenerated]
    internal interface NetFwProduct : INetFwProduct
    {
    }

    [Guid("89BFA025-A8CC-48F8-8B05-C501E082A4AB"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwMgr
    {
        [DispId(0)]
        INetFwPolicy LocalPolicy { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreDefaults();
    }

    /// <summary>
    /// Same CoClass pattern, here resolving new NetFwMgr() to NetFwMgrClass.
    /// </summary>
    [Guid("89BFA025-A8CC-48F8-8B05-C501E082A4AB"), ComImport, CoClass(typeof(NetFwMgrClass)), CompilerGenerated]
    internal interface NetFwMgr : INetFwMgr
    {
    }

    /// <summary>
    /// Declaration order here differs from DispId order: CurrentProfileTypes (DispId 1) comes
    /// before get_FirewallEnabled (DispId 0). Calls through the vtable follow declaration order,
    /// and DispIds matter only for late-bound dispatch, so moving any member would route calls to
    /// the wrong slot.
    /// </summary>
    [Guid("412B8412-D28C-4ACB-A023-439FED563663"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwPolicy2
    {
        [DispId(1)]
        int CurrentProfileTypes { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_FirewallEnabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        void set_FirewallEnabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool Enabled);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ExcludedInterfaces([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ExcludedInterfaces([In] NET_FW_PROFILE_TYPE2_ profileType, [In, MarshalAs(UnmanagedType.Struct)] object Interfaces);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_BlockAllInboundTraffic([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void set_BlockAllInboundTraffic([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool Block);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_NotificationsDisabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void set_NotificationsDisabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool disabled);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_UnicastResponsesToMulticastBroadcastDisabled([In] NET_FW_PROFILE_TYPE2_ profileType);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UnicastResponsesToMulticastBroadcastDisabled([In] NET_FW_PROFILE_TYPE2_ profileType, [In] bool disabled);
        [DispId(6)]
        INetFwRules Rules { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        INetFwServiceRestriction ServiceRestriction { [return: MarshalAs(UnmanagedType.Interface)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableRuleGroup([In] int profileTypesBitmask, [MarshalAs(UnmanagedType.BStr), In] string group, [In] bool enable);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRuleGroupEnabled([In] int profileTypesBitmask, [In, MarshalAs(UnmanagedType.BStr)] string group);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreLocalFirewallDefaults();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsRuleGroupCurrentlyEnabled([In, MarshalAs(UnmanagedType.BStr)] string group);
        [DispId(12)]
        NET_FW_MODIFY_STATE_ LocalPolicyModifyState { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Same CoClass pattern, here resolving new NetFwPolicy2() to NetFwPolicy2Class.
    /// </summary>
    [Guid("412B8412-D28C-4ACB-A023-439FED563663"), ComImport, CoClass(typeof(NetFwPolicy2Class)), CompilerGenerated]
    internal interface NetFwPolicy2 : INetFwPolicy2
    {
    }

    /// <summary>
    /// Declares no members. Values of this type can be stored and passed, but no calls can be made
    /// through it.
    /// </summary>
    [Guid("92F7EF21-C1BB-410A-B3C2-11C00F52E996"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwPolicy
    {
    }

    /// <summary>
    /// Declares no members, so the Rules property yields a handle that cannot be queried through
    /// this declaration.
    /// </summary>
    [Guid("8C4DC2B0-BB3C-4B62-8356-3F71E7CAD979"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwRules
    {
    }

    /// <summary>
    /// Declares no members, so the ServiceRestriction property yields only an opaque handle.
    /// </summary>
    [Guid("910D7215-C856-45FF-BFFB-840417C390C3"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwServiceRestriction
    {
    }

    [Guid("E745B005-85A9-4CD1-8429-3F5C501B66E0"), ComImport, TypeIdentifier, CompilerGenerated]
    internal interface INetFwOpenPorts
    {
    }

    /// <summary>
    /// Explicit values 1 and 2 mean default(NET_FW_RULE_DIRECTION_), which is 0, matches neither
    /// direction.
    /// </summary>
    [Guid("41368355-2EE6-4CC3-8D71-BE124F203593"), CompilerGenerated]
    internal enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2
    }

    /// <summary>
    /// BLOCK is 0, so an unset field of this type reads as block, not allow.
    /// </summary>
    [Guid("3433C9B1-5AF5-4F15-8992-B7782A1A6CC9"), CompilerGenerated]
    internal enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK = 0,
        NET_FW_ACTION_ALLOW = 1
    }
}
