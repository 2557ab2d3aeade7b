/*
 * Declares the drawing-engine object model used in the VDrawI5 namespace: a document reaches its
 * entity, layer, block and style collections through properties, and those collections create,
 * find and remove figures, layers and blocks. Points, limits, extents and vertex arrays pass as
 * plain object rather than a typed point, so each implementation and its callers must agree on the
 * value inside. The collections here that extend IEnumerable can be walked with foreach as well as
 * through Count and the indexer.
 */
namespace VDrawI5
{
    // Written for this build: the interop named these types without declaring them. Their members
    // are the ones the program calls, typed as the callers use them.

    public interface vdDocument : vdObject
    {
        vdEntities Entities { get; }
        int FileProperties { get; }
        vdLayers Layers { get; }
        vdBlocks Blocks { get; }
        vdSelections Selections { get; }
        vdTextstyles TextStyles { get; }
        vdDimstyles DimStyles { get; }
        vdLineTypes LineTypes { get; }
        vdLayouts LayOuts { get; }
        vdPrint Printer { get; }
        vdLayout ActiveLayOut { get; set; }
        /// <summary>
        /// The active layer, text style and dimension style are held as names, not objects, so a
        /// caller matches them against collection entries by name; Purge upper-cases them before
        /// comparing.
        /// </summary>
        string ActiveLayer { get; set; }
        string ActiveTextStyle { get; set; }
        string ActiveDimStyle { get; set; }
        vdColor ActiveColor { get; }
        VdConstPen ActivePenStyle { get; set; }
        bool GridMode { get; set; }
        bool SnapMode { get; set; }
        bool OrthoMode { get; set; }
        int OsnapMode { get; set; }
        VdConstSnapStyle SnapStyle { get; set; }
        VdConstLWDisplay LineWeightDisplay { get; set; }
        VdConstDrawMode View3DMode { get; set; }
        double LineTypeScale { get; set; }
        string SupportPath { get; set; }
        object Limits { get; set; }
        object LastPoint { get; }
        double ViewSize { get; }
        double OriginX { get; }
        double OriginY { get; }
        double PixelSize { get; }
        object GetBoundExtends();
        vdFigure GetEntityFromPOINT(object point);
        bool GetGripFromPOINT(object point, out vdFigure figure, out short gripIndex);
        /// <summary>
        /// The result is typed object, so the caller casts it to the figure or table type it
        /// expects for that id.
        /// </summary>
        object GetFromID(int id);
        bool New();
        bool Open(string fileName, int option1, int option2);
        bool Save();
        bool SaveAs(string fileName, VdConstFileVer fileVersion);
    }

    public interface vdEntities : vdObject, System.Collections.IEnumerable
    {
        int Count { get; }
        vdFigure this[int index] { get; }
        vdFigure Last { get; }
        vdPolyline AddPolyLine(object vertexArray);
        vdLine AddLine(object startPoint, object endPoint);
        vdArc AddArc(object centerPoint, double radius, double startAngle, double endAngle);
        vdCircle AddCircle(object centerPoint, double radius);
        vdEllipse AddEllipse(object centerPoint, double majorLength, double minorLength);
        /// <summary>
        /// Height is optional: a call that omits it passes 0.
        /// </summary>
        vdText AddText(string textString, object insertionPoint, double height = 0);
        vdPoint AddPoint(object point);
        vdPolyhatch AddPolyHatch();
        vdDimension AddDimAligned(object extLine1Point, object extLine2Point, object linePosition);
        vdDimension AddDimRotated(object extLine1Point, object extLine2Point, object linePosition, double rotationAngle);
        vdDimension AddDimDiameter(object defPoint1, object defPoint2);
        vdDimension AddDimRadial(object centerPoint, object defPoint2);
        vdDimension AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object linePosition);
        vdInsert InsertBlock(object insertionPoint, string name, double xscale, double yscale, double rotation);
        /// <summary>
        /// Adding and removing report success as a bool, so a caller can tell whether the
        /// collection actually changed.
        /// </summary>
        bool AddItem(vdFigure figure);
        bool RemoveItem(vdFigure figure);
        void ChangeOrder(vdFigure figure, short toBack);
        void EraseAll();
    }

    public interface vdLayer : vdPrimary
    {
        string LayerName { get; set; }
        bool Frozen { get; set; }
        bool Lock { get; set; }
        vdColor PenColor { get; }
        VdConstPen PenStyle { get; set; }
        VdConstLineWeight LineWeight { get; set; }
    }

    public interface vdLayers : vdObject, System.Collections.IEnumerable
    {
        int Count { get; }
        vdLayer this[int index] { get; }
        vdLayer Add(string name);
        vdLayer FindName(string name);
        /// <summary>
        /// Purge counts a layer as purged only when this returns true.
        /// </summary>
        bool RemoveItem(vdLayer layer);
    }

    public interface vdBlocks : vdObject, System.Collections.IEnumerable
    {
        int Count { get; }
        vdBlock this[int index] { get; }
        vdBlock Last { get; }
        vdBlock Add(string name, object origin);
        vdBlock AddFromFile(string fileName, bool overwrite);
        vdBlock FindName(string name);
    }

    public interface vdRect : vdFigure
    {
        object InsertionPoint { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }

    /// <summary>
    /// AddPolyHatch takes no arguments, so a hatch's boundaries are supplied afterwards, one path
    /// per AddPolyPath call.
    /// </summary>
    public interface vdPolyhatch : vdFigure
    {
        VdConstFill FillMode { get; set; }
        bool ShowBoundary { get; set; }
        string hatchBlock { get; set; }
        double hatchScale { get; set; }
        double hatchAngle { get; set; }
        void AddPolyPath(int pathType, object vertexList);
    }

    /// <summary>
    /// Declares no members of its own; only those inherited from vdObject.
    /// </summary>
    public interface vdHatchPattern : vdObject
    {
    }
}
