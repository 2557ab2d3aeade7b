/*
 * Wraps a COM class in which every method is an extern stub with no managed body, so each call
 * goes through the runtime to the COM object and is matched by the DispId on the member, not by
 * its position in the source. ClassInterfaceType.None means no class interface is generated, so
 * members are reached through the implemented _DVdraw and VDPro interfaces, while
 * ComSourceInterfaces lets .NET handlers attach to the _DVdrawEvents events through
 * _DVdrawEvents_Event. Strings cross as BSTRs, objects as IDispatch or VARIANT, and several
 * flag-like parameters as short rather than bool.
 */
namespace VDrawI5 {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with the Guid binds this class to a registered COM class: new VDProClass() asks
    /// COM to create that object and throws a COMException if the class is not registered.
    /// </summary>
    [TypeLibType(38)]
    [Guid("D4739FDD-DC16-4AB8-BB0A-469661CCAE31")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("VDrawI5._DVdrawEvents\0\0")]
    [ComImport()]
    public class VDProClass : _DVdraw, VDPro, _DVdrawEvents_Event {

        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Redraw();

        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SizeToContent([ComAliasName("stdole.OLE_HANDLE")] int WindowHandle);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void ResetScrollPosition();

        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Prompt([MarshalAs(UnmanagedType.BStr)] string String);

        /// <summary>
        /// UpdateBoundRect is a 16-bit integer rather than a bool, like the flag parameters of
        /// GetInterfaceInfo, FreezeDrawEvents and FreezeEntityEvents, so callers pass a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool DrawEntity([MarshalAs(UnmanagedType.IDispatch)] object entity, short UpdateBoundRect);

        /// <summary>
        /// The point goes in and comes out as a VARIANT, so the result is an object the caller must
        /// cast; VdViewToPixel below has the mirrored signature for the opposite direction.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object PixelToVdView([MarshalAs(UnmanagedType.Struct)] object PixPoint);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object VdViewToPixel([MarshalAs(UnmanagedType.Struct)] object VdViewPoint);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int VdColorIndexToRGB(short Index);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsValidVDObject([MarshalAs(UnmanagedType.IDispatch)] object Object);

        /// <summary>
        /// Index is passed by reference, so the found palette index comes back through it.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RGBToVdColorIndex(short RedValue, short GreenValue, short BlueValue, ref short Index);

        /// <summary>
        /// Unlike CreateInstance, which returns a bare IDispatch object, this returns the typed
        /// vdPrimary interface, so no cast is needed.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern vdPrimary CreateNewVdFigure([MarshalAs(UnmanagedType.BStr)] string FigureName);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PostCommandString([MarshalAs(UnmanagedType.BStr)] string String);

        /// <summary>
        /// Materials are keyed by a short ID, the same ID type taken by AttachMaterial and by the
        /// scale methods at DispId 50 and 51.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DetachMaterial(short ID);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool AttachMaterial([MarshalAs(UnmanagedType.BStr)] string FileName, short ID);
        
        /// <summary>
        /// The DispIds here (5098, 5099) break the run of numbers in the 40s; COM dispatch goes by
        /// these numbers, so the source order of the members does not matter.
        /// </summary>
        [DispId(5098)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool LoadMaterial([MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(5099)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SaveMaterial([MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetMaterialScale(short ID, double Scale);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetMaterialScale(short ID);
        
        /// <summary>
        /// Transparency is keyed by a short color index, the same index type that VdColorIndexToRGB
        /// and RGBToVdColorIndex use.
        /// </summary>
        [DispId(3610)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetColorTrasparency(short Index, double Value);

        [DispId(3611)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetColorTrasparency(short Index);

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        
        [DispId(300)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetProgressBarPercent(double percent);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(320)]
        public virtual extern void DoEvents();

        [DispId(3001)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetEventParamValue(int Position, [MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(3402)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetInterfaceInfo([MarshalAs(UnmanagedType.IDispatch)] object Entitiy, short CreateIfnotExist);

        /// <summary>
        /// FreezeDrawEvents and FreezeEntityEvents take a short flag, while FreezeEvents at DispId
        /// 4084 takes a bool, so each must be called with its own parameter type.
        /// </summary>
        [DispId(3403)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FreezeDrawEvents(short bFreeze);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3404)]
        public virtual extern void FreezeEntityEvents(short bFreeze);
        
        [DispId(3405)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Scroll(double dx, double dy);

        /// <summary>
        /// The kind to create is chosen by a VdConstObjectType value, and the result comes back as
        /// an untyped IDispatch object that the caller must cast.
        /// </summary>
        [DispId(4100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateInstance(VdConstObjectType ObjectType);

        [DispId(4077)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReFresh();

        /// <summary>
        /// KillTimer takes the same int timerid that was given to SetTimer; milliseconds is an int
        /// count.
        /// </summary>
        [DispId(4087)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTimer(int timerid, int milliseconds);

        [DispId(4088)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void KillTimer(int timerid);

        [DispId(4084)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FreezeEvents(bool bFreeze);

        /// <summary>
        /// GetUserValue and WriteUserValue both key on SectionName and pass their strings as BSTRs;
        /// GetUserValue also takes a defaultValue string.
        /// </summary>
        [DispId(4063)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string defaultValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4064)]
        public virtual extern bool WriteUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(5053)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool VdShellExecute([MarshalAs(UnmanagedType.BStr)] string Operation, [MarshalAs(UnmanagedType.BStr)] string ApplicationName, [MarshalAs(UnmanagedType.BStr)] string Parameters, int ShowCmd);

        /// <summary>
        /// Posts a command by an int id, the numeric counterpart of PostCommandString, which posts
        /// a BSTR command.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5069)]
        public virtual extern void PostCommandId(int cmdid);
    }
}
