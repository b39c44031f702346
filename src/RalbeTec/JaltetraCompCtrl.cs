/*
 * Joins the control's methods and events; CoClass lets new create JaltetraCompCtrlClass.
 */
using System.Runtime.InteropServices;

namespace RalbeTec
{
    [ComImport]
    [Guid("5A3C197E-E2F0-4691-B04C-AF5731D80D47")]
    [CoClass(typeof(JaltetraCompCtrlClass))]
    public interface JaltetraCompCtrl : IJaltetraCompCtrl, _IJaltetraCompCtrlEvents_Event
    {
    }
}
