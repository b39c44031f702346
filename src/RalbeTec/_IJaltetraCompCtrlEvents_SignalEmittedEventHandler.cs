/*
 * Handler matching SignalEmitted: a BSTR name and a VARIANT of arguments.
 */
using System.Runtime.InteropServices;

namespace RalbeTec
{
    [ComVisible(false)]
    public delegate void _IJaltetraCompCtrlEvents_SignalEmittedEventHandler([In][MarshalAs(UnmanagedType.BStr)] string name, [In][MarshalAs(UnmanagedType.Struct)] object arguments);
}
