/*
 * Bridges COM connection-point events to .NET delegates for the timer's ThatTime event. The event
 * provider wraps the COM object's connection-point container and looks up the connection point
 * lazily on the first add. Each added handler gets its own sink helper, which is advised on that
 * connection point and kept in a list with its cookie; when COM calls ThatTime on a sink, the sink
 * invokes its delegate. Removing the last handler, or Dispose, unadvises the sinks and releases
 * the connection point, so a later add starts again from Init.
 */
namespace SSubTimer6
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// ComVisible false keeps this delegate type out of what COM sees; it takes no arguments,
    /// matching ThatTime.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CTimer_ThatTimeEventHandler();
    
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __CTimer_SinkHelper : __CTimer
    {
        
        /// <summary>
        /// Assigned only after Advise succeeds, so a ThatTime call arriving in between finds null
        /// and is skipped.
        /// </summary>
        public __CTimer_ThatTimeEventHandler m_ThatTimeDelegate;
        
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to disconnect exactly this sink.
        /// </summary>
        public int m_dwCookie;
        
        public void ThatTime()
        {
            if ((null != this.m_ThatTimeDelegate))
            {
                this.m_ThatTimeDelegate();
            }
        }
        
        internal __CTimer_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ThatTimeDelegate = null;
        }
    }
    
    [ComImport()]
    [Guid("71A27036-C7D8-11D2-BEF8-525400DFB47A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __CTimer
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ThatTime();
    }
    
    internal sealed class __CTimer_EventProvider : __CTimer_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.UCOMIConnectionPoint @__Event_ConnectionPoint;
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer @__Event_ConnectionPointContainer;
        
        private System.Collections.ArrayList @__Event_aEventSinkHelpers;
        
        /// <summary>
        /// Called under the lock from add_ThatTime; finds the connection point for the interface ID
        /// built from these bytes and starts an empty sink list. A failing FindConnectionPoint
        /// throws, and the provider stays unconnected.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            System.Guid tempUuid = new System.Guid(new byte[] { 54, 112, 162, 113, 216, 199, 210, 17, 190, 248, 82, 84, 0, 223, 180, 122 });
            this.@__Event_ConnectionPointContainer.FindConnectionPoint(ref tempUuid, out tempConnectionPoint);
            this.@__Event_ConnectionPoint = tempConnectionPoint;
            this.@__Event_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_ThatTime(__CTimer_ThatTimeEventHandler handler)
        {
            // Add, remove and Dispose all lock on this instance, so the sink list and connection
            // point change one call at a time.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null == this.@__Event_ConnectionPoint))
                {
                    this.Init();
                }
                __CTimer_SinkHelper eventSinkHelper = new __CTimer_SinkHelper();
                int tempCookie = 0;
                // Advise runs before the cookie, delegate and list are set, so if it throws, no
                // half-registered sink is stored.
                this.@__Event_ConnectionPoint.Advise(eventSinkHelper, out tempCookie);
                eventSinkHelper.m_dwCookie = tempCookie;
                eventSinkHelper.m_ThatTimeDelegate = handler;
                this.@__Event_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_ThatTime(__CTimer_ThatTimeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((null == this.@__Event_aEventSinkHelpers))
                {
                    return;
                }
                int count = this.@__Event_aEventSinkHelpers.Count;
                // Only the first sink whose delegate equals the handler is removed, so a handler
                // added twice needs two removals.
                for (int index = 0; (index < count); index = (index + 1))
                {
                    __CTimer_SinkHelper tempSinkHelper = ((__CTimer_SinkHelper)(this.@__Event_aEventSinkHelpers[index]));
                    if (((null != tempSinkHelper.m_ThatTimeDelegate) 
                                && tempSinkHelper.m_ThatTimeDelegate.Equals(handler)))
                    {
                        this.@__Event_aEventSinkHelpers.RemoveAt(index);
                        this.@__Event_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // count is the size before removal, so count <= 1 means the list is now
                        // empty; the connection point is released and both fields cleared, so the
                        // next add calls Init again.
                        if ((count <= 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.@__Event_ConnectionPoint);
                            this.@__Event_ConnectionPoint = null;
                            this.@__Event_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public __CTimer_EventProvider(object container)
        {
            this.@__Event_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means no handler is registered, so there is nothing to
                // unadvise or release.
                if ((null != this.@__Event_ConnectionPoint))
                {
                    int count = this.@__Event_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        __CTimer_SinkHelper tempSinkHelper = ((__CTimer_SinkHelper)(this.@__Event_aEventSinkHelpers[index]));
                        this.@__Event_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.@__Event_ConnectionPoint);
                    this.@__Event_ConnectionPoint = null;
                    this.@__Event_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
