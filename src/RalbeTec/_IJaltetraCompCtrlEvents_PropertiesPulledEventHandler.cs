/*
 * Handler signature for the parameterless PropertiesPulled notification, not exposed to COM.
 */
using System.Runtime.InteropServices;

namespace RalbeTec
{
    [ComVisible(false)]
    public delegate void _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler();
}
