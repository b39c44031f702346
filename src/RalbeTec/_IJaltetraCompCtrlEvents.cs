/*
 * Defines the outgoing, dispatch-only interface through which the control calls back into its
 * client: six notifications with DispIds 1 to 6, where MethodInvoked also carries a name, a
 * VARIANT return value and an int cookie. Because the interface is IDispatch-only, the control
 * reaches each method by its DispId, so those numbers must not change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalbeTec
{
    [ComImport]
    [Guid("4CE9DA26-52D3-4B5D-B438-AE40E26971EA")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IJaltetraCompCtrlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ComponentCreated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SignalEmitted([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object arguments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MethodInvoked([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object returnValue, [In] int cookie);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void DeleteComponent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void PropertiesPulled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void PropertiesPushed();
    }
}
