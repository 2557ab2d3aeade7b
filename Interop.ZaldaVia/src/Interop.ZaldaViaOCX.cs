/*
 * Gives managed code typed access to a native COM block object that holds drawing figures. There
 * is no managed implementation: every member is an InternalCall that the runtime forwards to the
 * component through a runtime callable wrapper. Strings cross as BSTRs. Points, arrays and the
 * bounding box cross as VARIANTs typed object. Figures cross as interface pointers typed by other
 * VDrawI5 interfaces. The Add members pass their arguments straight to the component and return
 * the typed figure interface it gives back, while AddItem, RemoveItem, ChangeOrder, MoveBefore and
 * MoveAfter work on figures the caller already holds. Figures can be read through the indexer with
 * Count, through foreach, or through the Start, Last, Next and Previous properties, whose position
 * is kept by the native block rather than by the caller.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM import of a dual interface: calls may bind through the vtable or through IDispatch, so
    /// member order in this declaration must match the type library's vtable order, and each DispId
    /// must match the component's. Reordering, inserting or removing members here silently calls
    /// the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("49880927-CF45-48E2-9AB4-3A0A4578EE27")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface vdBlock : VDrawI5.vdPrimary , System.Collections.IEnumerable {
        
        /// <summary>
        /// Hidden from type-library browsers; it exposes a raw pointer value as an int, which only
        /// fits in 32 bits, so it is meaningful only within a 32-bit process.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            // No MarshalAs is needed here, because a plain int crosses as a 32-bit integer with no
            // conversion in either direction.
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The property and both of its accessors carry the same DispId. IDispatch tells a get from
        /// a put by the invoke kind, not by the id, so late-bound reads and writes of Label reach
        /// the same member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            // The BSTR the component returns is copied into a managed string and then freed by the
            // interop marshaler, so the caller is left holding no native memory.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The managed string is converted to a BSTR only for the length of the call, and In
            // means nothing is copied back. A null string is sent as a null BSTR, and the
            // component decides what that means.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Type declares only a getter, so managed code cannot assign it through this interface,
        /// and the compiler rejects any attempt to do so.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            // The string returned is converted from a BSTR in the same way as the Label getter.
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ID is read-only here, so any number the component assigns can be read but not replaced
        /// from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            // The int is returned as is, with no range or sign checking on the managed side.
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Handle is typed as a string, not as an IntPtr, so it cannot be passed to native APIs
        /// that expect a handle without the caller parsing it first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            // Converted from a BSTR on return, like the other string getters.
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// None of these members uses PreserveSig, so a failing HRESULT from the component is
        /// raised as a COMException. A void member like Update has no other way to report failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();

        /// <summary>
        /// Erase takes no arguments and returns nothing. Whatever it changes is decided natively,
        /// and the only failure signal is an exception from its HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// The result is typed as the base interface vdPrimary. Using vdBlock members on the copy
        /// needs a cast, which performs a QueryInterface on the wrapper and throws
        /// InvalidCastException if the copied object does not support vdBlock.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPrimary Copy();
        
        /// <summary>
        /// XProperties is read-only, so the returned collection object is the only way to reach its
        /// contents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        VDrawI5.vdXProperties XProperties {
            // The interface pointer is wrapped in a runtime callable wrapper, which holds a COM
            // reference until the wrapper is released with Marshal.ReleaseComObject or collected.
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Deleted is writable, so a block can be marked or unmarked as deleted through this
        /// property instead of through Erase.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            // With no MarshalAs, a bool on a COM interface member crosses as a VARIANT_BOOL, in
            // which true is -1 and false is 0.
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is sent as a VARIANT_BOOL and is not read back afterward.
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Start, Last, Next and Previous form a cursor over the block's figures; Next and Previous
        /// depend on the block's current position, which SetPosition changes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VDrawI5.vdFigure Start {
            // Start is a getter with no arguments. Each read is a separate native call, and a null
            // pointer from the component arrives here as null, so the result should be checked
            // before use.
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Last follows the same pattern as Start and reaches the other end of the block's figures.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        VDrawI5.vdFigure Last {
            // Returned as a wrapped interface pointer, like the other figure getters.
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Because Next is a property, each read is a new native call. A loop should read it once
        /// per step and keep the result rather than reading it again in the same step, for example
        /// in a condition and then in the body.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        VDrawI5.vdFigure Next {
            // The figure comes back as the vdFigure interface. A more specific figure interface
            // needs a cast, which queries the object and throws if it does not support that
            // interface.
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Previous walks in the opposite direction from Next, and the same caution about repeated
        /// reads applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        VDrawI5.vdFigure Previous {
            // A null interface pointer from the component becomes null here, which is the only
            // sign the managed side gets that no figure was returned.
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a bool, so a figure that cannot be positioned shows up as false, not as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetPosition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure entity);
        
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the block
        /// directly, for example block(3), without naming the property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VDrawI5.vdFigure this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Index is an int passed by value. Which range is valid, and whether counting starts
            // at 0 or 1, is decided natively, so an out-of-range index shows up as whatever the
            // component returns or as a COMException.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The bounding box comes back as a VARIANT marshaled to object; callers must cast or
        /// unpack it themselves, since its shape is not typed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetBoundingBox();
        
        /// <summary>
        /// Name has its own DispId, separate from Label's. To the component they are two distinct
        /// members, even though both are read-write strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Name {
            // Converted from a returned BSTR, like Label.
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sent as a BSTR for the call only; a null string becomes a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The origin is passed as a VARIANT in both directions, so any point value handed to the
        /// setter must be something the component accepts as a point; the type is not checked on
        /// the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        object origin {
            // The VARIANT is unpacked into a boxed managed value. An array inside it arrives as a
            // managed array and must be cast to its element type before use.
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The object is packed into a VARIANT according to its runtime type. For example, a
            // double[] becomes a SAFEARRAY of doubles, and a type with no VARIANT mapping fails
            // during marshaling, before the native call.
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The enumerator marshaler turns the component's IEnumVARIANT into a .NET IEnumerator, so
        /// foreach over the block works; the assembly string must stay exact because the runtime
        /// loads the marshaler by that name when the enumerator is first requested.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Count is a separate property from the enumerator, so reading it does not advance or
        /// reset any enumeration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int Count {
            // Count is a plain int getter. The number it reports at one moment can differ after
            // any Add, AddItem or RemoveItem call, so loops that change the block should read it
            // again.
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The vertex array travels as a VARIANT, so it must be an array the component can read as
        /// points; a managed array of the wrong element type fails only inside the native call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPolyline AddPolyLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object VertexArray);
        
        /// <summary>
        /// Both points are packed into separate VARIANTs. Since both parameters are typed object,
        /// passing them in the wrong order or passing a non-point still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdLine AddLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object StartPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object EndPoint);

        /// <summary>
        /// CenterPoint is a VARIANT and the three numbers are plain doubles. The unit of the angles
        /// is decided by the component, and nothing here converts between degrees and radians.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdArc AddArc([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object CenterPoint, [System.Runtime.InteropServices.InAttribute()] double Radius, [System.Runtime.InteropServices.InAttribute()] double StartAngle, [System.Runtime.InteropServices.InAttribute()] double EndAngle);

        /// <summary>
        /// Name crosses as a BSTR and is not looked up on the managed side. Xscale and Yscale are
        /// separate doubles, so they can differ, and zero or negative values are passed through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdInsert InsertBlock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object InsertionPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] double Xscale, [System.Runtime.InteropServices.InAttribute()] double Yscale, [System.Runtime.InteropServices.InAttribute()] double Rotation);
        
        /// <summary>
        /// Height defaults to 0 when omitted; what the component does with a zero height is decided
        /// natively, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdText AddText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TextString, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object InsertionPoint, [System.Runtime.InteropServices.InAttribute()] double Height = 0);
        
        /// <summary>
        /// Radius is a plain double passed through unchanged. Zero, negative or NaN values reach
        /// the component as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdCircle AddCircle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object CenterPoint, [System.Runtime.InteropServices.InAttribute()] double Radius);

        /// <summary>
        /// Height defaults to 0 here as in AddText.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdAttrib AddAttrib([System.Runtime.InteropServices.InAttribute()] bool InVisibleMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TagString, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string PromptString, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ValueString, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object InsPoint, [System.Runtime.InteropServices.InAttribute()] double Height = 0);

        /// <summary>
        /// AddItem and RemoveItem report success as a bool rather than throwing, so callers must
        /// check the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AddItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure Object);
        
        /// <summary>
        /// The figure crosses as an interface pointer, so the argument must be a COM object or a
        /// COM-visible managed object. A null argument sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure Object);
        
        /// <summary>
        /// The two lengths are passed independently. Nothing here checks that MajorLength is at
        /// least MinorLength, or that either is positive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdEllipse AddEllipse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object CenterPoint, [System.Runtime.InteropServices.InAttribute()] double MajorLength, [System.Runtime.InteropServices.InAttribute()] double MinorLength);
        
        /// <summary>
        /// InsertionPoint is a VARIANT and Width and Height are doubles. What corner or centre the
        /// point marks, and how negative sizes are treated, is decided natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdRect AddRect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object InsertionPoint, [System.Runtime.InteropServices.InAttribute()] double Width, [System.Runtime.InteropServices.InAttribute()] double Height);
        
        /// <summary>
        /// FileName crosses as a BSTR and is resolved by the component, so a relative path is
        /// interpreted by the native side, not by managed code. Scale is passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdImage AddImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object InsertionPoint, [System.Runtime.InteropServices.InAttribute()] double Scale);

        /// <summary>
        /// All three points are VARIANT-typed objects in the same positional order, so swapping
        /// ExtLine2Point and LinePosition compiles without warning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdDimension AddDimAligned([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtLine1Point, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtLine2Point, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object LinePosition);

        /// <summary>
        /// The same three points as AddDimAligned, in the same order, followed by one extra double
        /// for the rotation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdDimension AddDimRotated([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtLine1Point, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtLine2Point, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object LinePosition, [System.Runtime.InteropServices.InAttribute()] double RotationAngle);
        
        /// <summary>
        /// ToBack is a short, matching a 16-bit COM parameter; passing a wider value needs an
        /// explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeOrder([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure Object, [System.Runtime.InteropServices.InAttribute()] short ToBack);
        
        /// <summary>
        /// The single VARIANT point is packed like the other point arguments. Whether the result is
        /// a new figure or an existing one is up to the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPoint AddPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object point);

        /// <summary>
        /// XrefPath is a read-write string whose value is stored by the component. Setting it does
        /// not by itself call XrefReLoad.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        string XrefPath {
            // Returned as a BSTR and converted to a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sent as a BSTR for the call only.
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The flag is typed by the library's own enum, so values outside that enum still cross the
        /// boundary unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        VDrawI5.VdConstXrefFlag XrefFlag {
            // An enum crosses as its underlying integer, so the getter can return a number that
            // matches no named member of VdConstXrefFlag.
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The integer value of the enum is sent as is, so a combined or cast value passes
            // through without any check.
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// XrefLayers is read-only and returns the layers collection as a wrapped interface
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        VDrawI5.vdLayers XrefLayers {
            // The wrapper holds a COM reference to the collection until it is released or
            // collected.
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any state it needs must already be set, for
        /// example through XrefPath or XrefFlag, before it is called.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void XrefLayerControl();
        
        /// <summary>
        /// Like XrefLayerControl, it reports failure only through an exception raised from its
        /// HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void XrefReLoad();
        
        /// <summary>
        /// VertexList is one VARIANT, so the number of vertices is fixed by the array the caller
        /// builds. No length is checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vd3DFace Add3DFace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object VertexList);
        
        /// <summary>
        /// The two arrays are marshaled independently of each other, and no length or consistency
        /// check between VertexList and FaceList happens on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPolyface AddPolyFace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object VertexList, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object FaceList);
        
        /// <summary>
        /// The two definition points are VARIANTs and are passed in the order given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdDimension AddDimDiameter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DefPoint1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DefPoint2);
        
        /// <summary>
        /// CenterPoint comes first and DefPoint2 second. Both are typed object, so swapping them
        /// still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdDimension AddDimRadial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object CenterPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DefPoint2);
        
        /// <summary>
        /// Unlike the other Add members, it takes no arguments, so the returned object is the only
        /// handle to whatever it produces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(304)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPolyhatch AddPolyHatch();
        
        /// <summary>
        /// CenterPoint is a VARIANT, and Width and Height are doubles passed through without
        /// checking.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(305)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdViewport AddViewPort([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object CenterPoint, [System.Runtime.InteropServices.InAttribute()] double Width, [System.Runtime.InteropServices.InAttribute()] double Height);
       
        /// <summary>
        /// Four positional VARIANT points. Because all four are typed object, a reordered call
        /// compiles and only the component can detect it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(600)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdDimension AddDimAngular([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object AngleVertex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object FirstEndPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SecondEndPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object LinePosition);

        /// <summary>
        /// The bitmap is returned as an IDispatch marshaled to object, not as a managed Bitmap; the
        /// caller gets a COM object and must release or convert it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object RenderToBitmap([System.Runtime.InteropServices.InAttribute()] int ImageWidth, [System.Runtime.InteropServices.InAttribute()] int ImageHeight);
        
        /// <summary>
        /// Exposes the referenced document for an external-reference block as its own interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5111)]
        VDrawI5.vdDocument XrefDocument {
            // The document comes back as a wrapped interface pointer, which can be null if the
            // component returns none.
            [System.Runtime.InteropServices.DispIdAttribute(5111)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MoveBefore and MoveAfter reorder one figure relative to another and return false rather
        /// than throwing when the move is not done.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool MoveBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure sourceObj, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure destObj);
        
        /// <summary>
        /// MoveAfter takes the same two figures in the same order as MoveBefore: the figure to move
        /// first, then the one it is placed relative to. Both cross as interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool MoveAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure sourceObj, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure destObj);
    }
}
