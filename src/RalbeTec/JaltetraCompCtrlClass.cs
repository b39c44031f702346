/*
 * Declares the managed view of a creatable COM control. The class members have no managed bodies,
 * so every call goes through the runtime to the COM object. The dual interface carries the same
 * methods under the same dispatch IDs. Callers pass a type string to CreateComponent, read and
 * write named properties one at a time or as a batch, invoke named methods and pull properties by
 * a list of strings. The control calls back through the six events declared on the class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalbeTec
{
	/// <summary>
	/// The attributes mark the class as a creatable control with no generated class interface;
	/// ComSourceInterfaces names the outgoing interface whose calls feed the six events below.
	/// </summary>
	[ComImport]
	[Guid("EC77FBAD-D045-4859-9AA1-65931B55D023")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("RalbeTec._IJaltetraCompCtrlEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class JaltetraCompCtrlClass : IJaltetraCompCtrl, JaltetraCompCtrl, _IJaltetraCompCtrlEvents_Event
	{
        /// <summary>
        /// extern with InternalCall means there is no managed body: the runtime forwards the call
        /// to the COM object and marshals the string as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void CreateComponent([In][MarshalAs(UnmanagedType.BStr)] string type);
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the returned property
        /// value can be any VARIANT-compatible type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetProperty([In][MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetProperty([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object value);
        /// <summary>
        /// arguments is a single VARIANT, so several arguments have to be packed into one value,
        /// for example an array, before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int InvokeMethod([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object arguments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void CreateComponentWithProperties([In][MarshalAs(UnmanagedType.BStr)] string type, [In][MarshalAs(UnmanagedType.Struct)] object props);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetProperties([In][MarshalAs(UnmanagedType.Struct)] object props);
        /// <summary>
        /// The dispatch IDs skip 8 and 12, and they match those on IJaltetraCompCtrl member for
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void UpdateComponent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern int IsComponentCreated();
        /// <summary>
        /// The array crosses as a SAFEARRAY of BSTRs, one BSTR per element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void PullProperties([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] value);
        /// <summary>
        /// The event accessors are extern too; subscribing attaches a handler for the matching
        /// method of the outgoing events interface.
        /// </summary>
        public virtual extern event _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler ComponentCreated;
        public virtual extern event _IJaltetraCompCtrlEvents_SignalEmittedEventHandler SignalEmitted;
        public virtual extern event _IJaltetraCompCtrlEvents_MethodInvokedEventHandler MethodInvoked;
        public virtual extern event _IJaltetraCompCtrlEvents_DeleteComponentEventHandler DeleteComponent;
        public virtual extern event _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler PropertiesPulled;
        public virtual extern event _IJaltetraCompCtrlEvents_PropertiesPushedEventHandler PropertiesPushed;
	}

    /// <summary>
    /// Dual interface, callable through the vtable or through IDispatch by the DispIds shown;
    /// FNonExtensible means late-bound callers cannot add members at run time.
    /// </summary>
    [ComImport]
    [Guid("5A3C197E-E2F0-4691-B04C-AF5731D80D47")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IJaltetraCompCtrl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void CreateComponent([In][MarshalAs(UnmanagedType.BStr)] string type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetProperty([In][MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetProperty([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int InvokeMethod([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object arguments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void CreateComponentWithProperties([In][MarshalAs(UnmanagedType.BStr)] string type, [In][MarshalAs(UnmanagedType.Struct)] object props);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetProperties([In][MarshalAs(UnmanagedType.Struct)] object props);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void UpdateComponent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int IsComponentCreated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void PullProperties([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] value);
    }
}
