/*
 * Declares managed views of three COM interfaces so that .NET code can call a native drawing
 * component: one exposes rendering operations and coordinate conversions, the others expose named
 * section clips and a collection that holds them. Each interface is marked ComImport with a fixed
 * Guid, so the runtime resolves calls against the native object rather than any managed
 * implementation. Because no InterfaceType attribute is given, the interfaces are treated as dual.
 * Members are therefore bound by declaration order for early-bound calls and by DispId for
 * late-bound ones.
 */
namespace VDrawI5
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Member order here sets the vtable slots, so GetTextSize must stay between Drawtext and
    /// Drawarc even though its DispId is 34 rather than 16. Moving or inserting any member would
    /// shift every later slot and send calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("40FF0D23-669D-478F-AB72-17E3107CC15E"), TypeLibType((short) 0x1040)]
    public interface vdRender
    {
        /// <summary>
        /// The [In, Out] ref integers carry the caller's variables in and receive the converted
        /// pixel coordinates back, so callers must pass initialised variables.
        /// </summary>
        [DispId(1)]
        void ViewToPixel([In] double x1, [In] double y1, [In, Out] ref int xx, [In, Out] ref int yy);
        [DispId(2)]
        void PixelToView([In] int x, [In] int y, [In, Out] ref double xx, [In, Out] ref double yy);

        [DispId(3)]
        int Hdc { get; }

        [DispId(4)]
        double PixelSize { get; }

        [DispId(5)]
        int Left { get; }

        [DispId(6)]
        int Top { get; }

        [DispId(7)]
        int Width { get; }

        [DispId(8)]
        int Height { get; }

        [DispId(9)]
        void Select_Pen([In] VdConstPen PenStyle, [In] int color, [In] double PenWidth);
        [DispId(10)]
        void Moveto([In] double x, [In] double y, [In] double z);
        [DispId(11)]
        void Lineto([In] double x, [In] double y, [In] double z);
        [DispId(12)]
        VdConstMixMode Setrop([In] VdConstMixMode newRop);
        /// <summary>
        /// Thickness and the other defaulted parameters in this interface are C# optional
        /// arguments, so calls may omit them and the listed value is sent instead.
        /// </summary>
        [DispId(13)]
        void Drawline([In] double x1, [In] double y1, [In] double z1, [In] double x2, [In] double y2, [In] double z2, [In] double Thickness = 0.0);
        [DispId(14)]
        void Drawpolyline([In, MarshalAs(UnmanagedType.Interface)] vdxyzlist pointlist, [In] double Thickness = 0.0);
        [DispId(15)]
        void Drawtext([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In] double x1, [In] double y1, [In] double z1, [In, MarshalAs(UnmanagedType.Interface)] vdTextstyle Style, [In] double Height = 1.0, [In] double Rotation = 0.0, [In] VdConstHorJust horjust = VdConstHorJust.VdTextHorLeft, [In] VdConstVerJust verjust = VdConstVerJust.VdTextVerBottom);

        /// <summary>
        /// Both measurements come back through the ref arguments, and the bool result is the only
        /// success signal the method gives.
        /// </summary>
        [DispId(34)]
        bool GetTextSize([In, MarshalAs(UnmanagedType.BStr)] string TextString, [In, MarshalAs(UnmanagedType.Interface)] vdTextstyle tstyle, [In] double Height, [In, Out] ref double duWidth, [In, Out] ref double duHeight);

        [DispId(16)]
        void Drawarc([In] double cenx, [In] double ceny, [In] double cenz, [In] double Radius, [In] double sangle, [In] double eangle);
        [DispId(17)]
        void Drawcircle([In] double cenx, [In] double ceny, [In] double cenz, [In] double Radius);

        [DispId(18)]
        VdConstPrintMode PrinterMode { get; }

        [DispId(19)]
        VdConstDrawMode DrawMode { get; [param: In] set; }

        [DispId(20)]
        void ClearBkColor([In] int color);
        [DispId(21)]
        void GetWindowExt([In, Out] ref int Left, [In, Out] ref int Top, [In, Out] ref int Right, [In, Out] ref int Bottom);
        [DispId(22)]
        void PushMatrix();
        [DispId(23)]
        void PopMatrix();
        [DispId(24)]
        void SelectWorldMatrix();
        [DispId(25)]
        void WorldToView([In, Out] ref double x1, [In, Out] ref double y1, [In, Out] ref double z1);
        [DispId(26)]
        void ViewToWorld([In, Out] ref double x1, [In, Out] ref double y1, [In, Out] ref double z1);
        [DispId(27)]
        void GetViewCenter([In, Out] ref double x1, [In, Out] ref double y1, [In, Out] ref double z1);

        [DispId(28)]
        int CurveResolution { get; [param: In] set; }

        /// <summary>
        /// BeginFillRegion takes the colour as an int, while BeginFillRegionEx further down takes
        /// the same setting as a vdColor object. The same int and vdColor pairing holds for
        /// ClearBkColor, LockPen and Select_Pen against their Ex members.
        /// </summary>
        [DispId(29)]
        void BeginFillRegion([In] int FillColor, [In] VdConstFill FillMode = VdConstFill.VdFillModeSolid);
        [DispId(30)]
        void CombineFillRegion([In] int Mode);
        /// <summary>
        /// props is optional and marshalled as a VARIANT, so any value the native side accepts can
        /// be boxed into it.
        /// </summary>
        [DispId(31)]
        void FillRegion([Optional, In, MarshalAs(UnmanagedType.Struct)] object props);
        [DispId(32)]
        void ClearFillRegion();

        [DispId(33)]
        vdmatrix Matrix { [return: MarshalAs(UnmanagedType.Interface)]get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Picture is passed through IDispatch, so the managed object must be visible to COM for
        /// the call to marshal.
        /// </summary>
        [DispId(35)]
        void DrawImage([In, MarshalAs(UnmanagedType.IDispatch)] object Picture, [In, MarshalAs(UnmanagedType.Interface)] vdxyz lowerLeft, [In] double destHeight, [In] short Flag = 1);
        [DispId(36)]
        void DrawEntity([In, MarshalAs(UnmanagedType.Interface)] vdFigure entity);
        [DispId(37)]
        void LockPen([In] int PenColor, [In] int FillColor, [In] int FillBkColor, [In] VdConstPen PenStyle, [In] double PenWidth);
        [DispId(38)]
        void UnLockPen();

        /// <summary>
        /// The Ex members use much larger DispIds than the rest, but their vtable slots still come
        /// only from their place in this declaration.
        /// </summary>
        [DispId(0x13a7)]
        void ClearBkColorEx([In, MarshalAs(UnmanagedType.Interface)] vdColor color);
        [DispId(0x13a8)]
        void LockPenEx([In, MarshalAs(UnmanagedType.Interface)] vdColor PenColor, [In, MarshalAs(UnmanagedType.Interface)] vdColor FillColor, [In, MarshalAs(UnmanagedType.Interface)] vdColor FillBkColor, [In] VdConstPen PenStyle, [In] double PenWidth);
        [DispId(0x13a9)]
        void BeginFillRegionEx([In, MarshalAs(UnmanagedType.Interface)] vdColor FillColor, [In] VdConstFill FillMode = VdConstFill.VdFillModeSolid);
        [DispId(0x13aa)]
        void Select_PenEx([In] VdConstPen PenStyle, [In, MarshalAs(UnmanagedType.Interface)] vdColor color, [In] double PenWidth);

        [DispId(0x13b9)]
        vdPalette Palette { [return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// The point is sent as a VARIANT rather than as separate coordinates, so the native side
        /// decides which boxed shapes it accepts.
        /// </summary>
        [DispId(0x13bb)]
        bool IsPointVisible([In, MarshalAs(UnmanagedType.Struct)] object pt);
    }

    /// <summary>
    /// DefaultMember("Name") together with DispId(0) makes Name the value that late-bound callers
    /// get when they read the clip object itself.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("1D3799EB-6BDA-4CEA-9FDA-38BEAE7CF349"), DefaultMember("Name")]
    public interface vdSectionClip
    {
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)]get; [param: In, MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(1)]
        vdxyz OriginPoint { [return: MarshalAs(UnmanagedType.Interface)]get; [param: In, MarshalAs(UnmanagedType.Interface)]set; }

        [DispId(2)]
        vdxyz Direction { [return: MarshalAs(UnmanagedType.Interface)]get; [param: In, MarshalAs(UnmanagedType.Interface)]set; }

        [DispId(3)]
        bool Enable { get; [param: In] set; }
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("C3D6519F-5D50-4A64-A37B-4D990A3B35CA")]
    public interface vdSectionClips : IEnumerable
    {
        [DispId(0)]
        vdSectionClip this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// DispId -4 is the standard COM new-enum identifier. The custom marshaler wraps the native
        /// enumerator as a managed IEnumerator, which lets foreach work over the collection. The
        /// new keyword hides IEnumerable.GetEnumerator so that calls go through this COM slot.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 0x41)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// OriginPoint and Direction may be omitted. CaluculateNormal is a short flag whose default
        /// is 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        vdSectionClip Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [Optional, In, MarshalAs(UnmanagedType.Interface)] vdxyz OriginPoint, [Optional, In, MarshalAs(UnmanagedType.Interface)] vdxyz Direction, [In] short CaluculateNormal = 0);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdSectionClip FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// AddItem and RemoveItem report their outcome through the bool result rather than by
        /// throwing.
        /// </summary>
        [DispId(4)]
        bool AddItem([In, MarshalAs(UnmanagedType.Interface)] vdSectionClip Object);

        [DispId(5)]
        bool RemoveItem([In, MarshalAs(UnmanagedType.Interface)] vdSectionClip Object);

        [DispId(6)]
        void RemoveAll();
    }
}
