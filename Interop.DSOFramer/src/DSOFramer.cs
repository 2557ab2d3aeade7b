/*
 * Routes events raised by a COM framer control to .NET delegates, and declares the managed view of
 * the control's COM class. The event provider wraps the control's IConnectionPointContainer. The
 * first handler added looks up the event connection point. Each add builds a fresh sink helper
 * that holds only that one delegate, advises it, and keeps its cookie. The control calls every
 * advised sink, and each sink forwards only to the delegate it holds. A remove unadvises the first
 * matching sink; after the last one it releases the connection point, so the next add starts over.
 */
namespace DSOFramer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM reaches this object
    /// only through the _DFramerCtlEvents interface it implements. FHidden marks the type as hidden
    /// in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DFramerCtlEvents_SinkHelper : _DFramerCtlEvents
    {
        /// <summary>
        /// In the provider shown, each add sets one of these delegate fields on its own sink and
        /// leaves the rest null, so the other callbacks on that sink do nothing.
        /// </summary>
        public _DFramerCtlEvents_OnFileCommandEventHandler m_OnFileCommandDelegate;
        public _DFramerCtlEvents_OnDocumentOpenedEventHandler m_OnDocumentOpenedDelegate;
        public _DFramerCtlEvents_OnDocumentClosedEventHandler m_OnDocumentClosedDelegate;
        public _DFramerCtlEvents_OnActivationChangeEventHandler m_OnActivationChangeDelegate;
        public _DFramerCtlEvents_BeforeDocumentClosedEventHandler m_BeforeDocumentClosedDelegate;
        public _DFramerCtlEvents_BeforeDocumentSavedEventHandler m_BeforeDocumentSavedDelegate;
        public _DFramerCtlEvents_OnPrintPreviewExitEventHandler m_OnPrintPreviewExitDelegate;
        public _DFramerCtlEvents_OnSaveCompletedEventHandler m_OnSaveCompletedDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink; the remove methods pass it to
        /// Unadvise, so it must stay paired with the connection that was made.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// With no handler, cancel keeps the value the control passed in. With a handler, whatever
        /// the handler writes to cancel goes back to the control through the ref parameter.
        /// </summary>
        public void OnFileCommand(dsoFileCommandType command, ref bool cancel)
        {
            if (this.m_OnFileCommandDelegate != null)
            {
                this.m_OnFileCommandDelegate(command, ref cancel);
            }
        }

        /// <summary>
        /// Passes the file name and document object through unchanged; a sink made for another
        /// event ignores this call.
        /// </summary>
        public void OnDocumentOpened(string fileName, object document)
        {
            if (this.m_OnDocumentOpenedDelegate != null)
            {
                this.m_OnDocumentOpenedDelegate(fileName, document);
            }
        }

        /// <summary>
        /// No arguments, so the handler learns only that the event fired.
        /// </summary>
        public void OnDocumentClosed()
        {
            if (this.m_OnDocumentClosedDelegate != null)
            {
                this.m_OnDocumentClosedDelegate();
            }
        }

        /// <summary>
        /// The boolean from the control goes straight to the handler.
        /// </summary>
        public void OnActivationChange(bool goingActive)
        {
            if (this.m_OnActivationChangeDelegate != null)
            {
                this.m_OnActivationChangeDelegate(goingActive);
            }
        }

        /// <summary>
        /// As in OnFileCommand, a value the handler writes to cancel travels back to the control by
        /// ref.
        /// </summary>
        public void BeforeDocumentClosed(object document, ref bool cancel)
        {
            if (this.m_BeforeDocumentClosedDelegate != null)
            {
                this.m_BeforeDocumentClosedDelegate(document, ref cancel);
            }
        }

        /// <summary>
        /// Same ref cancel handling as BeforeDocumentClosed, with the target location passed along
        /// as a string.
        /// </summary>
        public void BeforeDocumentSaved(object document, string location, ref bool cancel)
        {
            if (this.m_BeforeDocumentSavedDelegate != null)
            {
                this.m_BeforeDocumentSavedDelegate(document, location, ref cancel);
            }
        }

        /// <summary>
        /// Silently ignored unless this sink was created for the print preview exit event.
        /// </summary>
        public void OnPrintPreviewExit()
        {
            if (this.m_OnPrintPreviewExitDelegate != null)
            {
                this.m_OnPrintPreviewExitDelegate();
            }
        }

        /// <summary>
        /// All three values go to the handler as the control passed them.
        /// </summary>
        public void OnSaveCompleted(object document, string documentName, string documentPath)
        {
            if (this.m_OnSaveCompletedDelegate != null)
            {
                this.m_OnSaveCompletedDelegate(document, documentName, documentPath);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates sinks.
        /// Every field starts as zero or null. The provider calls Advise first and only then sets
        /// the cookie and delegate, so a callback arriving in between finds a null delegate and
        /// does nothing.
        /// </summary>
        internal _DFramerCtlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnFileCommandDelegate = null;
            this.m_OnDocumentOpenedDelegate = null;
            this.m_OnDocumentClosedDelegate = null;
            this.m_OnActivationChangeDelegate = null;
            this.m_BeforeDocumentClosedDelegate = null;
            this.m_BeforeDocumentSavedDelegate = null;
            this.m_OnPrintPreviewExitDelegate = null;
            this.m_OnSaveCompletedDelegate = null;
        }
    }

    internal sealed partial class _DFramerCtlEvents_EventProvider : _DFramerCtlEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor; Init asks it for the event connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added handler, in add order. It is null before the first add and again
        /// after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. Each add checks it to decide whether Init must run, and the
        /// last remove releases it and clears it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// An object without IConnectionPointContainer makes this cast throw InvalidCastException
        /// here, not at the first add. No connection is made until a handler is added.
        /// </summary>
        public _DFramerCtlEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Lazy setup, run under the lock by an add when m_ConnectionPoint is null. It looks up the
        /// connection point for the event interface whose GUID is built below, then starts an empty
        /// sink list. If FindConnectionPoint returns a failure, it is thrown as an exception and
        /// the list is not created.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Guid(byte[]) reads the first three GUID fields little-endian, so these sixteen bytes
            // are not in the same order as the GUID's text form.
            Guid riid = new Guid(new byte[] { 
                0x85, 1, 0x46, 0, 0x5e, 0x9e, 0xd5, 0x11, 0xb7, 200, 0xb8, 0x26, 0x90, 0x41, 0xdd, 0x57
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Monitor.Enter(this), with Monitor.Exit in finally, serializes this call with every other
        /// add and remove on the provider. Each call advises its own sink, so adding the same
        /// handler twice makes two connections, and each later remove drops one of them.
        /// </summary>
        public void add_OnActivationChange(_DFramerCtlEvents_OnActivationChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the sink with the control and returns the cookie. If it throws,
                // the sink never reaches the list, and finally still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnActivationChangeDelegate = handler;
                // Only sinks that advised successfully are listed, so the list mirrors the live
                // connections the removes will unadvise.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnActivationChange; the handler goes into the BeforeDocumentClosed
        /// slot, so only that callback reaches it.
        /// </summary>
        public void add_BeforeDocumentClosed(_DFramerCtlEvents_BeforeDocumentClosedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_BeforeDocumentClosedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps again; the sink forwards only BeforeDocumentSaved, including the ref cancel
        /// flag.
        /// </summary>
        public void add_BeforeDocumentSaved(_DFramerCtlEvents_BeforeDocumentSavedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_BeforeDocumentSavedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same lazy connect and per-handler Advise, storing the handler for OnDocumentClosed.
        /// </summary>
        public void add_OnDocumentClosed(_DFramerCtlEvents_OnDocumentClosedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnDocumentClosedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern; the new sink forwards only OnDocumentOpened.
        /// </summary>
        public void add_OnDocumentOpened(_DFramerCtlEvents_OnDocumentOpenedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnDocumentOpenedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern; the new sink forwards only OnFileCommand.
        /// </summary>
        public void add_OnFileCommand(_DFramerCtlEvents_OnFileCommandEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnFileCommandDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern; the new sink forwards only OnPrintPreviewExit.
        /// </summary>
        public void add_OnPrintPreviewExit(_DFramerCtlEvents_OnPrintPreviewExitEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnPrintPreviewExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern; the new sink forwards only OnSaveCompleted.
        /// </summary>
        public void add_OnSaveCompleted(_DFramerCtlEvents_OnSaveCompletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DFramerCtlEvents_SinkHelper helper = new _DFramerCtlEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnSaveCompletedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// C# does not allow calling Finalize directly, so it is invoked on this instance through
        /// reflection. MethodInfo.Invoke dispatches virtually, so any override of Finalize on this
        /// type runs. SuppressFinalize then stops the runtime from running it again during
        /// collection.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Searches the sinks in list order for the first one whose activation delegate Equals the
        /// handler, meaning the same target and method. It removes that sink from the list,
        /// unadvises its cookie and stops. A handler that was never added, or null, matches nothing
        /// and the call changes nothing; a remove before any add finds the list null and returns.
        /// </summary>
        public void remove_OnActivationChange(_DFramerCtlEvents_OnActivationChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, and the loop breaks right after removing, so
                    // the stale bound is never used on the shrunken list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Sinks made for other events have a null slot here and are skipped, even
                        // though they share the list.
                        if ((helper != null) && (helper.m_OnActivationChangeDelegate != null))
                        {
                            _DFramerCtlEvents_OnActivationChangeEventHandler m_OnActivationChangeDelegate = helper.m_OnActivationChangeDelegate;
                            if (m_OnActivationChangeDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before removal, so count <= 1 means the list
                                // is now empty. With two sinks count is 2 and the connection
                                // stays. With one, the connection point is released and both
                                // fields go back to null, so the next add runs Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search, unadvise and last-sink release as remove_OnActivationChange, matching on
        /// the BeforeDocumentClosed slot.
        /// </summary>
        public void remove_BeforeDocumentClosed(_DFramerCtlEvents_BeforeDocumentClosedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_BeforeDocumentClosedDelegate != null))
                        {
                            _DFramerCtlEvents_BeforeDocumentClosedEventHandler m_BeforeDocumentClosedDelegate = helper.m_BeforeDocumentClosedDelegate;
                            if (m_BeforeDocumentClosedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the BeforeDocumentSaved slot. Only one sink goes per call,
        /// even if the handler was added more than once.
        /// </summary>
        public void remove_BeforeDocumentSaved(_DFramerCtlEvents_BeforeDocumentSavedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_BeforeDocumentSavedDelegate != null))
                        {
                            _DFramerCtlEvents_BeforeDocumentSavedEventHandler m_BeforeDocumentSavedDelegate = helper.m_BeforeDocumentSavedDelegate;
                            if (m_BeforeDocumentSavedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the OnDocumentClosed slot.
        /// </summary>
        public void remove_OnDocumentClosed(_DFramerCtlEvents_OnDocumentClosedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_OnDocumentClosedDelegate != null))
                        {
                            _DFramerCtlEvents_OnDocumentClosedEventHandler m_OnDocumentClosedDelegate = helper.m_OnDocumentClosedDelegate;
                            if (m_OnDocumentClosedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the OnDocumentOpened slot.
        /// </summary>
        public void remove_OnDocumentOpened(_DFramerCtlEvents_OnDocumentOpenedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_OnDocumentOpenedDelegate != null))
                        {
                            _DFramerCtlEvents_OnDocumentOpenedEventHandler m_OnDocumentOpenedDelegate = helper.m_OnDocumentOpenedDelegate;
                            if (m_OnDocumentOpenedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the OnFileCommand slot.
        /// </summary>
        public void remove_OnFileCommand(_DFramerCtlEvents_OnFileCommandEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_OnFileCommandDelegate != null))
                        {
                            _DFramerCtlEvents_OnFileCommandEventHandler m_OnFileCommandDelegate = helper.m_OnFileCommandDelegate;
                            if (m_OnFileCommandDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the OnPrintPreviewExit slot.
        /// </summary>
        public void remove_OnPrintPreviewExit(_DFramerCtlEvents_OnPrintPreviewExitEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_OnPrintPreviewExitDelegate != null))
                        {
                            _DFramerCtlEvents_OnPrintPreviewExitEventHandler m_OnPrintPreviewExitDelegate = helper.m_OnPrintPreviewExitDelegate;
                            if (m_OnPrintPreviewExitDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same removal logic, matching the OnSaveCompleted slot. Removing the final sink of any
        /// event kind releases the shared connection point.
        /// </summary>
        public void remove_OnSaveCompleted(_DFramerCtlEvents_OnSaveCompletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFramerCtlEvents_SinkHelper helper = (_DFramerCtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper != null) && (helper.m_OnSaveCompletedDelegate != null))
                        {
                            _DFramerCtlEvents_OnSaveCompletedEventHandler m_OnSaveCompletedDelegate = helper.m_OnSaveCompletedDelegate;
                            if (m_OnSaveCompletedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// ComImport with this Guid makes creating a FramerControlClass create the COM object with that
    /// class ID, and its members have no managed bodies. ComSourceInterfaces names
    /// _DFramerCtlEvents as the event source interface, with the name list ended by null
    /// characters.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("DSOFramer._DFramerCtlEvents\0\0"), Guid("00460182-9E5E-11D5-B7C8-B8269041DD57"), TypeLibType(34), ComImport]
    public class FramerControlClass : _FramerControl, FramerControl, _DFramerCtlEvents_Event
    {
        /// <summary>
        /// Each extern InternalCall member is forwarded by the runtime to the COM object, and
        /// DispId gives the member's dispatch ID on the control's interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10001)]
        public virtual extern void Activate();
        /// <summary>
        /// The string is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10003)]
        public virtual extern void CreateNew([In, MarshalAs(UnmanagedType.BStr)] string ProgIdOrTemplate);
        /// <summary>
        /// MarshalAs Struct sends each object argument as a VARIANT, so one slot can carry a
        /// string, a boolean or another object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10004)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.Struct)] object Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ProgId, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10005)]
        public virtual extern void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveAsDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OverwriteExisting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(0x10008)]
        public virtual extern void _PrintOutOld([In, Optional, MarshalAs(UnmanagedType.Struct)] object PromptToSelectPrinter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10009)]
        public virtual extern void Close();
        /// <summary>
        /// The enum value is passed as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000e)]
        public virtual extern void ShowDialog([In] dsoShowDialogType DlgType);
        /// <summary>
        /// vInParam is ref but marked In only, so the caller's value goes to the control and no
        /// change is copied back. vInOutParam is In and Out, so after the call the control's value
        /// replaces the caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10012)]
        public virtual extern void ExecOleCommand([In] int OLECMDID, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInParam, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInOutParam);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10016)]
        public virtual extern void PrintOut([In, Optional, MarshalAs(UnmanagedType.Struct)] object PromptUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PrinterName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Copies, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FromPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ToPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OutputFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10017)]
        public virtual extern void PrintPreview();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10018)]
        public virtual extern void PrintPreviewExit();
        /// <summary>
        /// The argument and the return value both travel as VARIANTs, so the result arrives typed
        /// as object and the caller must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x400), DispId(0x1001c)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber);
        /// <summary>
        /// Both arguments go as VARIANTs; a managed byte array placed in the second is marshaled as
        /// a SAFEARRAY of bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x400), DispId(0x1001d)]
        public virtual extern void SetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber, [In, MarshalAs(UnmanagedType.Struct)] object DataByteArray);
    }
}
