/*
 * Connects .NET handlers to the events a COM spreadsheet control raises. ISpreadsheetEventSink is
 * the dispatch interface the control calls, and ISpreadsheetEventSink_Event gives each of its
 * events an add_/remove_ pair that takes a delegate of matching shape.
 * ISpreadsheetEventSink_SinkHelper implements the sink interface and passes each incoming call to
 * the delegate field for that event, doing nothing when the field is null. The provider's Dispose
 * walks its helpers, calls Unadvise with each helper's cookie, and only then releases the
 * connection point. Helpers must already carry their cookies, so advising always comes before this
 * teardown.
 */
namespace OWC11 {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The outgoing event interface of the spreadsheet. Its ID is the one that
    /// ISpreadsheetEventSink_EventProvider.Init asks the control's connection point container for.
    /// </summary>
    [ComImport, Guid("D248015C-C0F4-4DCA-B34E-387B835AD043"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISpreadsheetEventSink {
        /// <summary>
        /// Each sink method matches, in the same order and with the same parameter list, one
        /// add_/remove_ pair, one delegate type, and one helper field and method below. Changing a
        /// signature here means changing all four together, or the helper's forwarding calls stop
        /// compiling. Values such as Menu, Cancel and Command are declared as plain object, so a
        /// handler must cast or late-bind them before it can use them.
        /// </summary>
        void BeforeContextMenu(int x, int y, object Menu, object Cancel);
        /// <summary>
        /// BeforeKeyDown, BeforeKeyPress and BeforeKeyUp carry the same key arguments as KeyDown,
        /// KeyPress and KeyUp further down, plus a Cancel object that the later three lack.
        /// </summary>
        void BeforeKeyDown(int KeyCode, int Shift, object Cancel);
        void BeforeKeyPress(int KeyAscii, object Cancel);
        void BeforeKeyUp(int KeyCode, int Shift, object Cancel);
        void Click();
        /// <summary>
        /// The five Command events all pass the command as an object, followed by a second value.
        /// In four of them that value is an object; in CommandExecute it is a bool Succeeded.
        /// </summary>
        void CommandEnabled(object Command, object Enabled);
        void CommandChecked(object Command, object Checked);
        void CommandTipText(object Command, object Caption);
        void CommandBeforeExecute(object Command, object Cancel);
        void CommandExecute(object Command, bool Succeeded);
        void DblClick();
        /// <summary>
        /// EndEdit and StartEdit share the trailing Cancel and ErrorDescription objects. EndEdit
        /// leads with bool Accept and FinalValue, while StartEdit leads with Selection and
        /// InitialValue.
        /// </summary>
        void EndEdit(bool Accept, object FinalValue, object Cancel, object ErrorDescription);
        void Initialize();
        void KeyDown(int KeyCode, int Shift);
        void KeyPress(int KeyAscii);
        void KeyUp(int KeyCode, int Shift);
        void LoadCompleted();
        /// <summary>
        /// MouseDown and MouseUp report x and y as ints. MouseOut and MouseOver pass a Target
        /// object in their place.
        /// </summary>
        void MouseDown(int Button, int Shift, int x, int y);
        void MouseOut(int Button, int Shift, object Target);
        void MouseOver(int Button, int Shift, object Target);
        void MouseUp(int Button, int Shift, int x, int y);
        /// <summary>
        /// MouseWheel is the only mouse event without a Button argument. It passes a bool Page and
        /// an int Count instead.
        /// </summary>
        void MouseWheel(bool Page, int Count);
        void ChartConnectionRangeChange();
        void SelectionChange();
        void SelectionChanging(object Range);
        /// <summary>
        /// SheetActivate, SheetCalculate and SheetDeactivate pass only the sheet object Sh.
        /// SheetChange and SheetFollowHyperlink also pass a Target object.
        /// </summary>
        void SheetActivate(object Sh);
        void SheetCalculate(object Sh);
        void SheetChange(object Sh, object Target);
        void SheetDeactivate(object Sh);
        void SheetFollowHyperlink(object Sh, object Target);
        void StartEdit(object Selection, object InitialValue, object Cancel, object ErrorDescription);
        void ViewChange(object Target);
        /// <summary>
        /// RowReady, ParametersOutReady and the five Binding events take no arguments. A handler
        /// for any of them learns only that the event happened, not anything further from the call
        /// itself.
        /// </summary>
        void RowReady();
        void ParametersOutReady();
        void BindingError();
        void BindingAdded();
        void BindingDeleted();
        void BindingUpdated();
        void BindingCompleted();
    }

    /// <summary>
    /// The add_/remove_ pairs through which .NET code subscribes to ISpreadsheetEventSink. The
    /// attribute names the provider that the runtime creates for it over the control's COM object.
    /// </summary>
    [ComEventInterface(typeof(ISpreadsheetEventSink), typeof(ISpreadsheetEventSink_EventProvider))]
    public interface ISpreadsheetEventSink_Event {
        /// <summary>
        /// Each pair takes the delegate type built for that event, so add_MouseDown accepts a
        /// handler with (int Button, int Shift, int x, int y), exactly like
        /// ISpreadsheetEventSink.MouseDown. Because of the ComEventInterface attribute on the
        /// interface, these calls go to ISpreadsheetEventSink_EventProvider rather than to the COM
        /// object.
        /// </summary>
        void add_BeforeContextMenu(ISpreadsheetEventSink_BeforeContextMenuEventHandler eventSink);
        void remove_BeforeContextMenu(ISpreadsheetEventSink_BeforeContextMenuEventHandler eventSink);
        void add_BeforeKeyDown(ISpreadsheetEventSink_BeforeKeyDownEventHandler eventSink);
        void remove_BeforeKeyDown(ISpreadsheetEventSink_BeforeKeyDownEventHandler eventSink);
        void add_BeforeKeyPress(ISpreadsheetEventSink_BeforeKeyPressEventHandler eventSink);
        void remove_BeforeKeyPress(ISpreadsheetEventSink_BeforeKeyPressEventHandler eventSink);
        void add_BeforeKeyUp(ISpreadsheetEventSink_BeforeKeyUpEventHandler eventSink);
        void remove_BeforeKeyUp(ISpreadsheetEventSink_BeforeKeyUpEventHandler eventSink);
        void add_Click(ISpreadsheetEventSink_ClickEventHandler eventSink);
        void remove_Click(ISpreadsheetEventSink_ClickEventHandler eventSink);
        void add_CommandEnabled(ISpreadsheetEventSink_CommandEnabledEventHandler eventSink);
        void remove_CommandEnabled(ISpreadsheetEventSink_CommandEnabledEventHandler eventSink);
        void add_CommandChecked(ISpreadsheetEventSink_CommandCheckedEventHandler eventSink);
        void remove_CommandChecked(ISpreadsheetEventSink_CommandCheckedEventHandler eventSink);
        void add_CommandTipText(ISpreadsheetEventSink_CommandTipTextEventHandler eventSink);
        void remove_CommandTipText(ISpreadsheetEventSink_CommandTipTextEventHandler eventSink);
        void add_CommandBeforeExecute(ISpreadsheetEventSink_CommandBeforeExecuteEventHandler eventSink);
        void remove_CommandBeforeExecute(ISpreadsheetEventSink_CommandBeforeExecuteEventHandler eventSink);
        void add_CommandExecute(ISpreadsheetEventSink_CommandExecuteEventHandler eventSink);
        void remove_CommandExecute(ISpreadsheetEventSink_CommandExecuteEventHandler eventSink);
        void add_DblClick(ISpreadsheetEventSink_DblClickEventHandler eventSink);
        void remove_DblClick(ISpreadsheetEventSink_DblClickEventHandler eventSink);
        void add_EndEdit(ISpreadsheetEventSink_EndEditEventHandler eventSink);
        void remove_EndEdit(ISpreadsheetEventSink_EndEditEventHandler eventSink);
        void add_Initialize(ISpreadsheetEventSink_InitializeEventHandler eventSink);
        void remove_Initialize(ISpreadsheetEventSink_InitializeEventHandler eventSink);
        void add_KeyDown(ISpreadsheetEventSink_KeyDownEventHandler eventSink);
        void remove_KeyDown(ISpreadsheetEventSink_KeyDownEventHandler eventSink);
        void add_KeyPress(ISpreadsheetEventSink_KeyPressEventHandler eventSink);
        void remove_KeyPress(ISpreadsheetEventSink_KeyPressEventHandler eventSink);
        void add_KeyUp(ISpreadsheetEventSink_KeyUpEventHandler eventSink);
        void remove_KeyUp(ISpreadsheetEventSink_KeyUpEventHandler eventSink);
        void add_LoadCompleted(ISpreadsheetEventSink_LoadCompletedEventHandler eventSink);
        void remove_LoadCompleted(ISpreadsheetEventSink_LoadCompletedEventHandler eventSink);
        void add_MouseDown(ISpreadsheetEventSink_MouseDownEventHandler eventSink);
        void remove_MouseDown(ISpreadsheetEventSink_MouseDownEventHandler eventSink);
        void add_MouseOut(ISpreadsheetEventSink_MouseOutEventHandler eventSink);
        void remove_MouseOut(ISpreadsheetEventSink_MouseOutEventHandler eventSink);
        void add_MouseOver(ISpreadsheetEventSink_MouseOverEventHandler eventSink);
        void remove_MouseOver(ISpreadsheetEventSink_MouseOverEventHandler eventSink);
        void add_MouseUp(ISpreadsheetEventSink_MouseUpEventHandler eventSink);
        void remove_MouseUp(ISpreadsheetEventSink_MouseUpEventHandler eventSink);
        void add_MouseWheel(ISpreadsheetEventSink_MouseWheelEventHandler eventSink);
        void remove_MouseWheel(ISpreadsheetEventSink_MouseWheelEventHandler eventSink);
        void add_ChartConnectionRangeChange(ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler eventSink);
        void remove_ChartConnectionRangeChange(ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler eventSink);
        void add_SelectionChange(ISpreadsheetEventSink_SelectionChangeEventHandler eventSink);
        void remove_SelectionChange(ISpreadsheetEventSink_SelectionChangeEventHandler eventSink);
        void add_SelectionChanging(ISpreadsheetEventSink_SelectionChangingEventHandler eventSink);
        void remove_SelectionChanging(ISpreadsheetEventSink_SelectionChangingEventHandler eventSink);
        void add_SheetActivate(ISpreadsheetEventSink_SheetActivateEventHandler eventSink);
        void remove_SheetActivate(ISpreadsheetEventSink_SheetActivateEventHandler eventSink);
        void add_SheetCalculate(ISpreadsheetEventSink_SheetCalculateEventHandler eventSink);
        void remove_SheetCalculate(ISpreadsheetEventSink_SheetCalculateEventHandler eventSink);
        void add_SheetChange(ISpreadsheetEventSink_SheetChangeEventHandler eventSink);
        void remove_SheetChange(ISpreadsheetEventSink_SheetChangeEventHandler eventSink);
        void add_SheetDeactivate(ISpreadsheetEventSink_SheetDeactivateEventHandler eventSink);
        void remove_SheetDeactivate(ISpreadsheetEventSink_SheetDeactivateEventHandler eventSink);
        void add_SheetFollowHyperlink(ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler eventSink);
        void remove_SheetFollowHyperlink(ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler eventSink);
        void add_StartEdit(ISpreadsheetEventSink_StartEditEventHandler eventSink);
        void remove_StartEdit(ISpreadsheetEventSink_StartEditEventHandler eventSink);
        void add_ViewChange(ISpreadsheetEventSink_ViewChangeEventHandler eventSink);
        void remove_ViewChange(ISpreadsheetEventSink_ViewChangeEventHandler eventSink);
        void add_RowReady(ISpreadsheetEventSink_RowReadyEventHandler eventSink);
        void remove_RowReady(ISpreadsheetEventSink_RowReadyEventHandler eventSink);
        void add_ParametersOutReady(ISpreadsheetEventSink_ParametersOutReadyEventHandler eventSink);
        void remove_ParametersOutReady(ISpreadsheetEventSink_ParametersOutReadyEventHandler eventSink);
        void add_BindingError(ISpreadsheetEventSink_BindingErrorEventHandler eventSink);
        void remove_BindingError(ISpreadsheetEventSink_BindingErrorEventHandler eventSink);
        void add_BindingAdded(ISpreadsheetEventSink_BindingAddedEventHandler eventSink);
        void remove_BindingAdded(ISpreadsheetEventSink_BindingAddedEventHandler eventSink);
        void add_BindingDeleted(ISpreadsheetEventSink_BindingDeletedEventHandler eventSink);
        void remove_BindingDeleted(ISpreadsheetEventSink_BindingDeletedEventHandler eventSink);
        void add_BindingUpdated(ISpreadsheetEventSink_BindingUpdatedEventHandler eventSink);
        void remove_BindingUpdated(ISpreadsheetEventSink_BindingUpdatedEventHandler eventSink);
        void add_BindingCompleted(ISpreadsheetEventSink_BindingCompletedEventHandler eventSink);
        void remove_BindingCompleted(ISpreadsheetEventSink_BindingCompletedEventHandler eventSink);
    }

    /// <summary>
    /// Each delegate repeats one sink method's parameters in order and returns void. That lets a
    /// helper method pass its arguments straight through with no conversion.
    /// </summary>
    public delegate void ISpreadsheetEventSink_BeforeContextMenuEventHandler(int x, int y, object Menu, object Cancel);
    public delegate void ISpreadsheetEventSink_BeforeKeyDownEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void ISpreadsheetEventSink_BeforeKeyPressEventHandler(int KeyAscii, object Cancel);
    public delegate void ISpreadsheetEventSink_BeforeKeyUpEventHandler(int KeyCode, int Shift, object Cancel);
    public delegate void ISpreadsheetEventSink_ClickEventHandler();
    public delegate void ISpreadsheetEventSink_CommandEnabledEventHandler(object Command, object Enabled);
    public delegate void ISpreadsheetEventSink_CommandCheckedEventHandler(object Command, object Checked);
    public delegate void ISpreadsheetEventSink_CommandTipTextEventHandler(object Command, object Caption);
    public delegate void ISpreadsheetEventSink_CommandBeforeExecuteEventHandler(object Command, object Cancel);
    public delegate void ISpreadsheetEventSink_CommandExecuteEventHandler(object Command, bool Succeeded);
    public delegate void ISpreadsheetEventSink_DblClickEventHandler();
    public delegate void ISpreadsheetEventSink_EndEditEventHandler(bool Accept, object FinalValue, object Cancel, object ErrorDescription);
    public delegate void ISpreadsheetEventSink_InitializeEventHandler();
    public delegate void ISpreadsheetEventSink_KeyDownEventHandler(int KeyCode, int Shift);
    public delegate void ISpreadsheetEventSink_KeyPressEventHandler(int KeyAscii);
    public delegate void ISpreadsheetEventSink_KeyUpEventHandler(int KeyCode, int Shift);
    public delegate void ISpreadsheetEventSink_LoadCompletedEventHandler();
    public delegate void ISpreadsheetEventSink_MouseDownEventHandler(int Button, int Shift, int x, int y);
    public delegate void ISpreadsheetEventSink_MouseOutEventHandler(int Button, int Shift, object Target);
    public delegate void ISpreadsheetEventSink_MouseOverEventHandler(int Button, int Shift, object Target);
    public delegate void ISpreadsheetEventSink_MouseUpEventHandler(int Button, int Shift, int x, int y);
    public delegate void ISpreadsheetEventSink_MouseWheelEventHandler(bool Page, int Count);
    public delegate void ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler();
    public delegate void ISpreadsheetEventSink_SelectionChangeEventHandler();
    public delegate void ISpreadsheetEventSink_SelectionChangingEventHandler(object Range);
    public delegate void ISpreadsheetEventSink_SheetActivateEventHandler(object Sh);
    public delegate void ISpreadsheetEventSink_SheetCalculateEventHandler(object Sh);
    public delegate void ISpreadsheetEventSink_SheetChangeEventHandler(object Sh, object Target);
    public delegate void ISpreadsheetEventSink_SheetDeactivateEventHandler(object Sh);
    public delegate void ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler(object Sh, object Target);
    public delegate void ISpreadsheetEventSink_StartEditEventHandler(object Selection, object InitialValue, object Cancel, object ErrorDescription);
    public delegate void ISpreadsheetEventSink_ViewChangeEventHandler(object Target);
    public delegate void ISpreadsheetEventSink_RowReadyEventHandler();
    public delegate void ISpreadsheetEventSink_ParametersOutReadyEventHandler();
    public delegate void ISpreadsheetEventSink_BindingErrorEventHandler();
    public delegate void ISpreadsheetEventSink_BindingAddedEventHandler();
    public delegate void ISpreadsheetEventSink_BindingDeletedEventHandler();
    public delegate void ISpreadsheetEventSink_BindingUpdatedEventHandler();
    public delegate void ISpreadsheetEventSink_BindingCompletedEventHandler();

    /// <summary>
    /// The sink that ISpreadsheetEventSink_EventProvider advises, one per added handler. Only the
    /// delegate field of the event it was added for is set; each event method calls its field when it
    /// is set and ignores the event otherwise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISpreadsheetEventSink_SinkHelper : ISpreadsheetEventSink {
        /// <summary>
        /// Dispose passes this value to the connection point's Unadvise for this helper. It must
        /// therefore hold the cookie the connection point issued when the helper was advised. A
        /// wrong value leaves the helper's advise in place.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each field holds the handler for one event. Null means no handler, and the matching
        /// method below checks for that before calling.
        /// </summary>
        public ISpreadsheetEventSink_BeforeContextMenuEventHandler m_BeforeContextMenuDelegate;
        public ISpreadsheetEventSink_BeforeKeyDownEventHandler m_BeforeKeyDownDelegate;
        public ISpreadsheetEventSink_BeforeKeyPressEventHandler m_BeforeKeyPressDelegate;
        public ISpreadsheetEventSink_BeforeKeyUpEventHandler m_BeforeKeyUpDelegate;
        public ISpreadsheetEventSink_ClickEventHandler m_ClickDelegate;
        public ISpreadsheetEventSink_CommandEnabledEventHandler m_CommandEnabledDelegate;
        public ISpreadsheetEventSink_CommandCheckedEventHandler m_CommandCheckedDelegate;
        public ISpreadsheetEventSink_CommandTipTextEventHandler m_CommandTipTextDelegate;
        public ISpreadsheetEventSink_CommandBeforeExecuteEventHandler m_CommandBeforeExecuteDelegate;
        public ISpreadsheetEventSink_CommandExecuteEventHandler m_CommandExecuteDelegate;
        public ISpreadsheetEventSink_DblClickEventHandler m_DblClickDelegate;
        public ISpreadsheetEventSink_EndEditEventHandler m_EndEditDelegate;
        public ISpreadsheetEventSink_InitializeEventHandler m_InitializeDelegate;
        public ISpreadsheetEventSink_KeyDownEventHandler m_KeyDownDelegate;
        public ISpreadsheetEventSink_KeyPressEventHandler m_KeyPressDelegate;
        public ISpreadsheetEventSink_KeyUpEventHandler m_KeyUpDelegate;
        public ISpreadsheetEventSink_LoadCompletedEventHandler m_LoadCompletedDelegate;
        public ISpreadsheetEventSink_MouseDownEventHandler m_MouseDownDelegate;
        public ISpreadsheetEventSink_MouseOutEventHandler m_MouseOutDelegate;
        public ISpreadsheetEventSink_MouseOverEventHandler m_MouseOverDelegate;
        public ISpreadsheetEventSink_MouseUpEventHandler m_MouseUpDelegate;
        public ISpreadsheetEventSink_MouseWheelEventHandler m_MouseWheelDelegate;
        public ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler m_ChartConnectionRangeChangeDelegate;
        public ISpreadsheetEventSink_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public ISpreadsheetEventSink_SelectionChangingEventHandler m_SelectionChangingDelegate;
        public ISpreadsheetEventSink_SheetActivateEventHandler m_SheetActivateDelegate;
        public ISpreadsheetEventSink_SheetCalculateEventHandler m_SheetCalculateDelegate;
        public ISpreadsheetEventSink_SheetChangeEventHandler m_SheetChangeDelegate;
        public ISpreadsheetEventSink_SheetDeactivateEventHandler m_SheetDeactivateDelegate;
        public ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler m_SheetFollowHyperlinkDelegate;
        public ISpreadsheetEventSink_StartEditEventHandler m_StartEditDelegate;
        public ISpreadsheetEventSink_ViewChangeEventHandler m_ViewChangeDelegate;
        public ISpreadsheetEventSink_RowReadyEventHandler m_RowReadyDelegate;
        public ISpreadsheetEventSink_ParametersOutReadyEventHandler m_ParametersOutReadyDelegate;
        public ISpreadsheetEventSink_BindingErrorEventHandler m_BindingErrorDelegate;
        public ISpreadsheetEventSink_BindingAddedEventHandler m_BindingAddedDelegate;
        public ISpreadsheetEventSink_BindingDeletedEventHandler m_BindingDeletedDelegate;
        public ISpreadsheetEventSink_BindingUpdatedEventHandler m_BindingUpdatedDelegate;
        public ISpreadsheetEventSink_BindingCompletedEventHandler m_BindingCompletedDelegate;

        /// <summary>
        /// Passes x, y, Menu and Cancel on in the order the control supplied them. The same Menu
        /// and Cancel objects reach the handler unchanged.
        /// </summary>
        public void BeforeContextMenu(int x, int y, object Menu, object Cancel) {
            if (m_BeforeContextMenuDelegate != null) {
                m_BeforeContextMenuDelegate(x, y, Menu, Cancel);
            }
        }

        /// <summary>
        /// If no BeforeKeyDown handler was set on this helper, the call returns without doing
        /// anything. The control receives no sign that nobody listened.
        /// </summary>
        public void BeforeKeyDown(int KeyCode, int Shift, object Cancel) {
            if (m_BeforeKeyDownDelegate != null) {
                m_BeforeKeyDownDelegate(KeyCode, Shift, Cancel);
            }
        }

        public void BeforeKeyPress(int KeyAscii, object Cancel) {
            if (m_BeforeKeyPressDelegate != null) {
                m_BeforeKeyPressDelegate(KeyAscii, Cancel);
            }
        }

        public void BeforeKeyUp(int KeyCode, int Shift, object Cancel) {
            if (m_BeforeKeyUpDelegate != null) {
                m_BeforeKeyUpDelegate(KeyCode, Shift, Cancel);
            }
        }

        /// <summary>
        /// Click, DblClick and the other argument-free events below only check the field and make
        /// the call, since there is nothing to forward.
        /// </summary>
        public void Click() {
            if (m_ClickDelegate != null) {
                m_ClickDelegate();
            }
        }

        /// <summary>
        /// CommandEnabled passes on the command object and the Enabled object exactly as received.
        /// The helper neither reads nor changes them.
        /// </summary>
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

        /// <summary>
        /// Succeeded arrives as a bool and goes to the handler as a bool. The Command object beside
        /// it passes through unchanged.
        /// </summary>
        public void CommandExecute(object Command, bool Succeeded) {
            if (m_CommandExecuteDelegate != null) {
                m_CommandExecuteDelegate(Command, Succeeded);
            }
        }

        public void DblClick() {
            if (m_DblClickDelegate != null) {
                m_DblClickDelegate();
            }
        }

        /// <summary>
        /// Accept is passed on as a bool, and FinalValue, Cancel and ErrorDescription as the same
        /// objects the control supplied.
        /// </summary>
        public void EndEdit(bool Accept, object FinalValue, object Cancel, object ErrorDescription) {
            if (m_EndEditDelegate != null) {
                m_EndEditDelegate(Accept, FinalValue, Cancel, ErrorDescription);
            }
        }

        public void Initialize() {
            if (m_InitializeDelegate != null) {
                m_InitializeDelegate();
            }
        }

        /// <summary>
        /// KeyDown(65, 0) from the control reaches m_KeyDownDelegate as KeyCode 65 and Shift 0. The
        /// helper changes no values.
        /// </summary>
        public void KeyDown(int KeyCode, int Shift) {
            if (m_KeyDownDelegate != null) {
                m_KeyDownDelegate(KeyCode, Shift);
            }
        }

        public void KeyPress(int KeyAscii) {
            if (m_KeyPressDelegate != null) {
                m_KeyPressDelegate(KeyAscii);
            }
        }

        public void KeyUp(int KeyCode, int Shift) {
            if (m_KeyUpDelegate != null) {
                m_KeyUpDelegate(KeyCode, Shift);
            }
        }

        public void LoadCompleted() {
            if (m_LoadCompletedDelegate != null) {
                m_LoadCompletedDelegate();
            }
        }

        /// <summary>
        /// For a call MouseDown(1, 0, 30, 40), the handler receives Button 1, Shift 0, x 30 and y
        /// 40 in that order. When m_MouseDownDelegate is null the call is dropped.
        /// </summary>
        public void MouseDown(int Button, int Shift, int x, int y) {
            if (m_MouseDownDelegate != null) {
                m_MouseDownDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// MouseOut and MouseOver pass Target through as an object, with Button and Shift ahead of
        /// it as in the sink signature.
        /// </summary>
        public void MouseOut(int Button, int Shift, object Target) {
            if (m_MouseOutDelegate != null) {
                m_MouseOutDelegate(Button, Shift, Target);
            }
        }

        public void MouseOver(int Button, int Shift, object Target) {
            if (m_MouseOverDelegate != null) {
                m_MouseOverDelegate(Button, Shift, Target);
            }
        }

        public void MouseUp(int Button, int Shift, int x, int y) {
            if (m_MouseUpDelegate != null) {
                m_MouseUpDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// Page and Count go to the handler unchanged, in the same order as the sink method
        /// declares them.
        /// </summary>
        public void MouseWheel(bool Page, int Count) {
            if (m_MouseWheelDelegate != null) {
                m_MouseWheelDelegate(Page, Count);
            }
        }

        public void ChartConnectionRangeChange() {
            if (m_ChartConnectionRangeChangeDelegate != null) {
                m_ChartConnectionRangeChangeDelegate();
            }
        }

        public void SelectionChange() {
            if (m_SelectionChangeDelegate != null) {
                m_SelectionChangeDelegate();
            }
        }

        /// <summary>
        /// SelectionChanging passes the Range object on unchanged, while SelectionChange just above
        /// carries no arguments at all.
        /// </summary>
        public void SelectionChanging(object Range) {
            if (m_SelectionChangingDelegate != null) {
                m_SelectionChangingDelegate(Range);
            }
        }

        public void SheetActivate(object Sh) {
            if (m_SheetActivateDelegate != null) {
                m_SheetActivateDelegate(Sh);
            }
        }

        public void SheetCalculate(object Sh) {
            if (m_SheetCalculateDelegate != null) {
                m_SheetCalculateDelegate(Sh);
            }
        }

        /// <summary>
        /// SheetChange passes Sh first and Target second, matching the order in
        /// ISpreadsheetEventSink.SheetChange.
        /// </summary>
        public void SheetChange(object Sh, object Target) {
            if (m_SheetChangeDelegate != null) {
                m_SheetChangeDelegate(Sh, Target);
            }
        }

        public void SheetDeactivate(object Sh) {
            if (m_SheetDeactivateDelegate != null) {
                m_SheetDeactivateDelegate(Sh);
            }
        }

        public void SheetFollowHyperlink(object Sh, object Target) {
            if (m_SheetFollowHyperlinkDelegate != null) {
                m_SheetFollowHyperlinkDelegate(Sh, Target);
            }
        }

        /// <summary>
        /// StartEdit forwards the same four objects it receives, so any change the handler makes
        /// through them acts on the control's own objects.
        /// </summary>
        public void StartEdit(object Selection, object InitialValue, object Cancel, object ErrorDescription) {
            if (m_StartEditDelegate != null) {
                m_StartEditDelegate(Selection, InitialValue, Cancel, ErrorDescription);
            }
        }

        public void ViewChange(object Target) {
            if (m_ViewChangeDelegate != null) {
                m_ViewChangeDelegate(Target);
            }
        }

        /// <summary>
        /// RowReady and ParametersOutReady, like the Binding methods after them, only invoke their
        /// delegate when one is set.
        /// </summary>
        public void RowReady() {
            if (m_RowReadyDelegate != null) {
                m_RowReadyDelegate();
            }
        }

        public void ParametersOutReady() {
            if (m_ParametersOutReadyDelegate != null) {
                m_ParametersOutReadyDelegate();
            }
        }

        public void BindingError() {
            if (m_BindingErrorDelegate != null) {
                m_BindingErrorDelegate();
            }
        }

        public void BindingAdded() {
            if (m_BindingAddedDelegate != null) {
                m_BindingAddedDelegate();
            }
        }

        public void BindingDeleted() {
            if (m_BindingDeletedDelegate != null) {
                m_BindingDeletedDelegate();
            }
        }

        public void BindingUpdated() {
            if (m_BindingUpdatedDelegate != null) {
                m_BindingUpdatedDelegate();
            }
        }

        /// <summary>
        /// BindingCompleted is the last forwarding method. Like every method in this class, it
        /// returns void and gives the control nothing back.
        /// </summary>
        public void BindingCompleted() {
            if (m_BindingCompletedDelegate != null) {
                m_BindingCompletedDelegate();
            }
        }
    }

    internal sealed partial class ISpreadsheetEventSink_EventProvider {
        /// <summary>
        /// The teardown that Dispose calls: under the lock, unadvises every helper in list order
        /// and releases the connection point, which puts the provider back in its starting state.
        /// The class has no finalizer, so disposing is always true and the work is the same.
        /// </summary>
        private void Dispose(bool disposing) {
            // Taking the provider's monitor keeps this teardown from interleaving with any other
            // code that locks on the same instance. The helper list and connection point therefore
            // change together as seen by such code.
            lock (this) {
                // Once a Dispose finishes, m_ConnectionPoint is null, so a second call skips the
                // whole block and does nothing.
                if (m_ConnectionPoint != null) {
                    // Each helper in the list is unadvised in turn with its own cookie, so every
                    // one stops receiving calls from the control.
                    foreach (ISpreadsheetEventSink_SinkHelper helper in m_aEventSinkHelpers) {
                        // If Unadvise throws, the exception leaves the loop. Later helpers stay
                        // advised, and the release and the two null assignments below do not run.
                        // The lock statement still releases the monitor on the way out.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // This happens only after the loop, because every Unadvise call needs the
                    // connection point to be alive. ReleaseComObject decrements the reference
                    // count of the runtime callable wrapper around the connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Clearing the field keeps later code from using the released wrapper. It is
                    // also what makes the null check above skip the block on a repeat Dispose.
                    m_ConnectionPoint = null;
                    // Only the list is dropped. The helpers' delegate fields remain set, but with
                    // their advises removed the control has no reference through which to call
                    // them.
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
