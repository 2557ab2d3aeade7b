/*
 * Exposes a COM text entity to .NET so managed code can read and write its properties and call its
 * operations. No logic runs here: the runtime forwards each member to the component. Every member
 * carries a DispId, so late-bound IDispatch callers and early-bound vtable callers reach the same
 * operation. Strings cross as BSTRs and entity results as COM interface pointers. Points, boxes
 * and similar values travel as VARIANTs and appear as object. For a ComImport interface, the order
 * of declaration sets the vtable slot of each early-bound call, so inserting or reordering members
 * misroutes calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VDrawI5
{

	/// <summary>
	/// ComImport plus this Guid means instances come from the COM runtime. A cast to this interface
	/// is settled by QueryInterface for this IID, so changing the Guid makes such casts throw
	/// InvalidCastException. FDual with FDispatchable declares the interface reachable both by
	/// vtable and by IDispatch.
	/// </summary>
	[ComImport]
	[Guid("5FC9DE05-B2E3-446E-9F82-636F32FC1C78")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface vdText : vdFigure
	{
		/// <summary>
		/// FHidden only keeps this read-only value out of type-library listings; it stays callable
		/// like any other member.
		/// </summary>
		[DispId(5000)]
		int objectptr
		{
			[DispId(5000)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
		}

		/// <summary>
		/// Both accessors marshal as BSTR; a null managed string crosses as a null BSTR.
		/// </summary>
		[DispId(1)]
		string Label
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so assigning Type, ID or Handle fails at compile time.
		/// </summary>
		[DispId(7)]
		string Type
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(8)]
		int ID
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(54)]
		string Handle
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// PreserveSig is not set, so a failing HRESULT from Update, Erase or any other member here
		/// is thrown as a COMException instead of being returned.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Update();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Erase();

		/// <summary>
		/// The result is typed as vdPrimary, not vdText, so reaching text members needs a cast.
		/// That cast runs QueryInterface and throws if the object lacks this interface.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		vdPrimary Copy();

		[DispId(100)]
		vdXProperties XProperties
		{
			[DispId(100)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike the identity properties above, Deleted has a setter and can be written through
		/// this interface.
		/// </summary>
		[DispId(4096)]
		bool Deleted
		{
			[DispId(4096)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4096)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(2)]
		string LayerName
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		VdConstHighLight HighLight
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// No setter is declared; the getter yields a runtime-callable wrapper around the
		/// component's colour object.
		/// </summary>
		[DispId(4)]
		vdColor PenColor
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		VdConstPen PenStyle
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(6)]
		double PenWidth
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(9)]
		bool VisibleOnScreen
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		bool Visible
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Invalidate();

		/// <summary>
		/// The VARIANT result is unboxed as object, and its runtime shape is decided by the
		/// component, so callers should check its type before casting.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetBoundingBox();

		/// <summary>
		/// A double[] passed for either point is marshaled inside the VARIANT as a SAFEARRAY of
		/// doubles.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Move([In][MarshalAs(UnmanagedType.Struct)] object FromPoint, [In][MarshalAs(UnmanagedType.Struct)] object ToPoint);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Rotate([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Scale([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object IntersectWith([In][MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);

		/// <summary>
		/// Both entity arguments are ref with In and Out, so the component may replace either
		/// reference. After the call the caller's variables hold whatever wrappers came back, and
		/// the bool is the method's own result, not the HRESULT.
		/// </summary>
		[DispId(4031)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Break([In][MarshalAs(UnmanagedType.Struct)] object p1, [In][MarshalAs(UnmanagedType.Struct)] object p2, [In][Out][MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In][Out][MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);

		[DispId(120)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScaleEntity([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);

		[DispId(50)]
		bool ShowGrips
		{
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(51)]
		object Grips
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawGrips();

		/// <summary>
		/// dz is optional with a default of 0.0, so a call with (indexes, 5.0, 3.0) sends dz = 0.0
		/// to the component.
		/// </summary>
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MoveGripPointsAt([In][MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In][Optional][DefaultParameterValue(0.0)] double dz);

		[DispId(55)]
		double Thickness
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(56)]
		double Area
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(57)]
		double Length
		{
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(58)]
		string URL
		{
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(59)]
		string ToolTip
		{
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(60)]
		vdLayer LayerEntity
		{
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// KeepEntity may be omitted, in which case false is sent. The result comes back as a
		/// VARIANT that is unboxed to object.
		/// </summary>
		[DispId(4030)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Explode([In][Optional][DefaultParameterValue(false)] bool KeepEntity);

		[DispId(1000)]
		double LineTypeScale
		{
			[DispId(1000)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1000)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1001)]
		VdConstLineWeight LineWeight
		{
			[DispId(1001)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1001)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(340)]
		object ExtrusionVector
		{
			[DispId(340)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(340)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The matrix crosses as a COM interface pointer, so it must be an object that the
		/// component itself supplied or that implements vdmatrix through COM.
		/// </summary>
		[DispId(341)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Transformby([In][MarshalAs(UnmanagedType.Interface)] vdmatrix mat);

		/// <summary>
		/// CurveResolution travels as a 32-bit integer and PixelSize as a double; the sample points
		/// come back as a VARIANT.
		/// </summary>
		[DispId(5007)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);

		[DispId(5105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		vdPolyface GetPolyFace([In] int numCurveSegmnets);

		/// <summary>
		/// Both accessors use a VARIANT, so a double[] assigned here crosses as a SAFEARRAY of
		/// doubles, the same form Move and Rotate take.
		/// </summary>
		[DispId(20)]
		object InsertionPoint
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(21)]
		double Height
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(22)]
		double Rotation
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(23)]
		string StyleName
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The text content crosses as a BSTR in both directions, like Label and StyleName.
		/// </summary>
		[DispId(24)]
		string TextString
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(25)]
		VdConstVerJust VerJustify
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(26)]
		VdConstHorJust HorJustify
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetTextBox();

		/// <summary>
		/// The enum value crosses as its underlying integer type, so a value with no named member
		/// still passes through unchanged.
		/// </summary>
		[DispId(3782)]
		VdConstTextstyleFlag Flag
		{
			[DispId(3782)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3782)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(3783)]
		double WidthFactor
		{
			[DispId(3783)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3783)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Marshaled the same way as InsertionPoint: a VARIANT in each direction, unboxed to object
		/// on read.
		/// </summary>
		[DispId(3784)]
		object AlignmentPoint
		{
			[DispId(3784)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(3784)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}

}
