/*
 * Runs the control through two sessions and prints each event it raises. The first creates a
 * StringBuilder with a pushed Capacity, calls methods through InvokeMethod and reads properties
 * back with PullProperties and GetProperty; its pull of a missing property fails with a
 * COMException. The second creates an ObservableCollection, whose Add raises SignalEmitted until
 * that handler is removed. Disconnect ends each session and raises DeleteComponent.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using RalbeTec.Stubs;

namespace RalbeTec.Example
{
    public static class Program
    {
        public static void Main()
        {
            JaltetraCompCtrl control = new JaltetraCompCtrlStandIn();
            // The handler is kept in a variable because removing it later needs the same delegate
            // instance. The casts assume every signal comes from the ObservableCollection, since
            // StringBuilder declares no public events.
            _IJaltetraCompCtrlEvents_SignalEmittedEventHandler onSignal = (name, arguments) => Console.WriteLine("SignalEmitted: " + name + " " + ((NotifyCollectionChangedEventArgs)arguments).Action + " " + ((NotifyCollectionChangedEventArgs)arguments).NewItems[0]);
            control.ComponentCreated += () => Console.WriteLine("ComponentCreated");
            control.SignalEmitted += onSignal;
            control.MethodInvoked += (name, returnValue, cookie) => Console.WriteLine("MethodInvoked: " + name + " returned \"" + returnValue + "\" (cookie " + cookie + ")");
            control.DeleteComponent += () => Console.WriteLine("DeleteComponent");
            control.PropertiesPulled += () => Console.WriteLine("PropertiesPulled");
            control.PropertiesPushed += () => Console.WriteLine("PropertiesPushed");

            // The flat array holds name and value pairs. The values are stored first, then the
            // builder is created and the values are pushed to it.
            control.CreateComponentWithProperties("System.Text.StringBuilder", new object[] { "Capacity", 64 });
            control.InvokeMethod("Append", new object[] { "Hello, " });
            control.InvokeMethod("Append", new object[] { "Jaltetra" });
            control.InvokeMethod("ToString", null);
            control.PullProperties(new string[] { "Length", "Capacity" });
            // GetProperty returns the values that PullProperties cached: Length 15 for "Hello,
            // Jaltetra", and Capacity 64, since 15 characters fit.
            Console.WriteLine("Length = " + control.GetProperty("Length") + ", Capacity = " + control.GetProperty("Capacity"));
            try
            {
                control.PullProperties(new string[] { "Colour" });
            }
            catch (COMException error)
            {
                // Casting the HRESULT back to the error enum prints its name, here
                // E_PROP_NOT_FOUND.
                Console.WriteLine("Colour: " + (IJaltetraCompCtrlErrorCode)error.ErrorCode);
            }
            control.Disconnect();

            control.CreateComponent("System.Collections.ObjectModel.ObservableCollection`1[[System.String]], System.ObjectModel");
            control.InvokeMethod("Add", new object[] { "first" });
            control.SignalEmitted -= onSignal;
            // The signal handler is gone, so this Add prints only its MethodInvoked line.
            control.InvokeMethod("Add", new object[] { "second" });
            Console.WriteLine("IsComponentCreated = " + control.IsComponentCreated());
            control.Disconnect();
        }
    }
}
