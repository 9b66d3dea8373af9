/*
 * Bridges COM connection-point events to .NET delegates: each add_ call registers a fresh sink
 * helper with the source's connection point, and each remove_ call drops the first matching
 * helper. The constructor keeps the object's IConnectionPointContainer. The first add_ call runs
 * Init, which looks up the connection point for IPivotControlEvents and creates the helper list.
 * Every add_ and remove_ method locks on this instance, so the list and the connection point are
 * changed by one thread at a time. Each helper holds one Advise cookie and one delegate, and
 * removing the last listed helper releases the connection point and nulls both fields, so a later
 * add_ starts over with Init.
 */
namespace OWC11 {
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Collections;
  internal sealed partial class IPivotControlEvents_EventProvider: IPivotControlEvents_Event, IDisposable
  {
    /// <summary>
    /// Set once by the constructor and never cleared by the code here, so Init can run again after
    /// a full teardown. Every connection point lookup goes through this container.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Helpers in subscription order, one per successful add_ call. It is null until the first add_
    /// and again after the last helper is removed, and the remove_ methods treat null as nothing to
    /// remove. It is created and cleared together with m_ConnectionPoint.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Connection point for IPivotControlEvents, where null means not initialized. The add_ methods
    /// test this field, not the list, to decide whether Init must run.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    /// <summary>
    /// Looks up the connection point and starts an empty helper list. Callers run it under the
    /// instance lock and only when m_ConnectionPoint is null, so an existing list is never replaced
    /// while this instance still holds a connection point.
    /// </summary>
    private void Init()
    {
      IConnectionPoint connectionPoint;
      // The interface ID of the event source.
      Guid iid = typeof(IPivotControlEvents).GUID;
      // If this call throws, neither field is assigned and m_ConnectionPoint stays null, so the
      // next add_ call tries Init again.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      // Created after the connection point is stored, so whenever the list exists a connection
      // point has been found for it.
      this.m_aEventSinkHelpers = new ArrayList();
    }
    /// <summary>
    /// Subscribes one SelectionChange handler by advising a new helper. Adding the same delegate
    /// twice advises two helpers with two cookies, and two remove_SelectionChange calls are then
    /// needed to drop both.
    /// </summary>
    public void add_SelectionChange(IPivotControlEvents_SelectionChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        // Monitor.Enter with a ref flag sets lockTaken1 only once the lock is held, so the finally
        // block exits only a lock that this call actually took.
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        // Lazy start: no connection exists before the first subscription or after the last one was
        // removed, and in both cases m_ConnectionPoint is null.
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        // Advise hands the helper to the source as its sink and returns the cookie that Unadvise
        // needs later. If it throws, nothing below runs and the list stays unchanged.
        this.m_ConnectionPoint.Advise(helper, out cookie);
        // The cookie is kept on the helper so that remove_SelectionChange can Unadvise exactly
        // this connection and no other.
        helper.m_dwCookie = cookie;
        helper.m_SelectionChangeDelegate = handler;
        // Appended at the end, so the removal searches, which run from index 0, find older
        // subscriptions first.
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Drops the first helper, in subscription order, whose SelectionChange delegate equals
    /// handler. Delegate.Equals compares target and method, so a new delegate built from the same
    /// method on the same object matches. A handler that was never added, or a null handler,
    /// matches nothing, and the method returns without change.
    /// </summary>
    public void remove_SelectionChange(IPivotControlEvents_SelectionChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        // A null list means no subscription is active, either because no add_ has run yet or
        // because the last helper was removed, so there is nothing to remove.
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          // Guards the do-while, which would otherwise read index 0 of an empty list. An empty
          // list can remain when Advise failed right after Init.
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              // Helpers advised for other events have this field null and are skipped, so only
              // SelectionChange subscriptions can match, and Equals is never called on a null
              // field.
              if (((helper.m_SelectionChangeDelegate != null) 
                          && (helper.m_SelectionChangeDelegate.Equals(handler) == true)))
              {
                // Removing at index shifts later entries down. The loop leaves right after this, so
                // neither the stale index nor the stale Count is used again.
                this.m_aEventSinkHelpers.RemoveAt(index);
                // The helper is already out of the list here, so if Unadvise throws, later
                // removals will not find this helper again.
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                // The Count read above was taken before the removal, so "count > 1" asks whether any
                // helper of any event kind is still listed. With three helpers, Count 3 leaves
                // two, so only this connection is dropped and the shared connection point stays
                // open. With Count 1 the list is now empty, so execution falls through and tears
                // the connection down.
                if ((count > 1))
                {
                  break;
                }
                // Reached only when this was the last listed helper. The connection point is
                // released and both fields are nulled, so the next add_ call runs Init and asks
                // the container for the connection point again.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              // No match at this index. The loop ends once every listed helper has been checked,
              // leaving the list untouched.
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The helper carries only m_ViewChangeDelegate, so it can be found only by remove_ViewChange.
    /// One COM connection is advised per call, not one per event kind.
    /// </summary>
    public void add_ViewChange(IPivotControlEvents_ViewChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        // If Init just ran and this throws, the connection point stays stored with an empty list,
        // and the next add_ skips Init and advises again.
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_ViewChangeDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Trace with helpers [A for SelectionChange, B for ViewChange with handler h]: removing h
    /// reads count 2. It skips A at index 0 because A's ViewChange field is null, then removes B at
    /// index 1, unadvises B's cookie and breaks because 2 &gt; 1, so the connection point stays
    /// open for A.
    /// </summary>
    public void remove_ViewChange(IPivotControlEvents_ViewChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_ViewChangeDelegate != null) 
                          && (helper.m_ViewChangeDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                // Nulling the list makes later remove_ calls return at once until an add_ call
                // runs Init again.
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Locks this instance for the whole registration, so a concurrent remove_ cannot tear the
    /// connection point down between the null test and the Advise call.
    /// </summary>
    public void add_DataChange(IPivotControlEvents_DataChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        // The delegate is set after Advise returns and the cookie is stored, and the helper enters
        // the list only after both steps.
        helper.m_DataChangeDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Only one helper is removed per call, even if the same handler was added several times. With
    /// h added twice, the first call removes the earlier helper and the second call removes the
    /// later one.
    /// </summary>
    public void remove_DataChange(IPivotControlEvents_DataChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_DataChangeDelegate != null) 
                          && (helper.m_DataChangeDelegate.Equals(handler) == true)))
              {
                // RemoveAt comes before Unadvise, so the list no longer refers to the helper
                // whatever Unadvise does.
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                // ReleaseComObject decrements the runtime callable wrapper's reference count for
                // the connection point. The field is then nulled so the wrapper is not used again.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Every call creates a new helper, even for a handler already subscribed. The helper list, not
    /// a multicast delegate, records subscriptions.
    /// </summary>
    public void add_PivotTableChange(IPivotControlEvents_PivotTableChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_PivotTableChangeDelegate = handler;
        // The list grows by one per successful call, and its Count is what the remove_ methods
        // read when deciding whether to release the connection point.
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Trace with a single helper for PivotTableChange: count is 1 and index 0 matches. The helper
    /// is removed and unadvised, and because 1 &gt; 1 is false, the connection point is released
    /// and both fields become null.
    /// </summary>
    public void remove_PivotTableChange(IPivotControlEvents_PivotTableChangeEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              // Only helpers advised through add_PivotTableChange have this field set, so helpers
              // for every other event fall through to the index step.
              if (((helper.m_PivotTableChangeDelegate != null) 
                          && (helper.m_PivotTableChangeDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Registers a BeforeQuery handler through its own helper and cookie. The shared connection
    /// point is looked up only if none is stored.
    /// </summary>
    public void add_BeforeQuery(IPivotControlEvents_BeforeQueryEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeQueryDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Removing a BeforeQuery handler that was subscribed under another event, for example through
    /// add_Query, finds no match, because only m_BeforeQueryDelegate is compared.
    /// </summary>
    public void remove_BeforeQuery(IPivotControlEvents_BeforeQueryEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeQueryDelegate != null) 
                          && (helper.m_BeforeQueryDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                // Reached when count was 1. After RemoveAt the list is empty, so no other
                // subscription of any event kind still uses the connection point.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Subscribes a Query handler. Like every add_ method here, it may call Init, which installs a
    /// new m_aEventSinkHelpers, but only when m_ConnectionPoint is null.
    /// </summary>
    public void add_Query(IPivotControlEvents_QueryEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_QueryDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Searches from index 0 upward and stops at the first match, so when several Query helpers
    /// hold equal delegates, the oldest one is unadvised.
    /// </summary>
    public void remove_Query(IPivotControlEvents_QueryEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_QueryDelegate != null) 
                          && (helper.m_QueryDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// A null handler is still advised and listed here. The remove_ methods skip helpers whose
    /// field is null, so no remove_ method in this class can match that helper later.
    /// </summary>
    public void add_OnConnect(IPivotControlEvents_OnConnectEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_OnConnectDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Returns without effect when the list is null, when it is empty, or when no OnConnect helper
    /// holds an equal delegate. None of these cases throws from this method's own checks.
    /// </summary>
    public void remove_OnConnect(IPivotControlEvents_OnConnectEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_OnConnectDelegate != null) 
                          && (helper.m_OnConnectDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Monitor is reentrant, so a call made on a thread that already holds this instance's lock
    /// enters at once. Other threads wait until the current add_ or remove_ finishes.
    /// </summary>
    public void add_OnDisconnect(IPivotControlEvents_OnDisconnectEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_OnDisconnectDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Unadvise is called with the cookie that add_OnDisconnect stored, so only the connection
    /// belonging to the matched helper is ended. Helpers for other events keep their own cookies.
    /// </summary>
    public void remove_OnDisconnect(IPivotControlEvents_OnDisconnectEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_OnDisconnectDelegate != null) 
                          && (helper.m_OnDisconnectDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Each call costs one Advise round trip to the source, because connections are made per helper
    /// rather than shared between handlers of the same event.
    /// </summary>
    public void add_MouseDown(IPivotControlEvents_MouseDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_MouseDownDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Trace with helpers [A MouseDown h, B MouseUp g, C MouseDown h]: count is 3 and index 0
    /// matches A, which is removed and unadvised. Since 3 &gt; 1 the loop breaks, leaving [B, C]
    /// with C still subscribed with h.
    /// </summary>
    public void remove_MouseDown(IPivotControlEvents_MouseDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_MouseDownDelegate != null) 
                          && (helper.m_MouseDownDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The helper list is an ArrayList of objects. The remove_ methods cast each entry back to
    /// IPivotControlEvents_SinkHelper, which holds because the add_ methods list only helpers.
    /// </summary>
    public void add_MouseMove(IPivotControlEvents_MouseMoveEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_MouseMoveDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The search examines at most count entries, the size read under the lock, so a list of n
    /// helpers costs up to n casts and field checks per call.
    /// </summary>
    public void remove_MouseMove(IPivotControlEvents_MouseMoveEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_MouseMoveDelegate != null) 
                          && (helper.m_MouseMoveDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// When m_ConnectionPoint is already set, the existing list is reused and the new helper is
    /// appended after the helpers of all other event kinds.
    /// </summary>
    public void add_MouseUp(IPivotControlEvents_MouseUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_MouseUpDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Delegate equality here means the same method on the same target. Passing back the delegate
    /// instance that was added always matches, while a delegate for another method or another
    /// object does not.
    /// </summary>
    public void remove_MouseUp(IPivotControlEvents_MouseUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_MouseUpDelegate != null) 
                          && (helper.m_MouseUpDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// After a full teardown, this call finds m_ConnectionPoint null and runs Init, which asks the
    /// container stored by the constructor for the connection point again.
    /// </summary>
    public void add_MouseWheel(IPivotControlEvents_MouseWheelEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_MouseWheelDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// With one MouseWheel helper among four listed helpers, count is 4, so removing it unadvises
    /// just that cookie and keeps the connection point for the remaining three.
    /// </summary>
    public void remove_MouseWheel(IPivotControlEvents_MouseWheelEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_MouseWheelDelegate != null) 
                          && (helper.m_MouseWheelDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Exceptions from Init or Advise pass to the caller after the finally block releases the lock,
    /// so a failed subscription does not leave the instance locked.
    /// </summary>
    public void add_Click(IPivotControlEvents_ClickEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_ClickDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// If Unadvise throws on the match, the exception propagates after the helper has already left
    /// the list and before any teardown, so m_ConnectionPoint stays set.
    /// </summary>
    public void remove_Click(IPivotControlEvents_ClickEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_ClickDelegate != null) 
                          && (helper.m_ClickDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// DblClick helpers are independent of Click helpers. Subscribing the same method to both
    /// advises two helpers, and each must be removed through its own remove_ method.
    /// </summary>
    public void add_DblClick(IPivotControlEvents_DblClickEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_DblClickDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Only the DblClick field is compared, so a helper advised by add_Click with the same delegate
    /// is never taken by this method.
    /// </summary>
    public void remove_DblClick(IPivotControlEvents_DblClickEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_DblClickDelegate != null) 
                          && (helper.m_DblClickDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Helper, cookie and delegate are bound together before the helper is listed, and
    /// remove_CommandEnabled relies on that pairing to unadvise the right connection.
    /// </summary>
    public void add_CommandEnabled(IPivotControlEvents_CommandEnabledEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_CommandEnabledDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Teardown happens only in the match branch. Removing a CommandEnabled handler that is not
    /// listed leaves the connection open, however few helpers remain.
    /// </summary>
    public void remove_CommandEnabled(IPivotControlEvents_CommandEnabledEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_CommandEnabledDelegate != null) 
                          && (helper.m_CommandEnabledDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Appending keeps registration order, and that order decides which of several equal
    /// CommandChecked subscriptions a later removal takes first.
    /// </summary>
    public void add_CommandChecked(IPivotControlEvents_CommandCheckedEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_CommandCheckedDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Trace with two helpers, both CommandChecked with h: count is 2, index 0 matches and is
    /// removed, and 2 &gt; 1 breaks, so one subscription remains. A second call reads count 1,
    /// matches at index 0 and then releases the connection point.
    /// </summary>
    public void remove_CommandChecked(IPivotControlEvents_CommandCheckedEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_CommandCheckedDelegate != null) 
                          && (helper.m_CommandCheckedDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Subscribing does not check whether the handler is already listed, so the list may hold any
    /// number of helpers for the same CommandTipText delegate.
    /// </summary>
    public void add_CommandTipText(IPivotControlEvents_CommandTipTextEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_CommandTipTextDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// A null list returns before Count is read. That is the state right after construction and
    /// after the last helper was removed.
    /// </summary>
    public void remove_CommandTipText(IPivotControlEvents_CommandTipTextEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_CommandTipTextDelegate != null) 
                          && (helper.m_CommandTipTextDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Init runs inside the lock, so two threads subscribing at once cannot both see a null
    /// m_ConnectionPoint and create two lists.
    /// </summary>
    public void add_CommandBeforeExecute(IPivotControlEvents_CommandBeforeExecuteEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_CommandBeforeExecuteDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Nulling m_ConnectionPoint after ReleaseComObject keeps later calls from going through the
    /// released wrapper. The add_ methods then obtain it again through Init.
    /// </summary>
    public void remove_CommandBeforeExecute(IPivotControlEvents_CommandBeforeExecuteEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_CommandBeforeExecuteDelegate != null) 
                          && (helper.m_CommandBeforeExecuteDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The handler reaches the source only indirectly: the helper is the sink object passed to
    /// Advise, and the delegate is stored on that helper.
    /// </summary>
    public void add_CommandExecute(IPivotControlEvents_CommandExecuteEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_CommandExecuteDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// A break follows both outcomes of a match, so one call never unadvises more than one helper.
    /// </summary>
    public void remove_CommandExecute(IPivotControlEvents_CommandExecuteEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_CommandExecuteDelegate != null) 
                          && (helper.m_CommandExecuteDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Each key event has its own add_ method and helper field, so KeyDown, KeyUp and KeyPress
    /// subscriptions are listed and removed separately.
    /// </summary>
    public void add_KeyDown(IPivotControlEvents_KeyDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_KeyDownDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Example: for list [KeyUp g, KeyDown h], remove_KeyDown(g) checks index 0, whose KeyDown
    /// field is null, and index 1, where h does not equal g, so nothing is removed.
    /// </summary>
    public void remove_KeyDown(IPivotControlEvents_KeyDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_KeyDownDelegate != null) 
                          && (helper.m_KeyDownDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The cookie is an int handed out by the source through Advise. This code stores it without
    /// interpreting it and passes it back unchanged to Unadvise.
    /// </summary>
    public void add_KeyUp(IPivotControlEvents_KeyUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_KeyUpDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Once the matched helper is unadvised and the list still holds others, the method returns
    /// with m_ConnectionPoint and the list both still set.
    /// </summary>
    public void remove_KeyUp(IPivotControlEvents_KeyUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_KeyUpDelegate != null) 
                          && (helper.m_KeyUpDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Holds the lock across Init, Advise and Add, so a concurrent remove_KeyPress sees either no
    /// new helper or a fully set one with cookie and delegate.
    /// </summary>
    public void add_KeyPress(IPivotControlEvents_KeyPressEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_KeyPressDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Example with [KeyPress h] alone: count is 1 and index 0 matches. RemoveAt empties the list
    /// and Unadvise ends the connection, then ReleaseComObject runs and both fields become null.
    /// </summary>
    public void remove_KeyPress(IPivotControlEvents_KeyPressEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_KeyPressDelegate != null) 
                          && (helper.m_KeyPressDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// BeforeKeyDown is wired apart from KeyDown. Each has its own delegate field on the helper and
    /// its own add_ and remove_ pair.
    /// </summary>
    public void add_BeforeKeyDown(IPivotControlEvents_BeforeKeyDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeKeyDownDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The list is read by index under the lock, so no other add_ or remove_ on this instance can
    /// change it during the search.
    /// </summary>
    public void remove_BeforeKeyDown(IPivotControlEvents_BeforeKeyDownEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeKeyDownDelegate != null) 
                          && (helper.m_BeforeKeyDownDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// If Init throws here, lockTaken1 is already true and the finally block releases the lock
    /// before the exception leaves.
    /// </summary>
    public void add_BeforeKeyUp(IPivotControlEvents_BeforeKeyUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeKeyUpDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// When the list is non-null but holds no BeforeKeyUp helper, the loop runs count times,
    /// advancing index by one each time, and exits with nothing changed.
    /// </summary>
    public void remove_BeforeKeyUp(IPivotControlEvents_BeforeKeyUpEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeKeyUpDelegate != null) 
                          && (helper.m_BeforeKeyUpDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Advising first and listing second means every listed helper carries a cookie returned by
    /// Advise for the later Unadvise.
    /// </summary>
    public void add_BeforeKeyPress(IPivotControlEvents_BeforeKeyPressEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeKeyPressDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// The release step applies Marshal.ReleaseComObject only to the connection point. The helper
    /// objects themselves are just dropped from the list.
    /// </summary>
    public void remove_BeforeKeyPress(IPivotControlEvents_BeforeKeyPressEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeKeyPressDelegate != null) 
                          && (helper.m_BeforeKeyPressDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Follows the same sequence as the other add_ methods: lock, lazy Init, Advise, store cookie
    /// and delegate, append, unlock.
    /// </summary>
    public void add_BeforeContextMenu(IPivotControlEvents_BeforeContextMenuEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeContextMenuDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Trace with [Click a, BeforeContextMenu b]: count is 2. Index 0 has a null BeforeContextMenu
    /// field, and index 1 matches b and is removed and unadvised. Since 2 &gt; 1, the connection
    /// point is kept for the Click helper.
    /// </summary>
    public void remove_BeforeContextMenu(IPivotControlEvents_BeforeContextMenuEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeContextMenuDelegate != null) 
                          && (helper.m_BeforeContextMenuDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// StartEdit and EndEdit subscriptions are separate helpers, so adding one does not subscribe
    /// the other.
    /// </summary>
    public void add_StartEdit(IPivotControlEvents_StartEditEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_StartEditDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Returns having removed at most one StartEdit helper. A caller that added the same delegate n
    /// times must call this n times to drop them all.
    /// </summary>
    public void remove_StartEdit(IPivotControlEvents_StartEditEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_StartEditDelegate != null) 
                          && (helper.m_StartEditDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Existing helpers are never modified. Each call produces a new one, so earlier EndEdit
    /// subscriptions stay as they were.
    /// </summary>
    public void add_EndEdit(IPivotControlEvents_EndEditEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_EndEditDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// After the last helper goes, m_aEventSinkHelpers is null, and a second remove_EndEdit for the
    /// same handler returns at the null check.
    /// </summary>
    public void remove_EndEdit(IPivotControlEvents_EndEditEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_EndEditDelegate != null) 
                          && (helper.m_EndEditDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// A first subscription on a fresh instance takes the Init path: FindConnectionPoint, a new
    /// list, then Advise and Add, leaving Count at 1.
    /// </summary>
    public void add_BeforeScreenTip(IPivotControlEvents_BeforeScreenTipEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if ((this.m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPivotControlEvents_SinkHelper helper;
        helper = new IPivotControlEvents_SinkHelper();
        int cookie = default(int);
        this.m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_BeforeScreenTipDelegate = handler;
        this.m_aEventSinkHelpers.Add(helper);
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Removing the only listed helper, of any event kind, releases the connection point. Here that
    /// happens when a BeforeScreenTip helper is the sole entry.
    /// </summary>
    public void remove_BeforeScreenTip(IPivotControlEvents_BeforeScreenTipEventHandler handler)
    {
      bool lockTaken1 = false;
      try {
        System.Threading.Monitor.Enter(this, ref lockTaken1);
        if (((this.m_aEventSinkHelpers != null) 
                    == false))
        {
        }
        else
        {
          int count;
          count = this.m_aEventSinkHelpers.Count;
          int index;
          index = 0;
          if ((index < count))
          {
            do
            {
              IPivotControlEvents_SinkHelper helper;
              helper = ((IPivotControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
              if (((helper.m_BeforeScreenTipDelegate != null) 
                          && (helper.m_BeforeScreenTipDelegate.Equals(handler) == true)))
              {
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if ((count > 1))
                {
                  break;
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                break;
              }
              index = (index + 1);
            }
            while ((index < count));
          }
        }
      }
      finally {
        if (lockTaken1) System.Threading.Monitor.Exit(this);
      }
    }
    /// <summary>
    /// Stores the container only, and no COM call is made until the first add_ method. An object
    /// that does not support IConnectionPointContainer fails the cast here with
    /// InvalidCastException, while a null container passes the cast and fails later, when Init
    /// calls through it.
    /// </summary>
    public IPivotControlEvents_EventProvider(object container)
    {
      this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
    }
    /// <summary>
    /// Dispose itself takes no lock and only calls DisconnectAll before suppressing finalization.
    /// </summary>
    public void Dispose()
    {
      this.DisconnectAll();
      // The class has no finalizer, so suppressing finalization changes nothing.
      GC.SuppressFinalize(this);
    }
  }
}
