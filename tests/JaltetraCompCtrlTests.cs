/*
 * Tests the control's methods and events with xUnit, using JaltetraCompCtrlStandIn as the control.
 * xUnit builds a fresh instance for each fact, so the constructor's four recorders see only that
 * test's events. Tests that need MethodInvoked or SignalEmitted subscribe to them themselves. The
 * assertions check both the order in which events arrive and the values read back through
 * GetProperty.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using RalbeTec.Stubs;
using Xunit;

namespace RalbeTec.Tests
{
    public class JaltetraCompCtrlTests
    {
        private const string StringBuilderType = "System.Text.StringBuilder";

        /// <summary>
        /// Holds event names in arrival order; MethodInvoked and SignalEmitted are never recorded
        /// here.
        /// </summary>
        private readonly List<string> m_received = new List<string>();

        private readonly JaltetraCompCtrl m_control = new JaltetraCompCtrlStandIn();

        public JaltetraCompCtrlTests()
        {
            m_control.ComponentCreated += () => m_received.Add("ComponentCreated");
            m_control.DeleteComponent += () => m_received.Add("DeleteComponent");
            m_control.PropertiesPulled += () => m_received.Add("PropertiesPulled");
            m_control.PropertiesPushed += () => m_received.Add("PropertiesPushed");
        }

        [Fact]
        public void CreateComponentRaisesComponentCreated()
        {
            m_control.CreateComponent(StringBuilderType);

            Assert.Equal(new[] { "ComponentCreated" }, m_received);
            Assert.Equal(1, m_control.IsComponentCreated());
        }

        [Fact]
        public void CreateComponentWithPropertiesPushesThem()
        {
            m_control.CreateComponentWithProperties(StringBuilderType, new object[] { "Capacity", 64 });
            m_control.PullProperties(new[] { "Capacity" });

            // CreateComponentWithProperties stores Capacity, creates the builder and then pushes,
            // so ComponentCreated comes before PropertiesPushed, and the explicit pull comes last.
            Assert.Equal(new[] { "ComponentCreated", "PropertiesPushed", "PropertiesPulled" }, m_received);
            // GetProperty reads the value that PullProperties copied from the builder, a boxed 64.
            Assert.Equal(64, m_control.GetProperty("Capacity"));
        }

        [Fact]
        public void SetPropertyIsPushedPulledAndRead()
        {
            m_control.CreateComponent(StringBuilderType);
            m_control.SetProperty("Capacity", 100);
            // UpdateComponent writes every stored value to the component, here Capacity 100.
            m_control.UpdateComponent();
            m_control.InvokeMethod("Append", new object[] { "abc" });
            m_control.PullProperties(new[] { "Capacity", "Length" });

            // InvokeMethod raises only MethodInvoked, which has no recorder, so it adds nothing to
            // this list.
            Assert.Equal(new[] { "ComponentCreated", "PropertiesPushed", "PropertiesPulled" }, m_received);
            Assert.Equal(100, m_control.GetProperty("Capacity"));
            // Appending "abc" makes Length 3, and Capacity stays 100 because 3 characters fit.
            Assert.Equal(3, m_control.GetProperty("Length"));
        }

        [Fact]
        public void InvokeMethodRaisesMethodInvokedWithItsCookie()
        {
            List<object[]> invoked = new List<object[]>();
            m_control.MethodInvoked += (name, returnValue, cookie) => invoked.Add(new object[] { name, returnValue, cookie });
            m_control.CreateComponent(StringBuilderType);
            m_control.InvokeMethod("Append", new object[] { "Jaltetra" });

            // A null argument list becomes an empty one, which selects the parameterless ToString;
            // the builder holds "Jaltetra" from the Append.
            int cookie = m_control.InvokeMethod("ToString", null);

            // invoked[1] is the second call, and its cookie must equal the value that InvokeMethod
            // returned.
            Assert.Equal(new object[] { "ToString", "Jaltetra", cookie }, invoked[1]);
        }

        [Fact]
        public void ComponentEventRaisesSignalEmitted()
        {
            List<string> signals = new List<string>();
            m_control.SignalEmitted += (name, arguments) => signals.Add(name + " " + ((NotifyCollectionChangedEventArgs)arguments).NewItems[0]);
            // The assembly-qualified name lets Type.GetType find the generic type in
            // System.ObjectModel.
            m_control.CreateComponent("System.Collections.ObjectModel.ObservableCollection`1[[System.String]], System.ObjectModel");

            m_control.InvokeMethod("Add", new object[] { "item" });

            // The handler wired at creation forwards the event's name and the handler's last
            // argument. So Add gives a signal named CollectionChanged whose NewItems holds "item".
            Assert.Equal(new[] { "CollectionChanged item" }, signals);
        }

        [Fact]
        public void DisconnectRaisesDeleteComponent()
        {
            m_control.CreateComponent(StringBuilderType);

            m_control.Disconnect();

            Assert.Equal(new[] { "ComponentCreated", "DeleteComponent" }, m_received);
            Assert.Equal(0, m_control.IsComponentCreated());
        }

        [Fact]
        public void RemovingOneOfTwoHandlersLeavesTheOther()
        {
            _IJaltetraCompCtrlEvents_ComponentCreatedEventHandler first = () => m_received.Add("first");
            m_control.ComponentCreated += first;
            m_control.ComponentCreated += () => m_received.Add("second");

            m_control.ComponentCreated -= first;
            m_control.CreateComponent(StringBuilderType);

            // The constructor's recorder was subscribed before first and second; removing first
            // leaves the other two to run.
            Assert.Equal(new[] { "ComponentCreated", "second" }, m_received);
        }
    }
}
