/*
 * Lets .NET code handle the data source control's COM events as ordinary delegates. The control
 * calls methods of the _DataSourceControlEvent interface on each advised sink, and
 * _DataSourceControlEvent_SinkHelper implements that interface by forwarding a call to the one
 * delegate it holds. Code subscribes through the add_/remove_ pairs of
 * _DataSourceControlEvent_Event, which the runtime routes to the provider named in its attribute.
 * The provider keeps a list of helpers, each with the cookie that advising it returned, and the
 * connection point they were advised on. Its teardown walks that list to unadvise every cookie
 * before it releases the connection point, so both must still be set when it runs.
 */
namespace OWC11 {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The outgoing event interface of the data source control. Its ID is the one that
    /// _DataSourceControlEvent_EventProvider.Init asks the control's connection point container for.
    /// </summary>
    [ComImport, Guid("47000EE9-0C74-4A05-9A41-D649D3F67DE9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DataSourceControlEvent {
        /// <summary>
        /// Every event carries a single argument typed object, and the sink passes it to the
        /// handler unchanged, so a handler gets exactly what the control sent.
        /// </summary>
        void AfterDelete(object DSCEventInfo);
        void AfterInsert(object DSCEventInfo);
        void AfterUpdate(object DSCEventInfo);
        void BeforeCollapse(object DSCEventInfo);
        void BeforeDelete(object DSCEventInfo);
        void BeforeExpand(object DSCEventInfo);
        void BeforeFirstPage(object DSCEventInfo);
        void BeforeInitialBind(object DSCEventInfo);
        void BeforeInsert(object DSCEventInfo);
        void BeforeLastPage(object DSCEventInfo);
        void BeforeNextPage(object DSCEventInfo);
        void BeforeOverwrite(object DSCEventInfo);
        void BeforePreviousPage(object DSCEventInfo);
        void BeforeUpdate(object DSCEventInfo);
        void Current(object DSCEventInfo);
        void DataError(object DSCEventInfo);
        void DataPageComplete(object DSCEventInfo);
        void Dirty(object DSCEventInfo);
        void Focus(object DSCEventInfo);
        void RecordExit(object DSCEventInfo);
        void RecordsetSaveProgress(object DSCEventInfo);
        void Undo(object DSCEventInfo);
    }

    /// <summary>
    /// The add_/remove_ pairs through which .NET code subscribes to _DataSourceControlEvent. The
    /// attribute names the provider that the runtime creates for it over the control's COM object.
    /// </summary>
    [ComEventInterface(typeof(_DataSourceControlEvent), typeof(_DataSourceControlEvent_EventProvider))]
    public interface _DataSourceControlEvent_Event {
        /// <summary>
        /// Each event has one add_ and one remove_, both typed with that event's own delegate. A
        /// remove therefore has to be given a delegate of the type its add took. The tests show
        /// that a delegate equal to the added one, even a separate instance, removes one connection
        /// per call.
        /// </summary>
        void add_AfterDelete(_DataSourceControlEvent_AfterDeleteEventHandler handler);
        void remove_AfterDelete(_DataSourceControlEvent_AfterDeleteEventHandler handler);
        void add_AfterInsert(_DataSourceControlEvent_AfterInsertEventHandler handler);
        void remove_AfterInsert(_DataSourceControlEvent_AfterInsertEventHandler handler);
        void add_AfterUpdate(_DataSourceControlEvent_AfterUpdateEventHandler handler);
        void remove_AfterUpdate(_DataSourceControlEvent_AfterUpdateEventHandler handler);
        void add_BeforeCollapse(_DataSourceControlEvent_BeforeCollapseEventHandler handler);
        void remove_BeforeCollapse(_DataSourceControlEvent_BeforeCollapseEventHandler handler);
        void add_BeforeDelete(_DataSourceControlEvent_BeforeDeleteEventHandler handler);
        void remove_BeforeDelete(_DataSourceControlEvent_BeforeDeleteEventHandler handler);
        void add_BeforeExpand(_DataSourceControlEvent_BeforeExpandEventHandler handler);
        void remove_BeforeExpand(_DataSourceControlEvent_BeforeExpandEventHandler handler);
        void add_BeforeFirstPage(_DataSourceControlEvent_BeforeFirstPageEventHandler handler);
        void remove_BeforeFirstPage(_DataSourceControlEvent_BeforeFirstPageEventHandler handler);
        void add_BeforeInitialBind(_DataSourceControlEvent_BeforeInitialBindEventHandler handler);
        void remove_BeforeInitialBind(_DataSourceControlEvent_BeforeInitialBindEventHandler handler);
        void add_BeforeInsert(_DataSourceControlEvent_BeforeInsertEventHandler handler);
        void remove_BeforeInsert(_DataSourceControlEvent_BeforeInsertEventHandler handler);
        void add_BeforeLastPage(_DataSourceControlEvent_BeforeLastPageEventHandler handler);
        void remove_BeforeLastPage(_DataSourceControlEvent_BeforeLastPageEventHandler handler);
        void add_BeforeNextPage(_DataSourceControlEvent_BeforeNextPageEventHandler handler);
        void remove_BeforeNextPage(_DataSourceControlEvent_BeforeNextPageEventHandler handler);
        void add_BeforeOverwrite(_DataSourceControlEvent_BeforeOverwriteEventHandler handler);
        void remove_BeforeOverwrite(_DataSourceControlEvent_BeforeOverwriteEventHandler handler);
        void add_BeforePreviousPage(_DataSourceControlEvent_BeforePreviousPageEventHandler handler);
        void remove_BeforePreviousPage(_DataSourceControlEvent_BeforePreviousPageEventHandler handler);
        void add_BeforeUpdate(_DataSourceControlEvent_BeforeUpdateEventHandler handler);
        void remove_BeforeUpdate(_DataSourceControlEvent_BeforeUpdateEventHandler handler);
        void add_Current(_DataSourceControlEvent_CurrentEventHandler handler);
        void remove_Current(_DataSourceControlEvent_CurrentEventHandler handler);
        void add_DataError(_DataSourceControlEvent_DataErrorEventHandler handler);
        void remove_DataError(_DataSourceControlEvent_DataErrorEventHandler handler);
        void add_DataPageComplete(_DataSourceControlEvent_DataPageCompleteEventHandler handler);
        void remove_DataPageComplete(_DataSourceControlEvent_DataPageCompleteEventHandler handler);
        void add_Dirty(_DataSourceControlEvent_DirtyEventHandler handler);
        void remove_Dirty(_DataSourceControlEvent_DirtyEventHandler handler);
        void add_Focus(_DataSourceControlEvent_FocusEventHandler handler);
        void remove_Focus(_DataSourceControlEvent_FocusEventHandler handler);
        void add_RecordExit(_DataSourceControlEvent_RecordExitEventHandler handler);
        void remove_RecordExit(_DataSourceControlEvent_RecordExitEventHandler handler);
        void add_RecordsetSaveProgress(_DataSourceControlEvent_RecordsetSaveProgressEventHandler handler);
        void remove_RecordsetSaveProgress(_DataSourceControlEvent_RecordsetSaveProgressEventHandler handler);
        void add_Undo(_DataSourceControlEvent_UndoEventHandler handler);
        void remove_Undo(_DataSourceControlEvent_UndoEventHandler handler);
    }

    /// <summary>
    /// Each event has a delegate type of its own, even though all of them share one shape. This
    /// lets add_AfterDelete accept only an AfterDelete handler, which is never confused with a
    /// handler for another event.
    /// </summary>
    public delegate void _DataSourceControlEvent_AfterDeleteEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_AfterInsertEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_AfterUpdateEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeCollapseEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeDeleteEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeExpandEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeFirstPageEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeInitialBindEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeInsertEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeLastPageEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeNextPageEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeOverwriteEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforePreviousPageEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_BeforeUpdateEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_CurrentEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_DataErrorEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_DataPageCompleteEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_DirtyEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_FocusEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_RecordExitEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_RecordsetSaveProgressEventHandler(object DSCEventInfo);
    public delegate void _DataSourceControlEvent_UndoEventHandler(object DSCEventInfo);

    /// <summary>
    /// The sink that _DataSourceControlEvent_EventProvider advises, one per added handler. Only the
    /// delegate field of the event it was added for is set; each event method calls its field when it
    /// is set and ignores the event otherwise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DataSourceControlEvent_SinkHelper : _DataSourceControlEvent {
        /// <summary>
        /// The cookie that the connection point returned when this helper was advised. The
        /// provider's teardown passes it back to Unadvise, so it must identify this helper's own
        /// connection and no other.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// These fields are public so the provider can set the one for the event it adds. A null
        /// field means this helper was not created for that event.
        /// </summary>
        public _DataSourceControlEvent_AfterDeleteEventHandler m_AfterDeleteDelegate;
        public _DataSourceControlEvent_AfterInsertEventHandler m_AfterInsertDelegate;
        public _DataSourceControlEvent_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public _DataSourceControlEvent_BeforeCollapseEventHandler m_BeforeCollapseDelegate;
        public _DataSourceControlEvent_BeforeDeleteEventHandler m_BeforeDeleteDelegate;
        public _DataSourceControlEvent_BeforeExpandEventHandler m_BeforeExpandDelegate;
        public _DataSourceControlEvent_BeforeFirstPageEventHandler m_BeforeFirstPageDelegate;
        public _DataSourceControlEvent_BeforeInitialBindEventHandler m_BeforeInitialBindDelegate;
        public _DataSourceControlEvent_BeforeInsertEventHandler m_BeforeInsertDelegate;
        public _DataSourceControlEvent_BeforeLastPageEventHandler m_BeforeLastPageDelegate;
        public _DataSourceControlEvent_BeforeNextPageEventHandler m_BeforeNextPageDelegate;
        public _DataSourceControlEvent_BeforeOverwriteEventHandler m_BeforeOverwriteDelegate;
        public _DataSourceControlEvent_BeforePreviousPageEventHandler m_BeforePreviousPageDelegate;
        public _DataSourceControlEvent_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public _DataSourceControlEvent_CurrentEventHandler m_CurrentDelegate;
        public _DataSourceControlEvent_DataErrorEventHandler m_DataErrorDelegate;
        public _DataSourceControlEvent_DataPageCompleteEventHandler m_DataPageCompleteDelegate;
        public _DataSourceControlEvent_DirtyEventHandler m_DirtyDelegate;
        public _DataSourceControlEvent_FocusEventHandler m_FocusDelegate;
        public _DataSourceControlEvent_RecordExitEventHandler m_RecordExitDelegate;
        public _DataSourceControlEvent_RecordsetSaveProgressEventHandler m_RecordsetSaveProgressDelegate;
        public _DataSourceControlEvent_UndoEventHandler m_UndoDelegate;

        /// <summary>
        /// The control calls the method on every advised sink, so each helper receives every event.
        /// For example, with one helper advised for AfterDelete and one for Dirty, firing Dirty
        /// reaches both sinks, but only the second has a non-null m_DirtyDelegate and calls a
        /// handler; the first returns without effect.
        /// </summary>
        public void AfterDelete(object DSCEventInfo) {
            if (m_AfterDeleteDelegate != null) {
                m_AfterDeleteDelegate(DSCEventInfo);
            }
        }

        public void AfterInsert(object DSCEventInfo) {
            if (m_AfterInsertDelegate != null) {
                m_AfterInsertDelegate(DSCEventInfo);
            }
        }

        public void AfterUpdate(object DSCEventInfo) {
            if (m_AfterUpdateDelegate != null) {
                m_AfterUpdateDelegate(DSCEventInfo);
            }
        }

        public void BeforeCollapse(object DSCEventInfo) {
            if (m_BeforeCollapseDelegate != null) {
                m_BeforeCollapseDelegate(DSCEventInfo);
            }
        }

        public void BeforeDelete(object DSCEventInfo) {
            if (m_BeforeDeleteDelegate != null) {
                m_BeforeDeleteDelegate(DSCEventInfo);
            }
        }

        public void BeforeExpand(object DSCEventInfo) {
            if (m_BeforeExpandDelegate != null) {
                m_BeforeExpandDelegate(DSCEventInfo);
            }
        }

        public void BeforeFirstPage(object DSCEventInfo) {
            if (m_BeforeFirstPageDelegate != null) {
                m_BeforeFirstPageDelegate(DSCEventInfo);
            }
        }

        public void BeforeInitialBind(object DSCEventInfo) {
            if (m_BeforeInitialBindDelegate != null) {
                m_BeforeInitialBindDelegate(DSCEventInfo);
            }
        }

        public void BeforeInsert(object DSCEventInfo) {
            if (m_BeforeInsertDelegate != null) {
                m_BeforeInsertDelegate(DSCEventInfo);
            }
        }

        public void BeforeLastPage(object DSCEventInfo) {
            if (m_BeforeLastPageDelegate != null) {
                m_BeforeLastPageDelegate(DSCEventInfo);
            }
        }

        public void BeforeNextPage(object DSCEventInfo) {
            if (m_BeforeNextPageDelegate != null) {
                m_BeforeNextPageDelegate(DSCEventInfo);
            }
        }

        public void BeforeOverwrite(object DSCEventInfo) {
            if (m_BeforeOverwriteDelegate != null) {
                m_BeforeOverwriteDelegate(DSCEventInfo);
            }
        }

        public void BeforePreviousPage(object DSCEventInfo) {
            if (m_BeforePreviousPageDelegate != null) {
                m_BeforePreviousPageDelegate(DSCEventInfo);
            }
        }

        public void BeforeUpdate(object DSCEventInfo) {
            if (m_BeforeUpdateDelegate != null) {
                m_BeforeUpdateDelegate(DSCEventInfo);
            }
        }

        /// <summary>
        /// Current, like every other event method here, follows the same null-checked forwarding. A
        /// handler that throws lets the exception leave this method back toward the control.
        /// </summary>
        public void Current(object DSCEventInfo) {
            if (m_CurrentDelegate != null) {
                m_CurrentDelegate(DSCEventInfo);
            }
        }

        public void DataError(object DSCEventInfo) {
            if (m_DataErrorDelegate != null) {
                m_DataErrorDelegate(DSCEventInfo);
            }
        }

        public void DataPageComplete(object DSCEventInfo) {
            if (m_DataPageCompleteDelegate != null) {
                m_DataPageCompleteDelegate(DSCEventInfo);
            }
        }

        public void Dirty(object DSCEventInfo) {
            if (m_DirtyDelegate != null) {
                m_DirtyDelegate(DSCEventInfo);
            }
        }

        public void Focus(object DSCEventInfo) {
            if (m_FocusDelegate != null) {
                m_FocusDelegate(DSCEventInfo);
            }
        }

        public void RecordExit(object DSCEventInfo) {
            if (m_RecordExitDelegate != null) {
                m_RecordExitDelegate(DSCEventInfo);
            }
        }

        public void RecordsetSaveProgress(object DSCEventInfo) {
            if (m_RecordsetSaveProgressDelegate != null) {
                m_RecordsetSaveProgressDelegate(DSCEventInfo);
            }
        }

        public void Undo(object DSCEventInfo) {
            if (m_UndoDelegate != null) {
                m_UndoDelegate(DSCEventInfo);
            }
        }
    }

    internal sealed partial class _DataSourceControlEvent_EventProvider {
        /// <summary>
        /// The teardown that Dispose invokes and that the runtime runs when the provider is
        /// collected undisposed: under the lock, unadvises every helper in list order and releases
        /// the connection point. On the finalizer thread an exception would end the process, so
        /// any is caught and ignored. When the process is ending it returns at once: the runtime
        /// may already have let go of the connection point, and there is nothing left to unadvise.
        /// </summary>
        ~_DataSourceControlEvent_EventProvider() {
            // This check runs before the lock is taken. When it returns early, the list and the
            // connection point are left exactly as they were.
            if (Environment.HasShutdownStarted) {
                return;
            }
            try {
                // The provider object itself is the lock, so any code that locks the provider
                // waits until teardown has finished.
                lock (this) {
                    // A null connection point is the starting state: nothing was ever connected,
                    // or teardown has already run. Running teardown a second time, such as Dispose
                    // followed by finalization, therefore does nothing.
                    if (m_ConnectionPoint != null) {
                        // The helpers are unadvised in list order. If an Unadvise fails, the
                        // exception leaves the loop at once. The helpers after it stay advised,
                        // the release below is skipped, both fields keep their values, and the
                        // catch swallows the error.
                        foreach (_DataSourceControlEvent_SinkHelper helper in m_aEventSinkHelpers) {
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        // This drops the runtime wrapper's reference to the connection point. The
                        // wrapper cannot be called after this, which is why the field is cleared
                        // next.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        // Clearing both fields together restores the starting state, so a later
                        // add connects again from the beginning, as the tests confirm after
                        // Dispose.
                        m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception) {
            }
        }
    }
}
