/*
 * Declares the connection-sharing COM interfaces and enums the program uses to list network
 * connections, read their properties, and switch sharing, the firewall and port mappings on or
 * off. INetSharingManager is the entry point: it hands out collections of connections, and for a
 * given INetConnection it returns that connection's INetConnectionProps or
 * INetSharingConfiguration. A configuration adds, lists and removes INetSharingPortMapping
 * objects, whose settings are read through INetSharingPortMappingProps. Calls bind by vtable
 * position in declaration order, so members must not be reordered. The enums must keep their
 * numeric values because they cross as plain integers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; // COM interface interop

namespace NETCONLib
{
    /// <summary>
    /// Represents one network connection. Connect, Disconnect, Delete and Rename act on it
    /// directly, and the same object is what INetSharingManager takes to look up its properties or
    /// sharing configuration. No method sets PreserveSig, so a failed call surfaces as an
    /// exception.
    /// </summary>
    [ComImport]
    [Guid("C08956A6-1CD3-11D1-B1C5-00805FC1270E")]
    [TypeLibType(4224)]
    internal interface INetConnection
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Connect();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Disconnect();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete();

        /// <summary>
        /// The name is passed as an LPWStr, a null-terminated UTF-16 buffer the marshaler builds
        /// for the call, not as a BSTR. The new connection comes back through the out parameter as
        /// a wrapped interface.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Duplicate([In][MarshalAs(UnmanagedType.LPWStr)] string pszwDuplicateName, [MarshalAs(UnmanagedType.Interface)] out INetConnection ppCon);

        /// <summary>
        /// ppProps is a pointer-sized integer passed by value, so the runtime does no marshaling of
        /// the result. The callee writes through whatever address the caller passes, so the caller
        /// must supply a valid pointer-sized location and read the native pointer from it.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetProperties([Out] nint ppProps);

        /// <summary>
        /// The class id is written into the out Guid, a 16-byte struct that crosses without
        /// conversion.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetUiObjectClassId(out Guid pclsid);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Rename([In][MarshalAs(UnmanagedType.LPWStr)] string pszwNewName);
    }

    /// <summary>
    /// A read-only description of one connection, obtained from
    /// INetSharingManager.get_NetConnectionProps. Every member is a getter that calls the native
    /// object on each read.
    /// </summary>
    [ComImport]
    [Guid("43E735F7-A9C7-11D0-B92A-00C04FD8FE46")]
    [TypeLibType(4160)]
    internal interface INetConnectionProps
    {
        /// <summary>
        /// This property returns the connection's Guid as a BSTR string, not a System.Guid. Callers
        /// that need the struct must parse it. Inside this interface the name Guid refers to the
        /// property.
        /// </summary>
        [DispId(1610743808)]
        string Guid
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743810)]
        string Name
        {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743812)]
        string DeviceName
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// An enum return crosses as its int value. A native status outside tagNETCON_STATUS still
        /// converts, leaving a value that has no named member.
        /// </summary>
        [DispId(1610743814)]
        tagNETCON_STATUS Status
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743816)]
        tagNETCON_MEDIATYPE MediaType
        {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743818)]
        uint Characteristics
        {
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    /// <summary>
    /// Holds the sharing and firewall settings of one connection and is obtained per connection
    /// from the manager. EnableSharing and DisableSharing change the sharing role that
    /// SharingEnabled and SharingConnectionType read. Port mappings are added, listed and removed
    /// on this same object.
    /// </summary>
    [ComImport]
    [Guid("24B7E9B5-E38F-4685-851B-00D36157EC7F")]
    [TypeLibType(4176)]
    internal interface INetSharingConfiguration
    {
        [DispId(1610743808)]
        bool SharingEnabled
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743810)]
        tagSHARINGCONNECTIONTYPE SharingConnectionType
        {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DisableSharing();

        /// <summary>
        /// The enum travels as its int: ICSSHARINGTYPE_PUBLIC is 0 and ICSSHARINGTYPE_PRIVATE is 1.
        /// </summary>
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EnableSharing([In] tagSHARINGCONNECTIONTYPE Type);

        [DispId(1610743814)]
        bool InternetFirewallEnabled
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DisableInternetFirewall();

        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EnableInternetFirewall();

        /// <summary>
        /// A COM property that takes an argument, exposed as a method and hence marked SpecialName.
        /// The returned collection works with foreach, but items come out typed as object and must
        /// be cast before use.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetSharingPortMappingCollection get_EnumPortMappings([In] tagSHARINGCONNECTION_ENUM_FLAGS Flags);

        /// <summary>
        /// The ports are ushort, so only 0 to 65535 fit. A larger int needs an explicit cast, and
        /// an unchecked cast wraps: 70000 becomes 70000 − 65536 = 4464. The protocol number is one
        /// byte. eTargetType says whether bstrTargetNameOrIPAddress holds a name (0) or an address
        /// (1). The returned mapping is the object RemovePortMapping takes.
        /// </summary>
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetSharingPortMapping AddPortMapping([In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In] byte ucIPProtocol, [In] ushort usExternalPort, [In] ushort usInternalPort, [In] uint dwOptions, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetNameOrIPAddress, [In] tagICS_TARGETTYPE eTargetType);

        /// <summary>
        /// Expects the mapping as an interface pointer, such as the one AddPortMapping returned or
        /// an item from get_EnumPortMappings cast to INetSharingPortMapping.
        /// </summary>
        [DispId(1610743821)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemovePortMapping([In][MarshalAs(UnmanagedType.Interface)] INetSharingPortMapping pMapping);
    }

    /// <summary>
    /// An enumerable collection. GetEnumerator carries DispId -4, the standard DISPID_NEWENUM, and
    /// the custom marshaler wraps the native IEnumVARIANT as an IEnumerator, so foreach works
    /// directly. The new modifier hides IEnumerable.GetEnumerator behind this marshaled version.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.Guid("33B4123E-C3C9-4C3A-B06E-9D7EDF6A20F7")]
    internal interface INetSharingEveryConnectionCollection : global::System.Collections.IEnumerable
    {
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Count has its DispId only on the getter, and each read asks the native collection again
        /// rather than using a stored value.
        /// </summary>
        int Count
        {
            [global::System.Runtime.InteropServices.DispId(1610743808)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Each parameterized COM property here is exposed as a get_ method; the members stand in the
    /// type library's order, which is the vtable's. The flags argument decides which connections
    /// are enumerated.
    /// </summary>
    [ComImport]
    [Guid("7D7A2350-9F59-4C19-97C2-BCB4FAB9EFE3")]
    [TypeLibType(4176)]
    internal interface INetSharingManager
    {
        [DispId(1)]
        bool SharingInstalled
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Only two flag values are declared, ICSSC_DEFAULT (0) and ICSSC_ENABLED (1). The
        /// collection comes back as an interface pointer that the runtime queries for
        /// INetSharingPublicConnectionCollection.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetSharingPublicConnectionCollection get_EnumPublicConnections([In] tagSHARINGCONNECTION_ENUM_FLAGS Flags);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetSharingPrivateConnectionCollection get_EnumPrivateConnections([In] tagSHARINGCONNECTION_ENUM_FLAGS Flags);

        /// <summary>
        /// The DispIds jump from 3 to 6 here. Binding follows declaration order, so the gap moves
        /// no slot, but a member inserted between these two would shift every later one. Items
        /// enumerated from a collection arrive as object and must be cast to INetConnection before
        /// they can be passed in.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetSharingConfiguration get_INetSharingConfigurationForINetConnection([In][MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection);

        /// <summary>
        /// Unlike the public and private lists, this is a plain property with no flags argument, so
        /// it needs no get_ method.
        /// </summary>
        [DispId(7)]
        INetSharingEveryConnectionCollection EnumEveryConnection
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetConnectionProps get_NetConnectionProps([In][MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection);
    }

    /// <summary>
    /// A handle to one mapping: Disable, Enable and Delete act on it, and Properties returns its
    /// settings as a separate object.
    /// </summary>
    [ComImport]
    [TypeLibType(4176)]
    [Guid("24B7E9B6-E38F-4685-851B-00D36157EC7F")]
    internal interface INetSharingPortMapping
    {
        [DispId(1610547201)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Disable();

        [DispId(1610547202)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Enable();

        /// <summary>
        /// Each read calls the native getter and returns a props object wrapped as an interface.
        /// </summary>
        [DispId(1610743812)]
        INetSharingPortMappingProps Properties
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete();
    }

    /// <summary>
    /// Built like the connection collections, with the same DispId -4 enumerator and Count. It has
    /// no TypeLibType attribute, but like the rest it sets no InterfaceType and is still treated as
    /// dual.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("24B7E9B9-E38F-4685-851B-00D36157EC7F")]
    internal interface INetSharingPortMappingCollection : global::System.Collections.IEnumerable
    {
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new global::System.Collections.IEnumerator GetEnumerator();

        int Count
        {
            [global::System.Runtime.InteropServices.DispId(1610743808)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// A read-only view of one mapping's settings. IPProtocol is a byte, matching AddPortMapping's
    /// ucIPProtocol. The ports are int here though AddPortMapping takes ushort; a ushort widens
    /// implicitly, so comparing the two needs no cast.
    /// </summary>
    [ComImport]
    [Guid("24B7E9B8-E38F-4685-851B-00D36157EC7F")]
    [TypeLibType(4160)]
    internal interface INetSharingPortMappingProps
    {
        [DispId(1610743808)]
        string Name
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743810)]
        byte IPProtocol
        {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743812)]
        int ExternalPort
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743814)]
        int InternalPort
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743816)]
        int Options
        {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The target comes back as two separate strings, a name and an address, matching the two
        /// kinds AddPortMapping accepts through eTargetType.
        /// </summary>
        [DispId(1610743818)]
        string TargetName
        {
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743820)]
        string TargetIPAddress
        {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743822)]
        bool Enabled
        {
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    /// <summary>
    /// Has the same shape as INetSharingEveryConnectionCollection and differs only in its Guid.
    /// That Guid is the interface id the runtime asks for when get_EnumPrivateConnections returns.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.Guid("33B4123F-C3C9-4C3A-B06E-9D7EDF6A20F7")]
    internal interface INetSharingPrivateConnectionCollection : global::System.Collections.IEnumerable
    {
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new global::System.Collections.IEnumerator GetEnumerator();

        int Count
        {
            [global::System.Runtime.InteropServices.DispId(1610743808)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Matches the private collection except for its Guid, which the runtime asks for when
    /// get_EnumPublicConnections returns.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.Guid("33B4123D-C3C9-4C3A-B06E-9D7EDF6A20F7")]
    internal interface INetSharingPublicConnectionCollection : global::System.Collections.IEnumerable
    {
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        new global::System.Collections.IEnumerator GetEnumerator();

        int Count
        {
            [global::System.Runtime.InteropServices.DispId(1610743808)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Values count up from 0 in declaration order, so NCS_CONNECTED is 2 and
    /// NCS_CREDENTIALS_REQUIRED is 12. They must match the native numbering, so insert nothing in
    /// the middle.
    /// </summary>
    internal enum tagNETCON_STATUS
    {
        NCS_DISCONNECTED = 0,
        NCS_CONNECTING,
        NCS_CONNECTED,
        NCS_DISCONNECTING,
        NCS_HARDWARE_NOT_PRESENT,
        NCS_HARDWARE_DISABLED,
        NCS_HARDWARE_MALFUNCTION,
        NCS_MEDIA_DISCONNECTED,
        NCS_AUTHENTICATING,
        NCS_AUTHENTICATION_SUCCEEDED,
        NCS_AUTHENTICATION_FAILED,
        NCS_INVALID_ADDRESS,
        NCS_CREDENTIALS_REQUIRED
    }

    /// <summary>
    /// NCM_NONE is 0 and each later member is one more, which makes NCM_LAN 3 and
    /// NCM_SHAREDACCESSHOST_RAS 9.
    /// </summary>
    internal enum tagNETCON_MEDIATYPE
    {
        NCM_NONE = 0,
        NCM_DIRECT,
        NCM_ISDN,
        NCM_LAN,
        NCM_PHONE,
        NCM_TUNNEL,
        NCM_PPPOE,
        NCM_BRIDGE,
        NCM_SHAREDACCESSHOST_LAN,
        NCM_SHAREDACCESSHOST_RAS
    }

    /// <summary>
    /// Explicitly set to 0 and 1. EnableSharing takes one of these values and SharingConnectionType
    /// returns one.
    /// </summary>
    internal enum tagSHARINGCONNECTIONTYPE
    {
        ICSSHARINGTYPE_PUBLIC = 0,
        ICSSHARINGTYPE_PRIVATE = 1
    }

    /// <summary>
    /// Only 0 and 1 are declared. Any other int cast to this type is still passed to the native
    /// call unchanged.
    /// </summary>
    internal enum tagSHARINGCONNECTION_ENUM_FLAGS
    {
        ICSSC_DEFAULT = 0,
        ICSSC_ENABLED = 1
    }

    /// <summary>
    /// Tells AddPortMapping how to read its target string: 0 for a name, 1 for an IP address.
    /// </summary>
    internal enum tagICS_TARGETTYPE
    {
        ICSTT_NAME = 0,
        ICSTT_IPADDRESS = 1
    }
}
