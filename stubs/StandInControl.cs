// A plain stand-in for the COM controls whose events the OWC11 providers connect to (a chart, a
// pivot table, a spreadsheet and a data source control), which this machine lacks. It is not those
// controls: it holds no chart, table, sheet or data. It plays only what the providers touch, one
// control's connection point container and its one connection point, built as native COM objects
// so that casts, FindConnectionPoint, Advise, Unadvise and Marshal.ReleaseComObject go through the
// runtime's COM interop as they would with the real control, and it raises events when told to.
namespace Stubs {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class StandInControl {
        const int S_OK = 0;
        const int E_NOTIMPL = unchecked((int)0x80004001);
        const int E_NOINTERFACE = unchecked((int)0x80004002);
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int RefCountMethod(IntPtr self);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int NotImplementedMethod(IntPtr self, IntPtr argument);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int FindConnectionPointMethod(IntPtr self, ref Guid iid, out IntPtr ppCP);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int AdviseMethod(IntPtr self, IntPtr sink, out int cookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int UnadviseMethod(IntPtr self, int cookie);

        // Native code calls these through the tables below, so they stay referenced for the life of
        // the process, and so do the tables and the objects built on them.
        static readonly Delegate[] Methods = {
            new QueryInterfaceMethod(QueryInterface), new RefCountMethod(AddRef), new RefCountMethod(Release),
            new NotImplementedMethod(NotImplemented), new FindConnectionPointMethod(FindConnectionPoint),
            new AdviseMethod(Advise), new UnadviseMethod(Unadvise),
        };
        // IUnknown, then IConnectionPointContainer: EnumConnectionPoints, FindConnectionPoint.
        static readonly IntPtr ContainerTable = Table(0, 1, 2, 3, 4);
        // IUnknown, then IConnectionPoint: GetConnectionInterface, GetConnectionPointContainer,
        // Advise, Unadvise, EnumConnections.
        static readonly IntPtr ConnectionPointTable = Table(0, 1, 2, 3, 3, 5, 6, 3);
        // Each native object's address, the control's container and its connection point, names the
        // control that it belongs to.
        static readonly Dictionary<IntPtr, StandInControl> Controls = new Dictionary<IntPtr, StandInControl>();

        readonly Guid eventInterface;
        readonly IntPtr container;
        readonly IntPtr connectionPoint;
        object connectionPointWrapper;
        // Advised sinks by cookie. Cookies only grow, so key order is the order of advising.
        readonly SortedDictionary<int, object> sinks = new SortedDictionary<int, object>();
        int lastCookie;

        /// <summary>A control that sources the one event interface with this ID.</summary>
        public StandInControl(Guid eventInterface) {
            this.eventInterface = eventInterface;
            container = NewObject(ContainerTable);
            connectionPoint = NewObject(ConnectionPointTable);
            lock (Controls) {
                Controls[container] = this;
                Controls[connectionPoint] = this;
            }
            ComObject = Marshal.GetObjectForIUnknown(container);
        }

        /// <summary>The control as the runtime hands it to a provider's constructor.</summary>
        public object ComObject { get; }

        /// <summary>How many sinks are advised now.</summary>
        public int Connections {
            get { lock (sinks) { return sinks.Count; } }
        }

        /// <summary>
        /// Raises an event: calls that method of the event interface on every advised sink, in the
        /// order they were advised, with these arguments.
        /// </summary>
        public void Fire(string eventName, params object[] args) {
            List<object> advised;
            lock (sinks) {
                advised = sinks.Values.ToList();
            }
            foreach (object sink in advised) {
                Type source = sink.GetType().GetInterfaces().First(type => type.GUID == eventInterface);
                source.GetMethod(eventName).Invoke(sink, args);
            }
        }

        static IntPtr Table(params int[] methods) {
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++) {
                Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(Methods[methods[i]]));
            }
            return table;
        }

        // A native object: its table pointer, then its reference count.
        static IntPtr NewObject(IntPtr table) {
            IntPtr self = Marshal.AllocHGlobal(IntPtr.Size * 2);
            Marshal.WriteIntPtr(self, table);
            Marshal.WriteIntPtr(self, IntPtr.Size, IntPtr.Zero);
            return self;
        }

        static StandInControl Owner(IntPtr self) {
            lock (Controls) {
                return Controls[self];
            }
        }

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv) {
            StandInControl control = Owner(self);
            Guid own = self == control.container ? typeof(IConnectionPointContainer).GUID : typeof(IConnectionPoint).GUID;
            if (iid != IID_IUnknown && iid != own) {
                ppv = IntPtr.Zero;
                return E_NOINTERFACE;
            }
            ppv = self;
            AddRef(self);
            return S_OK;
        }

        // The count is kept as COM asks, but the memory is never freed: the control lives as long
        // as the process, as the delegates behind its tables do.
        static int AddRef(IntPtr self) {
            return ChangeReferences(self, 1);
        }

        static int Release(IntPtr self) {
            return ChangeReferences(self, -1);
        }

        static int ChangeReferences(IntPtr self, int change) {
            lock (Controls) {
                int count = (int)Marshal.ReadIntPtr(self, IntPtr.Size) + change;
                Marshal.WriteIntPtr(self, IntPtr.Size, (IntPtr)count);
                return count;
            }
        }

        static int NotImplemented(IntPtr self, IntPtr argument) {
            return E_NOTIMPL;
        }

        static int FindConnectionPoint(IntPtr self, ref Guid iid, out IntPtr ppCP) {
            StandInControl control = Owner(self);
            if (iid != control.eventInterface) {
                ppCP = IntPtr.Zero;
                return CONNECT_E_NOCONNECTION;
            }
            ppCP = control.connectionPoint;
            AddRef(ppCP);
            // Mono hands the provider this same cached wrapper. Held by the control, which lives as
            // long as the process, it is not finalized before the provider is, as the runtime that
            // the providers are written for ensures.
            control.connectionPointWrapper = Marshal.GetObjectForIUnknown(ppCP);
            return S_OK;
        }

        static int Advise(IntPtr self, IntPtr sink, out int cookie) {
            StandInControl control = Owner(self);
            Guid iid = control.eventInterface;
            IntPtr source;
            cookie = 0;
            if (Marshal.QueryInterface(sink, ref iid, out source) != S_OK) {
                return CONNECT_E_CANNOTCONNECT;
            }
            Marshal.Release(source);
            lock (control.sinks) {
                cookie = ++control.lastCookie;
                control.sinks.Add(cookie, Marshal.GetObjectForIUnknown(sink));
            }
            return S_OK;
        }

        static int Unadvise(IntPtr self, int cookie) {
            StandInControl control = Owner(self);
            lock (control.sinks) {
                return control.sinks.Remove(cookie) ? S_OK : CONNECT_E_NOCONNECTION;
            }
        }
    }
}
