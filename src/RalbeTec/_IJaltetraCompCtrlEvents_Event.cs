/*
 * Declares the control's six events as .NET events. ComEventInterface ties them to the outgoing
 * interface _IJaltetraCompCtrlEvents and names the provider type that connects them, which
 * JaltetraCompCtrlStandIn creates from this attribute. ComVisible(false) hides the interface from
 * COM.
 */
using System.Runtime.InteropServices;

namespace RalbeTec
{
    [ComEventInterface(typeof(_IJaltetraCompCtrlEvents), typeof(_IJaltetraCompCtrlEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IJaltetraCompCtrlEvents_Event
    {
        event _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler ComponentCreated;
        event _IJaltetraCompCtrlEvents_SignalEmittedEventHandler SignalEmitted;
        event _IJaltetraCompCtrlEvents_MethodInvokedEventHandler MethodInvoked;
        event _IJaltetraCompCtrlEvents_DeleteComponentEventHandler DeleteComponent;
        event _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler PropertiesPulled;
        event _IJaltetraCompCtrlEvents_PropertiesPushedEventHandler PropertiesPushed;
    }
}
