/*
 * Error codes the control reports, as consecutive negative integers; the first two carry flags
 * that hide them from type-library browsers.
 */
using System.Runtime.InteropServices;

namespace RalbeTec
{
    public enum IJaltetraCompCtrlErrorCode
    {
        [TypeLibVar(TypeLibVarFlags.FHidden | TypeLibVarFlags.FNonBrowsable)]
        E_CREATE_COMPONENT_FAILED = -2147221248,

        [TypeLibVar(TypeLibVarFlags.FHidden | TypeLibVarFlags.FNonBrowsable)]
        E_METHOD_NOT_FOUND = -2147221247,
        E_PROP_NOT_FOUND = -2147221246
    }
}
