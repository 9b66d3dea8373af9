/*
 * Connects a COM chart object's connection-point events to .NET delegates, keeping one COM sink
 * per subscribed delegate. The constructor only stores the connection point container, and the
 * first add_ call of any event runs Init to look up the IChartEvents connection point and create
 * the helper list. Each add_ call creates an IChartEvents_SinkHelper, advises it, stores the
 * returned cookie and one delegate on it, and appends it to the list. Each remove_ call unadvises
 * the first helper whose matching delegate equals its argument, and if that was the last helper it
 * releases the connection point and nulls both fields. Dispose unadvises whatever remains, and all
 * of these steps run under lock(this) on the same two fields.
 */
namespace OWC11 {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    /// Implements IChartEvents_Event through explicit add_ and remove_ methods for each event.
    /// Subscriptions are never merged: N subscribed delegates mean N helpers, N Advise calls and N
    /// cookies on a single shared connection point.
    /// </summary>
    internal sealed class IChartEvents_EventProvider : IChartEvents_Event, IDisposable {
        /// <summary>
        /// Set once by the constructor and never cleared in this class. Init reads it each time the
        /// connection point has to be looked up again, so reconnecting after a full removal or
        /// after Dispose goes through the same container.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one IChartEvents_SinkHelper per successful add_ call, in subscription order. Init
        /// creates it, and the last removal or Dispose clears it in the same step as
        /// m_ConnectionPoint, so the two fields are null or non-null together.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means there is no live connection. The add_ methods test this field to decide
        /// whether to call Init, while the remove_ methods test m_aEventSinkHelpers instead.
        /// Dispose tests this field.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from add_ methods while m_ConnectionPoint is null, and the list is then also
        /// null, so replacing it with a fresh empty ArrayList drops no helpers.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            // FindConnectionPoint takes the IID by ref, so it is copied into a local. The value is
            // the GUID that typeof gives for the IChartEvents interface type.
            Guid iid = typeof(IChartEvents).GUID;
            // The interop signature returns void, so a failing HRESULT is thrown as an exception.
            // Both fields then keep their earlier values, and the next add_ call tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Subscribes a DataSetChange handler. The lock guards the lazy Init, the Advise call, the
        /// cookie store and the list append as one unit, so no other add_, remove_ or Dispose on
        /// this instance can see a connection point whose list is still missing.
        /// </summary>
        public void add_DataSetChange(IChartEvents_DataSetChangeEventHandler value) {
            lock (this) {
                // The connection is made lazily: whichever event is subscribed first triggers
                // Init, and later add_ calls of any kind reuse the same connection point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new helper is made on every call, even for a delegate that is already
                // subscribed. Adding the same delegate twice gives two helpers with two cookies.
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                // Registers the helper with the connection point, which returns the cookie that
                // Unadvise needs later. If Advise throws, the helper never reaches the list, so
                // there is nothing to undo.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper itself. It is the only record of this advise
                // that remove_DataSetChange and Dispose can use.
                helper.m_dwCookie = cookie;
                // This is the only delegate field this method sets. remove_DataSetChange relies on
                // it to tell this helper apart from helpers created by the other add_ methods.
                helper.m_DataSetChangeDelegate = value;
                // Appended last, so a later removal scans helpers from oldest to newest.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one DataSetChange handler. It removes at most one helper per call, the
        /// first matching one in list order, and returns without any effect if nothing matches or
        /// nothing was ever subscribed.
        /// </summary>
        public void remove_DataSetChange(IChartEvents_DataSetChangeEventHandler value) {
            lock (this) {
                // A null list means nothing is connected. In that state m_ConnectionPoint is null
                // as well, so returning here never leaves an open connection.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read once, before any removal. That is enough because the loop
                    // exits right after RemoveAt, so the shifted indices are never read.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Helpers with no DataSetChange delegate are skipped. Delegate.Equals
                        // compares delegate type, target and method, so a newly built delegate
                        // over the same instance method matches the one that was added.
                        if (((helper.m_DataSetChangeDelegate != null) 
                                    && (helper.m_DataSetChangeDelegate.Equals(value) == true))) {
                            // The helper is taken out of the list before Unadvise. Its cookie is
                            // still available through the local variable.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the list size before the removal, so a value above 1 means
                            // helpers for this or other events are still advised and the
                            // connection point must stay. For example, with [Click helper,
                            // DataSetChange helper], count is 2, so the loop breaks after one
                            // removal.
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when count was 1, so the list is now empty. The runtime
                            // callable wrapper reference is released and both fields are reset to
                            // the same null state as a new provider, and the next add_ call runs
                            // Init again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a DblClick handler in the same steps as add_DataSetChange, setting only
        /// m_DblClickDelegate. A provider with one DataSetChange and one DblClick subscriber holds
        /// two helpers with two cookies on one connection point.
        /// </summary>
        public void add_DblClick(IChartEvents_DblClickEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DblClickDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Only compares m_DblClickDelegate, so a helper created by another add_ method never
        /// matches here even if its delegate wraps the same method.
        /// </summary>
        public void remove_DblClick(IChartEvents_DblClickEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_DblClickDelegate != null) 
                                    && (helper.m_DblClickDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a Click handler. Example: calling add_Click(h) twice leaves the list as [A
        /// with cookie a, B with cookie b], and both helpers hold h.
        /// </summary>
        public void add_Click(IChartEvents_ClickEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ClickDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Continuing that example, the first remove_Click(h) sees count 2, removes A at index 0,
        /// unadvises a and breaks. The second sees count 1, removes B, unadvises b and releases the
        /// connection point.
        /// </summary>
        public void remove_Click(IChartEvents_ClickEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_ClickDelegate != null) 
                                    && (helper.m_ClickDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a KeyDown handler. After Dispose, or after every handler has been removed,
        /// m_ConnectionPoint is null again, so this call reconnects through Init using the
        /// container saved by the constructor.
        /// </summary>
        public void add_KeyDown(IChartEvents_KeyDownEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Because matching uses Delegate.Equals, remove_KeyDown(new
        /// IChartEvents_KeyDownEventHandler(obj.M)) removes a helper that was added with a separate
        /// instance built from the same obj.M.
        /// </summary>
        public void remove_KeyDown(IChartEvents_KeyDownEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyDownDelegate != null) 
                                    && (helper.m_KeyDownDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a KeyUp handler. The lock also covers Init, so two threads that add at the
        /// same time cannot both find m_ConnectionPoint null and look the connection point up
        /// twice.
        /// </summary>
        public void add_KeyUp(IChartEvents_KeyUpEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyUpDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// When m_aEventSinkHelpers is null, because nothing was added yet or everything was
        /// removed, this returns at once and touches neither field.
        /// </summary>
        public void remove_KeyUp(IChartEvents_KeyUpEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyUpDelegate != null) 
                                    && (helper.m_KeyUpDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a KeyPress handler. The first subscription costs a FindConnectionPoint call
        /// plus an Advise call on the COM object, and each later one costs a single Advise call.
        /// </summary>
        public void add_KeyPress(IChartEvents_KeyPressEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyPressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// The scan starts at index 0. If the same KeyPress delegate was added more than once, the
        /// earliest helper goes first, and one helper stays advised for each extra add.
        /// </summary>
        public void remove_KeyPress(IChartEvents_KeyPressEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyPressDelegate != null) 
                                    && (helper.m_KeyPressDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeKeyDown handler. It gets a helper separate from any KeyDown helper,
        /// so removing one leaves the other advised.
        /// </summary>
        public void add_BeforeKeyDown(IChartEvents_BeforeKeyDownEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeKeyDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// The release branch depends on the size of the whole list, not on the number of
        /// BeforeKeyDown helpers. With [KeyDown helper, BeforeKeyDown helper], removing the
        /// BeforeKeyDown one sees count 2 and keeps the connection point.
        /// </summary>
        public void remove_BeforeKeyDown(IChartEvents_BeforeKeyDownEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeKeyDownDelegate != null) 
                                    && (helper.m_BeforeKeyDownDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeKeyUp handler. The cookie returned here is stored only on the helper,
        /// so the helper must stay in the list for the advise to be undone later.
        /// </summary>
        public void add_BeforeKeyUp(IChartEvents_BeforeKeyUpEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeKeyUpDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Every helper in the list was advised on the current m_ConnectionPoint, so the cookie
        /// saved by add_BeforeKeyUp is always passed to the same connection point that issued it.
        /// </summary>
        public void remove_BeforeKeyUp(IChartEvents_BeforeKeyUpEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeKeyUpDelegate != null) 
                                    && (helper.m_BeforeKeyUpDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeKeyPress handler. Advise runs before the delegate is assigned, and
        /// the helper becomes visible to removal only once it is appended at the end of the locked
        /// block.
        /// </summary>
        public void add_BeforeKeyPress(IChartEvents_BeforeKeyPressEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeKeyPressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Matches on m_BeforeKeyPressDelegate only. If BeforeKeyPress helpers exist but none
        /// equals value, the loop runs through all count entries and changes nothing.
        /// </summary>
        public void remove_BeforeKeyPress(IChartEvents_BeforeKeyPressEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeKeyPressDelegate != null) 
                                    && (helper.m_BeforeKeyPressDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a MouseDown handler using the same lazy-Init, Advise, cookie and append
        /// sequence as the other add_ methods. Only m_MouseDownDelegate is set on the new helper.
        /// </summary>
        public void add_MouseDown(IChartEvents_MouseDownEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Example: with [MouseDown helper], count is 1, so after removing and unadvising it the
        /// connection point is released and both fields become null. A later remove_MouseUp then
        /// returns at the null check.
        /// </summary>
        public void remove_MouseDown(IChartEvents_MouseDownEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseDownDelegate != null) 
                                    && (helper.m_MouseDownDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a MouseMove handler. Each subscription is a separate COM advise on the same
        /// connection point, with its own cookie.
        /// </summary>
        public void add_MouseMove(IChartEvents_MouseMoveEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseMoveDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Once RemoveAt(i) runs, the break that follows in either branch ends the loop, so at most
        /// one MouseMove subscription is undone per call.
        /// </summary>
        public void remove_MouseMove(IChartEvents_MouseMoveEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseMoveDelegate != null) 
                                    && (helper.m_MouseMoveDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a MouseUp handler. The helper list is shared across all events, so this
        /// helper's position depends on every earlier add_ call, not only earlier MouseUp ones.
        /// </summary>
        public void add_MouseUp(IChartEvents_MouseUpEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseUpDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first MouseUp helper whose delegate equals value. A value that was
        /// never added, including one already removed, leaves both fields as they were.
        /// </summary>
        public void remove_MouseUp(IChartEvents_MouseUpEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseUpDelegate != null) 
                                    && (helper.m_MouseUpDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a MouseWheel handler. Init runs only if nothing was connected, whether this
        /// is the first subscriber or the one after a full removal.
        /// </summary>
        public void add_MouseWheel(IChartEvents_MouseWheelEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseWheelDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Example: with [MouseWheel w1, Click c, MouseWheel w2] and value equal to w2's delegate,
        /// the scan skips index 0 because its delegate differs and index 1 because it has no
        /// MouseWheel delegate, then removes index 2. Count was 3, so the connection stays.
        /// </summary>
        public void remove_MouseWheel(IChartEvents_MouseWheelEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseWheelDelegate != null) 
                                    && (helper.m_MouseWheelDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a SelectionChange handler. The lock on this instance is the same one taken by
        /// every other add_ and remove_ method and by Dispose.
        /// </summary>
        public void add_SelectionChange(IChartEvents_SelectionChangeEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SelectionChangeDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Undoes one add_SelectionChange. The connection point is released only when this helper
        /// was the sole entry in the list.
        /// </summary>
        public void remove_SelectionChange(IChartEvents_SelectionChangeEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_SelectionChangeDelegate != null) 
                                    && (helper.m_SelectionChangeDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeScreenTip handler. The helper is appended, so the list order across
        /// all events is the order of the add_ calls.
        /// </summary>
        public void add_BeforeScreenTip(IChartEvents_BeforeScreenTipEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeScreenTipDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose BeforeScreenTip delegate equals value. Helpers created by
        /// other add_ methods do not set that field and are skipped.
        /// </summary>
        public void remove_BeforeScreenTip(IChartEvents_BeforeScreenTipEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeScreenTipDelegate != null) 
                                    && (helper.m_BeforeScreenTipDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a CommandEnabled handler. If Advise throws, the exception leaves this method,
        /// but a connection point found by Init during this call stays stored.
        /// </summary>
        public void add_CommandEnabled(IChartEvents_CommandEnabledEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandEnabledDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one CommandEnabled handler. The cookie used is the one add_CommandEnabled
        /// stored on the same helper object.
        /// </summary>
        public void remove_CommandEnabled(IChartEvents_CommandEnabledEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_CommandEnabledDelegate != null) 
                                    && (helper.m_CommandEnabledDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a CommandChecked handler with a new helper and a new cookie, whatever else is
        /// already subscribed.
        /// </summary>
        public void add_CommandChecked(IChartEvents_CommandCheckedEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandCheckedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// With two CommandChecked subscriptions and nothing else, the first removal keeps the
        /// connection point because count is 2, and only the second releases it.
        /// </summary>
        public void remove_CommandChecked(IChartEvents_CommandCheckedEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_CommandCheckedDelegate != null) 
                                    && (helper.m_CommandCheckedDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a CommandTipText handler. The helper stays in the list, and so stays advised,
        /// until a matching remove_CommandTipText or Dispose runs.
        /// </summary>
        public void add_CommandTipText(IChartEvents_CommandTipTextEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandTipTextDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Compares only m_CommandTipTextDelegate, and a match is undone by one Unadvise with that
        /// helper's cookie.
        /// </summary>
        public void remove_CommandTipText(IChartEvents_CommandTipTextEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_CommandTipTextDelegate != null) 
                                    && (helper.m_CommandTipTextDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a CommandBeforeExecute handler. Its helper and cookie are separate from any
        /// CommandExecute subscription.
        /// </summary>
        public void add_CommandBeforeExecute(IChartEvents_CommandBeforeExecuteEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandBeforeExecuteDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removing a CommandBeforeExecute handler leaves CommandExecute helpers advised. The two
        /// use different fields, so neither matches the other's delegate.
        /// </summary>
        public void remove_CommandBeforeExecute(IChartEvents_CommandBeforeExecuteEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_CommandBeforeExecuteDelegate != null) 
                                    && (helper.m_CommandBeforeExecuteDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a CommandExecute handler. The steps are the same as in every other add_
        /// method, but the delegate goes into m_CommandExecuteDelegate.
        /// </summary>
        public void add_CommandExecute(IChartEvents_CommandExecuteEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandExecuteDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one CommandExecute handler. If it was the last helper of any kind, the
        /// connection point is released so the COM reference is not held with no sinks left.
        /// </summary>
        public void remove_CommandExecute(IChartEvents_CommandExecuteEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_CommandExecuteDelegate != null) 
                                    && (helper.m_CommandExecuteDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeContextMenu handler. It is connected lazily like the rest, so the
        /// connection point may have been found by an add_ call for a different event.
        /// </summary>
        public void add_BeforeContextMenu(IChartEvents_BeforeContextMenuEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeContextMenuDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Only the first BeforeContextMenu helper equal to value is unadvised. Duplicates need one
        /// call each.
        /// </summary>
        public void remove_BeforeContextMenu(IChartEvents_BeforeContextMenuEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeContextMenuDelegate != null) 
                                    && (helper.m_BeforeContextMenuDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a BeforeRender handler, storing its cookie and delegate on a new helper that
        /// is appended to the shared list.
        /// </summary>
        public void add_BeforeRender(IChartEvents_BeforeRenderEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeRenderDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Example: with [BeforeRender r, AfterRender a], removing r sees count 2, so the
        /// AfterRender sink stays advised and the connection point is kept.
        /// </summary>
        public void remove_BeforeRender(IChartEvents_BeforeRenderEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_BeforeRenderDelegate != null) 
                                    && (helper.m_BeforeRenderDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an AfterRender handler. It is independent of BeforeRender and
        /// AfterFinalRender subscriptions, each of which has its own helper.
        /// </summary>
        public void add_AfterRender(IChartEvents_AfterRenderEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterRenderDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one AfterRender handler. A delegate subscribed through add_AfterFinalRender
        /// is not matched, because only m_AfterRenderDelegate is compared.
        /// </summary>
        public void remove_AfterRender(IChartEvents_AfterRenderEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_AfterRenderDelegate != null) 
                                    && (helper.m_AfterRenderDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an AfterFinalRender handler. The first subscriber of any event triggers Init,
        /// whatever the event.
        /// </summary>
        public void add_AfterFinalRender(IChartEvents_AfterFinalRenderEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterFinalRenderDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the earliest AfterFinalRender helper equal to value and releases the connection
        /// point only when it was the only helper left.
        /// </summary>
        public void remove_AfterFinalRender(IChartEvents_AfterFinalRenderEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_AfterFinalRenderDelegate != null) 
                                    && (helper.m_AfterFinalRenderDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an AfterLayout handler by advising a new helper and keeping the cookie so the
        /// subscription can be undone later.
        /// </summary>
        public void add_AfterLayout(IChartEvents_AfterLayoutEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterLayoutDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one AfterLayout handler. A null list, meaning no connection, or no equal
        /// delegate means nothing changes.
        /// </summary>
        public void remove_AfterLayout(IChartEvents_AfterLayoutEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_AfterLayoutDelegate != null) 
                                    && (helper.m_AfterLayoutDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes a ViewChange handler. It follows the same lazy-connect and append sequence as
        /// the other add_ methods in this class.
        /// </summary>
        public void add_ViewChange(IChartEvents_ViewChangeEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IChartEvents_SinkHelper helper = new IChartEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ViewChangeDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Undoes one add_ViewChange by removing and unadvising its helper, and drops the
        /// connection point when that helper was the last one.
        /// </summary>
        public void remove_ViewChange(IChartEvents_ViewChangeEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i = (i + 1)) {
                        IChartEvents_SinkHelper helper = ((IChartEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_ViewChangeDelegate != null) 
                                    && (helper.m_ViewChangeDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts and stores the container, and no connection point is looked up until the
        /// first add_ call. If the object does not implement IConnectionPointContainer, the cast
        /// throws InvalidCastException.
        /// </summary>
        public IChartEvents_EventProvider(object connectionPointContainerObject) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainerObject;
        }
        
        /// <summary>
        /// Under the lock, unadvises every helper's connection in list order and releases the
        /// connection point, which puts the provider back in its starting state, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose() {
            // Takes the same lock as the add_ and remove_ methods, so Dispose cannot run in the
            // middle of a subscription or removal on this instance.
            lock (this) {
                // If nothing was ever subscribed or everything was already removed, there is
                // nothing to unadvise. Finalization is still suppressed below.
                if ((this.m_ConnectionPoint != null)) {
                    // The list is not changed inside the loop, so enumerating it with foreach is
                    // valid. Each cookie is passed back to the connection point that issued it.
                    foreach (IChartEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after every Unadvise, because those calls go through this same
                    // reference.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and whether or not a connection existed. The container
            // reference is kept, so a later add_ call can still reconnect through Init.
            GC.SuppressFinalize(this);
        }
    }
}
