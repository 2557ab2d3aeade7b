/*
 * Declares managed views of two COM dual interfaces, vdPrimary and vdPrint, both extending
 * vdObject, so .NET code can call an external drawing component through runtime-callable wrappers.
 * Neither interface has a managed body. ComImport plus InternalCall makes the runtime forward each
 * accessor and method to the COM object, marshaling strings as BSTR, object values as VARIANT and
 * returned objects as interface pointers. Late-bound callers reach each member through IDispatch
 * by its DispId. Early-bound calls use vtable slots taken from declaration order, so both the
 * numbers and the order must keep matching the type library. No state is held on the managed side,
 * and warning 1591 (missing XML comment) is switched off here and restored at the file's end.
 */
#pragma warning disable 1591

namespace VDrawI5
{
    
    
    /// <summary>
    /// vdPrimary Interface
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("034A3C42-5E97-49AD-96D3-05966C43B65B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdPrimary : vdObject
    {
        
        /// <summary>
        /// Same hidden getter and DispId 5000 as the first member of vdPrint. The runtime builds
        /// each ComImport interface's vtable from its own member list in order, so moving, adding
        /// or removing this getter would shift every slot that follows it in vdPrimary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr
        {
            // TypeLibFunc flag 64 is TypeLibFuncFlags.FHidden. It records that the type library
            // hides this accessor from browsers and does not change how the call is dispatched.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
        }
        
        /// <summary>
        /// Getter and setter share DispId 1 because IDispatch tells them apart by invoke kind
        /// (property get or property put), not by number. Both accessors must keep the same id as
        /// the property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label
        {
            // The marshaler turns the returned BSTR into a managed string and frees the native
            // copy, so callers never handle the BSTR themselves.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is marked In only: a fresh BSTR is built from the managed string for the
            // call and nothing is copied back afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a get accessor is declared, so C# code can read Type but cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only 32-bit integer fetched from the server on every access; nothing is cached in
        /// the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        /// <summary>
        /// Handle is returned as a BSTR, not a number, so callers store and compare it as text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the server is raised as a COMException
        /// or a mapped .NET exception instead of being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();
        
        /// <summary>
        /// Same no-argument, no-result pattern as Update under a different DispId. Whatever the
        /// call does happens inside the COM server, and the managed side records nothing about it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime-callable wrapper typed as
        /// vdPrimary, and a null pointer comes back as null. Each wrapper keeps a COM reference
        /// until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdPrimary Copy();
        
        /// <summary>
        /// Returns an interface pointer wrapped as vdXProperties. Each read is a new call to the
        /// server, so holding the result avoids repeated round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        VDrawI5.vdXProperties XProperties
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// In COM interop a bool on an interface member is marshaled as VARIANT_BOOL, so true
        /// travels as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            get;
            // The setter passes the bool by value with In, so only the new value goes to the
            // server and nothing comes back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// vdPrint Interface
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("F039E90C-1088-4A01-A9B2-4470C3251002")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdPrint : vdObject
    {
        
        /// <summary>
        /// Starts vdPrint with the same hidden objectptr getter as vdPrimary. The two interfaces
        /// carry different GUIDs, so casting a wrapper to either one runs a QueryInterface for that
        /// GUID and throws InvalidCastException if the object lacks it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
        }
        
        /// <summary>
        /// object marshaled with UnmanagedType.Struct is a VARIANT. On set, the value's runtime
        /// type picks the VARIANT type (a double becomes VT_R8, a string VT_BSTR, an object[] a
        /// SAFEARRAY of VARIANTs). On get, the VARIANT type decides what boxed value comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object PrintScale
        {
            // Callers must check the runtime type of the returned object before unboxing; unboxing
            // to the wrong type throws InvalidCastException.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Same VARIANT pattern as PrintScale: the setter converts the boxed value and the getter
        /// returns whatever VARIANT the server holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object PrintWindow
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Read-write bool passed as VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool OutInBlackWhite
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A device-context value carried as a 32-bit int and only readable from here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int PrinterDC
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }
        
        /// <summary>
        /// C# exposes this parameterized COM property as an indexer, and IndexerName gives it the
        /// metadata name PenWidth, so other languages and late-bound callers see
        /// PenWidth(ColorIndex). From C# it is written print[(short)1], because the index parameter
        /// is a short.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("PenWidth")]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double this[[System.Runtime.InteropServices.InAttribute()] short ColorIndex]
        {
            // The getter sends ColorIndex and returns a double. The setter sends ColorIndex plus
            // the new value under the same DispId 7.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing; any settings it depends on must be assigned
        /// through the properties before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintExtends();
        
        /// <summary>
        /// No-argument call like PrintExtends; errors from the server arrive as exceptions, not as
        /// a return code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Preview();
        
        /// <summary>
        /// The result is a VARIANT returned as object, so its boxed type must be checked before
        /// use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object PrintScaleToFit();
        
        /// <summary>
        /// Another argument-free void call; every option it uses lives in the server object, not in
        /// the managed wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintOut();
        
        /// <summary>
        /// The window handle goes across as a 32-bit int, and the bool result comes back as
        /// VARIANT_BOOL converted to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AttachPreview([System.Runtime.InteropServices.InAttribute()] int WindowHandle);
        
        /// <summary>
        /// Read-write BSTR with the same conversion rules as Label: a new BSTR on each set, a new
        /// managed string on each get.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string DocumentName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enums cross COM as their underlying integer. C# lets any underlying value be cast to
        /// VdConstPrintOrient, so a value that is not a named member still round-trips unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        VDrawI5.VdConstPrintOrient Orientation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns a short directly rather than through an out parameter, because the HRESULT is
        /// hidden by the interop signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short PrinterSetup();
        
        /// <summary>
        /// Both ref int handles are passed by address. Mode is an enum passed by value as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrinterDeviceDefaults([System.Runtime.InteropServices.InAttribute()] ref int hDevNames, [System.Runtime.InteropServices.InAttribute()] ref int hDevMode, [System.Runtime.InteropServices.InAttribute()] VDrawI5.VdConstPrintDev Mode);
        
        /// <summary>
        /// Margins uses the VARIANT pattern, so the boxed type of the value set decides what the
        /// server receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        object Margins
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Read-write bool, marshaled as VARIANT_BOOL like the other flags in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool PrintAsAPIWhenPossible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Seven ref parameters marked both In and Out. C# requires each variable to be assigned
        /// before the call, and each one is overwritten with what the server hands back. The three
        /// strings go out as BSTRs and return as new managed strings; the four ints are copied back
        /// after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPrinterInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DriverName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DeviceName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string PortName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int WidthInMM, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int HeightInMM, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int WindthInPixels, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int HeightInRasterLines);
        
        /// <summary>
        /// The property is a short, so only -32768 to 32767 can be stored, and assigning an int
        /// needs an explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        short MaxBitmapSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes PrinterName the default member of vdPrint for
        /// late-bound callers: reading the object itself without a member name returns this string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string PrinterName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Mode is another VARIANT property, so setter and getter follow the same boxing rules as
        /// PrintScale.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        object Mode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The three bools are each passed by value as VARIANT_BOOL, in the order Inches, Extends,
        /// ScaledFit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PreviewDlgInit([System.Runtime.InteropServices.InAttribute()] bool Inches, [System.Runtime.InteropServices.InAttribute()] bool Extends, [System.Runtime.InteropServices.InAttribute()] bool ScaledFit);
        
        /// <summary>
        /// Flag is typed as the PrinterFlag enum and crosses COM as its integer value, so values
        /// that are not named members still pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        VDrawI5.PrinterFlag Flag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispIds need not be contiguous. Copies jumps to 5036 and late binding still finds it,
        /// but the number must match the type library exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5036)]
        short Copies
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5036)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5036)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Paper is a read-write BSTR property, converted fresh on every get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5076)]
        string Paper
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5076)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5076)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The capability id goes in as an enum integer and the result comes back as a VARIANT.
        /// Callers must test the boxed type before unboxing, or an InvalidCastException follows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5077)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetDeviceCapabilities([System.Runtime.InteropServices.InAttribute()] VDrawI5.VdConstPrinterCapability capId);
        
        /// <summary>
        /// Read-write int. Each access is a separate call to the server, so a value read here
        /// reflects the server's current state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5091)]
        int ActivePaperWidth
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5091)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5091)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Paired with ActivePaperWidth under the next DispId and using the same int get and set
        /// pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5092)]
        int ActivePaperHeight
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5092)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5092)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
#pragma warning restore 1591
