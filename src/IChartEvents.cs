/*
 * Lets .NET code receive the chart control's COM events as ordinary delegates. The control calls
 * the IDispatch-based IChartEvents on a sink; IChartEvents_SinkHelper implements it, and each of
 * its methods hands the arguments, unchanged and in order, to the delegate field for that event
 * when the field is set. IChartEvents_Event is what .NET callers subscribe through, using the
 * delegate types declared here. Each event is kept in step across the interface method, its
 * delegate type and its sink method by name and parameter list, so changing one event means
 * changing all three together.
 */
namespace OWC11 {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The outgoing event interface of the chart. Its ID is the one that
    /// IChartEvents_EventProvider.Init asks the control's connection point container for.
    /// </summary>
    [ComImport, Guid("56820B7A-5E5F-478B-99AE-230A7AD43112"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IChartEvents {
        /// <summary>
        /// The sink helper implements this interface, so its methods must keep exactly these names
        /// and parameter lists; the delegate of the same event name declares the same parameters in
        /// the same order because the sink passes its arguments straight through.
        /// </summary>
        void DataSetChange();
        void DblClick();
        void Click();
        void KeyDown(int KeyCode, int Shift);
        void KeyUp(int KeyCode, int Shift);
        void KeyPress(int KeyAscii);
        /// <summary>
        /// Cancel, like every object parameter here, reaches the handler as the same object the
        /// sink method received; nothing in the sink reads, converts or replaces it.
        /// </summary>
        void BeforeKeyDown(int KeyCode, int Shift, object Cancel);
        void BeforeKeyUp(int KeyCode, int Shift, object Cancel);
        void BeforeKeyPress(int KeyAscii, object Cancel);
        void MouseDown(int Button, int Shift, int x, int y);
        void MouseMove(int Button, int Shift, int x, int y);
        void MouseUp(int Button, int Shift, int x, int y);
        /// <summary>
        /// The bool and int parameters are passed through as received; nothing in the sink checks
        /// their range, so a handler sees whatever values the call carries.
        /// </summary>
        void MouseWheel(bool Page, int Count);
        void SelectionChange();
        void BeforeScreenTip(object TipText, object ContextObject);
        void CommandEnabled(object Command, object Enabled);
        void CommandChecked(object Command, object Checked);
        void CommandTipText(object Command, object Caption);
        void CommandBeforeExecute(object Command, object Cancel);
        void CommandExecute(object Command, bool Succeeded);
        void BeforeContextMenu(int x, int y, object Menu, object Cancel);
        void BeforeRender(object drawObject, object chartObject, object Cancel);
        void AfterRender(object drawObject, object chartObject);
        void AfterFinalRender(object drawObject);
        void AfterLayout(object drawObject);
        void ViewChange();
    }

    /// <summary>
    /// The add_/remove_ pairs through which .NET code subscribes to IChartEvents. The attribute names
    /// the provider that the runtime creates for it over the control's COM object.
    /// </summary>
    [ComEventInterface(typeof(IChartEvents), typeof(IChartEvents_EventProvider))]
    public interface IChartEvents_Event {
        /// <summary>
        /// Each add_ has a remove_ taking the same delegate type; Example keeps its first chart
        /// handler in chartFirst so it can later pass that same delegate instance to
        /// remove_MouseDown, while the second is a lambda it never keeps and never passes to
        /// remove_MouseDown.
        /// </summary>
        void add_DataSetChange(IChartEvents_DataSetChangeEventHandler value);
        void remove_DataSetChange(IChartEvents_DataSetChangeEventHandler value);
        void add_DblClick(IChartEvents_DblClickEventHandler value);
        void remove_DblClick(IChartEvents_DblClickEventHandler value);
        void add_Click(IChartEvents_ClickEventHandler value);
        void remove_Click(IChartEvents_ClickEventHandler value);
        void add_KeyDown(IChartEvents_KeyDownEventHandler value);
        void remove_KeyDown(IChartEvents_KeyDownEventHandler value);
        void add_KeyUp(IChartEvents_KeyUpEventHandler value);
        void remove_KeyUp(IChartEvents_KeyUpEventHandler value);
        void add_KeyPress(IChartEvents_KeyPressEventHandler value);
        void remove_KeyPress(IChartEvents_KeyPressEventHandler value);
        void add_BeforeKeyDown(IChartEvents_BeforeKeyDownEventHandler value);
        void remove_BeforeKeyDown(IChartEvents_BeforeKeyDownEventHandler value);
        void add_BeforeKeyUp(IChartEvents_BeforeKeyUpEventHandler value);
        void remove_BeforeKeyUp(IChartEvents_BeforeKeyUpEventHandler value);
        void add_BeforeKeyPress(IChartEvents_BeforeKeyPressEventHandler value);
        void remove_BeforeKeyPress(IChartEvents_BeforeKeyPressEventHandler value);
        /// <summary>
        /// Example adds two handlers through this method, then fires MouseDown with (1, 0, 10, 20);
        /// each handler's lambda, when called, passes those four values to Received, which joins
        /// them as "1, 0, 10, 20".
        /// </summary>
        void add_MouseDown(IChartEvents_MouseDownEventHandler value);
        void remove_MouseDown(IChartEvents_MouseDownEventHandler value);
        void add_MouseMove(IChartEvents_MouseMoveEventHandler value);
        void remove_MouseMove(IChartEvents_MouseMoveEventHandler value);
        void add_MouseUp(IChartEvents_MouseUpEventHandler value);
        void remove_MouseUp(IChartEvents_MouseUpEventHandler value);
        void add_MouseWheel(IChartEvents_MouseWheelEventHandler value);
        void remove_MouseWheel(IChartEvents_MouseWheelEventHandler value);
        void add_SelectionChange(IChartEvents_SelectionChangeEventHandler value);
        void remove_SelectionChange(IChartEvents_SelectionChangeEventHandler value);
        void add_BeforeScreenTip(IChartEvents_BeforeScreenTipEventHandler value);
        void remove_BeforeScreenTip(IChartEvents_BeforeScreenTipEventHandler value);
        void add_CommandEnabled(IChartEvents_CommandEnabledEventHandler value);
        void remove_CommandEnabled(IChartEvents_CommandEnabledEventHandler value);
        void add_CommandChecked(IChartEvents_CommandCheckedEventHandler value);
        void remove_CommandChecked(IChartEvents_CommandCheckedEventHandler value);
        void add_CommandTipText(IChartEvents_CommandTipTextEventHandler value);
        void remove_CommandTipText(IChartEvents_CommandTipTextEventHandler value);
        void add_CommandBeforeExecute(IChartEvents_CommandBeforeExecuteEventHandler value);
        void remove_CommandBeforeExecute(IChartEvents_CommandBeforeExecuteEventHandler value);
        void add_CommandExecute(IChartEvents_CommandExecuteEventHandler value);
        void remove_CommandExecute(IChartEvents_CommandExecuteEventHandler value);
        void add_BeforeContextMenu(IChartEvents_BeforeContextMenuEventHandler value);
        void remove_BeforeContextMenu(IChartEvents_BeforeContextMenuEventHandler value);
        void add_BeforeRender(IChartEvents_BeforeRenderEventHandler value);
        void remove_BeforeRender(IChartEvents_BeforeRenderEventHandler value);
        void add_AfterRender(IChartEvents_AfterRenderEventHandler value);
        void remove_AfterRender(IChartEvents_AfterRenderEventHandler value);
        void add_AfterFinalRender(IChartEvents_AfterFinalRenderEventHandler value);
        void remove_AfterFinalRender(IChartEvents_AfterFinalRenderEventHandler value);
        void add_AfterLayout(IChartEvents_AfterLayoutEventHandler value);
        void remove_AfterLayout(IChartEvents_AfterLayoutEventHandler value);
        void add_ViewChange(IChartEvents_ViewChangeEventHandler value);
        void remove_ViewChange(IChartEvents_ViewChangeEventHandler value);
    }

    /// <summary>
    /// Each event gets its own delegate type even where parameter lists match, as KeyDown and KeyUp
    /// do; C# does not convert one delegate type to another implicitly, so a lambda or method group
    /// fits either, but a variable of one type cannot be passed to the other's add_ without
    /// wrapping it.
    /// </summary>
    public delegate void IChartEvents_DataSetChangeEventHandler();
    public delegate void IChartEvents_DblClickEventHandler();
    public delegate void IChartEvents_ClickEventHandler();
    public delegate void IChartEvents_KeyDownEventHandler(int KeyCode, int Shift);
    public delegate void IChartEvents_KeyUpEventHandler(int KeyCode, int Shift);
    public delegate void IChartEvents_KeyPressEventHandler(int KeyAscii);
    public delegate void IChartEvents_BeforeKeyDownEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void IChartEvents_BeforeKeyUpEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void IChartEvents_BeforeKeyPressEventHandler(int KeyAscii, object Cancel);
    /// <summary>
    /// Example's lambda (button, shift, x, y) binds to these parameters by position, so renaming
    /// them here changes nothing for callers, but reordering them would compile and silently swap
    /// values, since all four are int.
    /// </summary>
    public delegate void IChartEvents_MouseDownEventHandler(int Button, int Shift, int x, int y);
    public delegate void IChartEvents_MouseMoveEventHandler(int Button, int Shift, int x, int y);
    public delegate void IChartEvents_MouseUpEventHandler(int Button, int Shift, int x, int y);
    public delegate void IChartEvents_MouseWheelEventHandler(bool Page, int Count);
    public delegate void IChartEvents_SelectionChangeEventHandler();
    public delegate void IChartEvents_BeforeScreenTipEventHandler(object TipText, object ContextObject);
    public delegate void IChartEvents_CommandEnabledEventHandler(object Command, object Enabled);
    public delegate void IChartEvents_CommandCheckedEventHandler(object Command, object Checked);
    public delegate void IChartEvents_CommandTipTextEventHandler(object Command, object Caption);
    public delegate void IChartEvents_CommandBeforeExecuteEventHandler(object Command, object Cancel);
    public delegate void IChartEvents_CommandExecuteEventHandler(object Command, bool Succeeded);
    public delegate void IChartEvents_BeforeContextMenuEventHandler(int x, int y, object Menu, object Cancel);
    public delegate void IChartEvents_BeforeRenderEventHandler(object drawObject, object chartObject, object Cancel);
    public delegate void IChartEvents_AfterRenderEventHandler(object drawObject, object chartObject);
    public delegate void IChartEvents_AfterFinalRenderEventHandler(object drawObject);
    public delegate void IChartEvents_AfterLayoutEventHandler(object drawObject);
    public delegate void IChartEvents_ViewChangeEventHandler();

    /// <summary>
    /// The sink that IChartEvents_EventProvider advises, one per added handler. Only the delegate field
    /// of the event it was added for is set; each event method calls its field when it is set and
    /// ignores the event otherwise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IChartEvents_SinkHelper : IChartEvents {
        /// <summary>
        /// Cookie for this helper's own advise on the connection point; IConnectionPoint.Unadvise
        /// takes such a cookie, so each helper keeps its own value to end only its own connection.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Public so code outside the class can set them; each starts null and the sink methods
        /// read the field afresh on every event, so a field set later takes effect from the next
        /// event on.
        /// </summary>
        public IChartEvents_DataSetChangeEventHandler m_DataSetChangeDelegate;
        public IChartEvents_DblClickEventHandler m_DblClickDelegate;
        public IChartEvents_ClickEventHandler m_ClickDelegate;
        public IChartEvents_KeyDownEventHandler m_KeyDownDelegate;
        public IChartEvents_KeyUpEventHandler m_KeyUpDelegate;
        public IChartEvents_KeyPressEventHandler m_KeyPressDelegate;
        public IChartEvents_BeforeKeyDownEventHandler m_BeforeKeyDownDelegate;
        public IChartEvents_BeforeKeyUpEventHandler m_BeforeKeyUpDelegate;
        public IChartEvents_BeforeKeyPressEventHandler m_BeforeKeyPressDelegate;
        public IChartEvents_MouseDownEventHandler m_MouseDownDelegate;
        public IChartEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public IChartEvents_MouseUpEventHandler m_MouseUpDelegate;
        public IChartEvents_MouseWheelEventHandler m_MouseWheelDelegate;
        public IChartEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public IChartEvents_BeforeScreenTipEventHandler m_BeforeScreenTipDelegate;
        public IChartEvents_CommandEnabledEventHandler m_CommandEnabledDelegate;
        public IChartEvents_CommandCheckedEventHandler m_CommandCheckedDelegate;
        public IChartEvents_CommandTipTextEventHandler m_CommandTipTextDelegate;
        public IChartEvents_CommandBeforeExecuteEventHandler m_CommandBeforeExecuteDelegate;
        public IChartEvents_CommandExecuteEventHandler m_CommandExecuteDelegate;
        public IChartEvents_BeforeContextMenuEventHandler m_BeforeContextMenuDelegate;
        public IChartEvents_BeforeRenderEventHandler m_BeforeRenderDelegate;
        public IChartEvents_AfterRenderEventHandler m_AfterRenderDelegate;
        public IChartEvents_AfterFinalRenderEventHandler m_AfterFinalRenderDelegate;
        public IChartEvents_AfterLayoutEventHandler m_AfterLayoutDelegate;
        public IChartEvents_ViewChangeEventHandler m_ViewChangeDelegate;

        /// <summary>
        /// Without the null check, invoking an unset field would throw NullReferenceException out
        /// of this method to whatever made the call.
        /// </summary>
        public void DataSetChange() {
            if (m_DataSetChangeDelegate != null) {
                m_DataSetChangeDelegate();
            }
        }

        public void DblClick() {
            if (m_DblClickDelegate != null) {
                m_DblClickDelegate();
            }
        }

        public void Click() {
            if (m_ClickDelegate != null) {
                m_ClickDelegate();
            }
        }

        /// <summary>
        /// KeyDown and KeyUp forward the same two ints in the same order, so one method taking
        /// (int, int) can serve both through their two separate delegate types.
        /// </summary>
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

        /// <summary>
        /// Cancel is passed by value: a handler that assigns a new object to its Cancel parameter
        /// changes only its own reference, and this method returns nothing to the caller.
        /// </summary>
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

        /// <summary>
        /// When MouseDown(1, 0, 10, 20) arrives, as Example fires it, a helper with
        /// m_MouseDownDelegate set passes Button 1, Shift 0, x 10, y 20 to it, and Example's lambda
        /// prints "chart handler 1 received (1, 0, 10, 20)"; an exception the handler throws leaves
        /// through this method uncaught.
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

        /// <summary>
        /// Page and Count are forwarded unchanged; nothing here checks Count's sign or size.
        /// </summary>
        public void MouseWheel(bool Page, int Count) {
            if (m_MouseWheelDelegate != null) {
                m_MouseWheelDelegate(Page, Count);
            }
        }

        public void SelectionChange() {
            if (m_SelectionChangeDelegate != null) {
                m_SelectionChangeDelegate();
            }
        }

        public void BeforeScreenTip(object TipText, object ContextObject) {
            if (m_BeforeScreenTipDelegate != null) {
                m_BeforeScreenTipDelegate(TipText, ContextObject);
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

        /// <summary>
        /// Here x and y come first, unlike the mouse events where Button and Shift lead; the sink
        /// keeps each event's own order rather than a common one.
        /// </summary>
        public void BeforeContextMenu(int x, int y, object Menu, object Cancel) {
            if (m_BeforeContextMenuDelegate != null) {
                m_BeforeContextMenuDelegate(x, y, Menu, Cancel);
            }
        }

        /// <summary>
        /// All three objects go on in the interface's order, Cancel last; keep the delegate's order
        /// the same, since all three are object and a swap would still compile.
        /// </summary>
        public void BeforeRender(object drawObject, object chartObject, object Cancel) {
            if (m_BeforeRenderDelegate != null) {
                m_BeforeRenderDelegate(drawObject, chartObject, Cancel);
            }
        }

        public void AfterRender(object drawObject, object chartObject) {
            if (m_AfterRenderDelegate != null) {
                m_AfterRenderDelegate(drawObject, chartObject);
            }
        }

        public void AfterFinalRender(object drawObject) {
            if (m_AfterFinalRenderDelegate != null) {
                m_AfterFinalRenderDelegate(drawObject);
            }
        }

        public void AfterLayout(object drawObject) {
            if (m_AfterLayoutDelegate != null) {
                m_AfterLayoutDelegate(drawObject);
            }
        }

        /// <summary>
        /// The chart's ViewChange carries no arguments, unlike the pivot table's ViewChange(int
        /// Reason); the two share event names but not delegate types, so a handler for one cannot
        /// be added to the other.
        /// </summary>
        public void ViewChange() {
            if (m_ViewChangeDelegate != null) {
                m_ViewChangeDelegate();
            }
        }
    }
}
