/*
 * Declares managed views of the NAT traversal COM objects so the program can create the NAT object
 * and reach its port mapping collections and event manager. Creating UPnPNATClass, or writing new
 * UPnPNAT(), asks COM for the object by the class Guid. Its properties hand back the collection
 * and event manager interfaces, and the two single-mapping interfaces each describe one static or
 * one dynamic mapping. No interface here sets InterfaceType, so each is treated as dual: calls
 * from C# go through the native vtable in the order the members are declared, and DispIds only
 * serve late-bound callers. Strings cross as BSTRs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; // COM interface interop

namespace NATUPNPLib
{
    /// <summary>
    /// One port mapping that carries a lease. Beyond the fields it shares with IStaticPortMapping,
    /// it has RemoteHost, LeaseDuration and RenewLease, which gives it 14 members against 11 there.
    /// Those extra members push the edit methods three DispIds higher, so EditInternalClient is 11
    /// here and 8 on the static interface. Keep the declaration order, because a swapped member
    /// would call the wrong vtable slot.
    /// </summary>
    [ComImport]
    [TypeLibType(4176)]
    [Guid("CD1F4B76-EC23-47d8-A891-721F1033C290")]
    internal interface IDynamicPortMapping
    {
        /// <summary>
        /// Each getter repeats its property's DispId and is marked InternalCall with the Runtime
        /// code type, so the interop layer supplies the body. The BStr return marshaling turns the
        /// native BSTR into a managed string.
        /// </summary>
        [DispId(1)]
        string ExternalIPAddress
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// RemoteHost exists only on the dynamic mapping, and it moves every later member one slot
        /// further than its counterpart in IStaticPortMapping.
        /// </summary>
        [DispId(2)]
        string RemoteHost
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        int ExternalPort
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Protocol is declared before InternalPort here but after it in IStaticPortMapping. Each
        /// order has to match its own interface's vtable, so don't copy one layout onto the other.
        /// </summary>
        [DispId(4)]
        string Protocol
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        int InternalPort
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(6)]
        string InternalClient
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        bool Enabled
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(8)]
        string Description
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(9)]
        int LeaseDuration
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Takes the wanted lease length and returns the int from the native call. No PreserveSig
        /// is set, so a failing HRESULT is raised as an exception instead of being returned.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int RenewLease([In] int lLeaseDurationDesired);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditInternalClient([In][MarshalAs(UnmanagedType.BStr)] string bstrInternalClient);

        /// <summary>
        /// A bool parameter on a COM interface method marshals as VARIANT_BOOL by default, so true
        /// crosses as -1 and false as 0.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Enable([In] bool vb);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrDescription);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditInternalPort([In] int lInternalPort);
    }

    /// <summary>
    /// Declares only setters. Each callback object crosses as a raw IUnknown, and with no getter
    /// the stored callback can't be read back through this interface. The DispIds are 2 and 4, but
    /// vtable binding follows declaration order, so the two setters take the first two slots after
    /// IDispatch's.
    /// </summary>
    [ComImport]
    [Guid("9B1C08D1-F8F7-41D8-BE8A-3AE78D3E351B")]
    [TypeLibType(4160)]
    internal interface INATEventManager
    {
        [DispId(2)]
        object ExternalIPAddressCallback
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(4)]
        object NumberOfEntriesCallback
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

    }

    /// <summary>
    /// Holds the same data as IDynamicPortMapping without the remote host and the lease, so its
    /// members number 11 against 14 there. InternalPort is declared before Protocol, which is the
    /// reverse of the dynamic interface.
    /// </summary>
    [ComImport]
    [TypeLibType(4176)]
    [Guid("CD1F4B73-EC23-47d8-A891-721F1033C290")]
    internal interface IStaticPortMapping
    {
        [DispId(1)]
        string ExternalIPAddress
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        int ExternalPort
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(3)]
        int InternalPort
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(4)]
        string Protocol
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string InternalClient
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(6)]
        bool Enabled
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(7)]
        string Description
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditInternalClient([In][MarshalAs(UnmanagedType.BStr)] string bstrInternalClient);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Enable([In] bool vb);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrDescription);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void EditInternalPort([In] int lInternalPort);
    }

    /// <summary>
    /// Creating an instance of this ComImport class makes the runtime instantiate the COM class
    /// whose CLSID is the Guid above. The extern properties have no managed body and are routed to
    /// the matching IUPnPNAT members on that object. ClassInterfaceType.None stops the runtime from
    /// generating a class interface, so the object is reached only through the interfaces it lists.
    /// </summary>
    [ComImport]
    [TypeLibType(56)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AE1E00AA-3FD5-403C-8A27-2BBDC30CD0E1")]
    internal class UPnPNATClass : IUPnPNAT, UPnPNAT
    {
        /// <summary>
        /// MarshalAs Interface hands the collection back as a COM interface pointer wrapped in a
        /// runtime callable wrapper. Each read calls the native getter again.
        /// </summary>
        [DispId(1)]
        public virtual extern IStaticPortMappingCollection StaticPortMappingCollection
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(2)]
        public virtual extern IDynamicPortMappingCollection DynamicPortMappingCollection
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(3)]
        public virtual extern INATEventManager NATEventManager
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    /// <summary>
    /// The NAT object's interface: the collections of static and dynamic port mappings and the
    /// event manager, in that DispId order.
    /// </summary>
    [ComImport]
    [TypeLibType(4160)]
    [Guid("A2D6FCBB-B75C-4FBB-B201-C3929050B97B")]
    internal interface IUPnPNAT
    {
        [DispId(1)]
        IStaticPortMappingCollection StaticPortMappingCollection
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IDynamicPortMappingCollection DynamicPortMappingCollection
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        INATEventManager NATEventManager
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Shares IUPnPNAT's Guid and adds no members. Its CoClass attribute lets C# code write new
    /// UPnPNAT(), which the compiler turns into creating UPnPNATClass and casting the result to
    /// this interface.
    /// </summary>
    [ComImport]
    [CoClass(typeof(UPnPNATClass))]
    [Guid("A2D6FCBB-B75C-4FBB-B201-C3929050B97B")]
    internal interface UPnPNAT : IUPnPNAT
    {
    }

    /// <summary>
    /// Declares no members, so a reference of this type can be obtained and held but nothing can be
    /// called through it. Any member added must follow the native vtable order, starting at the
    /// first slot after IDispatch's.
    /// </summary>
    [ComImport]
    [TypeLibType(4160)]
    [Guid("19F509A8-B869-41C9-B853-45D0C2AA3BA2")]
    internal interface IStaticPortMappingCollection
    {
    }

    /// <summary>
    /// Empty like the static collection, so it serves only as a typed handle returned by
    /// DynamicPortMappingCollection.
    /// </summary>
    [ComImport]
    [TypeLibType(4160)]
    [Guid("0637C773-0ABB-4BED-AC66-F954F197842D")]
    internal interface IDynamicPortMappingCollection
    {
    }
}
