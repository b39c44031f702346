/*
 * Bridges .NET event subscription to the COM connection-point protocol for the control's outgoing
 * events. The first add for any of the six events looks up the connection point on the container.
 * Every add then creates its own sink helper holding only that one handler, registers it with
 * Advise and keeps the returned cookie. A remove searches the shared sink list for the first
 * helper whose delegate for that event equals the handler and calls Unadvise on it; if that was
 * the last helper, it releases the connection point so the next add starts over. Every add and
 * remove locks on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace RalbeTec
{
    internal sealed partial class _IJaltetraCompCtrlEvents_EventProvider : _IJaltetraCompCtrlEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM object alive; the target must still
        /// exist when Init first runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Holds one entry per subscribed handler across all six events; null until Init runs and
        /// again after the last handler is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null before the first subscription and after the last removal; the add methods test it
        /// to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point keyed by the events interface's GUID and
        /// starts an empty sink list; it is only called under the lock from an add method.
        /// </summary>
        private void Init()
        {
            Guid g = typeof(_IJaltetraCompCtrlEvents).GUID;
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        // Event providers for event ComponentCreated
        public void add_ComponentCreated(_IJaltetraCompCtrlEvents_ComponentCreatedEventHandler handler)
        {
            // The lock serialises adds and removes, so Init runs once and the list and connection
            // point always change together.
            lock (this)
            {
                // Lazy setup: only the first subscription, or the first one after everything was
                // removed, pays for the lookup.
                if (m_ConnectionPoint == null) Init();
                // Each handler gets a new helper, even for the same event, so each has its own
                // connection and cookie; two ComponentCreated handlers make two Advise calls.
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                // Advise writes the cookie that the remove method later passes to Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                // The delegate is set after Advise, so a notification arriving in between finds it
                // null and the helper skips it.
                sinkHelper.m_ComponentCreatedDelegate = handler;
                // If Advise throws, this line is not reached and the helper is not kept.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Removes only the first helper whose ComponentCreated delegate equals the handler (same
        /// target and method), so a handler added twice needs two removes; an unknown handler, or a
        /// null list, changes nothing.
        /// </summary>
        public void remove_ComponentCreated(_IJaltetraCompCtrlEvents_ComponentCreatedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // count is taken before removal, so count <= 1 below means the list is now
                    // empty; the loop breaks right after RemoveAt, so the stale bound never
                    // indexes past the end.
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        // Helpers registered for other events have this delegate null and are
                        // skipped.
                        if (sinkHelper.m_ComponentCreatedDelegate != null && sinkHelper.m_ComponentCreatedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            // Unadvise uses the cookie saved at add time and ends that one sink's
                            // connection only.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with helpers for two handlers, count is 2 and the
                            // connection point stays; removing the last one, count is 1, so the
                            // connection point is released and both fields reset for the next add
                            // to call Init.
                            if (count <= 1)
                            {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point; nulling the field keeps it from being reused
                                // afterwards.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Event providers for event SignalEmitted
        public void add_SignalEmitted(_IJaltetraCompCtrlEvents_SignalEmittedEventHandler handler)
        {
            // Same setup as add_ComponentCreated; the helper carries only the SignalEmitted
            // delegate.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_SignalEmittedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same search and teardown as remove_ComponentCreated, matched on m_SignalEmittedDelegate.
        /// </summary>
        public void remove_SignalEmitted(_IJaltetraCompCtrlEvents_SignalEmittedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        if (sinkHelper.m_SignalEmittedDelegate != null && sinkHelper.m_SignalEmittedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Event providers for event MethodInvoked
        public void add_MethodInvoked(_IJaltetraCompCtrlEvents_MethodInvokedEventHandler handler)
        {
            // Same setup as add_ComponentCreated; the helper carries only the MethodInvoked
            // delegate.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_MethodInvokedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same search and teardown as remove_ComponentCreated, matched on m_MethodInvokedDelegate.
        /// </summary>
        public void remove_MethodInvoked(_IJaltetraCompCtrlEvents_MethodInvokedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        if (sinkHelper.m_MethodInvokedDelegate != null && sinkHelper.m_MethodInvokedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Event providers for event DeleteComponent
        public void add_DeleteComponent(_IJaltetraCompCtrlEvents_DeleteComponentEventHandler handler)
        {
            // Same setup as add_ComponentCreated; the helper carries only the DeleteComponent
            // delegate.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_DeleteComponentDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same search and teardown as remove_ComponentCreated, matched on
        /// m_DeleteComponentDelegate.
        /// </summary>
        public void remove_DeleteComponent(_IJaltetraCompCtrlEvents_DeleteComponentEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        if (sinkHelper.m_DeleteComponentDelegate != null && sinkHelper.m_DeleteComponentDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Event providers for event PropertiesPulled
        public void add_PropertiesPulled(_IJaltetraCompCtrlEvents_PropertiesPulledEventHandler handler)
        {
            // Same setup as add_ComponentCreated; the helper carries only the PropertiesPulled
            // delegate.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_PropertiesPulledDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same search and teardown as remove_ComponentCreated, matched on
        /// m_PropertiesPulledDelegate.
        /// </summary>
        public void remove_PropertiesPulled(_IJaltetraCompCtrlEvents_PropertiesPulledEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        if (sinkHelper.m_PropertiesPulledDelegate != null && sinkHelper.m_PropertiesPulledDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Event providers for event PropertiesPushed
        public void add_PropertiesPushed(_IJaltetraCompCtrlEvents_PropertiesPushedEventHandler handler)
        {
            // Same setup as add_ComponentCreated; the helper carries only the PropertiesPushed
            // delegate.
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = new _IJaltetraCompCtrlEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_PropertiesPushedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same search and teardown as remove_ComponentCreated, matched on
        /// m_PropertiesPushedDelegate.
        /// </summary>
        public void remove_PropertiesPushed(_IJaltetraCompCtrlEvents_PropertiesPushedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int number = 0; number < count; number++)
                    {
                        _IJaltetraCompCtrlEvents_SinkHelper sinkHelper = (_IJaltetraCompCtrlEvents_SinkHelper)m_aEventSinkHelpers[number];
                        if (sinkHelper.m_PropertiesPushedDelegate != null && sinkHelper.m_PropertiesPushedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(number);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast happens here, so an object without IConnectionPointContainer fails at
        /// construction with InvalidCastException rather than at the first subscription; false
        /// makes it a short weak reference, not tracked after finalization.
        /// </summary>
        public _IJaltetraCompCtrlEvents_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Runs Cleanup before suppressing finalization, so a disposed provider skips the
        /// finalization queue.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
