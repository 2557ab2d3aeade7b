/*
 * Describes one page of a beam drawing as inclusive index ranges into the part info and part
 * dimension lists, with -1 marking an unset page or range.
 */
using System.Collections.Generic;

using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// Because this is a struct, a page read from a list or map is a copy, so setting its
    /// properties changes only that copy until it is stored back.
    /// </summary>
    public struct PartialContRebarBeamDrawPage
    {
        int _pageIndex;						// k-th page
        int _sttPartInfoIndex;				// Start, End index of current page referring 'list model meaning'
        int _endPartInfoIndex;

        int _sttPartDimIndex;				// Start, End index of current page referring '_listPartDim'
        int _endPartDimIndex;


        /// <summary>
        /// The constructors chain, so the page and dimension indices stay -1 unless a longer
        /// overload supplies them.
        /// </summary>
        public PartialContRebarBeamDrawPage(int sttPartInfoIndex, int endPartInfoIndex)
        {
            _pageIndex = -1;
            _sttPartInfoIndex = sttPartInfoIndex;
            _endPartInfoIndex = endPartInfoIndex;
            _sttPartDimIndex = -1;
            _endPartDimIndex = -1;
        }

        public PartialContRebarBeamDrawPage(int pageIndex,
                                            int sttPartInfoIndex,
                                            int endPartInfoIndex)
            : this(sttPartInfoIndex, endPartInfoIndex)
        {
            _pageIndex = pageIndex;
        }

        public PartialContRebarBeamDrawPage(int pageIndex,
                                            int sttPartInfoIndex,
                                            int endPartInfoIndex,
                                            int sttPartDimIndex,
                                            int endPartDimIndex)
            : this(pageIndex, sttPartInfoIndex, endPartInfoIndex)
        {
            _sttPartDimIndex = sttPartDimIndex;
            _endPartDimIndex = endPartDimIndex;
        }

        public int PageIndex { get { return _pageIndex; } set { _pageIndex = value; } }
        public int StPartInfoIndex { get { return _sttPartInfoIndex; } set { _sttPartInfoIndex = value; } }
        public int EndPartInfoIndex { get { return _endPartInfoIndex; } set { _endPartInfoIndex = value; } }
        public int StPartDimIndex { get { return _sttPartDimIndex; } set { _sttPartDimIndex = value; } }
        public int EndPartDimIndex { get { return _endPartDimIndex; } set { _endPartDimIndex = value; } }
        /// <summary>
        /// Counts are inclusive; for example, indices 3 to 7 give 5. With both indices left at -1
        /// the count is 1, not 0, and the same rule holds for the dimension range.
        /// </summary>
        public int CountPartInfo
        {
            get
            {
                return _endPartInfoIndex - _sttPartInfoIndex + 1;
            }
        }
        public int CountPartDim
        {
            get
            {
                return _endPartDimIndex - _sttPartDimIndex + 1;
            }
        }
    }
    // list
    public class T_PartialContRebarBeamDrawPage_List : List<PartialContRebarBeamDrawPage> { }

    // map
    public class T_PartialContRebarBeamDrawPage_SortedMap : SortedDictionary<int, PartialContRebarBeamDrawPage> { }
}
