/*
 * Implements the events of _IJaltetraCompCtrlEvents_Event explicitly on the event provider,
 * passing each subscription and removal to the matching add_ or remove_ method. Cleanup tears the
 * connections down: it unadvises every sink helper by the cookie that helper holds, releases the
 * connection point and drops both references.
 */
namespace RalbeTec
{
    internal sealed partial class _IJaltetraCompCtrlEvents_EventProvider
    {
        event _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler _IJaltetraCompCtrlEvents_Event.ComponentCreated
        {
            add { add_ComponentCreated(value); }
            remove { remove_ComponentCreated(value); }
        }

        event _IJaltetraCompCtrlEvents_SignalEmittedEventHandler _IJaltetraCompCtrlEvents_Event.SignalEmitted
        {
            add { add_SignalEmitted(value); }
            remove { remove_SignalEmitted(value); }
        }

        event _IJaltetraCompCtrlEvents_MethodInvokedEventHandler _IJaltetraCompCtrlEvents_Event.MethodInvoked
        {
            add { add_MethodInvoked(value); }
            remove { remove_MethodInvoked(value); }
        }

        event _IJaltetraCompCtrlEvents_DeleteComponentEventHandler _IJaltetraCompCtrlEvents_Event.DeleteComponent
        {
            add { add_DeleteComponent(value); }
            remove { remove_DeleteComponent(value); }
        }

        event _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler _IJaltetraCompCtrlEvents_Event.PropertiesPulled
        {
            add { add_PropertiesPulled(value); }
            remove { remove_PropertiesPulled(value); }
        }

        event _IJaltetraCompCtrlEvents_PropertiesPushedEventHandler _IJaltetraCompCtrlEvents_Event.PropertiesPushed
        {
            add { add_PropertiesPushed(value); }
            remove { remove_PropertiesPushed(value); }
        }

        private void Cleanup()
        {
            // Locking the provider itself keeps Cleanup from running at the same time as any other
            // code that locks the same object.
            lock (this)
            {
                // A null connection point means nothing is connected. Because both fields are
                // nulled below, a repeated Cleanup does nothing.
                if (m_ConnectionPoint != null)
                {
                    foreach (_IJaltetraCompCtrlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
