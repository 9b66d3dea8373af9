/*
 * Lets .NET code receive the pivot table control's COM events as delegates, and ends those
 * connections again. The control calls IPivotControlEvents on an advised
 * IPivotControlEvents_SinkHelper, whose method for that event passes the arguments unchanged to
 * its delegate field when set. IPivotControlEvents_Event is what .NET callers subscribe through,
 * with one delegate type per event. DisconnectAll works on the provider's connection point and
 * helper list under a lock on the provider, unadvising each helper by its cookie before releasing
 * the connection point and clearing both fields.
 */
namespace OWC11 {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The outgoing event interface of the pivot table. Its ID is the one that
    /// IPivotControlEvents_EventProvider.Init asks the control's connection point container for.
    /// </summary>
    [ComImport, Guid("6FE0F188-45BF-44CD-BE45-444F16021C4F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPivotControlEvents {
        /// <summary>
        /// The event names overlap with the chart's, yet this is a separate interface with its own
        /// ID and its own member order, so only sinks implementing this interface, with these
        /// parameter lists, serve the pivot table.
        /// </summary>
        void SelectionChange();
        /// <summary>
        /// ViewChange, DataChange and PivotTableChange each carry one int Reason, which the sink
        /// forwards without interpreting it; Example fires ViewChange with 7.
        /// </summary>
        void ViewChange(int Reason);
        void DataChange(int Reason);
        void PivotTableChange(int Reason);
        void BeforeQuery();
        void Query();
        void OnConnect();
        void OnDisconnect();
        void MouseDown(int Button, int Shift, int x, int y);
        void MouseMove(int Button, int Shift, int x, int y);
        void MouseUp(int Button, int Shift, int x, int y);
        void MouseWheel(bool Page, int Count);
        void Click();
        void DblClick();
        void CommandEnabled(object Command, object Enabled);
        void CommandChecked(object Command, object Checked);
        void CommandTipText(object Command, object Caption);
        void CommandBeforeExecute(object Command, object Cancel);
        void CommandExecute(object Command, bool Succeeded);
        void KeyDown(int KeyCode, int Shift);
        void KeyUp(int KeyCode, int Shift);
        void KeyPress(int KeyAscii);
        void BeforeKeyDown(int KeyCode, int Shift, object Cancel);
        void BeforeKeyUp(int KeyCode, int Shift, object Cancel);
        void BeforeKeyPress(int KeyAscii, object Cancel);
        void BeforeContextMenu(int x, int y, object Menu, object Cancel);
        /// <summary>
        /// Seven parameters, all object, so the sink and the delegate must keep exactly this order;
        /// a reordering would still compile and hand values to the wrong parameters.
        /// </summary>
        void StartEdit(object Selection, object ActiveObject, object InitialValue, object ArrowMode, object CaretPosition, object Cancel, object ErrorDescription);
        /// <summary>
        /// A bool first, then three objects; forwarded in that order like every other event.
        /// </summary>
        void EndEdit(bool Accept, object FinalValue, object Cancel, object ErrorDescription);
        void BeforeScreenTip(object ScreenTipText, object SourceObject);
    }

    /// <summary>
    /// The add_/remove_ pairs through which .NET code subscribes to IPivotControlEvents. The attribute
    /// names the provider that the runtime creates for it over the control's COM object.
    /// </summary>
    [ComEventInterface(typeof(IPivotControlEvents), typeof(IPivotControlEvents_EventProvider))]
    public interface IPivotControlEvents_Event {
        void add_SelectionChange(IPivotControlEvents_SelectionChangeEventHandler handler);
        void remove_SelectionChange(IPivotControlEvents_SelectionChangeEventHandler handler);
        /// <summary>
        /// Example adds two ViewChange handlers, keeping only the first in pivotFirst so that it
        /// can hand that same instance to remove_ViewChange; the second is never passed to
        /// remove_ViewChange.
        /// </summary>
        void add_ViewChange(IPivotControlEvents_ViewChangeEventHandler handler);
        void remove_ViewChange(IPivotControlEvents_ViewChangeEventHandler handler);
        void add_DataChange(IPivotControlEvents_DataChangeEventHandler handler);
        void remove_DataChange(IPivotControlEvents_DataChangeEventHandler handler);
        void add_PivotTableChange(IPivotControlEvents_PivotTableChangeEventHandler handler);
        void remove_PivotTableChange(IPivotControlEvents_PivotTableChangeEventHandler handler);
        void add_BeforeQuery(IPivotControlEvents_BeforeQueryEventHandler handler);
        void remove_BeforeQuery(IPivotControlEvents_BeforeQueryEventHandler handler);
        void add_Query(IPivotControlEvents_QueryEventHandler handler);
        void remove_Query(IPivotControlEvents_QueryEventHandler handler);
        void add_OnConnect(IPivotControlEvents_OnConnectEventHandler handler);
        void remove_OnConnect(IPivotControlEvents_OnConnectEventHandler handler);
        void add_OnDisconnect(IPivotControlEvents_OnDisconnectEventHandler handler);
        void remove_OnDisconnect(IPivotControlEvents_OnDisconnectEventHandler handler);
        void add_MouseDown(IPivotControlEvents_MouseDownEventHandler handler);
        void remove_MouseDown(IPivotControlEvents_MouseDownEventHandler handler);
        void add_MouseMove(IPivotControlEvents_MouseMoveEventHandler handler);
        void remove_MouseMove(IPivotControlEvents_MouseMoveEventHandler handler);
        void add_MouseUp(IPivotControlEvents_MouseUpEventHandler handler);
        void remove_MouseUp(IPivotControlEvents_MouseUpEventHandler handler);
        void add_MouseWheel(IPivotControlEvents_MouseWheelEventHandler handler);
        void remove_MouseWheel(IPivotControlEvents_MouseWheelEventHandler handler);
        void add_Click(IPivotControlEvents_ClickEventHandler handler);
        void remove_Click(IPivotControlEvents_ClickEventHandler handler);
        void add_DblClick(IPivotControlEvents_DblClickEventHandler handler);
        void remove_DblClick(IPivotControlEvents_DblClickEventHandler handler);
        void add_CommandEnabled(IPivotControlEvents_CommandEnabledEventHandler handler);
        void remove_CommandEnabled(IPivotControlEvents_CommandEnabledEventHandler handler);
        void add_CommandChecked(IPivotControlEvents_CommandCheckedEventHandler handler);
        void remove_CommandChecked(IPivotControlEvents_CommandCheckedEventHandler handler);
        void add_CommandTipText(IPivotControlEvents_CommandTipTextEventHandler handler);
        void remove_CommandTipText(IPivotControlEvents_CommandTipTextEventHandler handler);
        void add_CommandBeforeExecute(IPivotControlEvents_CommandBeforeExecuteEventHandler handler);
        void remove_CommandBeforeExecute(IPivotControlEvents_CommandBeforeExecuteEventHandler handler);
        void add_CommandExecute(IPivotControlEvents_CommandExecuteEventHandler handler);
        void remove_CommandExecute(IPivotControlEvents_CommandExecuteEventHandler handler);
        void add_KeyDown(IPivotControlEvents_KeyDownEventHandler handler);
        void remove_KeyDown(IPivotControlEvents_KeyDownEventHandler handler);
        void add_KeyUp(IPivotControlEvents_KeyUpEventHandler handler);
        void remove_KeyUp(IPivotControlEvents_KeyUpEventHandler handler);
        void add_KeyPress(IPivotControlEvents_KeyPressEventHandler handler);
        void remove_KeyPress(IPivotControlEvents_KeyPressEventHandler handler);
        void add_BeforeKeyDown(IPivotControlEvents_BeforeKeyDownEventHandler handler);
        void remove_BeforeKeyDown(IPivotControlEvents_BeforeKeyDownEventHandler handler);
        void add_BeforeKeyUp(IPivotControlEvents_BeforeKeyUpEventHandler handler);
        void remove_BeforeKeyUp(IPivotControlEvents_BeforeKeyUpEventHandler handler);
        void add_BeforeKeyPress(IPivotControlEvents_BeforeKeyPressEventHandler handler);
        void remove_BeforeKeyPress(IPivotControlEvents_BeforeKeyPressEventHandler handler);
        void add_BeforeContextMenu(IPivotControlEvents_BeforeContextMenuEventHandler handler);
        void remove_BeforeContextMenu(IPivotControlEvents_BeforeContextMenuEventHandler handler);
        void add_StartEdit(IPivotControlEvents_StartEditEventHandler handler);
        void remove_StartEdit(IPivotControlEvents_StartEditEventHandler handler);
        void add_EndEdit(IPivotControlEvents_EndEditEventHandler handler);
        void remove_EndEdit(IPivotControlEvents_EndEditEventHandler handler);
        void add_BeforeScreenTip(IPivotControlEvents_BeforeScreenTipEventHandler handler);
        void remove_BeforeScreenTip(IPivotControlEvents_BeforeScreenTipEventHandler handler);
    }

    /// <summary>
    /// Delegate types mirror the events one for one, with the event's name and parameters; since C#
    /// does not convert between delegate types, this one and
    /// IChartEvents_SelectionChangeEventHandler stay distinct despite identical empty lists.
    /// </summary>
    public delegate void IPivotControlEvents_SelectionChangeEventHandler();
    /// <summary>
    /// Example's reason =&gt; Received("pivot table", 1, reason) fits this type; called with 7, it
    /// prints "pivot table handler 1 received (7)".
    /// </summary>
    public delegate void IPivotControlEvents_ViewChangeEventHandler(int Reason);
    public delegate void IPivotControlEvents_DataChangeEventHandler(int Reason);
    public delegate void IPivotControlEvents_PivotTableChangeEventHandler(int Reason);
    public delegate void IPivotControlEvents_BeforeQueryEventHandler();
    public delegate void IPivotControlEvents_QueryEventHandler();
    public delegate void IPivotControlEvents_OnConnectEventHandler();
    public delegate void IPivotControlEvents_OnDisconnectEventHandler();
    public delegate void IPivotControlEvents_MouseDownEventHandler(int Button, int Shift, int x, int y);
    public delegate void IPivotControlEvents_MouseMoveEventHandler(int Button, int Shift, int x, int y);
    public delegate void IPivotControlEvents_MouseUpEventHandler(int Button, int Shift, int x, int y);
    public delegate void IPivotControlEvents_MouseWheelEventHandler(bool Page, int Count);
    public delegate void IPivotControlEvents_ClickEventHandler();
    public delegate void IPivotControlEvents_DblClickEventHandler();
    public delegate void IPivotControlEvents_CommandEnabledEventHandler(object Command, object Enabled);
    public delegate void IPivotControlEvents_CommandCheckedEventHandler(object Command, object Checked);
    public delegate void IPivotControlEvents_CommandTipTextEventHandler(object Command, object Caption);
    public delegate void IPivotControlEvents_CommandBeforeExecuteEventHandler(object Command, object Cancel);
    public delegate void IPivotControlEvents_CommandExecuteEventHandler(object Command, bool Succeeded);
    public delegate void IPivotControlEvents_KeyDownEventHandler(int KeyCode, int Shift);
    public delegate void IPivotControlEvents_KeyUpEventHandler(int KeyCode, int Shift);
    public delegate void IPivotControlEvents_KeyPressEventHandler(int KeyAscii);
    public delegate void IPivotControlEvents_BeforeKeyDownEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void IPivotControlEvents_BeforeKeyUpEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void IPivotControlEvents_BeforeKeyPressEventHandler(int KeyAscii, object Cancel);
    public delegate void IPivotControlEvents_BeforeContextMenuEventHandler(int x, int y, object Menu, object Cancel);
    /// <summary>
    /// A lambda for this type must declare all seven parameters, even if it uses only a few of
    /// them.
    /// </summary>
    public delegate void IPivotControlEvents_StartEditEventHandler(object Selection, object ActiveObject, object InitialValue, object ArrowMode, object CaretPosition, object Cancel, object ErrorDescription);
    public delegate void IPivotControlEvents_EndEditEventHandler(bool Accept, object FinalValue, object Cancel, object ErrorDescription);
    public delegate void IPivotControlEvents_BeforeScreenTipEventHandler(object ScreenTipText, object SourceObject);

    /// <summary>
    /// The sink that IPivotControlEvents_EventProvider advises, one per added handler. Only the
    /// delegate field of the event it was added for is set; each event method calls its field when it
    /// is set and ignores the event otherwise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPivotControlEvents_SinkHelper : IPivotControlEvents {
        /// <summary>
        /// The cookie DisconnectAll passes to Unadvise for this helper; since each helper holds its
        /// own, unadvising by it ends only this helper's connection.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Fields start null, and the sink methods read them directly each time an event arrives,
        /// so a field set later takes effect on the next event.
        /// </summary>
        public IPivotControlEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public IPivotControlEvents_ViewChangeEventHandler m_ViewChangeDelegate;
        public IPivotControlEvents_DataChangeEventHandler m_DataChangeDelegate;
        public IPivotControlEvents_PivotTableChangeEventHandler m_PivotTableChangeDelegate;
        public IPivotControlEvents_BeforeQueryEventHandler m_BeforeQueryDelegate;
        public IPivotControlEvents_QueryEventHandler m_QueryDelegate;
        public IPivotControlEvents_OnConnectEventHandler m_OnConnectDelegate;
        public IPivotControlEvents_OnDisconnectEventHandler m_OnDisconnectDelegate;
        public IPivotControlEvents_MouseDownEventHandler m_MouseDownDelegate;
        public IPivotControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public IPivotControlEvents_MouseUpEventHandler m_MouseUpDelegate;
        public IPivotControlEvents_MouseWheelEventHandler m_MouseWheelDelegate;
        public IPivotControlEvents_ClickEventHandler m_ClickDelegate;
        public IPivotControlEvents_DblClickEventHandler m_DblClickDelegate;
        public IPivotControlEvents_CommandEnabledEventHandler m_CommandEnabledDelegate;
        public IPivotControlEvents_CommandCheckedEventHandler m_CommandCheckedDelegate;
        public IPivotControlEvents_CommandTipTextEventHandler m_CommandTipTextDelegate;
        public IPivotControlEvents_CommandBeforeExecuteEventHandler m_CommandBeforeExecuteDelegate;
        public IPivotControlEvents_CommandExecuteEventHandler m_CommandExecuteDelegate;
        public IPivotControlEvents_KeyDownEventHandler m_KeyDownDelegate;
        public IPivotControlEvents_KeyUpEventHandler m_KeyUpDelegate;
        public IPivotControlEvents_KeyPressEventHandler m_KeyPressDelegate;
        public IPivotControlEvents_BeforeKeyDownEventHandler m_BeforeKeyDownDelegate;
        public IPivotControlEvents_BeforeKeyUpEventHandler m_BeforeKeyUpDelegate;
        public IPivotControlEvents_BeforeKeyPressEventHandler m_BeforeKeyPressDelegate;
        public IPivotControlEvents_BeforeContextMenuEventHandler m_BeforeContextMenuDelegate;
        public IPivotControlEvents_StartEditEventHandler m_StartEditDelegate;
        public IPivotControlEvents_EndEditEventHandler m_EndEditDelegate;
        public IPivotControlEvents_BeforeScreenTipEventHandler m_BeforeScreenTipDelegate;

        /// <summary>
        /// Every sink method below has this shape: test the event's own field, then call it with
        /// the arguments in order; calling an unset field would throw NullReferenceException out of
        /// the sink, which the test prevents.
        /// </summary>
        public void SelectionChange() {
            if (m_SelectionChangeDelegate != null) {
                m_SelectionChangeDelegate();
            }
        }

        /// <summary>
        /// Traced with Example: Fire("ViewChange", 7) arrives here as ViewChange(7); with
        /// m_ViewChangeDelegate set, Reason 7 goes to the handler, which prints "(7)"; an exception
        /// the handler throws leaves this method uncaught.
        /// </summary>
        public void ViewChange(int Reason) {
            if (m_ViewChangeDelegate != null) {
                m_ViewChangeDelegate(Reason);
            }
        }

        public void DataChange(int Reason) {
            if (m_DataChangeDelegate != null) {
                m_DataChangeDelegate(Reason);
            }
        }

        public void PivotTableChange(int Reason) {
            if (m_PivotTableChangeDelegate != null) {
                m_PivotTableChangeDelegate(Reason);
            }
        }

        public void BeforeQuery() {
            if (m_BeforeQueryDelegate != null) {
                m_BeforeQueryDelegate();
            }
        }

        public void Query() {
            if (m_QueryDelegate != null) {
                m_QueryDelegate();
            }
        }

        public void OnConnect() {
            if (m_OnConnectDelegate != null) {
                m_OnConnectDelegate();
            }
        }

        public void OnDisconnect() {
            if (m_OnDisconnectDelegate != null) {
                m_OnDisconnectDelegate();
            }
        }

        /// <summary>
        /// The same four ints in the same order as the chart's MouseDown, yet the delegate type
        /// differs, so a chart MouseDown handler variable cannot be assigned to this field without
        /// wrapping it.
        /// </summary>
        public void MouseDown(int Button, int Shift, int x, int y) {
            if (m_MouseDownDelegate != null) {
                m_MouseDownDelegate(Button, Shift, x, y);
            }
        }

        public void MouseMove(int Button, int Shift, int x, int y) {
            if (m_MouseMoveDelegate != null) {
                m_MouseMoveDelegate(Button, Shift, x, y);
            }
        }

        public void MouseUp(int Button, int Shift, int x, int y) {
            if (m_MouseUpDelegate != null) {
                m_MouseUpDelegate(Button, Shift, x, y);
            }
        }

        public void MouseWheel(bool Page, int Count) {
            if (m_MouseWheelDelegate != null) {
                m_MouseWheelDelegate(Page, Count);
            }
        }

        public void Click() {
            if (m_ClickDelegate != null) {
                m_ClickDelegate();
            }
        }

        public void DblClick() {
            if (m_DblClickDelegate != null) {
                m_DblClickDelegate();
            }
        }

        public void CommandEnabled(object Command, object Enabled) {
            if (m_CommandEnabledDelegate != null) {
                m_CommandEnabledDelegate(Command, Enabled);
            }
        }

        public void CommandChecked(object Command, object Checked) {
            if (m_CommandCheckedDelegate != null) {
                m_CommandCheckedDelegate(Command, Checked);
            }
        }

        public void CommandTipText(object Command, object Caption) {
            if (m_CommandTipTextDelegate != null) {
                m_CommandTipTextDelegate(Command, Caption);
            }
        }

        /// <summary>
        /// Cancel is passed by value, so a handler that assigns a new object to its parameter
        /// changes only its own reference; this method hands nothing back to the caller.
        /// </summary>
        public void CommandBeforeExecute(object Command, object Cancel) {
            if (m_CommandBeforeExecuteDelegate != null) {
                m_CommandBeforeExecuteDelegate(Command, Cancel);
            }
        }

        public void CommandExecute(object Command, bool Succeeded) {
            if (m_CommandExecuteDelegate != null) {
                m_CommandExecuteDelegate(Command, Succeeded);
            }
        }

        public void KeyDown(int KeyCode, int Shift) {
            if (m_KeyDownDelegate != null) {
                m_KeyDownDelegate(KeyCode, Shift);
            }
        }

        public void KeyUp(int KeyCode, int Shift) {
            if (m_KeyUpDelegate != null) {
                m_KeyUpDelegate(KeyCode, Shift);
            }
        }

        public void KeyPress(int KeyAscii) {
            if (m_KeyPressDelegate != null) {
                m_KeyPressDelegate(KeyAscii);
            }
        }

        public void BeforeKeyDown(int KeyCode, int Shift, object Cancel) {
            if (m_BeforeKeyDownDelegate != null) {
                m_BeforeKeyDownDelegate(KeyCode, Shift, Cancel);
            }
        }

        public void BeforeKeyUp(int KeyCode, int Shift, object Cancel) {
            if (m_BeforeKeyUpDelegate != null) {
                m_BeforeKeyUpDelegate(KeyCode, Shift, Cancel);
            }
        }

        public void BeforeKeyPress(int KeyAscii, object Cancel) {
            if (m_BeforeKeyPressDelegate != null) {
                m_BeforeKeyPressDelegate(KeyAscii, Cancel);
            }
        }

        public void BeforeContextMenu(int x, int y, object Menu, object Cancel) {
            if (m_BeforeContextMenuDelegate != null) {
                m_BeforeContextMenuDelegate(x, y, Menu, Cancel);
            }
        }

        /// <summary>
        /// All seven arguments pass straight through in the interface's order; none of them is
        /// checked, null included, since only the delegate field itself is tested.
        /// </summary>
        public void StartEdit(object Selection, object ActiveObject, object InitialValue, object ArrowMode, object CaretPosition, object Cancel, object ErrorDescription) {
            if (m_StartEditDelegate != null) {
                m_StartEditDelegate(Selection, ActiveObject, InitialValue, ArrowMode, CaretPosition, Cancel, ErrorDescription);
            }
        }

        /// <summary>
        /// Accept arrives as a bool; FinalValue, Cancel and ErrorDescription go on as the same
        /// objects this method received.
        /// </summary>
        public void EndEdit(bool Accept, object FinalValue, object Cancel, object ErrorDescription) {
            if (m_EndEditDelegate != null) {
                m_EndEditDelegate(Accept, FinalValue, Cancel, ErrorDescription);
            }
        }

        /// <summary>
        /// The two parameters are named TipText and ContextObject in the chart's BeforeScreenTip;
        /// the sink passes them in the same positions either way.
        /// </summary>
        public void BeforeScreenTip(object ScreenTipText, object SourceObject) {
            if (m_BeforeScreenTipDelegate != null) {
                m_BeforeScreenTipDelegate(ScreenTipText, SourceObject);
            }
        }
    }

    internal sealed partial class IPivotControlEvents_EventProvider {
        /// <summary>
        /// The teardown that Dispose calls: under the lock, unadvises every helper in list order
        /// and releases the connection point, which puts the provider back in its starting state.
        /// </summary>
        private void DisconnectAll() {
            // Locks on the provider instance, so any code that also locks this object waits until
            // every helper is unadvised and both fields are cleared, and never sees them half torn
            // down.
            lock (this) {
                // Null once teardown has run, so a second call, such as a repeated Dispose, skips
                // the block and makes no further Unadvise or release calls.
                if (m_ConnectionPoint != null) {
                    // Each helper is unadvised by its own cookie, in list order; with one helper
                    // per added handler, two handlers still added would mean two Unadvise calls.
                    // If an Unadvise throws, the exception leaves the method before the release,
                    // and both fields keep their values.
                    foreach (IPivotControlEvents_SinkHelper helper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Runs only after the loop, because each Unadvise is made through this
                    // connection point; released first, the loop would be calling through a
                    // released runtime callable wrapper. ReleaseComObject decrements that
                    // wrapper's reference count.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Cleared right after the release, so the null test above turns later calls
                    // into no-ops instead of using the released object.
                    m_ConnectionPoint = null;
                    // Drops the helper list and, with it, this provider's references to the
                    // helpers and their handler delegates; the list is replaced by null rather
                    // than emptied in place.
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
