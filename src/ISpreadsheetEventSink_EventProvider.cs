/*
 * Turns the COM connection-point events of a spreadsheet source object into .NET add and remove
 * accessors for the ISpreadsheetEventSink interface. The constructor keeps the source as an
 * IConnectionPointContainer. The first add, whether after construction or after a full teardown,
 * calls Init to find the connection point for that interface's IID and to start an empty helper
 * list. Each add creates a new ISpreadsheetEventSink_SinkHelper, advises it on the connection
 * point, stores the returned cookie and the single handler in it, and appends it to the shared
 * list. Each remove finds the first helper whose field for that event equals the handler and
 * unadvises its cookie; if that helper was the last one in the list, it also releases the
 * connection point and nulls both fields so the next add starts over. Every accessor locks this
 * instance, so adds and removes run one at a time against the shared list and connection point.
 */
namespace OWC11
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class ISpreadsheetEventSink_EventProvider : ISpreadsheetEventSink_Event, IDisposable
    {
        /// <summary>
        /// Stores the source object as its connection-point container. For a COM object the cast
        /// queries the object for IConnectionPointContainer and throws InvalidCastException if the
        /// object lacks it. A null argument passes the cast and fails only later, when the first
        /// add calls Init. No connection point is looked up here, so building a provider does no
        /// COM work until a handler is added.
        /// </summary>
        public ISpreadsheetEventSink_EventProvider(Object RCWObject)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
        }

        /// <summary>
        /// Looks up the connection point for the ISpreadsheetEventSink IID and creates the empty
        /// helper list. It is reached only from add accessors, under the lock, and only while
        /// m_ConnectionPoint is null. The connection point is stored only after FindConnectionPoint
        /// returns, so a lookup that throws leaves both fields null and the next add simply tries
        /// again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;

            // The IID comes from the interface type's GUID, so the connection point requested is
            // the one for ISpreadsheetEventSink. FindConnectionPoint takes the GUID by ref, which
            // is why it is copied into a local first.
            Guid iid = typeof(ISpreadsheetEventSink).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created new here rather than cleared, because removing the last
            // subscription sets it to null. Remove accessors read a null list as nothing
            // subscribed and return without touching the connection point.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one BeforeContextMenu handler through its own COM advise connection. Every
        /// call makes a new helper and a new cookie, even for a handler that is already subscribed.
        /// Adding the same handler twice therefore gives two list entries and two connections, and
        /// each one needs its own remove.
        /// </summary>
        public void add_BeforeContextMenu(ISpreadsheetEventSink_BeforeContextMenuEventHandler eventSink)
        {
            // Locking this instance makes the null check with Init, the Advise and the list append
            // one step relative to every other accessor. Two threads adding at once cannot both
            // run Init, and an add cannot append to a list that a remove is setting to null.
            lock (this)
            {
                // m_ConnectionPoint is null both before the first add and after the last remove.
                // In either case Init runs here, so a provider can go through any number of cycles
                // in which everything is subscribed and then everything is removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Giving each handler its own helper keeps the list entry, its cookie and its
                // handler together, which is what lets a remove unadvise exactly the connection
                // this add made.
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                // Advise hands the helper to the COM source and returns the cookie that names this
                // connection. If Advise throws, the helper is never stored and the list stays as
                // it was, but a connection point found by Init on this call remains cached.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the BeforeContextMenu field of this helper is set, and
                // remove_BeforeContextMenu later looks at that field alone to find it.
                eventSinkHelper.m_BeforeContextMenuDelegate = eventSink;
                // Appending keeps add order, and removes scan from index 0, so of two equal
                // handlers the one added earlier is removed first.
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose BeforeContextMenu field equals the given handler.
        /// Delegate equality means the same target and method, not the same delegate object, so a
        /// newly built delegate for the same instance method still matches. If nothing matches, or
        /// the list is null, the call changes nothing and throws nothing.
        /// </summary>
        public void remove_BeforeContextMenu(ISpreadsheetEventSink_BeforeContextMenuEventHandler eventSink)
        {
            lock (this)
            {
                // A null list means nothing is subscribed for any event, either because no add has
                // run yet or because the last remove tore the connection down.
                if (m_aEventSinkHelpers != null)
                {
                    // count is the list size before any removal. The loop breaks right after its
                    // RemoveAt, so it never indexes past the shortened list.
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        // The null test skips helpers created for other events, whose field for
                        // this event stays null. A null eventSink never matches, because a
                        // delegate's Equals returns false for null.
                        if (eventSinkHelper.m_BeforeContextMenuDelegate != null &&
                            eventSinkHelper.m_BeforeContextMenuDelegate.Equals(eventSink))
                        {
                            // The helper leaves the list before Unadvise is called with the cookie
                            // stored at add time. The later entries shift down by one, which does
                            // no harm because the loop stops here.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            // count == 1 means this helper was the only subscription for any
                            // event, so the list is now empty. Example: with the list [Click
                            // helper, KeyDown helper], removing the Click handler sees count 2 and
                            // keeps the connection point. Removing the KeyDown handler next sees
                            // count 1 and releases it.
                            if (count == 1)
                            {
                                // Releasing the runtime callable wrapper drops this provider's
                                // reference to the connection point at once rather than at garbage
                                // collection. Both fields are then set to null, so the next add
                                // runs Init and looks the connection point up again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // Only one helper is removed per call, so a handler added twice needs
                            // two removes.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the other add accessors, with the handler stored in
        /// m_BeforeKeyDownDelegate. Example: on a new provider, adding one BeforeKeyDown handler
        /// runs Init, makes one Advise call and leaves a one-entry list holding that entry's
        /// cookie.
        /// </summary>
        public void add_BeforeKeyDown(ISpreadsheetEventSink_BeforeKeyDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BeforeKeyDownDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Looks for the handler only in m_BeforeKeyDownDelegate. If the same handler was also
        /// added under another event, that subscription stays, because each add made its own
        /// helper.
        /// </summary>
        public void remove_BeforeKeyDown(ISpreadsheetEventSink_BeforeKeyDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BeforeKeyDownDelegate != null &&
                            eventSinkHelper.m_BeforeKeyDownDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            // The release test counts every subscription, not only BeforeKeyDown
                            // ones. Removing the last BeforeKeyDown handler keeps the connection
                            // point alive while any other event still has a handler.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BeforeKeyPress handler. Add order across all events sets the order of the shared
        /// list, and that order matters only to removes, which take the first equal entry.
        /// </summary>
        public void add_BeforeKeyPress(ISpreadsheetEventSink_BeforeKeyPressEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                // The cookie written into the helper is the only handle Unadvise gets later; no
                // other record of it is kept.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BeforeKeyPressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removing a BeforeKeyPress handler that was never added, or that was already removed,
        /// scans the whole list, finds no equal field, and returns with the list and the connection
        /// point untouched.
        /// </summary>
        public void remove_BeforeKeyPress(ISpreadsheetEventSink_BeforeKeyPressEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BeforeKeyPressDelegate != null &&
                            eventSinkHelper.m_BeforeKeyPressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BeforeKeyUp handler. Example: after three adds for any events, the list holds
        /// three helpers and the source holds three advised sinks, each with its own cookie.
        /// </summary>
        public void add_BeforeKeyUp(ISpreadsheetEventSink_BeforeKeyUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BeforeKeyUpDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes one BeforeKeyUp subscription. With the three-entry list from that example, it
        /// leaves two entries and keeps the connection point, because count was 3, not 1.
        /// </summary>
        public void remove_BeforeKeyUp(ISpreadsheetEventSink_BeforeKeyUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BeforeKeyUpDelegate != null &&
                            eventSinkHelper.m_BeforeKeyUpDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Click handler. Init is reached only through the null check inside the lock, so a
        /// second add racing the first waits, then finds the connection point already set and skips
        /// Init.
        /// </summary>
        public void add_Click(ISpreadsheetEventSink_ClickEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ClickDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a Click handler. Example: with the list [Click h1, Click h1], the first call
        /// removes index 0 and unadvises its cookie. The second call removes the remaining entry
        /// and, because count is 1, also releases the connection point.
        /// </summary>
        public void remove_Click(ISpreadsheetEventSink_ClickEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_ClickDelegate != null &&
                            eventSinkHelper.m_ClickDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CommandEnabled handler. A null handler is not rejected here: it still gets a
        /// helper, an Advise call and a list entry whose CommandEnabled field is null. Because
        /// removes skip null fields, no remove call ever matches that entry.
        /// </summary>
        public void add_CommandEnabled(ISpreadsheetEventSink_CommandEnabledEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_CommandEnabledDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a CommandEnabled handler by delegate equality. For multicast delegates, the
        /// stored delegate and the given one must have the same invocation list in the same order
        /// to be equal.
        /// </summary>
        public void remove_CommandEnabled(ISpreadsheetEventSink_CommandEnabledEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_CommandEnabledDelegate != null &&
                            eventSinkHelper.m_CommandEnabledDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CommandChecked handler. The provider keeps no per-event lists, so the
        /// CommandChecked field of a helper is the only thing marking it as belonging to this
        /// event.
        /// </summary>
        public void add_CommandChecked(ISpreadsheetEventSink_CommandCheckedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_CommandCheckedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a CommandChecked handler. The scan takes time linear in the number of
        /// subscriptions for all events, because helpers of every kind share one list.
        /// </summary>
        public void remove_CommandChecked(ISpreadsheetEventSink_CommandCheckedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_CommandCheckedDelegate != null &&
                            eventSinkHelper.m_CommandCheckedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise goes to the same connection point that issued the cookie.
                            // This holds because m_ConnectionPoint changes only when the list has
                            // been emptied and is later rebuilt.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CommandTipText handler. The handler is stored after Advise returns, so the helper
        /// holds both its cookie and its handler by the time it is appended.
        /// </summary>
        public void add_CommandTipText(ISpreadsheetEventSink_CommandTipTextEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_CommandTipTextDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a CommandTipText handler. The lock keeps any add from changing the list between
        /// this scan and the RemoveAt, so the index found still points at the matching helper.
        /// </summary>
        public void remove_CommandTipText(ISpreadsheetEventSink_CommandTipTextEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_CommandTipTextDelegate != null &&
                            eventSinkHelper.m_CommandTipTextDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CommandBeforeExecute handler. Example: after a full teardown both fields are
        /// null, so this add runs Init, gets a new connection point and starts the list over with
        /// one entry.
        /// </summary>
        public void add_CommandBeforeExecute(ISpreadsheetEventSink_CommandBeforeExecuteEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_CommandBeforeExecuteDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a CommandBeforeExecute handler. If the list is null because everything was
        /// already removed, the lock is taken and released with no other effect.
        /// </summary>
        public void remove_CommandBeforeExecute(ISpreadsheetEventSink_CommandBeforeExecuteEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_CommandBeforeExecuteDelegate != null &&
                            eventSinkHelper.m_CommandBeforeExecuteDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            // Example: with the list [CommandBeforeExecute h], count is 1.
                            // RemoveAt(0) empties the list, Unadvise ends the connection, and then
                            // the connection point and the list are both dropped.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CommandExecute handler. Each add that completes makes one Advise call and grows
        /// the list's Count by exactly one.
        /// </summary>
        public void add_CommandExecute(ISpreadsheetEventSink_CommandExecuteEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_CommandExecuteDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a CommandExecute handler. The caller need not pass the same delegate object that
        /// was added; an equal delegate for the same target and method is enough.
        /// </summary>
        public void remove_CommandExecute(ISpreadsheetEventSink_CommandExecuteEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_CommandExecuteDelegate != null &&
                            eventSinkHelper.m_CommandExecuteDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a DblClick handler. Because Init is lazy, a provider that never gets a handler
        /// never asks the source for a connection point.
        /// </summary>
        public void add_DblClick(ISpreadsheetEventSink_DblClickEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_DblClickDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a DblClick handler, and only the first equal DblClick entry. Example: with
        /// entries [DblClick h, Click h, DblClick h], removing h under DblClick drops index 0 and
        /// leaves the later DblClick entry subscribed.
        /// </summary>
        public void remove_DblClick(ISpreadsheetEventSink_DblClickEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_DblClickDelegate != null &&
                            eventSinkHelper.m_DblClickDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an EndEdit handler, creating its own helper and connection even when other EndEdit
        /// handlers are already subscribed.
        /// </summary>
        public void add_EndEdit(ISpreadsheetEventSink_EndEditEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_EndEditDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes an EndEdit handler. The helper's delegate field is not cleared; the helper
        /// leaves the list, and its connection is ended through its cookie.
        /// </summary>
        public void remove_EndEdit(ISpreadsheetEventSink_EndEditEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_EndEditDelegate != null &&
                            eventSinkHelper.m_EndEditDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an Initialize handler. As with every add accessor, the helper goes into the list
        /// and onto the connection point that all events share.
        /// </summary>
        public void add_Initialize(ISpreadsheetEventSink_InitializeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_InitializeDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes an Initialize handler. If this call empties the list, later removes for any
        /// event find a null list and return at once, until an add runs Init again.
        /// </summary>
        public void remove_Initialize(ISpreadsheetEventSink_InitializeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_InitializeDelegate != null &&
                            eventSinkHelper.m_InitializeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyDown handler in m_KeyDownDelegate. That field is distinct from the
        /// m_BeforeKeyDownDelegate field used by add_BeforeKeyDown, so the two subscriptions are
        /// independent helpers.
        /// </summary>
        public void add_KeyDown(ISpreadsheetEventSink_KeyDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyDownDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a KeyDown handler. A handler subscribed only through add_BeforeKeyDown is not
        /// found here, because only m_KeyDownDelegate is compared.
        /// </summary>
        public void remove_KeyDown(ISpreadsheetEventSink_KeyDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_KeyDownDelegate != null &&
                            eventSinkHelper.m_KeyDownDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyPress handler. Example: two threads add KeyPress handlers to a new provider.
        /// The first takes the lock and runs Init; the second waits, then finds m_ConnectionPoint
        /// set and goes straight to Advise. The list ends with two entries.
        /// </summary>
        public void add_KeyPress(ISpreadsheetEventSink_KeyPressEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyPressDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a KeyPress handler. The local count is read under the lock, so it matches the
        /// list the loop walks.
        /// </summary>
        public void remove_KeyPress(ISpreadsheetEventSink_KeyPressEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_KeyPressDelegate != null &&
                            eventSinkHelper.m_KeyPressDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyUp handler. The helper's cookie is copied from the out parameter only after
        /// Advise has returned.
        /// </summary>
        public void add_KeyUp(ISpreadsheetEventSink_KeyUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyUpDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a KeyUp handler. On a match, the entry's cookie goes back to the connection
        /// point that issued it, which ends that one connection only.
        /// </summary>
        public void remove_KeyUp(ISpreadsheetEventSink_KeyUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_KeyUpDelegate != null &&
                            eventSinkHelper.m_KeyUpDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a LoadCompleted handler. The helper is appended in add order, so later removes of
        /// equal handlers start from the oldest entry.
        /// </summary>
        public void add_LoadCompleted(ISpreadsheetEventSink_LoadCompletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_LoadCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a LoadCompleted handler. If the same handler was subscribed twice, the older
        /// entry and its cookie go first, and the newer one stays advised.
        /// </summary>
        public void remove_LoadCompleted(ISpreadsheetEventSink_LoadCompletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_LoadCompletedDelegate != null &&
                            eventSinkHelper.m_LoadCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseDown handler. When m_ConnectionPoint is already set, the list is non-null as
        /// well, because Init assigns both and the last removal clears both.
        /// </summary>
        public void add_MouseDown(ISpreadsheetEventSink_MouseDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseDownDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a MouseDown handler. Example: with the list [MouseDown a, MouseDown b], removing
        /// b skips index 0 because a does not equal b, removes index 1, and leaves the connection
        /// point open because count was 2.
        /// </summary>
        public void remove_MouseDown(ISpreadsheetEventSink_MouseDownEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MouseDownDelegate != null &&
                            eventSinkHelper.m_MouseDownDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseOut handler. Nothing checks whether the handler is already subscribed, so
        /// repeated adds pile up one connection per call.
        /// </summary>
        public void add_MouseOut(ISpreadsheetEventSink_MouseOutEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseOutDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a MouseOut handler. The break after a match means each call affects at most one
        /// entry and one cookie.
        /// </summary>
        public void remove_MouseOut(ISpreadsheetEventSink_MouseOutEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MouseOutDelegate != null &&
                            eventSinkHelper.m_MouseOutDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseOver handler. The lock covers Init, Advise and the append, so a concurrent
        /// remove cannot set the list to null between the Init check and the Add.
        /// </summary>
        public void add_MouseOver(ISpreadsheetEventSink_MouseOverEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseOverDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a MouseOver handler. Equals is called on the stored delegate with the argument,
        /// and the stored delegate cannot be null by the time it is called, because the null test
        /// comes first.
        /// </summary>
        public void remove_MouseOver(ISpreadsheetEventSink_MouseOverEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MouseOverDelegate != null &&
                            eventSinkHelper.m_MouseOverDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseUp handler. One helper type serves every event, and which delegate field is
        /// filled in is the only thing that tells the events apart.
        /// </summary>
        public void add_MouseUp(ISpreadsheetEventSink_MouseUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseUpDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a MouseUp handler. Helpers for other events fail the null test on
        /// m_MouseUpDelegate and are skipped without being compared.
        /// </summary>
        public void remove_MouseUp(ISpreadsheetEventSink_MouseUpEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MouseUpDelegate != null &&
                            eventSinkHelper.m_MouseUpDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseWheel handler. Example: after add_MouseWheel(h) and add_Click(h), the list
        /// holds two helpers for the same handler, one under each field, and the source holds two
        /// connections.
        /// </summary>
        public void add_MouseWheel(ISpreadsheetEventSink_MouseWheelEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseWheelDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a MouseWheel handler. Continuing that example, remove_MouseWheel(h) removes only
        /// the MouseWheel entry. The Click entry keeps the list non-empty, so the connection point
        /// stays.
        /// </summary>
        public void remove_MouseWheel(ISpreadsheetEventSink_MouseWheelEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_MouseWheelDelegate != null &&
                            eventSinkHelper.m_MouseWheelDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ChartConnectionRangeChange handler. If Advise throws on the very first add, Init
        /// has still run, so the provider holds a connection point with an empty, non-null list.
        /// </summary>
        public void add_ChartConnectionRangeChange(ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                // The cookie is stored in the helper before the helper reaches the list, so a
                // remove that finds this entry always has a cookie to pass to Unadvise.
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ChartConnectionRangeChangeDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a ChartConnectionRangeChange handler. For an empty but non-null list, count is
        /// 0, so the loop body never runs and this call does not release the connection point.
        /// </summary>
        public void remove_ChartConnectionRangeChange(ISpreadsheetEventSink_ChartConnectionRangeChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_ChartConnectionRangeChangeDelegate != null &&
                            eventSinkHelper.m_ChartConnectionRangeChangeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SelectionChange handler. Its field, m_SelectionChangeDelegate, is separate from
        /// m_SelectionChangingDelegate, so the two events are subscribed and removed independently.
        /// </summary>
        public void add_SelectionChange(ISpreadsheetEventSink_SelectionChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectionChangeDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SelectionChange handler, comparing only m_SelectionChangeDelegate. A helper
        /// holding the same handler under SelectionChanging is left in place.
        /// </summary>
        public void remove_SelectionChange(ISpreadsheetEventSink_SelectionChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SelectionChangeDelegate != null &&
                            eventSinkHelper.m_SelectionChangeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SelectionChanging handler. The cookie and the handler are stored on the helper
        /// before it is appended, so any entry a remove can reach already has both.
        /// </summary>
        public void add_SelectionChanging(ISpreadsheetEventSink_SelectionChangingEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectionChangingDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SelectionChanging handler. RemoveAt runs before Unadvise, so if Unadvise
        /// throws, the entry is already out of the list and later scans will not find it.
        /// </summary>
        public void remove_SelectionChanging(ISpreadsheetEventSink_SelectionChangingEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SelectionChangingDelegate != null &&
                            eventSinkHelper.m_SelectionChangingDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SheetActivate handler. On the Init path the connection point lookup runs inside
        /// the lock, so every other add and remove on this provider waits for it.
        /// </summary>
        public void add_SheetActivate(ISpreadsheetEventSink_SheetActivateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SheetActivateDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SheetActivate handler. When this call empties the list, the connection point
        /// is released inside the lock, before any waiting add can run Init again.
        /// </summary>
        public void remove_SheetActivate(ISpreadsheetEventSink_SheetActivateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SheetActivateDelegate != null &&
                            eventSinkHelper.m_SheetActivateDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SheetCalculate handler. Example: with five subscriptions live, this add makes the
        /// list six long, and all six must be removed before the connection point is released.
        /// </summary>
        public void add_SheetCalculate(ISpreadsheetEventSink_SheetCalculateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SheetCalculateDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SheetCalculate handler. The release branch is taken only when count, read
        /// before RemoveAt, was exactly 1.
        /// </summary>
        public void remove_SheetCalculate(ISpreadsheetEventSink_SheetCalculateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SheetCalculateDelegate != null &&
                            eventSinkHelper.m_SheetCalculateDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SheetChange handler, using the shared helper list and the connection point cached
        /// by the first add.
        /// </summary>
        public void add_SheetChange(ISpreadsheetEventSink_SheetChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SheetChangeDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SheetChange handler by equality. Delegates made from two separate lambda
        /// expressions point at different methods and are never equal, so the remove needs the
        /// stored delegate or one built from the same named method and target.
        /// </summary>
        public void remove_SheetChange(ISpreadsheetEventSink_SheetChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SheetChangeDelegate != null &&
                            eventSinkHelper.m_SheetChangeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SheetChange handler's neighbour, a SheetDeactivate handler. A new helper object
        /// is made on every call, so no helper is ever shared between two subscriptions.
        /// </summary>
        public void add_SheetDeactivate(ISpreadsheetEventSink_SheetDeactivateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SheetDeactivateDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SheetDeactivate handler. Indexing with the loop index stays valid for the
        /// whole scan, because nothing is removed until the matching entry is found, and the loop
        /// ends right after.
        /// </summary>
        public void remove_SheetDeactivate(ISpreadsheetEventSink_SheetDeactivateEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SheetDeactivateDelegate != null &&
                            eventSinkHelper.m_SheetDeactivateDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SheetFollowHyperlink handler. ArrayList stores its entries as object, and every
        /// add accessor appends an ISpreadsheetEventSink_SinkHelper.
        /// </summary>
        public void add_SheetFollowHyperlink(ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SheetFollowHyperlinkDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a SheetFollowHyperlink handler. The cast of each entry back to
        /// ISpreadsheetEventSink_SinkHelper matches what the add accessors append.
        /// </summary>
        public void remove_SheetFollowHyperlink(ISpreadsheetEventSink_SheetFollowHyperlinkEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_SheetFollowHyperlinkDelegate != null &&
                            eventSinkHelper.m_SheetFollowHyperlinkDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                // Reached only when this removal emptied the list; nothing else in
                                // the class releases the connection point this way.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a StartEdit handler. It keeps its own field and helpers, separate from those of
        /// add_EndEdit.
        /// </summary>
        public void add_StartEdit(ISpreadsheetEventSink_StartEditEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_StartEditDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a StartEdit handler. An EndEdit subscription that used the same handler needs
        /// its own remove_EndEdit call.
        /// </summary>
        public void remove_StartEdit(ISpreadsheetEventSink_StartEditEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_StartEditDelegate != null &&
                            eventSinkHelper.m_StartEditDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ViewChange handler. Example: add(h), then remove(h), then add(h) on an otherwise
        /// idle provider runs Init twice, makes two Advise calls, and releases the connection point
        /// once in between.
        /// </summary>
        public void add_ViewChange(ISpreadsheetEventSink_ViewChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ViewChangeDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a ViewChange handler. In that example the remove sees count 1, so it releases
        /// the connection point and sets the list to null, and the second add finds both null.
        /// </summary>
        public void remove_ViewChange(ISpreadsheetEventSink_ViewChangeEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_ViewChangeDelegate != null &&
                            eventSinkHelper.m_ViewChangeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a RowReady handler, appending its helper after the existing subscriptions of every
        /// event.
        /// </summary>
        public void add_RowReady(ISpreadsheetEventSink_RowReadyEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_RowReadyDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a RowReady handler. A null argument, or a handler that was never added, leaves
        /// every entry and every cookie as it was.
        /// </summary>
        public void remove_RowReady(ISpreadsheetEventSink_RowReadyEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_RowReadyDelegate != null &&
                            eventSinkHelper.m_RowReadyDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ParametersOutReady handler. The lock is on the provider instance itself, so the
        /// add and remove calls of every event share that one monitor.
        /// </summary>
        public void add_ParametersOutReady(ISpreadsheetEventSink_ParametersOutReadyEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ParametersOutReadyDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a ParametersOutReady handler. Unadvising ends only this helper's connection; the
        /// other helpers have their own cookies, and their connections stay in place.
        /// </summary>
        public void remove_ParametersOutReady(ISpreadsheetEventSink_ParametersOutReadyEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_ParametersOutReadyDelegate != null &&
                            eventSinkHelper.m_ParametersOutReadyDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BindingError handler. Like the other Binding events that follow, it has its own
        /// field and therefore its own helper and connection.
        /// </summary>
        public void add_BindingError(ISpreadsheetEventSink_BindingErrorEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BindingErrorDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a BindingError handler by matching only m_BindingErrorDelegate. Example: with
        /// the list [BindingAdded h, BindingError h], the scan skips index 0, whose BindingError
        /// field is null, and removes index 1.
        /// </summary>
        public void remove_BindingError(ISpreadsheetEventSink_BindingErrorEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BindingErrorDelegate != null &&
                            eventSinkHelper.m_BindingErrorDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BindingAdded handler. Earlier subscriptions make no difference, because Init runs
        /// only when construction or the last removal left no connection point.
        /// </summary>
        public void add_BindingAdded(ISpreadsheetEventSink_BindingAddedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BindingAddedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a BindingAdded handler. After the break the method leaves the lock, so the next
        /// waiting accessor sees a list that no longer holds this entry.
        /// </summary>
        public void remove_BindingAdded(ISpreadsheetEventSink_BindingAddedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BindingAddedDelegate != null &&
                            eventSinkHelper.m_BindingAddedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BindingDeleted handler with the same sequence as every add accessor: lazy Init,
        /// Advise, store the cookie and handler, then append.
        /// </summary>
        public void add_BindingDeleted(ISpreadsheetEventSink_BindingDeletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BindingDeletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a BindingDeleted handler. Marshal.ReleaseComObject is called only on the path
        /// where the list becomes empty, never on a removal that leaves entries behind.
        /// </summary>
        public void remove_BindingDeleted(ISpreadsheetEventSink_BindingDeletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BindingDeletedDelegate != null &&
                            eventSinkHelper.m_BindingDeletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BindingUpdated handler. A handler added here can be found only by
        /// remove_BindingUpdated, not by any other remove accessor.
        /// </summary>
        public void add_BindingUpdated(ISpreadsheetEventSink_BindingUpdatedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BindingUpdatedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a BindingUpdated handler. No exception is thrown when the handler is not found,
        /// so the call does not tell the caller whether anything was removed.
        /// </summary>
        public void remove_BindingUpdated(ISpreadsheetEventSink_BindingUpdatedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BindingUpdatedDelegate != null &&
                            eventSinkHelper.m_BindingUpdatedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a BindingCompleted handler. Its helper joins the same shared list as all the
        /// others.
        /// </summary>
        public void add_BindingCompleted(ISpreadsheetEventSink_BindingCompletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISpreadsheetEventSink_SinkHelper eventSinkHelper = new ISpreadsheetEventSink_SinkHelper();

                Int32 cookie;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BindingCompletedDelegate = eventSink;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes a BindingCompleted handler. Like every remove, it may be the call that empties
        /// the list and releases the connection point, whatever events the earlier subscriptions
        /// were for.
        /// </summary>
        public void remove_BindingCompleted(ISpreadsheetEventSink_BindingCompletedEventHandler eventSink)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    Int32 count = m_aEventSinkHelpers.Count;
                    for (Int32 index = 0; index < count; index++)
                    {
                        ISpreadsheetEventSink_SinkHelper eventSinkHelper = (ISpreadsheetEventSink_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_BindingCompletedDelegate != null &&
                            eventSinkHelper.m_BindingCompletedDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set once by the constructor and never changed in this class. Only Init uses it, to find
        /// the connection point, and that can happen more than once over the provider's lifetime.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one ISpreadsheetEventSink_SinkHelper per live subscription, for all events, in add
        /// order. It is null before the first add and after the last remove, and Init creates it
        /// together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for ISpreadsheetEventSink, looked up lazily by Init. Add accessors use
        /// its null state to decide whether Init must run, and it is released and set to null when
        /// the list empties.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Calls Dispose(true), then GC.SuppressFinalize(this), so the runtime does not run a
        /// finalizer for this object once it has been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
