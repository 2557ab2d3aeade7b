/*
 * Carries the settings for a new drawing: file, sizes, drawing and line-type scales, an insertion
 * point, and title fields with a revision history list. The constructor leaves each string empty
 * and each number zero, and gives every reference field a fresh object, so nothing is null until a
 * setter stores null. Properties are plain get/set pairs with no checks. Clone returns a copy
 * whose nested objects and point array can be edited without touching the original.
 */
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Drawing
{
    /// <summary>
    /// 新規図面作成ダイアログに表示されるデータ
    /// </summary>
    public class NewDrawingData
    {
        string _drawingFile;
        string _drawingSize;
        string _drawingPageSize;
        double _drawingScale;
        double _lineTypeScale;
        /// <summary>
        /// Held as a reference: InsertPnt hands out and accepts this same array, and nothing checks
        /// its length after construction.
        /// </summary>
        double[] _insertPnt;
        TwoStringStruc _drawingNo;
        TwoStringStruc _drawingName;
        TwoStringStruc _scale;
        TwoStringStruc _fileName;
        T_RevHistory_List _revHistoryList;
        TwoStringStruc _projName;

        public NewDrawingData()
        {
            _drawingFile     = string.Empty;
            _drawingSize     = string.Empty;
            _drawingPageSize = string.Empty;
            // Both scales start at 0.0 and stay there until set; nothing here substitutes a
            // default such as 1.
            _drawingScale    = 0.0;
            _lineTypeScale   = 0.0;
            // Three coordinates, assumed to be X, Y and Z, all starting at zero.
            _insertPnt       = new double[3];
            _drawingNo       = new TwoStringStruc();
            _drawingName     = new TwoStringStruc();
            _scale           = new TwoStringStruc();
            _fileName        = new TwoStringStruc();
            _projName        = new TwoStringStruc();
            _revHistoryList  = new T_RevHistory_List();
        }

        public string DrawingFile
        {
            get { return _drawingFile; }
            set { _drawingFile = value; }
        }

        public string DrawingSize
        {
            get { return _drawingSize; }
            set { _drawingSize = value; }
        }

        public string DrawingPageSize
        {
            get { return _drawingPageSize; }
            set { _drawingPageSize = value; }
        }

        public double DrawingScale
        {
            get { return _drawingScale; }
            set { _drawingScale = value; }
        }

        public double LineTypeScale
        {
            get { return _lineTypeScale; }
            set { _lineTypeScale = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, so writing InsertPnt[0] through a caller's
        /// reference changes this object's point; the setter keeps the caller's array without
        /// copying it, and null is accepted.
        /// </summary>
        public double[] InsertPnt
        {
            get { return _insertPnt; }
            set { _insertPnt = value; }
        }

        public TwoStringStruc DrawingNo
        {
            get { return _drawingNo; }
            set { _drawingNo = value; }
        }

        public TwoStringStruc DrawingName
        {
            get { return _drawingName; }
            set { _drawingName = value; }
        }

        public TwoStringStruc Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public TwoStringStruc FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public T_RevHistory_List RevHistoryList
        {
            get { return _revHistoryList; }
            set { _revHistoryList = value; }
        }

        public TwoStringStruc ProjName
        {
            get { return _projName; }
            set { _projName = value; }
        }

        /// <summary>
        /// MemberwiseClone copies the title structures and revision list by reference, so each one
        /// is cloned again to keep edits to the copy away from the source. _insertPnt is copied
        /// into a new array, so writes to InsertPnt elements of the copy stay in the copy.
        /// </summary>
        public NewDrawingData Clone()
        {
            // MemberwiseClone already carries over the string and double fields; sharing the
            // strings is harmless because .NET strings are immutable.
            NewDrawingData cloned = (NewDrawingData)MemberwiseClone();
            cloned._drawingNo      = _drawingNo.Clone();
            cloned._drawingName    = _drawingName.Clone();
            cloned._scale          = _scale.Clone();
            cloned._fileName       = _fileName.Clone();
            cloned._projName       = _projName.Clone();
            cloned._revHistoryList = _revHistoryList.Clone();
            // The null check is needed because the InsertPnt setter accepts null; a null point
            // stays null in the copy instead of throwing.
            cloned._insertPnt      = _insertPnt == null ? null : (double[])_insertPnt.Clone();
            return cloned;
        }
    }
}
