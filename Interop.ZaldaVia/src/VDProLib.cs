/*
 * Declares managed views of a drawing engine's COM interfaces so .NET code can call into it: a
 * line-type collection, a base object, a colour palette and a point figure. Each interface is
 * imported under a fixed interface id, and its members have no body, so calls go to the COM object
 * and not to managed code. Results are often further interfaces such as vdLineType, vdColor,
 * vdLayer or vdPolyface, so callers usually move from one wrapper to the next. Member order and
 * dispatch ids must stay as declared, because the runtime builds each call from them.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;
    using System.Collections;
    /// <summary>
    /// Collection of line types. Count and the integer indexer read entries, Add creates one from a
    /// name, and FindName looks one up by name. When a reference is cast to this type, the runtime
    /// asks the COM object for the interface id in the Guid attribute. ComImport tells the runtime
    /// to generate no managed implementation.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("6D0F8271-579F-4D83-9DFE-EF14D2C455D1")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdLineTypes {
        
        /// <summary>
        /// Dispatch id 0 makes this the default member, so late-bound callers that write
        /// collection(i) reach this getter. Nothing checks the index on the managed side. Because
        /// the signature does not use PreserveSig, a failing HRESULT from the engine is thrown as
        /// an exception here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        vdLineType this[[System.Runtime.InteropServices.In()] int Index] {
            // The return value is marshaled as an interface, so the caller gets a runtime-callable
            // wrapper typed as vdLineType, not a raw pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only count kept by the engine. It is the reference bound for the indexer above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The name is sent as a BSTR. A null C# string is sent as a null BSTR, and the engine
        /// decides what empty or duplicate names do.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        vdLineType Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string LineTypeName);
        
        /// <summary>
        /// Looks up by the same kind of BSTR name that Add takes. The engine's result for a miss
        /// reaches the caller unchanged, so test it before you use it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        vdLineType FindName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string LineTypeName);
    }
    
    /// <summary>
    /// Smallest base view. It exposes the engine's numeric object pointer and one managed accessor.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4176)))]
    [System.Runtime.InteropServices.GuidAttribute("CACEC91E-6AC7-443F-A706-C17021E3D139")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdObject {
        
        /// <summary>
        /// Dispatch id 5000 is also used by vdPoint's own objectptr, so a late-bound call by that
        /// id reaches the same engine property under either name. The value is read-only and
        /// returned as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
        }

        /// <summary>
        /// The engine object this object stands for (added for this build; the program reads it to
        /// reach the engine's own document and figures).
        /// </summary>
        object WrapperObject {
            // Typed as object, so callers must cast to the type they expect. An explicit cast to
            // the wrong type throws InvalidCastException.
            get;
        }
    }
    
    /// <summary>
    /// Indexed table of colour entries held as strings. It also converts between palette indexes
    /// and RGB values and opens two colour-picker dialogs. It implements IEnumerable so that
    /// foreach works, with the enumerator supplied by the engine.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("86B41D4D-D8ED-4C75-A0E4-1A3383AB538B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdPalette : System.Collections.IEnumerable {
        
        /// <summary>
        /// Read and written as BSTR strings. Both accessors share dispatch id 0 and are told apart
        /// at call time as property-get versus property-put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string this[[System.Runtime.InteropServices.In()] int Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's value parameter has no declaration of its own, so its In and BStr
            // marshaling is attached through param-targeted attributes. Every setter in this
            // document follows this pattern.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Dispatch id -4 is the standard COM id for enumeration. The named custom marshaler
        /// converts the engine's enumerator into a managed IEnumerator, and items come out as
        /// object. The new modifier makes this declaration, not IEnumerable's, the one that binds
        /// on a vdPalette reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Number of entries, read from the engine on every access; the value is not cached here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Index is a 16-bit short, so a caller holding an int must cast it. An unchecked cast
        /// wraps: (short)40000 gives -25536, which reaches the engine as a negative index. The int
        /// result is returned exactly as the engine produces it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int VdColorIndexToRGB([System.Runtime.InteropServices.In()] short Index);
        
        /// <summary>
        /// All four arguments are 16-bit shorts, so colour components are truncated to the short
        /// range on the managed side before the call. The found index comes back through Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RGBToVdColorIndex([System.Runtime.InteropServices.In()] short RedValue, [System.Runtime.InteropServices.In()] short GreenValue, [System.Runtime.InteropServices.In()] short BlueValue, ref short Index);
        
        /// <summary>
        /// Every numeric argument and the result are 16-bit shorts. ButtonCaption is sent as a
        /// BSTR, and a null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetColorDlg([System.Runtime.InteropServices.In()] short EnableExtraButtons, [System.Runtime.InteropServices.In()] short colorNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ButtonCaption);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Its only visible outcome on the managed side is
        /// a thrown exception if the engine reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDefault();
        
        /// <summary>
        /// Unlike the short-based methods above, this takes a full 32-bit int and returns an int
        /// id. Passing the result on to VdColorIndexToRGB needs narrowing to short, which wraps as
        /// described there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNearestColorId([System.Runtime.InteropServices.In()] int RGBcolor);
        
        /// <summary>
        /// Takes and returns vdColor interfaces instead of short indexes. incolor is passed in as
        /// an interface pointer, and the result comes back wrapped as vdColor. Flag and
        /// EnableExtraButtons stay 16-bit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5035)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        vdColor GetColorDlgEx([System.Runtime.InteropServices.In()] short Flag, [System.Runtime.InteropServices.In()] short EnableExtraButtons, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdColor incolor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ButtonCaption);
    }
    
    /// <summary>
    /// Point figure view. It covers identity (ID, Handle, Type), styling (layer, pen, line type,
    /// line weight), edits (Move, Rotate, Scale, Transformby, Break, Explode), grips and
    /// measurements. It derives from vdFigure, and several members take or return figure interfaces
    /// so they can be chained with other figures.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("C497475F-E3A2-405B-AFA7-AD5D82509978")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vdPoint : vdFigure {
        
        /// <summary>
        /// Redeclared here with new and the same dispatch id as vdObject.objectptr. Code holding a
        /// vdPoint reference binds to this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        new int objectptr {
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR text. The getter and setter share dispatch id 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only. It returns text, not an enum, so compare it as a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int identifier. Nothing on the managed side makes it unique.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The handle comes back as a string, not a number. Compare it as text and do not parse it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. Any error comes back as an exception thrown from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();
        
        /// <summary>
        /// Separate engine call from Update and Invalidate, each with its own dispatch id. Swapping
        /// one for another calls a different engine member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// Returns vdPrimary, not vdPoint. Code that needs point members must cast, and the runtime
        /// then asks the engine object for the vdPoint interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        vdPrimary Copy();
        
        /// <summary>
        /// Read-only property that returns an interface wrapper. It has no setter, so the
        /// collection itself cannot be replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        vdXProperties XProperties {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Writable bool flag sharing dispatch id 4096 between getter and setter. The engine
        /// decides what a true value means for drawing and lookup.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Text form of the figure's layer. LayerEntity, further down, returns the layer as an
        /// object instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enum values cross the boundary as their underlying integer, so adding members to
        /// VdConstHighLight must keep the engine's values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VdConstHighLight HighLight {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Getter only: the colour comes back as a vdColor interface, and there is no setter for a
        /// replacement object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        vdColor PenColor {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Enum-typed, read-write, marshaled as its underlying integer like HighLight.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VdConstPen PenStyle {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Double-precision width. Units and accepted ranges are set by the engine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only, with a different dispatch id from Visible (9 versus 10). These are two engine
        /// values, not aliases.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool VisibleOnScreen {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Visible {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. It is a distinct engine member from Update and Erase.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate();
        
        /// <summary>
        /// Returns a VARIANT (UnmanagedType.Struct) as object. The caller must unpack whatever the
        /// engine places in it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetBoundingBox();
        
        /// <summary>
        /// Both points travel as VARIANTs. The managed signature leaves the shape of each point to
        /// the caller, so a wrong shape shows up only as an engine error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Move([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object FromPoint, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object ToPoint);
        
        /// <summary>
        /// The base point is a VARIANT like Move's. The angle is a double whose unit the engine
        /// decides.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Rotate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.In()] double RotAngle);
        
        /// <summary>
        /// Same signature as ScaleEntity but dispatch id 18 versus 120. Picking one or the other
        /// calls a different engine member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Scale([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// The other figure is passed as an interface pointer. The intersection result comes back
        /// as a VARIANT object, and the shape of its contents is for the caller to handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object IntersectWith([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] vdFigure pEntity, [System.Runtime.InteropServices.In()] VdConstInters intersectOption);
        
        /// <summary>
        /// thisEntity and newEntity are In/Out interface references. The engine may read them and
        /// replace them, so after the call the variables can refer to different wrappers. The bool
        /// result reports the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4031)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Break([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref vdFigure thisEntity, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref vdFigure newEntity);
        
        /// <summary>
        /// Shares Scale's parameter list but is a separate engine call. Keep the two dispatch ids
        /// distinct.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScaleEntity([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// Read-write bool. It pairs with Grips and DrawGrips, which read and draw the grip points.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool ShowGrips {
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Grip positions come back as a VARIANT object. Their indexes are what MoveGripPointsAt
        /// expects in Indexes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object Grips {
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawGrips();
        
        /// <summary>
        /// dz defaults to 0, so callers may pass only dx and dy for a planar move. The C# compiler
        /// writes the default into each call site, so changing it here takes effect only when
        /// callers are recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveGripPointsAt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object Indexes, [System.Runtime.InteropServices.In()] double dx, [System.Runtime.InteropServices.In()] double dy, [System.Runtime.InteropServices.In()] double dz = 0);
        
        /// <summary>
        /// Read-write double, with getter and setter sharing dispatch id 55.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only double computed by the engine. It cannot be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        double Area {
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double, separate from Area (dispatch id 57 versus 56).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        double Length {
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR text stored on the engine object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR, marshaled the same way as URL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Returns the layer as a vdLayer wrapper. To move the figure, write LayerName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        vdLayer LayerEntity {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// KeepEntity defaults to false, and that default is compiled into callers that omit it.
        /// The exploded parts come back packed in a VARIANT object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4030)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Explode([System.Runtime.InteropServices.In()] bool KeepEntity = false);
        
        /// <summary>
        /// Read-write double. It sits at dispatch id 1000 next to LineWeight's 1001.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed and marshaled as its underlying integer, like PenStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VdConstLineWeight LineWeight {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write VARIANT. Getter and setter both use Struct marshaling, so the vector's layout
        /// is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(340)]
        object ExtrusionVector {
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The matrix goes in as a vdmatrix interface pointer, not as a VARIANT like the
        /// point-based edits above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(341)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Transformby([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] vdmatrix mat);
        
        /// <summary>
        /// CurveResolution is an int and PixelSize a double. The sampled points come back in a
        /// VARIANT object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5007)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetSamplePoints([System.Runtime.InteropServices.In()] int CurveResolution, [System.Runtime.InteropServices.In()] double PixelSize);
        
        /// <summary>
        /// The argument is an int segment count, and the result is wrapped as a vdPolyface
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        vdPolyface GetPolyFace([System.Runtime.InteropServices.In()] int numCurveSegmnets);
        
        /// <summary>
        /// Read-write VARIANT point with Struct marshaling on both accessors, matching the point
        /// arguments of Move and Rotate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object InsertionPoint {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
}
