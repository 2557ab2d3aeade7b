/*
 * Declares the managed view of a COM type library: a creatable timer class with an Item value, an
 * Interval property and a hidden PulseTimer method, a subclassing class that attaches and detaches
 * callback objects per window handle and message, and the callback interface itself. Every method
 * is extern with a runtime InternalCall implementation, so the CLR forwards each call to the
 * underlying COM object instead of running managed code. Each coclass implements its
 * underscore-prefixed dual interface with matching DispIds, so vtable calls and IDispatch calls
 * reach the same member.
 */
namespace SSubTimer6
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// The Guid is the class ID activated when this class is created with new; ComSourceInterfaces
    /// names the event interface, and the double null ends that list of names.
    /// </summary>
    [Guid("71A27034-C7D8-11D2-BEF8-525400DFB47A")]
    [ComSourceInterfaces("SSubTimer6.__CTimer\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class CTimerClass : _CTimer, CTimer, __CTimer_Event
    {
        
        /// <summary>
        /// get_Item, let_Item and set_Item share one DispId, so they are the read, by-value
        /// assignment and by-reference assignment of a single property; MarshalAs Struct carries
        /// the value as a VARIANT.
        /// </summary>
        [DispId(0x40030002)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern object get_Item();
        
        [DispId(0x40030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern void let_Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Item);
        
        [DispId(0x40030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern void set_Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Item);
        
        [DispId(0x68030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern int get_Interval();
        
        /// <summary>
        /// The interval is passed by reference in both directions, so the COM side can write a
        /// value back into the caller's variable.
        /// </summary>
        [DispId(0x68030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern void set_Interval([In()] [Out()] ref int p0);
        
        /// <summary>
        /// FHidden hides this member from type-library browsers, but it stays callable like the
        /// others.
        /// </summary>
        [DispId(0x60030003)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PulseTimer();
    }
    
    /// <summary>
    /// Dual, nonextensible interface whose vtable layout CTimerClass implements; for a ComImport
    /// interface, slots follow declaration order, so members must stay in type-library order.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("71A27033-C7D8-11D2-BEF8-525400DFB47A")]
    public interface _CTimer
    {
        
        [DispId(0x40030002)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        object get_Item();
        
        [DispId(0x40030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void let_Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Item);
        
        [DispId(0x40030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Item);
        
        [DispId(0x68030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        int get_Interval();
        
        [DispId(0x68030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_Interval([In()] [Out()] ref int p0);
        
        [DispId(0x60030003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void PulseTimer();
    }
    
    /// <summary>
    /// eeBaseTimer is the base number, and the other two follow it at base+1 (13651) and base+2
    /// (13652).
    /// </summary>
    [Guid("71A27035-C7D8-11D2-BEF8-525400DFB47A")]
    public enum EErrorTimer
    {
        
        eeBaseTimer = 13650,
        
        eeTooManyTimers = 13651,
        
        eeCantCreateTimer = 13652,
    }
    
    /// <summary>
    /// FAppObject with FPreDeclId marks this class in the type library as a global object with a
    /// predeclared instance.
    /// </summary>
    [Guid("71A27032-C7D8-11D2-BEF8-525400DFB47A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class GSubclassClass : _GSubclass, GSubclass
    {
        
        /// <summary>
        /// The callback is passed by reference and marshaled as a COM interface pointer, together
        /// with a window handle and a message number.
        /// </summary>
        [DispId(0x60030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AttachMessage([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref ISubclass iwp, [In()] int hwnd, [In()] int iMsg);
        
        [DispId(0x60030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DetachMessage([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref ISubclass iwp, [In()] int hwnd, [In()] int iMsg);
        
        /// <summary>
        /// Takes the four window-procedure arguments (handle, message, wParam, lParam) as 32-bit
        /// ints and returns a 32-bit result.
        /// </summary>
        [DispId(0x60030003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int CallOldWindowProc([In()] int hwnd, [In()] int iMsg, [In()] int wParam, [In()] int lParam);
    }
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("71A27031-C7D8-11D2-BEF8-525400DFB47A")]
    public interface _GSubclass
    {
        
        [DispId(0x60030001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AttachMessage([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref ISubclass iwp, [In()] int hwnd, [In()] int iMsg);
        
        [DispId(0x60030002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DetachMessage([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref ISubclass iwp, [In()] int hwnd, [In()] int iMsg);
        
        [DispId(0x60030003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CallOldWindowProc([In()] int hwnd, [In()] int iMsg, [In()] int wParam, [In()] int lParam);
    }
    
    /// <summary>
    /// The values 0, 1 and 2 are fixed by the type library, so they must not be renumbered.
    /// </summary>
    [Guid("71A27030-C7D8-11D2-BEF8-525400DFB47A")]
    public enum EMsgResponse
    {
        
        emrConsume = 0,
        
        emrPostProcess = 1,
        
        emrPreprocess = 2,
    }
    
    /// <summary>
    /// Coclass for the callback interface that AttachMessage and DetachMessage take; WindowProc has
    /// the same four-argument signature as CallOldWindowProc.
    /// </summary>
    [Guid("71A2702F-C7D8-11D2-BEF8-525400DFB47A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ISubclassClass : _ISubclass, ISubclass
    {
        
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int WindowProc([In()] int hwnd, [In()] int iMsg, [In()] int wParam, [In()] int lParam);
    }
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("71A2702E-C7D8-11D2-BEF8-525400DFB47A")]
    public interface _ISubclass
    {
        
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int WindowProc([In()] int hwnd, [In()] int iMsg, [In()] int wParam, [In()] int lParam);
    }
}
