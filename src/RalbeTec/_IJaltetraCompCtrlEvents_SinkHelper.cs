/*
 * Receives the control's outgoing calls as an implementation of the events interface and forwards
 * each one to the delegate stored for it, if any. The event provider creates one helper per
 * subscribed handler, fills exactly one delegate field, and keeps the cookie from Advise in
 * m_dwCookie for the later Unadvise.
 */
namespace RalbeTec
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IJaltetraCompCtrlEvents_SinkHelper : _IJaltetraCompCtrlEvents
    {
        /// <summary>
        /// Public so the provider can set and compare these fields; in each helper the provider
        /// creates, at most one is non-null.
        /// </summary>
        public _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler m_ComponentCreatedDelegate;

        public _IJaltetraCompCtrlEvents_SignalEmittedEventHandler m_SignalEmittedDelegate;

        public _IJaltetraCompCtrlEvents_MethodInvokedEventHandler m_MethodInvokedDelegate;

        public _IJaltetraCompCtrlEvents_DeleteComponentEventHandler m_DeleteComponentDelegate;

        public _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler m_PropertiesPulledDelegate;

        public _IJaltetraCompCtrlEvents_PropertiesPushedEventHandler m_PropertiesPushedDelegate;

        /// <summary>
        /// Zero until Advise writes the connection cookie through the out parameter.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each callback checks for null, so notifications for events this helper was not created
        /// for are dropped.
        /// </summary>
        public void ComponentCreated()
        {
            if (this.m_ComponentCreatedDelegate != null) this.m_ComponentCreatedDelegate();
        }

        public void SignalEmitted(string name, object arguments)
        {
            if (this.m_SignalEmittedDelegate != null) this.m_SignalEmittedDelegate(name, arguments);
        }

        public void MethodInvoked(string name, object returnValue, int cookie)
        {
            if (this.m_MethodInvokedDelegate != null) this.m_MethodInvokedDelegate(name, returnValue, cookie);
        }

        public void DeleteComponent()
        {
            if (this.m_DeleteComponentDelegate != null) this.m_DeleteComponentDelegate();
        }

        public void PropertiesPulled()
        {
            if (this.m_PropertiesPulledDelegate != null) this.m_PropertiesPulledDelegate();
        }

        public void PropertiesPushed()
        {
            if (this.m_PropertiesPushedDelegate != null) this.m_PropertiesPushedDelegate();
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, can create helpers.
        /// </summary>
        internal _IJaltetraCompCtrlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ComponentCreatedDelegate = null;
            m_SignalEmittedDelegate = null;
            m_MethodInvokedDelegate = null;
            m_DeleteComponentDelegate = null;
            m_PropertiesPulledDelegate = null;
            m_PropertiesPushedDelegate = null;
        }
    }
}
