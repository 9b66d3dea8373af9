/*
 * Connects managed handlers to a COM object's event source through connection points, giving each
 * registered handler its own sink helper and its own Advise cookie. The constructor keeps the
 * object as an IConnectionPointContainer. The first add_ call, or the first one after a teardown,
 * runs Init to look up the connection point for the _DataSourceControlEvent interface and create
 * the helper list. Each add_ method advises a new helper and records it. Each remove_ method
 * unadvises the first helper holding an equal delegate, and when that helper was the only one it
 * releases the connection point and clears both shared fields so a later add starts over.
 */
namespace OWC11 {
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    using System;


    internal sealed partial class _DataSourceControlEvent_EventProvider : _DataSourceControlEvent_Event, IDisposable {
        // Methods
        public _DataSourceControlEvent_EventProvider(Object obj) {
            // The cast requires obj to support IConnectionPointContainer, otherwise the
            // constructor throws InvalidCastException. No connection point is looked up here; that
            // waits until the first add_ call, so building the provider does no COM event work
            // until a handler is attached.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Runs the instance's non-public Finalize method, found by reflection, and then suppresses
        /// finalization so the garbage collector does not run it a second time for this object.
        /// </summary>
        public void Dispose() {
            // GetMethod with NonPublic and Instance searches the type hierarchy for a method named
            // Finalize, which Object declares as protected. Invoke with a null argument list calls
            // it with no parameters on this instance.
            typeof(_DataSourceControlEvent_EventProvider).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Comes after the explicit Finalize call so the runtime drops this object from
            // finalization, and the cleanup that Dispose ran by hand does not run again later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called only from the add_ methods, inside the instance lock, when m_ConnectionPoint is
        /// null. It asks the stored container for the connection point of the event interface and
        /// starts an empty helper list. Any helpers from before a teardown were already dropped
        /// when the list field was set to null.
        /// </summary>
        private void Init() {
            IConnectionPoint connectionPoint = null;
            // This is the IID of the event interface whose connection point is requested.
            Guid GUID_ManagedInterface = typeof(_DataSourceControlEvent).GUID;

            // The IID goes by ref because the interop signature takes it that way. If this call
            // throws, the next line never runs, m_ConnectionPoint stays null, the exception leaves
            // the add_ method after its finally block releases the lock, and a later add_ call
            // runs Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref GUID_ManagedInterface, out connectionPoint);
            // Storing the connection point marks the provider as set up, because every add_ method
            // tests this field for null to decide whether Init must run.
            this.m_ConnectionPoint = connectionPoint;
            // A new list replaces whatever the field held. Helpers are appended only after a
            // successful Advise, so the list holds the helpers advised since Init that no remove_
            // call has taken out.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Registers the handler by advising a new sink helper on the shared connection point, so
        /// each call opens one connection of its own. Adding the same handler three times advises
        /// three helpers with three cookies, and three remove_AfterDelete calls are needed to
        /// detach them all.
        /// </summary>
        public void add_AfterDelete(_DataSourceControlEvent_AfterDeleteEventHandler handler) {
            bool lockTaken = false;
            try {
                // Monitor.Enter with the ref flag sets lockTaken only once the lock is held, so
                // the finally block calls Exit only when the monitor was really entered. Locking
                // on this runs every add_ and remove_ call on the provider one at a time.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null both before the first registration and after a remove_ call has torn the
                // connection down, so Init runs in either case before Advise is used.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // Advise hands the helper to the COM source and returns the cookie for this one
                // connection. If it throws, the helper is never added to the list and the finally
                // block still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper because remove_AfterDelete passes it back to
                // Unadvise; it is the only handle this code has for ending this one connection.
                helper.m_dwCookie = cookie;
                helper.m_AfterDeleteDelegate = handler;
                // The list is shared by all event kinds, so its order is the order of registration
                // across every add_ method, and the remove_ methods search it from the front.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same registration path as the other add_ methods, storing the handler in the helper's
        /// AfterInsert delegate field, which remove_AfterInsert later uses to find the helper
        /// again.
        /// </summary>
        public void add_AfterInsert(_DataSourceControlEvent_AfterInsertEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The connection point is looked up on the first registration of any event kind,
                // so an AfterInsert handler may be advised on a connection point fetched while
                // registering a different event.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // Each Advise returns its own cookie, which lets a later removal end a single
                // connection without touching the helpers registered for other handlers.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Assigned after Advise returns and while the lock is still held, so no other add_
                // or remove_ call sees this helper before its delegate is set.
                helper.m_AfterInsertDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches an AfterUpdate handler through a new advised helper. The handler is stored as
        /// given without a null check; remove_AfterUpdate only matches helpers whose AfterUpdate
        /// field is not null.
        /// </summary>
        public void add_AfterUpdate(_DataSourceControlEvent_AfterUpdateEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // Runs while holding the lock, so a concurrent remove_ call cannot release and
                // null m_ConnectionPoint between the Init check and this Advise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterUpdateDelegate = handler;
                // Appending is the last step, after the cookie and delegate are set, so any
                // remove_ call that later scans the list finds a helper with both filled in.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a BeforeCollapse handler. No add_ method checks whether the handler is already
        /// present, so registering it twice gives two separate helpers and connections.
        /// </summary>
        public void add_BeforeCollapse(_DataSourceControlEvent_BeforeCollapseEventHandler handler) {
            bool lockTaken = false;
            try {
                // If Enter throws before the lock is acquired, lockTaken stays false and the
                // finally block skips Exit.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // remove_BeforeCollapse compares against this field with Delegate.Equals to locate
                // the helper when the handler is detached.
                helper.m_BeforeCollapseDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a BeforeDelete handler by creating and advising a dedicated helper under the
        /// instance lock, then recording it in the shared list.
        /// </summary>
        public void add_BeforeDelete(_DataSourceControlEvent_BeforeDeleteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // After a teardown both shared fields are null; Init rebuilds them from the
                // container kept since construction, which nothing in this class clears.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // The connection point receives the helper object itself as the sink, and the
                // cookie it returns is the handle later passed to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeDeleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeExpand registration: one new helper, one Advise and one list entry per call,
        /// preceded by the lazy Init check.
        /// </summary>
        public void add_BeforeExpand(_DataSourceControlEvent_BeforeExpandEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie and delegate are both written before the helper joins the list, so
                // the helper is never visible in the list half filled.
                helper.m_dwCookie = cookie;
                helper.m_BeforeExpandDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a BeforeFirstPage handler. Example: with two helpers already listed for other
        /// events, this call makes the list length three and leaves the earlier helpers and their
        /// cookies untouched.
        /// </summary>
        public void add_BeforeFirstPage(_DataSourceControlEvent_BeforeFirstPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeFirstPageDelegate = handler;
                // Appended at the end; remove_BeforeFirstPage scans from index 0, so when the same
                // handler was added twice the earlier registration is removed first.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a BeforeInitialBind handler with its own advised helper; the steps and their
        /// order match the other add_ methods.
        /// </summary>
        public void add_BeforeInitialBind(_DataSourceControlEvent_BeforeInitialBindEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The test is on m_ConnectionPoint, not on the list; Init creates the list right
                // after storing the connection point.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeInitialBindDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a BeforeInsert handler by advising a fresh helper and appending it to the
        /// shared list, initializing the connection point first when needed.
        /// </summary>
        public void add_BeforeInsert(_DataSourceControlEvent_BeforeInsertEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // remove_BeforeInsert finds the helper again through this field and disconnects it
                // with the cookie stored just above.
                helper.m_BeforeInsertDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a BeforeLastPage handler. Nothing is returned; the helper and its cookie live
        /// only in the shared list until removed.
        /// </summary>
        public void add_BeforeLastPage(_DataSourceControlEvent_BeforeLastPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // One connection per call: the connection point counts this helper as a separate
                // sink even if another helper carries the same handler.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeLastPageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a BeforeNextPage handler through a new advised helper held in the shared list.
        /// </summary>
        public void add_BeforeNextPage(_DataSourceControlEvent_BeforeNextPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // First call on a fresh provider, or first call after the last remove, lands here
                // and runs Init before any Advise.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeNextPageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a BeforeOverwrite handler. If Init or Advise throws, the list is left as it was
        /// and the exception reaches the caller after the lock is released.
        /// </summary>
        public void add_BeforeOverwrite(_DataSourceControlEvent_BeforeOverwriteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeOverwriteDelegate = handler;
                // Only helpers whose Advise succeeded reach the list, so each entry carries a
                // cookie from that connection point.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a BeforePreviousPage handler with a dedicated helper and connection, following
        /// the same locked sequence as the other add_ methods.
        /// </summary>
        public void add_BeforePreviousPage(_DataSourceControlEvent_BeforePreviousPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Each helper here carries only the delegate its add_ method assigns; the matching
                // remove_ method looks only at that one field.
                helper.m_BeforePreviousPageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a BeforeUpdate handler. Registering from several threads is allowed because the
        /// whole sequence, including the lazy Init, runs inside the monitor on this instance.
        /// </summary>
        public void add_BeforeUpdate(_DataSourceControlEvent_BeforeUpdateEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored for the lookup in remove_BeforeUpdate, which matches with
                // Delegate.Equals.
                helper.m_BeforeUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a Current handler through a new advised helper appended to the shared list.
        /// </summary>
        public void add_Current(_DataSourceControlEvent_CurrentEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper's Current field holds this handler; remove_Current searches the list
                // by this field.
                helper.m_CurrentDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a DataError handler with its own helper and cookie, using the same locked,
        /// lazily initialized sequence.
        /// </summary>
        public void add_DataError(_DataSourceControlEvent_DataErrorEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // The source keeps a reference to the helper until Unadvise is called with the
                // returned cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DataErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a DataPageComplete handler by advising a fresh helper on the shared connection
        /// point.
        /// </summary>
        public void add_DataPageComplete(_DataSourceControlEvent_DataPageCompleteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DataPageCompleteDelegate = handler;
                // The list entry is what later lets remove_DataPageComplete, or a teardown, find
                // this helper again.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a Dirty handler through a new helper; adding it again creates another helper
        /// and another connection.
        /// </summary>
        public void add_Dirty(_DataSourceControlEvent_DirtyEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Set under the lock together with the cookie, so a remove_Dirty call cannot see
                // this helper without its delegate.
                helper.m_DirtyDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a Focus handler with a dedicated advised helper held in the shared list.
        /// </summary>
        public void add_Focus(_DataSourceControlEvent_FocusEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                // Advise is what connects the helper to the source; until it succeeds nothing
                // about this registration is recorded.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches a RecordExit handler by advising a new helper and recording it, setting up the
        /// connection point first if needed.
        /// </summary>
        public void add_RecordExit(_DataSourceControlEvent_RecordExitEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // remove_RecordExit uses this field to find the helper among those of every event
                // kind in the list.
                helper.m_RecordExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a RecordsetSaveProgress handler through its own advised helper, under the
        /// instance lock.
        /// </summary>
        public void add_RecordsetSaveProgress(_DataSourceControlEvent_RecordsetSaveProgressEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this delegate field is assigned here; remove_RecordsetSaveProgress matches
                // on it alone.
                helper.m_RecordsetSaveProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Attaches an Undo handler with its own helper and cookie, following the same steps as
        /// every add_ method in this class.
        /// </summary>
        public void add_Undo(_DataSourceControlEvent_UndoEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                var helper = new _DataSourceControlEvent_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_UndoDelegate = handler;
                // The shared list grows by one entry per successful call, for Undo handlers and
                // every other event kind alike.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one AfterDelete handler by scanning the shared helper list from the front for
        /// the first helper whose AfterDelete delegate equals the argument, taking it out of the
        /// list and unadvising its cookie. When no helper matches, or no handler was ever added,
        /// the list and connection point stay as they are.
        /// </summary>
        public void remove_AfterDelete(_DataSourceControlEvent_AfterDeleteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before any add_ call and after the last helper has been removed, so a
                // remove on an empty provider does nothing.
                if (this.m_aEventSinkHelpers != null) {
                    // Read once before the loop. Because the loop stops at the first match, the
                    // index shift caused by RemoveAt never affects a later step.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Delegate.Equals is true for delegates with the same target and
                            // method, so a handler built again from the same method and object
                            // still matches. Helpers with no AfterDelete delegate are skipped.
                            if ((helper.m_AfterDeleteDelegate != null) && helper.m_AfterDeleteDelegate.Equals(handler)) {
                                // The helper leaves the list before Unadvise runs; the local
                                // variable still holds it, so its cookie stays available for the
                                // next call.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Ends only this helper's connection, identified by the cookie
                                // saved when it was advised.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count still holds the size read before RemoveAt, so count > 1 means
                                // other sinks are still connected and the shared connection point
                                // must stay open. For example, with 3 helpers, removing one leaves
                                // 2 and only this sink is unadvised.
                                if (count > 1) {
                                    break;
                                }

                                // This is reached only when the removed helper was the last one
                                // (count was 1). The connection point's runtime callable wrapper is
                                // released at once instead of waiting for garbage collection.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // With both fields null, the next add_ call of any kind runs Init
                                // and fetches the connection point again from the container.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            // Example: list [A for Focus, B for AfterDelete] and B's handler
                            // passed in: count is 2, index 0 skips A, index becomes 1, B matches,
                            // is removed and unadvised, and the loop breaks leaving [A].
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search-and-disconnect routine as the other remove_ methods, keyed on the helper's
        /// AfterInsert delegate field.
        /// </summary>
        public void remove_AfterInsert(_DataSourceControlEvent_AfterInsertEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means the provider holds no connection, so there is nothing to
                // search or release.
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_AfterInsertDelegate != null) && helper.m_AfterInsertDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with one helper listed, count is 1, so after removing
                                // it the code falls through and releases the connection point;
                                // with count 4 the method stops here and 3 helpers stay connected.
                                if (count > 1) {
                                    break;
                                }

                                // After this call the wrapper must not be used again, which is why
                                // the next line clears the field before anything else can reach
                                // it.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches the first helper whose AfterUpdate delegate equals the handler; a handler
        /// registered twice needs two calls.
        /// </summary>
        public void remove_AfterUpdate(_DataSourceControlEvent_AfterUpdateEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // A helper registered for another event kind is passed over when its
                            // AfterUpdate field is null, and the scan moves to the next index.
                            if ((helper.m_AfterUpdateDelegate != null) && helper.m_AfterUpdateDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The teardown depends on the total list size, not on how many
                                // AfterUpdate helpers exist, so removing the last AfterUpdate
                                // handler keeps the connection open while handlers for other
                                // events remain.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one BeforeCollapse registration under the instance lock, so it cannot interleave
        /// with an add_ that is advising on the same connection point.
        /// </summary>
        public void remove_BeforeCollapse(_DataSourceControlEvent_BeforeCollapseEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // A null handler never matches, because Equals on a non-null delegate
                            // with a null argument is false.
                            if ((helper.m_BeforeCollapseDelegate != null) && helper.m_BeforeCollapseDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Reached only when the list had a single entry, which was this
                                // helper; the list is now empty and is dropped along with the
                                // connection point.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one BeforeDelete handler; the search covers the whole list, since helpers for
        /// all event kinds share it.
        /// </summary>
        public void remove_BeforeDelete(_DataSourceControlEvent_BeforeDeleteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            // The cast is to the helper type because only add_ methods of this
                            // class put entries in the list.
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeDeleteDelegate != null) && helper.m_BeforeDeleteDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Breaking here also leaves index unchanged, so no element after
                                // the removed one is examined.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first BeforeExpand helper equal to the handler, unadvising it and tearing
        /// down the connection when it was the last helper.
        /// </summary>
        public void remove_BeforeExpand(_DataSourceControlEvent_BeforeExpandEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Tested inside the lock, so a concurrent teardown that sets the list to null
                // cannot happen between this check and the scan.
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeExpandDelegate != null) && helper.m_BeforeExpandDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Releasing here means a later add_ does not reuse this wrapper;
                                // Init obtains a new reference from the container.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one BeforeFirstPage handler; if the same handler was added twice, the earlier
        /// registration goes first and the later one stays connected.
        /// </summary>
        public void remove_BeforeFirstPage(_DataSourceControlEvent_BeforeFirstPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Duplicates are removed one per call, because only the first match at
                            // the lowest index is handled before the loop breaks.
                            if ((helper.m_BeforeFirstPageDelegate != null) && helper.m_BeforeFirstPageDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Clearing the list as well as the connection point returns the
                                // provider to its state right after construction.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one BeforeInitialBind registration using the same scan, unadvise and optional
        /// teardown as every remove_ method here.
        /// </summary>
        public void remove_BeforeInitialBind(_DataSourceControlEvent_BeforeInitialBindEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // A list created by Init but never filled, for example because the first
                    // Advise threw, has count 0 and skips the loop.
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeInitialBindDelegate != null) && helper.m_BeforeInitialBindDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count still holds the size read before RemoveAt, so a value of 2
                                // here means one helper remains after this removal.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches the first BeforeInsert helper whose delegate equals the handler and ends its
        /// connection by cookie.
        /// </summary>
        public void remove_BeforeInsert(_DataSourceControlEvent_BeforeInsertEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeInsertDelegate != null) && helper.m_BeforeInsertDelegate.Equals(handler)) {
                                // RemoveAt shifts later entries down by one, which is harmless
                                // because the loop exits before reading another index.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // The connection point is released only after Unadvise for the
                                // last helper has run, so no sink remains advised on it.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one BeforeLastPage registration; handlers never added for this event leave every
        /// field unchanged.
        /// </summary>
        public void remove_BeforeLastPage(_DataSourceControlEvent_BeforeLastPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // The null test comes first so Equals is never called on an empty
                            // field.
                            if ((helper.m_BeforeLastPageDelegate != null) && helper.m_BeforeLastPageDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Together with the next two lines this resets both shared fields,
                                // so the Init check in the add_ methods fires again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one BeforeNextPage handler, scanning the shared list in registration order.
        /// </summary>
        public void remove_BeforeNextPage(_DataSourceControlEvent_BeforeNextPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeNextPageDelegate != null) && helper.m_BeforeNextPageDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie identifies the connection to end; other helpers'
                                // connections stay in place.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Example: one BeforeNextPage helper and nothing else listed;
                                // count is 1, the helper is removed and unadvised, then this
                                // releases the connection point.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first BeforeOverwrite helper equal to the handler and, when it was the only
        /// helper left, releases the connection point.
        /// </summary>
        public void remove_BeforeOverwrite(_DataSourceControlEvent_BeforeOverwriteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Matching uses value equality of delegates, not reference identity of
                            // the object passed to add_BeforeOverwrite.
                            if ((helper.m_BeforeOverwriteDelegate != null) && helper.m_BeforeOverwriteDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Leaves the connection point and the list in place for the
                                // helpers still registered.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one BeforePreviousPage handler under the instance lock, following the shared
        /// removal routine.
        /// </summary>
        public void remove_BeforePreviousPage(_DataSourceControlEvent_BeforePreviousPageEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Only the BeforePreviousPage field is consulted; a helper whose other
                            // fields hold an equal delegate does not match here.
                            if ((helper.m_BeforePreviousPageDelegate != null) && helper.m_BeforePreviousPageDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Reached when the list size before removal was 1, so the
                                // connection point has no advised helpers left from this provider.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one BeforeUpdate registration; if no equal handler is found the loop runs to
        /// count and returns with nothing changed.
        /// </summary>
        public void remove_BeforeUpdate(_DataSourceControlEvent_BeforeUpdateEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeUpdateDelegate != null) && helper.m_BeforeUpdateDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The unadvise runs while the lock is held, so no add_ can advise
                                // a new helper on this connection point at the same moment.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // The existing wrapper is released here, and any later add_ call
                                // fetches a new one through Init.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches the first helper whose Current delegate equals the handler, tearing down the
        /// connection when no helpers remain.
        /// </summary>
        public void remove_Current(_DataSourceControlEvent_CurrentEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Each list entry is checked in order until a match; with 5 helpers
                            // and the match at index 3, indices 0 to 2 are skipped.
                            if ((helper.m_CurrentDelegate != null) && helper.m_CurrentDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only the last remaining helper leads past this check, whatever
                                // event it was registered for.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one DataError registration from the shared list and unadvises its cookie.
        /// </summary>
        public void remove_DataError(_DataSourceControlEvent_DataErrorEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // A handler added for DataError but passed to another remove_ method
                            // is not found there, since each method checks only its own field.
                            if ((helper.m_DataErrorDelegate != null) && helper.m_DataErrorDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Clearing the two fields right after release keeps later calls
                                // from using a released wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one DataPageComplete handler by the shared scan-and-unadvise routine.
        /// </summary>
        public void remove_DataPageComplete(_DataSourceControlEvent_DataPageCompleteEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Equal delegates registered under different event kinds are separate
                            // helpers; only the one stored in the DataPageComplete field is
                            // matched here.
                            if ((helper.m_DataPageCompleteDelegate != null) && helper.m_DataPageCompleteDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: list [X, Y, Z] with Y matching, count 3, so Y is
                                // removed and the method returns with [X, Z] still connected.
                                if (count > 1) {
                                    break;
                                }

                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose Dirty delegate equals the handler and unadvises it,
        /// releasing the connection point if it was the last helper.
        /// </summary>
        public void remove_Dirty(_DataSourceControlEvent_DirtyEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Skips helpers without a Dirty delegate and compares the rest with
                            // Delegate.Equals.
                            if ((helper.m_DirtyDelegate != null) && helper.m_DirtyDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Executed only when this removal emptied the list.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one Focus handler from the shared list, searching from the oldest registration.
        /// </summary>
        public void remove_Focus(_DataSourceControlEvent_FocusEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_FocusDelegate != null) && helper.m_FocusDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise takes the cookie from the helper just removed, so it
                                // ends exactly the connection made by its add_Focus call.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // After the next two lines the provider keeps only the container,
                                // from which Init can start over.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one RecordExit registration, leaving other RecordExit handlers and all other
        /// events connected unless this was the final helper.
        /// </summary>
        public void remove_RecordExit(_DataSourceControlEvent_RecordExitEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Matches on the RecordExit field only; the first equal delegate found
                            // ends the search.
                            if ((helper.m_RecordExitDelegate != null) && helper.m_RecordExitDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Reached only with count equal to 1, after this sole helper was
                                // removed and unadvised.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches the first helper whose RecordsetSaveProgress delegate equals the handler,
        /// following the shared removal routine.
        /// </summary>
        public void remove_RecordsetSaveProgress(_DataSourceControlEvent_RecordsetSaveProgressEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            if ((helper.m_RecordsetSaveProgressDelegate != null) && helper.m_RecordsetSaveProgressDelegate.Equals(handler)) {
                                // The entry is removed by index, which is the position where the
                                // match was found.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // Releases the connection point once no helpers remain, so the
                                // provider no longer holds a reference to it.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one Undo registration under the instance lock, unadvising it and tearing down
        /// the connection when the list becomes empty.
        /// </summary>
        public void remove_Undo(_DataSourceControlEvent_UndoEventHandler handler) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            var helper = (_DataSourceControlEvent_SinkHelper)this.m_aEventSinkHelpers[index];
                            // A handler that was never added for Undo finds no match, and the
                            // method returns once index reaches count.
                            if ((helper.m_UndoDelegate != null) && helper.m_UndoDelegate.Equals(handler)) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1) {
                                    break;
                                }

                                // After release the fields are cleared, so the next add_ call of
                                // any kind runs Init again before advising.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        // Fields
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Kept from construction for the life of the provider; Init queries it for the connection
        /// point each time setup is needed, including after a teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until Init runs and again after the last helper is removed. The add_ methods use it
        /// for Advise and the remove_ methods for Unadvise, and both read and write it only under
        /// the instance lock.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
    }
}
