// Stand-in for the host: the native Jaltetra component control (a COM server) together with the
// part that Windows' COM runtime plays for it. It raises the control's events through connection
// points, to the event provider that _IJaltetraCompCtrlEvents_Event names, as the COM runtime does.
// A component is a .NET object made from the type name; its properties, methods and events stand
// for the component's properties, methods and signals.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace RalbeTec.Stubs
{
    public class JaltetraCompCtrlStandIn : JaltetraCompCtrl, IConnectionPointContainer, IConnectionPoint
    {
        private object m_component;

        private Dictionary<string, object> m_values = new Dictionary<string, object>();

        private Dictionary<int, _IJaltetraCompCtrlEvents> m_sinks = new Dictionary<int, _IJaltetraCompCtrlEvents>();

        private int m_lastCookie;

        private _IJaltetraCompCtrlEvents_Event m_eventProvider;

        public void CreateComponent(string type)
        {
            Type componentType = Type.GetType(type);
            if (componentType == null) throw Error("No such type: " + type, IJaltetraCompCtrlErrorCode.E_CREATE_COMPONENT_FAILED);
            m_component = Activator.CreateInstance(componentType);
            MethodInfo signal = typeof(JaltetraCompCtrlStandIn).GetMethod(nameof(Signal), BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (EventInfo info in componentType.GetEvents())
            {
                ParameterExpression[] parameters = info.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Expression arguments = parameters.Length == 0 ? Expression.Constant(null) : Expression.Convert(parameters[parameters.Length - 1], typeof(object));
                Expression call = Expression.Call(Expression.Constant(this), signal, Expression.Constant(info.Name), arguments);
                info.AddEventHandler(m_component, Expression.Lambda(info.EventHandlerType, call, parameters).Compile());
            }
            Raise(sink => sink.ComponentCreated());
        }

        public object GetProperty(string name)
        {
            if (!m_values.TryGetValue(name, out object value)) throw Error("No such property: " + name, IJaltetraCompCtrlErrorCode.E_PROP_NOT_FOUND);
            return value;
        }

        public void SetProperty(string name, object value)
        {
            m_values[name] = value;
        }

        public int InvokeMethod(string name, object arguments)
        {
            object[] values = (object[])arguments ?? new object[0];
            MethodInfo method = m_component.GetType().GetMethod(name, values.Select(v => v.GetType()).ToArray());
            if (method == null) throw Error("No such method: " + name, IJaltetraCompCtrlErrorCode.E_METHOD_NOT_FOUND);
            object returnValue = method.Invoke(m_component, values);
            int cookie = ++m_lastCookie;
            Raise(sink => sink.MethodInvoked(name, returnValue, cookie));
            return cookie;
        }

        public void Disconnect()
        {
            m_component = null;
            m_values.Clear();
            Raise(sink => sink.DeleteComponent());
        }

        public void CreateComponentWithProperties(string type, object props)
        {
            SetProperties(props);
            CreateComponent(type);
            UpdateComponent();
        }

        public void SetProperties(object props)
        {
            object[] namesAndValues = (object[])props;
            for (int index = 0; index < namesAndValues.Length; index += 2)
            {
                SetProperty((string)namesAndValues[index], namesAndValues[index + 1]);
            }
        }

        public void UpdateComponent()
        {
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                ComponentProperty(pair.Key).SetValue(m_component, pair.Value);
            }
            Raise(sink => sink.PropertiesPushed());
        }

        public int IsComponentCreated()
        {
            return m_component != null ? 1 : 0;
        }

        public void PullProperties(string[] value)
        {
            foreach (string name in value)
            {
                m_values[name] = ComponentProperty(name).GetValue(m_component);
            }
            Raise(sink => sink.PropertiesPulled());
        }

        public event _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler ComponentCreated
        {
            add { EventProvider().ComponentCreated += value; }
            remove { EventProvider().ComponentCreated -= value; }
        }

        public event _IJaltetraCompCtrlEvents_SignalEmittedEventHandler SignalEmitted
        {
            add { EventProvider().SignalEmitted += value; }
            remove { EventProvider().SignalEmitted -= value; }
        }

        public event _IJaltetraCompCtrlEvents_MethodInvokedEventHandler MethodInvoked
        {
            add { EventProvider().MethodInvoked += value; }
            remove { EventProvider().MethodInvoked -= value; }
        }

        public event _IJaltetraCompCtrlEvents_DeleteComponentEventHandler DeleteComponent
        {
            add { EventProvider().DeleteComponent += value; }
            remove { EventProvider().DeleteComponent -= value; }
        }

        public event _IJaltetraCompCtrlEvents_PropertiesPulledEventHandler PropertiesPulled
        {
            add { EventProvider().PropertiesPulled += value; }
            remove { EventProvider().PropertiesPulled -= value; }
        }

        public event _IJaltetraCompCtrlEvents_PropertiesPushedEventHandler PropertiesPushed
        {
            add { EventProvider().PropertiesPushed += value; }
            remove { EventProvider().PropertiesPushed -= value; }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IJaltetraCompCtrlEvents).GUID) throw new COMException("No such connection point", unchecked((int)0x80040200));
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_lastCookie;
            // A sink that does not implement _IJaltetraCompCtrlEvents fails this cast with
            // InvalidCastException, whereas IConnectionPoint::Advise reports
            // CONNECT_E_CANNOTCONNECT.
            m_sinks.Add(pdwCookie, (_IJaltetraCompCtrlEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here, whereas IConnectionPoint::Unadvise
            // reports CONNECT_E_NOCONNECTION for a cookie that names no connection.
            m_sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            // This throws NotSupportedException, whereas IConnectionPoint::GetConnectionInterface
            // returns the IID of the point's outgoing interface.
            throw new NotSupportedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            // This throws NotSupportedException, whereas
            // IConnectionPoint::GetConnectionPointContainer returns the container that owns the
            // point.
            throw new NotSupportedException();
        }

        private _IJaltetraCompCtrlEvents_Event EventProvider()
        {
            if (m_eventProvider == null)
            {
                Type providerType = typeof(_IJaltetraCompCtrlEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                m_eventProvider = (_IJaltetraCompCtrlEvents_Event)Activator.CreateInstance(providerType, this);
            }
            return m_eventProvider;
        }

        private void Signal(string name, object arguments)
        {
            Raise(sink => sink.SignalEmitted(name, arguments));
        }

        private void Raise(Action<_IJaltetraCompCtrlEvents> call)
        {
            foreach (_IJaltetraCompCtrlEvents sink in m_sinks.Values)
            {
                call(sink);
            }
        }

        private PropertyInfo ComponentProperty(string name)
        {
            PropertyInfo property = m_component.GetType().GetProperty(name);
            if (property == null) throw Error("No such property: " + name, IJaltetraCompCtrlErrorCode.E_PROP_NOT_FOUND);
            return property;
        }

        private static COMException Error(string message, IJaltetraCompCtrlErrorCode code)
        {
            return new COMException(message, (int)code);
        }
    }
}
