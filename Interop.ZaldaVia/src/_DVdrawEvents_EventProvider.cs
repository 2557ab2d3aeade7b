/*
 * Connects .NET event subscriptions to a COM source's connection point. Each add_ accessor wraps
 * one delegate in a new _DVdrawEvents_SinkHelper, registers it through Advise, and keeps it with
 * the returned cookie in one list shared by all events. Each remove_ accessor finds the first
 * helper whose slot for that event holds an equal delegate, drops it and calls Unadvise. Init
 * fetches the connection point from the constructor's container on the first add, and it is
 * released when the last helper is removed. Every accessor locks the instance, so the shared list
 * and connection point change one call at a time.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace VDrawI5
{
    internal sealed partial class _DVdrawEvents_EventProvider : _DVdrawEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object supplied to the constructor. It is kept for the object's lifetime so Init
        /// can look the connection point up again after a full release.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Every live subscription across all events, one helper per add call. It is null until the
        /// first add and is set back to null when the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point shared by every event. Null means no connection point is held, and each
        /// add method tests for that to decide whether Init must run first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the interface ID below and starts an empty helper
        /// list. Callers invoke it only while holding the instance lock and only when
        /// m_ConnectionPoint is null, so an existing list is never replaced while it still holds
        /// helpers.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // A ref argument must be a variable, so the interface ID is placed in a local before
            // the call.
            Guid tmpIID = new Guid(0xd4553db2, 0x974f, 0x467e, 0xa5, 0x00, 0x95, 0x6d, 0x7a, 0x81, 0xe2, 0xd7);
            // Asks the container for the connection point matching that ID; the result arrives
            // through the out parameter.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

            // Assigned only after the lookup returns. If FindConnectionPoint throws,
            // m_ConnectionPoint stays null and the next add runs Init again.
            m_ConnectionPoint = tmpConnectionPoint;

            // Created after the connection point so both fields are set by the time the calling
            // add reaches its Advise and Add.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler to DrawOsnap by giving it its own sink helper and COM connection.
        /// Every add method below repeats these steps and differs only in which delegate slot of
        /// the helper is set.
        /// </summary>
        public void add_DrawOsnap(_DVdrawEvents_DrawOsnapEventHandler handler)
        {
            // Locks the provider instance so this add cannot interleave with another add or remove
            // that touches the shared list and connection point.
            lock (this)
            {
                // Taken on the first subscription of any event, or on the first one after the last
                // helper was removed. The connection point and list are created before use.
                if (null == m_ConnectionPoint)
                    Init();

                // A fresh helper is made per call, so adding the same handler twice creates two
                // helpers and two separate connections.
                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with the event source and returns a cookie
                // identifying this one connection; remove_DrawOsnap later passes that cookie to
                // Unadvise.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the DrawOsnap slot is filled here. Remove methods for other events test
                // their own slots, so they do not match this helper.
                helper.m_DrawOsnapDelegate = handler;
                // Appended last, after Advise has returned. If Advise throws, the list is left
                // unchanged.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose DrawOsnap delegate equals handler and closes its
        /// connection. A handler that was never added, or a call made while nothing is subscribed,
        /// changes nothing.
        /// </summary>
        public void remove_DrawOsnap(_DVdrawEvents_DrawOsnapEventHandler handler)
        {
            lock (this)
            {
                // The count is taken before any removal. A null list means nothing is subscribed,
                // which gives 0 and skips the loop.
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Delegate.Equals compares target and method, so a new delegate built from the
                    // same instance method still finds the helper that was created for it.
                    if (helper.m_DrawOsnapDelegate != null && helper.m_DrawOsnapDelegate.Equals(handler))
                    {
                        // Dropping the entry shifts later indexes down by one. This is harmless
                        // because the loop breaks right after.
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Ends this helper's COM connection using the cookie that Advise returned
                        // when the helper was added.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // eventSinkCount is the size before removal, so a value of 1 means the
                        // list is now empty. For example, with 3 helpers the test is 3 <= 1, which
                        // is false, and the connection point is kept.
                        if (eventSinkCount <= 1)
                        {
                            // Lowers the runtime callable wrapper's reference on the connection
                            // point. Nulling both fields afterwards returns the provider to its
                            // just-constructed state, so the next add runs Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stops at the first match, so duplicates added with the same handler need
                        // one remove each. Indexes past the removed entry are never read with the
                        // stale count.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a NeedHelp handler. When m_ConnectionPoint is null at entry, as on the very
        /// first subscription of any kind, Init fetches it from the container before the helper is
        /// advised; otherwise the existing connection point is reused.
        /// </summary>
        public void add_NeedHelp(_DVdrawEvents_NeedHelpEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NeedHelpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Worked case: adding h1, h2, then h1 again leaves three helpers. remove_NeedHelp(h1) sees
        /// count 3 and matches index 0. It removes only that entry and keeps the connection point
        /// because 3 is above 1.
        /// </summary>
        public void remove_NeedHelp(_DVdrawEvents_NeedHelpEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_NeedHelpDelegate != null && helper.m_NeedHelpDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Each call opens one more connection on the shared connection point. After two
        /// add_CommandId calls the source holds two advised helpers, and m_aEventSinkHelpers holds
        /// two entries, each with its own cookie.
        /// </summary>
        public void add_CommandId(_DVdrawEvents_CommandIdEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandIdDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The count used here covers helpers of every event, not just CommandId. With one
        /// CommandId helper and one KeyUp helper the snapshot is 2, so removing the CommandId one
        /// leaves the connection point open for KeyUp.
        /// </summary>
        public void remove_CommandId(_DVdrawEvents_CommandIdEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_CommandIdDelegate != null && helper.m_CommandIdDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The instance lock is held across Init, Advise and Add. A concurrent remove therefore
        /// cannot release the connection point between the null test and the Advise call.
        /// </summary>
        public void add_GetPassword(_DVdrawEvents_GetPasswordEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetPasswordDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Scans from index 0 and takes the first equal GetPassword delegate. If handler was never
        /// added, every test fails, the loop ends at eventSinkCount and no field changes.
        /// </summary>
        public void remove_GetPassword(_DVdrawEvents_GetPasswordEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_GetPasswordDelegate != null && helper.m_GetPasswordDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The cookie is copied into the helper right after Advise. The matching remove can then
        /// close exactly this connection without asking the source again.
        /// </summary>
        public void add_GetSaveFileFilterFormat(_DVdrawEvents_GetSaveFileFilterFormatEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetSaveFileFilterFormatDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// m_aEventSinkHelpers is null both before the first add and after the last remove. In
        /// either state the count is 0, the loop body never runs and m_ConnectionPoint is not
        /// touched.
        /// </summary>
        public void remove_GetSaveFileFilterFormat(_DVdrawEvents_GetSaveFileFilterFormatEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_GetSaveFileFilterFormatDelegate != null && helper.m_GetSaveFileFilterFormatDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Sets up a new IsValidOpenFormat subscription under the instance lock. The helper is
        /// created and advised, its cookie and delegate are stored, and it is appended to the
        /// shared list.
        /// </summary>
        public void add_IsValidOpenFormat(_DVdrawEvents_IsValidOpenFormatEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_IsValidOpenFormatDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The null test on the slot comes first, so Equals is only called on an assigned delegate.
        /// Helpers created by other add methods are not given a value in this slot by those
        /// methods.
        /// </summary>
        public void remove_IsValidOpenFormat(_DVdrawEvents_IsValidOpenFormatEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_IsValidOpenFormatDelegate != null && helper.m_IsValidOpenFormatDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// A subscription made here is undone only by remove_GetOpenFileFilterFormat with an equal
        /// delegate. Other remove methods compare their own slots and never match it.
        /// </summary>
        public void add_GetOpenFileFilterFormat(_DVdrawEvents_GetOpenFileFilterFormatEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetOpenFileFilterFormatDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Example with two helpers, an OpenURL one at index 0 and a GetOpenFileFilterFormat one at
        /// index 1. Index 0 does not match; index 1 does and is removed. The count test 2 &lt;= 1
        /// is false, so the OpenURL connection stays.
        /// </summary>
        public void remove_GetOpenFileFilterFormat(_DVdrawEvents_GetOpenFileFilterFormatEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_GetOpenFileFilterFormatDelegate != null && helper.m_GetOpenFileFilterFormatDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// After a remove has released everything, both shared fields are null again. This add then
        /// sees a null connection point, calls Init, and gets a freshly looked-up connection point
        /// and an empty list.
        /// </summary>
        public void add_NeedFileConvert(_DVdrawEvents_NeedFileConvertEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NeedFileConvertDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unadvise runs after RemoveAt, using the cookie read through the local helper reference.
        /// The list no longer holds the entry when the source is told to drop the connection.
        /// </summary>
        public void remove_NeedFileConvert(_DVdrawEvents_NeedFileConvertEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_NeedFileConvertDelegate != null && helper.m_NeedFileConvertDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Advise is given the helper object itself as the sink for the source's event interface.
        /// The DrawOverAll delegate is stored in that same helper immediately after.
        /// </summary>
        public void add_DrawOverAll(_DVdrawEvents_DrawOverAllEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawOverAllDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Single-subscription case: count is 1 and index 0 matches. The entry is removed and
        /// Unadvise closes it; since 1 &lt;= 1, the connection point is released and both fields
        /// reset to null.
        /// </summary>
        public void remove_DrawOverAll(_DVdrawEvents_DrawOverAllEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawOverAllDelegate != null && helper.m_DrawOverAllDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Worked case: on a new provider the first add_GetGripPoints runs Init, so the list goes
        /// from null to empty to one entry. A second call skips Init and the list reaches two.
        /// </summary>
        public void add_GetGripPoints(_DVdrawEvents_GetGripPointsEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetGripPointsDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Two equal GetGripPoints handlers need two remove calls, because each call breaks after
        /// the first match. After the first call, one helper with that delegate is still listed and
        /// still advised.
        /// </summary>
        public void remove_GetGripPoints(_DVdrawEvents_GetGripPointsEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_GetGripPointsDelegate != null && helper.m_GetGripPointsDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The local cookie starts at 0 and is overwritten by Advise through its out parameter
        /// before the value reaches the helper's m_dwCookie.
        /// </summary>
        public void add_DrawGripsEx(_DVdrawEvents_DrawGripsExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawGripsExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removing while other events are subscribed: with five helpers and a DrawGripsEx one at
        /// index 3, the count is 5 and the match is at index 3. RemoveAt leaves four, and 5 &lt;= 1
        /// is false.
        /// </summary>
        public void remove_DrawGripsEx(_DVdrawEvents_DrawGripsExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawGripsExDelegate != null && helper.m_DrawGripsExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// One lock covers the whole subscription. Another thread's remove therefore never sees a
        /// listed helper whose cookie has not yet been stored.
        /// </summary>
        public void add_MoveGripPointsAtEx(_DVdrawEvents_MoveGripPointsAtExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MoveGripPointsAtExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Runs entirely under the instance lock, so the count snapshot and the indexes it bounds
        /// stay valid for the whole scan. No add can append between reading Count and reading an
        /// element.
        /// </summary>
        public void remove_MoveGripPointsAtEx(_DVdrawEvents_MoveGripPointsAtExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_MoveGripPointsAtExDelegate != null && helper.m_MoveGripPointsAtExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes to VDDragLeaveEx. The new helper goes to the end of the list, so helpers are
        /// kept in subscription order and remove methods meet older subscriptions first.
        /// </summary>
        public void add_VDDragLeaveEx(_DVdrawEvents_VDDragLeaveExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragLeaveExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The scan runs from index 0 upward and older helpers sit earlier. The oldest
        /// VDDragLeaveEx subscription with an equal delegate is therefore the one dropped.
        /// </summary>
        public void remove_VDDragLeaveEx(_DVdrawEvents_VDDragLeaveExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragLeaveExDelegate != null && helper.m_VDDragLeaveExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Init is reached only through a null connection point. While subscriptions exist, this
        /// call costs one Advise and one list append, with no lookup on the container.
        /// </summary>
        public void add_VDDragDropEx(_DVdrawEvents_VDDragDropExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragDropExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Release happens only on the branch where the removed helper was the sole entry.
        /// ReleaseComObject lowers the wrapper's reference on the connection point, and nulling the
        /// field means later calls go through Init rather than that wrapper.
        /// </summary>
        public void remove_VDDragDropEx(_DVdrawEvents_VDDragDropExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragDropExDelegate != null && helper.m_VDDragDropExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// If a VDDragOverEx handler was subscribed and fully removed earlier, this call starts
        /// over with Init. The previous cookie and helper play no further part.
        /// </summary>
        public void add_VDDragOverEx(_DVdrawEvents_VDDragOverExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragOverExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Match rule example: a delegate newly built over obj.OnOver matches a helper that stored
        /// an earlier delegate over the same obj.OnOver. Delegate.Equals compares target and
        /// method, not delegate object identity.
        /// </summary>
        public void remove_VDDragOverEx(_DVdrawEvents_VDDragOverExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragOverExDelegate != null && helper.m_VDDragOverExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The lock taken here is on the provider object itself, the same monitor used by every
        /// other add and remove method in this class. All of them are therefore mutually exclusive.
        /// </summary>
        public void add_VDDragEnterEx(_DVdrawEvents_VDDragEnterExEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragEnterExDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// On a match the method works in a fixed order: list removal, then Unadvise, then, for the
        /// last entry only, release of the connection point. It then breaks out of the loop.
        /// </summary>
        public void remove_VDDragEnterEx(_DVdrawEvents_VDDragEnterExEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragEnterExDelegate != null && helper.m_VDDragEnterExDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Appends a ScreenPaint subscription. The helper's cookie and delegate are both set before
        /// it joins m_aEventSinkHelpers, so every helper listed by this method carries a cookie
        /// usable by Unadvise.
        /// </summary>
        public void add_ScreenPaint(_DVdrawEvents_ScreenPaintEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ScreenPaintDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// With the list [ScreenPaint h, ScreenPaint h], the first call removes index 0 and keeps
        /// the connection point because the count is 2. A second call sees count 1, removes the
        /// remaining helper and releases the connection point.
        /// </summary>
        public void remove_ScreenPaint(_DVdrawEvents_ScreenPaintEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ScreenPaintDelegate != null && helper.m_ScreenPaintDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// A Timer subscription shares the same connection point as every other event; only the
        /// assigned slot differs. Timer and, say, MouseMove subscribers are counted together in the
        /// one list.
        /// </summary>
        public void add_Timer(_DVdrawEvents_TimerEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TimerDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// If handler was only added to a different event such as KeyDown, it sits in that helper's
        /// KeyDown slot rather than its Timer slot. This call then returns with the list unchanged.
        /// </summary>
        public void remove_Timer(_DVdrawEvents_TimerEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_TimerDelegate != null && helper.m_TimerDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Grows the list by exactly one per call and makes exactly one Advise call. Handlers are
        /// not compared against those already listed.
        /// </summary>
        public void add_CommandActionDraw(_DVdrawEvents_CommandActionDrawEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CommandActionDrawDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Reaching Unadvise needs a non-null connection point. Both fields are set together by
        /// Init and cleared together in the release branch, so a helper found in the list has a
        /// connection point to unadvise from.
        /// </summary>
        public void remove_CommandActionDraw(_DVdrawEvents_CommandActionDrawEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_CommandActionDrawDelegate != null && helper.m_CommandActionDrawDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribing a FilterPoint handler while the list already has entries does not call Init.
        /// The existing connection point simply receives one more Advise.
        /// </summary>
        public void add_FilterPoint(_DVdrawEvents_FilterPointEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FilterPointDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// An out-of-range index cannot be read here. The loop bound is the count taken under the
        /// lock, and after the only RemoveAt the method leaves the loop at once.
        /// </summary>
        public void remove_FilterPoint(_DVdrawEvents_FilterPointEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_FilterPointDelegate != null && helper.m_FilterPointDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The helper receives its delegate in the AfterAddEntity slot. A later
        /// remove_AfterAddEntity finds it by comparing that slot against the handler it is given.
        /// </summary>
        public void add_AfterAddEntity(_DVdrawEvents_AfterAddEntityEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterAddEntityDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Three subscriptions with AfterAddEntity at index 2 and two others before it: indexes 0
        /// and 1 fail the slot test and index 2 matches. Since 3 &gt; 1, only that connection is
        /// closed.
        /// </summary>
        public void remove_AfterAddEntity(_DVdrawEvents_AfterAddEntityEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_AfterAddEntityDelegate != null && helper.m_AfterAddEntityDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Between Init and Advise nothing else touches the shared fields, because the lock stays
        /// held. Advise therefore uses either the connection point Init just stored or the one
        /// already present.
        /// </summary>
        public void add_ProgressBarPercent(_DVdrawEvents_ProgressBarPercentEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ProgressBarPercentDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Each call closes at most one ProgressBarPercent connection. Clearing n equal
        /// subscriptions takes n calls; the last one releases the connection point if no other
        /// helper remains.
        /// </summary>
        public void remove_ProgressBarPercent(_DVdrawEvents_ProgressBarPercentEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ProgressBarPercentDelegate != null && helper.m_ProgressBarPercentDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Before the first subscription neither shared field is set, so an add path like this one
        /// is what creates them. Constructing the provider alone never calls FindConnectionPoint.
        /// </summary>
        public void add_AfterOpenDocument(_DVdrawEvents_AfterOpenDocumentEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterOpenDocumentDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Calling this before any add has no effect. The list is null, so the count is 0 and the
        /// method returns without touching m_ConnectionPoint.
        /// </summary>
        public void remove_AfterOpenDocument(_DVdrawEvents_AfterOpenDocumentEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_AfterOpenDocumentDelegate != null && helper.m_AfterOpenDocumentDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Registers a BeforeOpenDocument handler. The helper stays referenced from
        /// m_aEventSinkHelpers for as long as the subscription is listed.
        /// </summary>
        public void add_BeforeOpenDocument(_DVdrawEvents_BeforeOpenDocumentEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeOpenDocumentDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// ArrayList stores elements as object, so each element is cast back to
        /// _DVdrawEvents_SinkHelper. Within this class, only the add methods put elements into the
        /// list, and each adds a _DVdrawEvents_SinkHelper.
        /// </summary>
        public void remove_BeforeOpenDocument(_DVdrawEvents_BeforeOpenDocumentEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_BeforeOpenDocumentDelegate != null && helper.m_BeforeOpenDocumentDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// If Init throws, for example because the container cannot supply the connection point,
        /// the lock statement still releases the monitor and no helper is created.
        /// </summary>
        public void add_CreateControl(_DVdrawEvents_CreateControlEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CreateControlDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The removed CreateControl helper's cookie is the value Advise returned when that helper
        /// was added. Unadvise with it ends that one connection and leaves other helpers'
        /// connections open.
        /// </summary>
        public void remove_CreateControl(_DVdrawEvents_CreateControlEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_CreateControlDelegate != null && helper.m_CreateControlDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Order inside the lock: ensure the connection point, build the helper, Advise, record the
        /// cookie, record the delegate, then append. The append comes last, so a failure at an
        /// earlier step leaves the list as it was.
        /// </summary>
        public void add_UpdateDlgData(_DVdrawEvents_UpdateDlgDataEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_UpdateDlgDataDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Returns nothing whether or not a match was found. Callers cannot tell from this method
        /// whether the UpdateDlgData handler had been subscribed.
        /// </summary>
        public void remove_UpdateDlgData(_DVdrawEvents_UpdateDlgDataEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_UpdateDlgDataDelegate != null && helper.m_UpdateDlgDataDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Each JobLoop subscriber gets a distinct helper object, so each subscriber is registered
        /// with the source as a separate sink.
        /// </summary>
        public void add_JobLoop(_DVdrawEvents_JobLoopEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobLoopDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Case where the list holds one helper for a different event: the count is 1, index 0 does
        /// not match and the loop ends. The 1 &lt;= 1 test is never reached because it sits inside
        /// the match branch.
        /// </summary>
        public void remove_JobLoop(_DVdrawEvents_JobLoopEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobLoopDelegate != null && helper.m_JobLoopDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds one JobKeyPress sink. On the call that runs Init, the list is created in the same
        /// step as the connection point, so it exists before the Add below.
        /// </summary>
        public void add_JobKeyPress(_DVdrawEvents_JobKeyPressEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobKeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The slot test reads only m_JobKeyPressDelegate. A helper added through add_KeyPress
        /// holds its handler in a different slot and is not matched here.
        /// </summary>
        public void remove_JobKeyPress(_DVdrawEvents_JobKeyPressEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobKeyPressDelegate != null && helper.m_JobKeyPressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes to JobKeyDown. The helper's connection on the shared connection point stays
        /// open until remove_JobKeyDown is called with an equal handler.
        /// </summary>
        public void add_JobKeyDown(_DVdrawEvents_JobKeyDownEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobKeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Example with only [JobKeyDown h] listed: the count is 1 and index 0 matches. RemoveAt
        /// empties the list, Unadvise closes the connection, ReleaseComObject drops the connection
        /// point, and both fields become null.
        /// </summary>
        public void remove_JobKeyDown(_DVdrawEvents_JobKeyDownEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobKeyDownDelegate != null && helper.m_JobKeyDownDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The handler passed in is stored in the helper. It is the value that remove_JobMouseDown
        /// later compares with Equals.
        /// </summary>
        public void add_JobMouseDown(_DVdrawEvents_JobMouseDownEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobMouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Between RemoveAt and Unadvise the lock is still held. No other add or remove can observe
        /// the list with the entry gone but its connection still open.
        /// </summary>
        public void remove_JobMouseDown(_DVdrawEvents_JobMouseDownEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobMouseDownDelegate != null && helper.m_JobMouseDownDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// DblClick subscription: the first add after construction, or after a full release, pays
        /// for the container lookup. Later adds only call Advise.
        /// </summary>
        public void add_DblClick(_DVdrawEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Matching uses delegate equality. A multicast handler combined from two methods matches
        /// only a stored delegate with the same invocation list, not one that holds just one of
        /// those methods.
        /// </summary>
        public void remove_DblClick(_DVdrawEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DblClickDelegate != null && helper.m_DblClickDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Appends after any existing helpers, whatever events they serve. There is one list for
        /// all events, not one list per event.
        /// </summary>
        public void add_KeyUp(_DVdrawEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// With helpers [KeyUp a, KeyUp b, KeyUp c] and handler b, indexes 0 and 1 are tested;
        /// index 1 matches and is removed, leaving [a, c]. c's index shifts to 1, but the loop has
        /// already stopped.
        /// </summary>
        public void remove_KeyUp(_DVdrawEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_KeyUpDelegate != null && helper.m_KeyUpDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The cookie kept in m_dwCookie is an int returned by the source. In this class it is only
        /// handed back to Unadvise.
        /// </summary>
        public void add_KeyPress(_DVdrawEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Loop bound example: with four helpers and no KeyPress match, indexes 0 to 3 are each
        /// read once and the method returns with the list still holding four.
        /// </summary>
        public void remove_KeyPress(_DVdrawEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribing KeyDown does not disturb existing subscriptions. Their helpers, cookies and
        /// positions in the list stay as they were.
        /// </summary>
        public void add_KeyDown(_DVdrawEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Closes the first KeyDown connection whose handler equals the argument. The connection
        /// point survives unless that connection was the only one listed, for any event.
        /// </summary>
        public void remove_KeyDown(_DVdrawEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// VDDragOver has its own slot, separate from VDDragOverEx. A handler added here is found
        /// only by remove_VDDragOver.
        /// </summary>
        public void add_VDDragOver(_DVdrawEvents_VDDragOverEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragOverDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Lookup uses the m_VDDragOverDelegate slot only. VDDragOverEx subscriptions stay
        /// untouched even when both handlers wrap methods of the same object.
        /// </summary>
        public void remove_VDDragOver(_DVdrawEvents_VDDragOverEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragOverDelegate != null && helper.m_VDDragOverDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Init is guarded by the same null test as in every add. If several threads subscribe at
        /// once, the lock lets only the first of them see null and run Init.
        /// </summary>
        public void add_VDDragDrop(_DVdrawEvents_VDDragDropEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VDDragDropDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// If this removes the last helper, the next subscription to any event, not only
        /// VDDragDrop, must run Init again before it can Advise.
        /// </summary>
        public void remove_VDDragDrop(_DVdrawEvents_VDDragDropEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_VDDragDropDelegate != null && helper.m_VDDragDropDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Worked case after a full release: both fields are null, so add_ScrollView runs Init. The
        /// new list gets the ScrollView helper at index 0 and its count is 1.
        /// </summary>
        public void add_ScrollView(_DVdrawEvents_ScrollViewEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ScrollViewDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Reading the count once instead of on every pass is enough here. The list cannot change
        /// during the loop except through the single RemoveAt, which is followed by break.
        /// </summary>
        public void remove_ScrollView(_DVdrawEvents_ScrollViewEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ScrollViewDelegate != null && helper.m_ScrollViewDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes an EraseEntity handler. If m_aEventSinkHelpers already holds n helpers, it
        /// finishes with n + 1 and one more active connection on the source.
        /// </summary>
        public void add_EraseEntity(_DVdrawEvents_EraseEntityEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EraseEntityDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Equal EraseEntity handlers are removed one per call, oldest first. Different handlers
        /// are each matched only by an equal argument.
        /// </summary>
        public void remove_EraseEntity(_DVdrawEvents_EraseEntityEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_EraseEntityDelegate != null && helper.m_EraseEntityDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// AddEntity and AfterAddEntity have separate slots and separate accessors. A handler
        /// subscribed here is counted in the shared list, but only remove_AddEntity can take it
        /// out.
        /// </summary>
        public void add_AddEntity(_DVdrawEvents_AddEntityEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AddEntityDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// After RemoveAt the helper is referenced only by the local variable. That reference is
        /// used once more, to read the cookie for Unadvise.
        /// </summary>
        public void remove_AddEntity(_DVdrawEvents_AddEntityEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_AddEntityDelegate != null && helper.m_AddEntityDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes to OpenURL. If the list already holds helpers for other events, this one
        /// lands after them and shares their connection point.
        /// </summary>
        public void add_OpenURL(_DVdrawEvents_OpenURLEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OpenURLDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The count test uses &lt;= rather than ==. The loop is entered only with a count of at
        /// least 1, so the test fires only when exactly one helper was listed.
        /// </summary>
        public void remove_OpenURL(_DVdrawEvents_OpenURLEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_OpenURLDelegate != null && helper.m_OpenURLDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Each helper carries the cookie of its own connection. Several NoFileFind helpers with
        /// the same handler therefore remain distinct to Unadvise.
        /// </summary>
        public void add_NoFileFind(_DVdrawEvents_NoFileFindEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NoFileFindDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// When the matched NoFileFind helper was the only entry, the connection point is released.
        /// The provider is then left holding only the container.
        /// </summary>
        public void remove_NoFileFind(_DVdrawEvents_NoFileFindEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_NoFileFindDelegate != null && helper.m_NoFileFindDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds a BeforeModify sink. The connection point must exist before Advise, which is why
        /// the Init check comes ahead of helper creation.
        /// </summary>
        public void add_BeforeModify(_DVdrawEvents_BeforeModifyEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeModifyDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Equality example: a helper whose BeforeModify slot holds h1, checked against h2 built
        /// over a different method, fails Equals. That helper stays listed and advised.
        /// </summary>
        public void remove_BeforeModify(_DVdrawEvents_BeforeModifyEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_BeforeModifyDelegate != null && helper.m_BeforeModifyDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes AfterModify and returns nothing. The cookie stays inside the helper, so
        /// callers later identify the subscription only through the handler.
        /// </summary>
        public void add_AfterModify(_DVdrawEvents_AfterModifyEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterModifyDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Works for a match at any position: index 0, the last index or anywhere between. RemoveAt
        /// closes the gap and the break skips the rest.
        /// </summary>
        public void remove_AfterModify(_DVdrawEvents_AfterModifyEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_AfterModifyDelegate != null && helper.m_AfterModifyDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// The list reference keeps a FilterFigure helper reachable from this provider. That
        /// reference ends when remove_FilterFigure takes the helper out, or when the list is
        /// nulled.
        /// </summary>
        public void add_FilterFigure(_DVdrawEvents_FilterFigureEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FilterFigureDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// When a FilterFigure helper is the only entry, removing it both closes its connection and
        /// resets the provider. A FilterFigure subscription made right after starts again from
        /// Init.
        /// </summary>
        public void remove_FilterFigure(_DVdrawEvents_FilterFigureEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_FilterFigureDelegate != null && helper.m_FilterFigureDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds one MouseWheel subscriber as its own advised sink. With three MouseWheel
        /// subscribers there are three helpers and three cookies, all on the one connection point.
        /// </summary>
        public void add_MouseWheel(_DVdrawEvents_MouseWheelEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseWheelDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Suppose MouseWheel h was added twice and Draw g once, giving count 3. The first call
        /// removes the earlier h and keeps the point because 3 &gt; 1. A second call sees count 2
        /// and removes the other h, and g keeps the point open.
        /// </summary>
        public void remove_MouseWheel(_DVdrawEvents_MouseWheelEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_MouseWheelDelegate != null && helper.m_MouseWheelDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Init is not repeated once the connection point exists. The one looked up by the first
        /// add serves every later add until the last helper is removed.
        /// </summary>
        public void add_ChangeCoord(_DVdrawEvents_ChangeCoordEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ChangeCoordDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The lock is held for the whole scan and for the COM calls inside it. A concurrent add
        /// waits until Unadvise and any release have finished.
        /// </summary>
        public void remove_ChangeCoord(_DVdrawEvents_ChangeCoordEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ChangeCoordDelegate != null && helper.m_ChangeCoordDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// SizeWindow subscription using the same lock, lazy Init and Advise sequence as
        /// add_DrawOsnap. Only m_SizeWindowDelegate is assigned.
        /// </summary>
        public void add_SizeWindow(_DVdrawEvents_SizeWindowEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SizeWindowDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Boundary case with a null list after a full release: the ternary yields 0, so the loop
        /// and its Unadvise are skipped and the null list is never dereferenced.
        /// </summary>
        public void remove_SizeWindow(_DVdrawEvents_SizeWindowEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_SizeWindowDelegate != null && helper.m_SizeWindowDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribing DrawBackground on a fresh provider triggers the container lookup. Errors
        /// from FindConnectionPoint propagate to the caller from here, and the lock statement
        /// releases the monitor.
        /// </summary>
        public void add_DrawBackground(_DVdrawEvents_DrawBackgroundEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawBackgroundDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// The helper whose DrawBackground slot equals handler is dropped. For helpers added for
        /// DrawAfter, Draw or other drawing events, only their DrawBackground slot is examined.
        /// </summary>
        public void remove_DrawBackground(_DVdrawEvents_DrawBackgroundEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawBackgroundDelegate != null && helper.m_DrawBackgroundDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds a DefaultDimTxt handler. The source sees a new sink and the list gains one entry,
        /// while m_ConnectionPoint keeps pointing at the same object.
        /// </summary>
        public void add_DefaultDimTxt(_DVdrawEvents_DefaultDimTxtEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DefaultDimTxtDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Count 2 example with a DefaultDimTxt helper and a JobPrompt helper: the DefaultDimTxt
        /// one is removed and unadvised. Since 2 &lt;= 1 is false, the JobPrompt subscription keeps
        /// its connection on the same connection point.
        /// </summary>
        public void remove_DefaultDimTxt(_DVdrawEvents_DefaultDimTxtEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DefaultDimTxtDelegate != null && helper.m_DefaultDimTxtDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// JobPrompt subscribers accumulate in m_aEventSinkHelpers together with every other
        /// event's helpers. This is why removal scans and compares slots instead of indexing by
        /// event.
        /// </summary>
        public void add_JobPrompt(_DVdrawEvents_JobPromptEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobPromptDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Finding a JobPrompt match reads one element for each helper, of any event, listed before
        /// it.
        /// </summary>
        public void remove_JobPrompt(_DVdrawEvents_JobPromptEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobPromptDelegate != null && helper.m_JobPromptDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes JobError. If Advise fails, the exception reaches the caller after the lock is
        /// released, and the list keeps exactly its previous entries.
        /// </summary>
        public void add_JobError(_DVdrawEvents_JobErrorEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// On the last-helper branch, m_aEventSinkHelpers is set to null rather than left empty.
        /// The null-aware count at the top of each remove method then reads 0.
        /// </summary>
        public void remove_JobError(_DVdrawEvents_JobErrorEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobErrorDelegate != null && helper.m_JobErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds a JobEnd subscription and leaves earlier JobEnd subscriptions in place. One handler
        /// added twice is therefore tied to two cookies.
        /// </summary>
        public void add_JobEnd(_DVdrawEvents_JobEndEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobEndDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one JobEnd subscription and hands its helper's cookie to Unadvise. Other JobEnd
        /// helpers with equal handlers remain for later calls.
        /// </summary>
        public void remove_JobEnd(_DVdrawEvents_JobEndEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobEndDelegate != null && helper.m_JobEndDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// After a JobStart subscription returns, m_ConnectionPoint and m_aEventSinkHelpers are
        /// both non-null, and the list's last element is the helper for this handler.
        /// </summary>
        public void add_JobStart(_DVdrawEvents_JobStartEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_JobStartDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Suppose handler h was subscribed once to JobStart and once to JobEnd. This call removes
        /// only the JobStart helper, because it tests m_JobStartDelegate; the JobEnd helper remains
        /// listed.
        /// </summary>
        public void remove_JobStart(_DVdrawEvents_JobStartEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_JobStartDelegate != null && helper.m_JobStartDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Registers a ReadyStateChange handler. The list is the only place this provider keeps the
        /// new helper and its cookie.
        /// </summary>
        public void add_ReadyStateChange(_DVdrawEvents_ReadyStateChangeEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReadyStateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// If the ReadyStateChange match is the single helper, the connection point wrapper is
        /// released. The next add of any kind then looks the connection point up again from
        /// m_ConnectionPointContainer.
        /// </summary>
        public void remove_ReadyStateChange(_DVdrawEvents_ReadyStateChangeEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ReadyStateChangeDelegate != null && helper.m_ReadyStateChangeDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// DrawAfter and DrawAfterEntity use distinct slots. A handler added here is matched only
        /// by remove_DrawAfter.
        /// </summary>
        public void add_DrawAfter(_DVdrawEvents_DrawAfterEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawAfterDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Sequence on a match: take the entry out of the list, tell the source to drop its
        /// connection, and give up the connection point if the list held only that entry.
        /// </summary>
        public void remove_DrawAfter(_DVdrawEvents_DrawAfterEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawAfterDelegate != null && helper.m_DrawAfterDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Worked case: with a DrawAfter handler already listed, add_DrawAfterEntity adds a second
        /// helper. The list holds two entries and two connections, even when both handlers wrap
        /// methods of the same object.
        /// </summary>
        public void add_DrawAfterEntity(_DVdrawEvents_DrawAfterEntityEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawAfterEntityDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// A helper whose DrawAfterEntity slot is null fails the null test before Equals is called.
        /// No Equals call is made on such a helper.
        /// </summary>
        public void remove_DrawAfterEntity(_DVdrawEvents_DrawAfterEntityEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawAfterEntityDelegate != null && helper.m_DrawAfterEntityDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes MouseUp. Because each add appends, MouseUp, MouseMove and MouseDown
        /// subscriptions made in that order on an empty list sit at indexes 0, 1 and 2.
        /// </summary>
        public void add_MouseUp(_DVdrawEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// With [MouseUp a, MouseMove b, MouseDown c], remove_MouseUp(a) removes index 0 and the
        /// others shift to 0 and 1. Since the count was 3, the connection point is kept.
        /// </summary>
        public void remove_MouseUp(_DVdrawEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_MouseUpDelegate != null && helper.m_MouseUpDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds a MouseMove subscriber. Init runs only when the connection point is null, so the
        /// first MouseMove add made after other events were subscribed looks nothing up.
        /// </summary>
        public void add_MouseMove(_DVdrawEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the earliest MouseMove subscription whose delegate equals handler.
        /// CoordMouseMove subscriptions live in a different slot and are not matched.
        /// </summary>
        public void remove_MouseMove(_DVdrawEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_MouseMoveDelegate != null && helper.m_MouseMoveDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// EntityDraw subscription with one helper and one cookie per call. A handler subscribed
        /// twice is registered through two separate connections.
        /// </summary>
        public void add_EntityDraw(_DVdrawEvents_EntityDrawEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EntityDrawDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Cost example: with 10 helpers and a match at index 7, there are eight slot tests, one
        /// RemoveAt and one Unadvise. The count is 10, so there is no release.
        /// </summary>
        public void remove_EntityDraw(_DVdrawEvents_EntityDrawEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_EntityDrawDelegate != null && helper.m_EntityDrawDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes a Draw handler through its own helper and cookie. Draw is matched by
        /// m_DrawDelegate only, separate from DrawAfter, DrawBackground and the other drawing
        /// slots.
        /// </summary>
        public void add_Draw(_DVdrawEvents_DrawEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DrawDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// If another thread is inside add_Draw, this call waits on the instance lock. It therefore
        /// sees that helper either fully listed or not listed at all.
        /// </summary>
        public void remove_Draw(_DVdrawEvents_DrawEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_DrawDelegate != null && helper.m_DrawDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Adds a MouseDown subscription. LeftMouseButtonDown and JobMouseDown have their own slots
        /// and are added through their own methods.
        /// </summary>
        public void add_MouseDown(_DVdrawEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// A null list, and a list with no equal MouseDown delegate, give the same outcome: no
        /// removal, no Unadvise and no release.
        /// </summary>
        public void remove_MouseDown(_DVdrawEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_MouseDownDelegate != null && helper.m_MouseDownDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Subscribes LeftMouseButtonDown. The lock is held through Advise, so another thread
        /// subscribing to any event waits until this helper is fully recorded.
        /// </summary>
        public void add_LeftMouseButtonDown(_DVdrawEvents_LeftMouseButtonDownEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LeftMouseButtonDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Only the LeftMouseButtonDown slot is compared. A MouseDown handler wrapping the same
        /// method is left in place by this call.
        /// </summary>
        public void remove_LeftMouseButtonDown(_DVdrawEvents_LeftMouseButtonDownEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_LeftMouseButtonDownDelegate != null && helper.m_LeftMouseButtonDownDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// CoordMouseMove gets the same one-helper-per-handler subscription. Its helper is counted
        /// with every other event's when a remove decides whether to release the connection point.
        /// </summary>
        public void add_CoordMouseMove(_DVdrawEvents_CoordMouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();

                _DVdrawEvents_SinkHelper helper = new _DVdrawEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CoordMouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Worked case with [CoordMouseMove h] alone: the count is 1 and index 0 matches. The
        /// helper is unadvised, 1 &lt;= 1 holds, the connection point is released, and the provider
        /// returns to the state the constructor left.
        /// </summary>
        public void remove_CoordMouseMove(_DVdrawEvents_CoordMouseMoveEventHandler handler)
        {
            lock (this)
            {
                int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < eventSinkCount; index++)
                {
                    _DVdrawEvents_SinkHelper helper = (_DVdrawEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_CoordMouseMoveDelegate != null && helper.m_CoordMouseMoveDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (eventSinkCount <= 1)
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

        /// <summary>
        /// Keeps the event source as a connection point container and makes no lookup yet; that
        /// waits for the first add. An object that does not support the interface makes the cast
        /// throw InvalidCastException here.
        /// </summary>
        public _DVdrawEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs finalization logic on demand, then tells the garbage collector not to finalize the
        /// instance later.
        /// </summary>
        public void Dispose()
        {
            // Looks Finalize up on System.Object and invokes it on this instance. Reflection
            // invocation of a virtual method dispatches to the most derived override, so an
            // override on this type, if there is one, is what runs.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Called after the explicit run so the finalizer thread does not run Finalize for this
            // instance again.
            GC.SuppressFinalize(this);
        }
    }
}
