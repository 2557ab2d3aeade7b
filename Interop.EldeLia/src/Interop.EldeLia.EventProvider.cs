/*
 * Manages COM connection-point subscriptions for one event-source object, and declares the
 * enumerations that go with it. The event provider keeps the source's connection-point container.
 * Whenever it holds no connection point, the next add_ call runs Init, which looks up one
 * connection point by a fixed interface id and creates the list of sink helpers. Each add_ method
 * advises a new sink helper that carries one handler and the cookie the connection point returned.
 * Each remove_ method unadvises the first helper whose delegate for that event equals the handler,
 * and when that helper was the only one, it releases the connection point and clears the list so
 * the next add_ starts over. All add_ and remove_ calls lock on the provider instance, so only one
 * thread at a time changes the list and the connection point.
 */
namespace EldeLia {
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// Connects handlers for one set of events to a COM object through a single connection point.
    /// Each event has an add_/remove_ pair that works the same way; they differ only in which
    /// delegate field of the sink helper they set or compare. Helpers for all events share one list
    /// and one connection point, so the connection point is released only when the list holds no
    /// helper for any event.
    /// </summary>
    internal sealed class __MiviTroProperties_EventProvider : EldeLia.__MiviTroProperties_Event, IDisposable {
        
        // Private fields
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds every advised sink helper, whatever its event, in the order they were added. It
        /// stays null until the first Init and becomes null again when the last helper is removed,
        /// so the remove_ methods check it for null before counting.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected: each add_ method tests this field to decide whether Init must
        /// run first. It is set by Init and cleared by a remove_ call that takes out the last
        /// helper.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from the add_ methods, while they hold the lock and only when no connection
        /// point is held. It sets both the connection point and a new empty list, so after it
        /// returns both fields are non-null together.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null;
            // Interface id of the event interface, built from a fixed 16-byte array; the container
            // is asked for the connection point of exactly this interface.
            System.Guid g = new System.Guid(new byte[] {
                        247,
                        11,
                        212,
                        1,
                        63,
                        36,
                        63,
                        76,
                        145,
                        247,
                        145,
                        82,
                        204,
                        89,
                        145,
                        141});
            // FindConnectionPoint returns nothing here, so a failure is raised as an exception.
            // That exception leaves both fields unchanged and propagates out of the calling add_
            // method after the lock is released.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(pCP));
            // A new list is made each time Init runs. Any helpers from an earlier connection were
            // already removed when that connection was torn down, so none are lost.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a handler to FormatProperty. Each call creates its own COM connection, so
        /// adding the same handler twice gives two helpers and two cookies, and the handler needs
        /// two remove_FormatProperty calls to be fully unsubscribed.
        /// </summary>
        public void add_FormatProperty(__MiviTroProperties_FormatPropertyEventHandler handler) {
            // Locks on the provider itself; every add_ and remove_ method takes this same lock, so
            // list and connection-point updates from different threads do not interleave.
            System.Threading.Monitor.Enter(this);
            try {
                // Connects lazily: the first subscription, or the first after the last one was
                // removed, finds the connection point and creates the list.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // One helper per handler; only the FormatProperty delegate is set on it, so other
                // remove_ methods skip this helper.
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // Advise registers the helper with the connection point and returns the cookie. If
                // Advise throws, the helper is never added to the list, so no handler is left
                // recorded without a connection.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                // The cookie is the only key Unadvise accepts, so it must be stored before the
                // helper goes into the list where remove_ will look for it.
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_FormatPropertyDelegate = handler;
                // Appended at the end; removal scans from index 0, so among equal handlers the
                // oldest subscription is removed first.
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes one FormatProperty subscription whose delegate equals the handler. At most
        /// one helper is removed per call, and a handler that was never added, or a null handler,
        /// leaves everything as it was.
        /// </summary>
        public void remove_FormatProperty(__MiviTroProperties_FormatPropertyEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The count is taken before anything is removed, and the loop and the teardown
                // test both use it. A list that is null because nothing was added yet, or because
                // the last helper was already removed, counts as 0 and the loop is skipped.
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    // Scans from the front; the loop ends at the first match or after looking at
                    // every helper once.
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers made by the other add_ methods leave this delegate null and are
                        // passed over. Delegate equality compares target and method, so a handler
                        // created anew for the same method still matches.
                        if (((SinkHelper.m_FormatPropertyDelegate != null) 
                                    && SinkHelper.m_FormatPropertyDelegate.Equals(handler))) {
                            // The helper is taken out of the list before Unadvise, using the index
                            // where it was found.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Ends the COM connection for this one helper using the cookie saved
                            // when it was added.
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            // Example: with two helpers, one for MouseUp and one for
                            // FormatProperty, eventSinkCount is 2 and the loop stops here, leaving
                            // one helper and the connection point in place. A later call that
                            // finds a count of 1 goes on to the teardown below.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Reached only when the list held exactly one helper, which has just
                            // been removed, so nothing is advised any more and the connection
                            // point can be released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Clearing the field makes the next add_ call run Init again and find
                            // the connection point anew.
                            m_ConnectionPoint = null;
                            // The list is dropped along with the connection point, so remove_
                            // calls before the next add_ see a count of 0.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        // Only reached when this helper did not match; after a match the loop
                        // always breaks, so the shifted indices after RemoveAt are never used.
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to RequestEdit in the same way as add_FormatProperty, setting only
        /// the RequestEdit delegate on a new helper.
        /// </summary>
        public void add_RequestEdit(__MiviTroProperties_RequestEditEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Runs Init under the lock, so two threads adding their first handler at the same
                // time cannot both look up a connection point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // The helper is advised before its delegate field is set; both are set before the
                // lock is released and the helper is added to the list.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_RequestEditDelegate = handler;
                // The shared list now also holds this helper, which keeps the connection point
                // alive until every helper of every event has been removed.
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one RequestEdit subscription. Only helpers whose RequestEdit delegate is
        /// non-null and equal to the handler can match.
        /// </summary>
        public void remove_RequestEdit(__MiviTroProperties_RequestEditEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means no connection is held, so there is nothing to unadvise.
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null check comes first so that helpers for other events, whose
                        // RequestEdit field is null, are skipped without calling Equals on them.
                        if (((SinkHelper.m_RequestEditDelegate != null) 
                                    && SinkHelper.m_RequestEditDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie stored on the helper; if it throws, the
                            // helper has already left the list and the exception propagates after
                            // the lock is released.
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            // More than one helper at the start of the call means at least one
                            // helper remains, so the connection stays open.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // With a count of 1, the helper just removed was the last, so the
                            // provider lets go of its reference to the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to AfterPropertyChange; it differs from the other add_ methods only
        /// in the delegate field it fills.
        /// </summary>
        public void add_AfterPropertyChange(__MiviTroProperties_AfterPropertyChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The connection point and the list are null together, so testing only the
                // connection point is enough to know that Init is needed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // Each handler gets its own cookie, so removing one handler never ends another
                // handler's connection.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_AfterPropertyChangeDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the oldest AfterPropertyChange subscription whose delegate equals the handler.
        /// </summary>
        public void remove_AfterPropertyChange(__MiviTroProperties_AfterPropertyChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Example: after one add and one remove, the list is null, the count is 0, and a
                // second remove does nothing.
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Equality on the AfterPropertyChange delegate alone decides the match;
                        // the cookie plays no part in finding the helper.
                        if (((SinkHelper.m_AfterPropertyChangeDelegate != null) 
                                    && SinkHelper.m_AfterPropertyChangeDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            // The break leaves the remaining helpers, including ones for other
                            // events, connected.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Cleared together with the list so the two fields stay null or
                            // non-null as a pair.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to BeforePropertyChange, advising a new helper that carries only
        /// this delegate.
        /// </summary>
        public void add_BeforePropertyChange(__MiviTroProperties_BeforePropertyChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // The out cookie is written to a local first and copied onto the helper once
                // Advise has returned.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_BeforePropertyChangeDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one BeforePropertyChange subscription, scanning the shared list that holds
        /// helpers of every event.
        /// </summary>
        public void remove_BeforePropertyChange(__MiviTroProperties_BeforePropertyChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A helper matches only when its BeforePropertyChange delegate is set and
                        // equal to the given handler.
                        if (((SinkHelper.m_BeforePropertyChangeDelegate != null) 
                                    && SinkHelper.m_BeforePropertyChangeDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            // The count here is the one taken before RemoveAt, so a value of 2
                            // means one helper is still left.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to FilterProperty; the same handler can be added more than once,
        /// each time with a separate connection.
        /// </summary>
        public void add_FilterProperty(__MiviTroProperties_FilterPropertyEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // Advise is called on the shared connection point, so all events' helpers are
                // registered with one source interface.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_FilterPropertyDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one FilterProperty subscription; a handler not in the list leaves the list and
        /// connection untouched.
        /// </summary>
        public void remove_FilterProperty(__MiviTroProperties_FilterPropertyEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers for other events have this field null and never match here.
                        if (((SinkHelper.m_FilterPropertyDelegate != null) 
                                    && SinkHelper.m_FilterPropertyDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // The release happens inside the lock, so no add_ call can use the
                            // connection point while it is being released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to LayerSelected by advising a new helper and recording its cookie.
        /// </summary>
        public void add_LayerSelected(__MiviTroProperties_LayerSelectedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                // After Init, the connection point is non-null here for the rest of the locked
                // block.
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                SinkHelper.m_LayerSelectedDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one LayerSelected subscription, comparing only the LayerSelected delegate of
        /// each helper.
        /// </summary>
        public void remove_LayerSelected(__MiviTroProperties_LayerSelectedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The first equal LayerSelected delegate in list order is chosen, which is
                        // the earliest one still subscribed.
                        if (((SinkHelper.m_LayerSelectedDelegate != null) 
                                    && SinkHelper.m_LayerSelectedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Release happens only after the last helper's Unadvise, so no advised
                            // helper is left on a released connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to LayerChanged; the helper stores the cookie next to the delegate
        /// so removal can unadvise it.
        /// </summary>
        public void add_LayerChanged(__MiviTroProperties_LayerChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the LayerChanged delegate is set, so this helper is found only by
                // remove_LayerChanged.
                SinkHelper.m_LayerChangedDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one LayerChanged subscription. Teardown happens only when the list held exactly
        /// one helper at the start of the call.
        /// </summary>
        public void remove_LayerChanged(__MiviTroProperties_LayerChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A null field or an unequal delegate moves the scan on to the next index.
                        if (((SinkHelper.m_LayerChangedDelegate != null) 
                                    && SinkHelper.m_LayerChangedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // After this, both fields are null, which is the same state a provider
                            // has right after construction.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to DblClick; one connection is made per handler, not per event.
        /// </summary>
        public void add_DblClick(__MiviTroProperties_DblClickEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // The DblClick delegate is stored on the helper; the cookie from Advise is already
                // set.
                SinkHelper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one DblClick subscription. Passing a handler that was never added does nothing.
        /// </summary>
        public void remove_DblClick(__MiviTroProperties_DblClickEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Matching uses delegate equality, so an equal delegate made from the same
                        // target and method also counts.
                        if (((SinkHelper.m_DblClickDelegate != null) 
                                    && SinkHelper.m_DblClickDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the provider's reference to the connection point once the
                            // last helper of any event is gone.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to MouseUp; the lock is always released in the finally block, even
        /// if Init or Advise throws.
        /// </summary>
        public void add_MouseUp(__MiviTroProperties_MouseUpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the MouseUp delegate is set on this helper; its other delegate fields stay
                // null.
                SinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one MouseUp subscription, leaving helpers for every other event in place.
        /// </summary>
        public void remove_MouseUp(__MiviTroProperties_MouseUpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null test keeps helpers from other events, whose MouseUp field is
                        // empty, from matching.
                        if (((SinkHelper.m_MouseUpDelegate != null) 
                                    && SinkHelper.m_MouseUpDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Runs only when this MouseUp helper was the sole entry in the list.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to MouseMove with its own helper and cookie.
        /// </summary>
        public void add_MouseMove(__MiviTroProperties_MouseMoveEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the MouseMove delegate is set, so only remove_MouseMove can find this
                // helper.
                SinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one MouseMove subscription; the scan ends at the first equal delegate.
        /// </summary>
        public void remove_MouseMove(__MiviTroProperties_MouseMoveEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Other events' helpers have no MouseMove delegate and are passed over.
                        if (((SinkHelper.m_MouseMoveDelegate != null) 
                                    && SinkHelper.m_MouseMoveDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the provider's reference once the list held only this
                            // helper.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to MouseDown; Init runs first if no connection point is held.
        /// </summary>
        public void add_MouseDown(__MiviTroProperties_MouseDownEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the MouseDown delegate is set; the helper is then added to the shared list.
                SinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one MouseDown subscription; with an empty or null list, the call returns without
        /// doing anything.
        /// </summary>
        public void remove_MouseDown(__MiviTroProperties_MouseDownEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A helper matches on its MouseDown delegate alone.
                        if (((SinkHelper.m_MouseDownDelegate != null) 
                                    && SinkHelper.m_MouseDownDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Runs only when this was the last helper; after it, the next add_ of
                            // any event runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to KeyUp; each call adds exactly one helper to the list when Advise
        /// succeeds.
        /// </summary>
        public void add_KeyUp(__MiviTroProperties_KeyUpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the KeyUp delegate is set on this helper.
                SinkHelper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one KeyUp subscription by equal delegate and unadvises it with its stored
        /// cookie.
        /// </summary>
        public void remove_KeyUp(__MiviTroProperties_KeyUpEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers for other events leave KeyUp null and never match.
                        if (((SinkHelper.m_KeyUpDelegate != null) 
                                    && SinkHelper.m_KeyUpDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the connection point once the only remaining helper has
                            // been removed.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to KeyPress by advising a new helper and storing its cookie.
        /// </summary>
        public void add_KeyPress(__MiviTroProperties_KeyPressEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the KeyPress delegate is set, so only remove_KeyPress can match this
                // helper.
                SinkHelper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one KeyPress subscription; duplicates of the same handler need one call each.
        /// </summary>
        public void remove_KeyPress(__MiviTroProperties_KeyPressEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The first helper in list order with an equal KeyPress delegate is
                        // removed.
                        if (((SinkHelper.m_KeyPressDelegate != null) 
                                    && SinkHelper.m_KeyPressDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // When this helper was the last in the list, the connection point is
                            // released and both fields cleared.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to KeyDown; the lock keeps the Init check and the list update
        /// together.
        /// </summary>
        public void add_KeyDown(__MiviTroProperties_KeyDownEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the KeyDown delegate is set on this helper.
                SinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one KeyDown subscription from the shared list.
        /// </summary>
        public void remove_KeyDown(__MiviTroProperties_KeyDownEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers for other events have a null KeyDown delegate and are skipped.
                        if (((SinkHelper.m_KeyDownDelegate != null) 
                                    && SinkHelper.m_KeyDownDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Runs only when the list held just this one helper at the start of
                            // the call.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to SelectionChange with its own connection cookie.
        /// </summary>
        public void add_SelectionChange(__MiviTroProperties_SelectionChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                __MiviTroProperties_SinkHelper SinkHelper = new __MiviTroProperties_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(SinkHelper, out cookie);
                SinkHelper.m_dwCookie = cookie;
                // Only the SelectionChange delegate is set, so only remove_SelectionChange can
                // find this helper.
                SinkHelper.m_SelectionChangeDelegate = handler;
                m_aEventSinkHelpers.Add(SinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one SelectionChange subscription, and closes the connection point when it was
        /// the last helper of any event.
        /// </summary>
        public void remove_SelectionChange(__MiviTroProperties_SelectionChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < eventSinkCount)) {
                    do {
                        __MiviTroProperties_SinkHelper SinkHelper = ((__MiviTroProperties_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Like every remove_ method, this one checks its own delegate field for
                        // null before comparing with Equals.
                        if (((SinkHelper.m_SelectionChangeDelegate != null) 
                                    && SinkHelper.m_SelectionChangeDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the connection point once no helper remains; the list is
                            // cleared below.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < eventSinkCount));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Constructor for the __MiviTroProperties_EventProvider class.
        ///</summary>
        public __MiviTroProperties_EventProvider(object obj) {
            // Throws InvalidCastException if obj does not implement the container interface. No
            // connection is made here; the first add_ call connects.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(obj));
        }
        
        /// <summary>
        /// Does not take the lock that the add_ and remove_ methods use.
        /// </summary>
        public void Dispose() {
            // Runs the Finalize method through reflection with no arguments, so any cleanup it
            // does happens now rather than at collection time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            // Stops the garbage collector from calling the finalizer again for this instance after
            // Dispose has run it.
            GC.SuppressFinalize(this);
        }
    }
    
        /// <summary>
        /// The GuidAttribute fixes the identity COM uses for this enumeration; the values below are
        /// the numbers passed across the interface.
        /// </summary>
        [GuidAttribute("31E843A5-058F-48BB-B85A-D7EA39A8D7FE")]
    public enum PropertyTypes {
        
        /// <summary>
        /// Zero, which is also the value of an uninitialised PropertyTypes field.
        /// </summary>
        PT_DEFAULT = 0,
        
        PT_LUNIT = 1,
        
        PT_AUNIT = 2,
        
        /// <summary>
        /// Values 3 and 4 are the array forms of values 1 and 2, in the same order.
        /// </summary>
        PT_LUNITARRAY = 3,
        
        PT_AUNITARRAY = 4,
    }
    
        /// <summary>
        /// Two modes, numbered from 0.
        /// </summary>
        [GuidAttribute("26FD0794-E415-45A6-AE5C-757E2CC92F89")]
    public enum ECGGridLineMode {
        
        ecgGridStandard = 0,
        
        ecgGridFillControl = 1,
    }
    
        /// <summary>
        /// Three border styles numbered 0 to 2.
        /// </summary>
        [GuidAttribute("7B5CD7C0-659B-4040-9D52-2F96AA12903F")]
    public enum ECGBorderStyle {
        
        ecgBorderStyleNone = 0,
        
        ecgBorderStyle3d = 1,
        
        ecgBorderStyle3dThin = 2,
    }
    
        /// <summary>
        /// Unlike the other enumerations here, this one starts at -1, so CEC_NONE is separate from
        /// the zero value CEC_OTHER and a default-initialised field reads as CEC_OTHER.
        /// </summary>
        [GuidAttribute("97E33855-72CA-4E0C-AB31-DE81BEA7AFB0")]
    public enum CurrentEditControl {
        
        CEC_NONE = -1,
        
        CEC_OTHER = 0,
        
        CEC_TEXT = 1,
        
        CEC_CONSTANTS = 2,
        
        CEC_BOOL = 3,
        
        CEC_VALUES = 4,
    }
    
        /// <summary>
        /// Three scroll bar styles numbered 0 to 2; these are plain values, not bits to combine.
        /// </summary>
        [GuidAttribute("E518E18C-D65A-4F56-B37A-E366E11A108D")]
    public enum ECGScrollBarStyles {
        
        ecgSbrRegular = 0,
        
        ecgSbrEncarta = 1,
        
        ecgSbrFlat = 2,
    }
    
        /// <summary>
        /// Picks one of two orientations; 0 is horizontal and 1 is vertical.
        /// </summary>
        [GuidAttribute("06084B5A-086B-43E8-93DA-65D073985A1E")]
    public enum ECGScrollBarTypes {
        
        ecgScrollBarHorizontal = 0,
        
        ecgScrollBarVertical = 1,
    }
    
        /// <summary>
        /// Apart from the two zero members, each value is a separate bit, so members are combined
        /// with bitwise OR. Example: DT_CENTER | DT_VCENTER | DT_SINGLELINE is 1 + 4 + 32 = 37.
        /// </summary>
        [GuidAttribute("211B548B-6A86-48CE-8345-6C45FCB31099")]
    public enum ECGTextAlignFlags {
        
        /// <summary>
        /// DT_TOP and DT_LEFT share the value 0, so they are what remains when no vertical or
        /// horizontal bit is set, and a value cannot be tested for them with a bitwise AND.
        /// </summary>
        DT_TOP = 0,
        
        DT_LEFT = 0,
        
        DT_CENTER = 1,
        
        DT_RIGHT = 2,
        
        DT_VCENTER = 4,
        
        DT_BOTTOM = 8,
        
        DT_WORDBREAK = 16,
        
        DT_SINGLELINE = 32,
        
        DT_EXPANDTABS = 64,
        
        DT_TABSTOP = 128,
        
        DT_NOCLIP = 256,
        
        DT_EXTERNALLEADING = 512,
        
        DT_CALCRECT = 1024,
        
        DT_NOPREFIX = 2048,
        
        DT_INTERNAL = 4096,
        
        DT_EDITCONTROL = 8192,
        
        DT_PATH_ELLIPSIS = 16384,
        
        DT_END_ELLIPSIS = 32768,
        
        DT_MODIFYSTRING = 65536,
        
        DT_RTLREADING = 131072,
        
        /// <summary>
        /// The highest bit defined here; all members together fit in the low 19 bits of an int.
        /// </summary>
        DT_WORD_ELLIPSIS = 262144,
    }
    
        /// <summary>
        /// Despite the name, these are consecutive values, not bits. Right is 1 and centre is 2,
        /// the opposite of DT_RIGHT = 2 and DT_CENTER = 1 above, so a value of one enumeration
        /// cannot simply be cast to the other.
        /// </summary>
        [GuidAttribute("EC779325-F167-4478-B819-DD42831A0218")]
    public enum ECGHdrTextAlignFlags {
        
        ecgHdrTextALignLeft = 0,
        
        ecgHdrTextALignRight = 1,
        
        ecgHdrTextALignCentre = 2,
    }
}
