/*
 * Declares a COM color object so that managed code can call it, either through its vtable or by
 * dispatch ID. The runtime marshals strings as BSTRs and object arguments as COM interface
 * pointers.
 */
namespace VDrawI5
{
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface ID. Member order
    /// and DispIds must match the native type library.
    /// </summary>
    [ComImport()]
    [Guid("7D4DD423-C9DC-4C80-B858-624A0DFBB150")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("StringValue")]
    public interface vdColor
    {
        /// <summary>
        /// DispId 0 is the dispatch default value, so late-bound callers that use the object itself
        /// as a value reach this string.
        /// </summary>
        [DispId(0)]
        string StringValue { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1)]
        short ColorIndex { [DispId(1)] get; [DispId(1)] [param: In()] set; }

        [DispId(2)]
        short Red { [DispId(2)] get; [DispId(2)] [param: In()] set; }

        [DispId(3)]
        short Green { [DispId(3)] get; [DispId(3)] [param: In()] set; }

        [DispId(4)]
        short Blue { [DispId(4)] get; [DispId(4)] [param: In()] set; }

        [DispId(5)]
        int RGB { [DispId(5)] get; [DispId(5)] [param: In()] set; }

        [DispId(6)]
        bool ByBlock { [DispId(6)] get; [DispId(6)] [param: In()] set; }

        [DispId(7)]
        bool ByLayer { [DispId(7)] get; [DispId(7)] [param: In()] set; }

        /// <summary>
        /// The source color crosses the COM boundary as an interface pointer.
        /// </summary>
        [DispId(9)]
        void CopyFrom([In(), MarshalAs(UnmanagedType.Interface)] vdColor from);

        [DispId(10)]
        vdPalette Palette { [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(10)] [param: In()] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(11)]
        int ColorValue { [DispId(11)] get; [DispId(11)] [param: In()] set; }
    }
}
