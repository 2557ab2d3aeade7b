/*
 * Holds string literals split by name prefix into short command keywords (zoom, user action,
 * selection, undo) and upper-case object type names, each starting with VD. The class is abstract
 * and has only const members, so it is never instantiated and callers read the values as
 * Constants.Name. Because they are const, the compiler copies each value into every assembly that
 * uses it, so a changed value here only reaches callers after they are recompiled.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Questa classe rappresenta una raccolta di costanti.
    /// </summary>
    public abstract class Constants {
        
        /// <summary>
        /// The three zoom keywords are single upper-case letters (E, W, P), and C# string
        /// comparison is case-sensitive by default, so a lower-case e would not match.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandZoomExtend = "E";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandZoomWindow = "W";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandZoomPrevius = "P";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandUserAction = "USER";
        
        /// <summary>
        /// Selection keywords are whole words (LAST, PREV, ALL) rather than single letters, unlike
        /// the zoom group above.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandSelectLast = "LAST";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandSelectPrevius = "PREV";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandSelectAll = "ALL";
        
        /// <summary>
        /// BEGIN and END are two separate values under the undo prefix; nothing in this class links
        /// them, so any pairing is left to the code that uses them.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandUndoBegin = "BEGIN";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdCommandUndoEnd = "END";
        
        /// <summary>
        /// Each object name is VD followed by an upper-case type word, for example VDPOLYLINE here;
        /// VD3DFACE at the end keeps the same form with a digit right after the prefix.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectPolyLine = "VDPOLYLINE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectLine = "VDLINE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectArc = "VDARC";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectCircle = "VDCIRCLE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectText = "VDTEXT";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectAttrib = "VDATTRIB";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectEllipse = "VDELLIPSE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectRect = "VDRECT";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectImage = "VDIMAGE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectInsert = "VDINSERT";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectDimension = "VDDIMENSION";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectPoint = "VDPOINT";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectPolyFace = "VDPOLYFACE";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObjectPolyHatch = "VDPOLYHATCH";
        
        [MarshalAs(UnmanagedType.LPStr)] 
        public const string VdObject3DFace = "VD3DFACE";
    }
}
