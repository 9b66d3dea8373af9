/*
 * Exercises the four COM event providers purely through reflection. A Connection pairs a control
 * that sources the attribute's interface with a provider built from the control's COM object.
 * Handlers are compiled expression lambdas that record their arguments in a list keyed by the
 * delegate. Firing goes through the control, which calls every advised sink, and tests then
 * compare the control's live connection count and the recorded calls. The finalizer test builds
 * its Connection outside Open, so no test Dispose keeps the provider reachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using OWC11;
using Stubs;
using Xunit;

// Each provider is created as the runtime creates it, from its _Event interface's
// ComEventInterfaceAttribute, over a stand-in control, and driven through that interface. Every
// provider that a test opens is disposed after it.
public class EventProviderTests : IDisposable {
    /// <summary>
    /// Only connections made through Open are kept here. The finalizer test deliberately stays out
    /// of this list.
    /// </summary>
    readonly List<Connection> connections = new List<Connection>();

    /// <summary>
    /// xUnit calls this after each test. A provider that a test already disposed goes through
    /// teardown again, which is harmless on the starting state.
    /// </summary>
    public void Dispose() {
        foreach (Connection connection in connections) {
            ((IDisposable)connection.Provider).Dispose();
        }
    }

    /// <summary>
    /// When sourced is given, the control sources that ID instead of the attribute's, which lets a
    /// test make the provider's connection point lookup fail.
    /// </summary>
    Connection Open(Type eventInterface, Guid? sourced = null) {
        var connection = new Connection(eventInterface, sourced);
        connections.Add(connection);
        return connection;
    }

    /// <summary>
    /// Every theory runs once for each of these four interfaces.
    /// </summary>
    public static readonly TheoryData<Type> EventInterfaces = new TheoryData<Type> {
        typeof(IChartEvents_Event),
        typeof(IPivotControlEvents_Event),
        typeof(ISpreadsheetEventSink_Event),
        typeof(_DataSourceControlEvent_Event),
    };

    // One control, its provider, and the calls that each handler made to it.
    sealed class Connection {
        public readonly Type EventInterface;
        public readonly StandInControl Control;
        public readonly object Provider;
        public readonly Dictionary<Delegate, List<object[]>> Calls = new Dictionary<Delegate, List<object[]>>();

        public Connection(Type eventInterface, Guid? sourced = null) {
            EventInterface = eventInterface;
            // The control sources the GUID of the interface the attribute names, so the provider's
            // lookup by that ID finds a connection point.
            Control = new StandInControl(sourced ?? Attribute(eventInterface).SourceInterface.GUID);
            // The first public constructor is invoked with the control's COM object, matching the
            // object the runtime would pass.
            Provider = Call(null, Attribute(eventInterface).EventProvider.GetConstructors()[0], Control.ComObject);
        }

        public string[] Events {
            // Each name is the add_ method's name with its four-character prefix removed; for
            // example, add_AfterDelete becomes AfterDelete.
            get { return EventInterface.GetMethods().Where(m => m.Name.StartsWith("add_")).Select(m => m.Name.Substring(4)).ToArray(); }
        }

        // A handler for the event that records the arguments of every call.
        public Delegate Handler(string eventName) {
            // The handler's type is the single parameter type of that event's add_ method.
            Type type = EventInterface.GetMethod("add_" + eventName).GetParameters()[0].ParameterType;
            var calls = new List<object[]>();
            // This builds a lambda whose parameters match the delegate's Invoke method. It boxes
            // each parameter into an object array and appends that array to calls. For a data
            // source event, handler(x) records new object[] { x }.
            ParameterExpression[] parameters = type.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression record = Expression.Call(Expression.Constant(calls), typeof(List<object[]>).GetMethod("Add"),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            Delegate handler = Expression.Lambda(type, record, parameters).Compile();
            // Keys use delegate equality, so separately compiled handlers are kept apart even when
            // they serve the same event.
            Calls[handler] = calls;
            return handler;
        }

        public Dictionary<string, Delegate> AddAHandlerToEveryEvent() {
            var handlers = Events.ToDictionary(e => e, Handler);
            foreach (var pair in handlers) {
                Add(pair.Key, pair.Value);
            }
            return handlers;
        }

        public void Add(string eventName, Delegate handler) {
            Call(Provider, EventInterface.GetMethod("add_" + eventName), handler);
        }

        public void Remove(string eventName, Delegate handler) {
            Call(Provider, EventInterface.GetMethod("remove_" + eventName), handler);
        }

        // Distinct arguments of the event's parameter types.
        public object[] Arguments(string eventName) {
            ParameterInfo[] parameters = Attribute(EventInterface).SourceInterface.GetMethod(eventName).GetParameters();
            // The arguments differ from one event to the next, so a misrouted call fails the
            // comparison. An int parameter at position 1 of Dirty gets 5 * 100 + 1 = 501. A bool
            // gets true, and anything else gets a string such as "AfterDelete.DSCEventInfo".
            return parameters.Select(p => p.ParameterType == typeof(int) ? eventName.Length * 100 + p.Position
                : p.ParameterType == typeof(bool) ? (object)true : eventName + "." + p.Name).ToArray();
        }

        public object[] Fire(string eventName) {
            object[] args = Arguments(eventName);
            Control.Fire(eventName, args);
            return args;
        }
    }

    static ComEventInterfaceAttribute Attribute(Type eventInterface) {
        return (ComEventInterfaceAttribute)eventInterface.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
    }

    // Calls through reflection, throwing what the method threw.
    static object Call(object target, MethodBase method, params object[] args) {
        try {
            return method is ConstructorInfo constructor ? constructor.Invoke(args) : method.Invoke(target, args);
        }
        catch (TargetInvocationException e) {
            // This rethrows the inner exception with its original stack, so Assert.Throws sees
            // COMException or InvalidCastException rather than TargetInvocationException.
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void EveryEventReachesItsHandlerWithTheFiredArguments(Type eventInterface) {
        var connection = Open(eventInterface);
        var handlers = connection.AddAHandlerToEveryEvent();
        // Each add advises a sink of its own, so the control holds one connection per handler.
        Assert.Equal(handlers.Count, connection.Control.Connections);

        foreach (var pair in handlers) {
            object[] args = connection.Fire(pair.Key);
            // Single proves the event reached its own handler exactly once; every other sink
            // ignored it because its delegate field was null.
            Assert.Equal(args, Assert.Single(connection.Calls[pair.Value]));
        }
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void RemovingAHandlerDisconnectsOnlyIt_AndTheLastRemovalReleasesTheConnectionPoint(Type eventInterface) {
        var connection = Open(eventInterface);
        string first = connection.Events[0], other = connection.Events[1];
        // a and b share the first event and c belongs to another, so the test can tell removal by
        // handler apart from removal by event.
        Delegate a = connection.Handler(first), b = connection.Handler(first), c = connection.Handler(other);
        connection.Add(first, a);
        connection.Add(first, b);
        connection.Add(other, c);

        connection.Remove(first, a);
        // Three sinks were advised and a's was removed, which leaves 2.
        Assert.Equal(2, connection.Control.Connections);
        connection.Fire(first);
        Assert.Empty(connection.Calls[a]);
        Assert.Single(connection.Calls[b]);

        // The last handler of this event goes, but another event's keeps the connection point.
        connection.Remove(first, b);
        connection.Fire(other);
        Assert.Single(connection.Calls[c]);

        connection.Remove(other, c);
        // With the last handler gone, no sink remains advised.
        Assert.Equal(0, connection.Control.Connections);

        // Adding after everything was removed connects again, which shows the provider is back in
        // its starting state.
        connection.Add(first, a);
        Assert.Equal(1, connection.Control.Connections);
        connection.Fire(first);
        Assert.Single(connection.Calls[a]);
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void DisposeDisconnectsEveryHandler(Type eventInterface) {
        var connection = Open(eventInterface);
        var handlers = connection.AddAHandlerToEveryEvent();

        ((IDisposable)connection.Provider).Dispose();
        Assert.Equal(0, connection.Control.Connections);
        foreach (string eventName in handlers.Keys) {
            connection.Fire(eventName);
        }
        // No handler recorded anything after Dispose, even though every event was fired.
        Assert.All(connection.Calls.Values, Assert.Empty);

        // Dispose left the starting state, so an add connects again.
        string first = connection.Events[0];
        connection.Add(first, handlers[first]);
        connection.Fire(first);
        Assert.Single(connection.Calls[handlers[first]]);
    }

    [Fact]
    public void ADataSourceProviderThatNobodyDisposedDisconnectsEveryHandlerWhenCollected() {
        StandInControl control = null;
        Dictionary<Delegate, List<object[]>> calls = null;
        Dictionary<string, object[]> fired = null;
        // Made and dropped on a thread of its own, so that no stale slot of this stack keeps the
        // provider alive under Mono's conservative stack scan.
        var thread = new Thread(() => {
            // This Connection is built directly rather than through Open, so only finalization can
            // tear its provider down.
            var connection = new Connection(typeof(_DataSourceControlEvent_Event));
            fired = connection.Events.Take(2).ToDictionary(e => e, connection.Arguments);
            foreach (string eventName in fired.Keys) {
                connection.Add(eventName, connection.Handler(eventName));
            }
            control = connection.Control;
            calls = connection.Calls;
        });
        thread.Start();
        thread.Join();
        // Join has already finished the thread, so the provider is unreachable. Collecting and
        // then waiting for finalizers ensures its teardown has run before the asserts below.
        GC.Collect();
        GC.WaitForPendingFinalizers();

        Assert.Equal(0, control.Connections);
        foreach (var pair in fired) {
            // Firing with the saved arguments reaches no sink, so none of the recorded lists
            // grows.
            control.Fire(pair.Key, pair.Value);
        }
        Assert.All(calls.Values, Assert.Empty);
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void AHandlerAddedTwiceHoldsTwoConnections_AndAnEqualDelegateMadeSeparatelyRemovesEach(Type eventInterface) {
        var connection = Open(eventInterface);
        string first = connection.Events[0];
        Delegate handler = connection.Handler(first);
        connection.Add(first, handler);
        connection.Add(first, handler);
        Assert.Equal(2, connection.Control.Connections);
        connection.Fire(first);
        Assert.Equal(2, connection.Calls[handler].Count);

        // Created from the same target and method, this delegate is equal to the handler but is a
        // separate instance. Each remove with it drops one of the two connections, taking the
        // count from 2 to 1 and then to 0.
        Delegate equal = Delegate.CreateDelegate(handler.GetType(), handler.Target, handler.Method);
        Assert.NotSame(handler, equal);
        connection.Remove(first, equal);
        Assert.Equal(1, connection.Control.Connections);
        connection.Remove(first, equal);
        Assert.Equal(0, connection.Control.Connections);
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void RemovingAHandlerNeverAdded_OrBeforeAnyAdd_ChangesNothing(Type eventInterface) {
        var connection = Open(eventInterface);
        string first = connection.Events[0];
        Delegate added = connection.Handler(first), never = connection.Handler(first);
        // Removing before any add neither throws nor connects anything.
        connection.Remove(first, never);
        Assert.Equal(0, connection.Control.Connections);

        connection.Add(first, added);
        connection.Remove(first, never);
        // Removing a null handler is ignored and leaves the one connection in place.
        connection.Remove(first, null);
        Assert.Equal(1, connection.Control.Connections);
        connection.Fire(first);
        Assert.Single(connection.Calls[added]);
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void AControlThatDoesNotSourceTheInterfaceMakesEveryAddThrow(Type eventInterface) {
        // A fresh random ID is not the one the provider asks for, so the control's
        // FindConnectionPoint returns its CONNECT_E_NOCONNECTION.
        var connection = Open(eventInterface, Guid.NewGuid());
        string first = connection.Events[0];
        Delegate handler = connection.Handler(first);
        // Two attempts show that a failed add leaves nothing behind that would change how the next
        // add fails.
        for (int attempt = 0; attempt < 2; attempt++) {
            var error = Assert.Throws<COMException>(() => connection.Add(first, handler));
            Assert.Equal(unchecked((int)0x80040200), error.ErrorCode);
        }
        Assert.Equal(0, connection.Control.Connections);
    }

    [Theory, MemberData(nameof(EventInterfaces))]
    public void AProviderOnAnObjectThatIsNotAConnectionPointContainerThrowsInvalidCast(Type eventInterface) {
        ConstructorInfo constructor = Attribute(eventInterface).EventProvider.GetConstructors()[0];
        // A plain object is not a COM connection point container, so construction itself throws
        // before any add is made.
        Assert.Throws<InvalidCastException>(() => Call(null, constructor, new object()));
    }
}
