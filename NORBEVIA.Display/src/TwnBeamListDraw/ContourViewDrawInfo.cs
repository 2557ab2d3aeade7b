using System.Collections.Generic;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// 한개의 TwnBeam Cont 객체의 DrawInfo 를 담는 구조체
    /// </summary>
    public struct PartialContRebarBeamDrawInfo
    {
        /// <summary>
        /// Key of the continuous rebar beam this record describes.
        /// </summary>
        int _contRebarBeamKey;
        /// <summary>
        /// First index of this beam's range in the shared drawing sequence; with Count it marks a
        /// slice, so StartIndex + Count must stay within that sequence.
        /// </summary>
        int _startIndex;
        int _count;
        /// <summary>
        /// Point where drawing of this beam starts.
        /// </summary>
        NORBEVIA.MathLib.Point2D _basePoint;
        /// <summary>
        /// TwnBeam 의 DrawInfo 정보를 담은 구조체.
        /// 한 개의 TwnBeam 정보를 담당한다.
        /// </summary>
        /// <param name="contBeamKey"></param>
        /// <param name="sttIndex"></param>
        /// <param name="count"></param>
        /// <param name="basePt"></param>
        public PartialContRebarBeamDrawInfo(int contBeamKey, int sttIndex, int count, Point2D basePt)
        {
            _contRebarBeamKey = contBeamKey;
            _startIndex = sttIndex;
            _count = count;
            _basePoint = basePt;
        }
        public int ContRebarBeamKey
        {
            get { return _contRebarBeamKey; }
            set { _contRebarBeamKey = value; }
        }


        public int StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        public NORBEVIA.MathLib.Point2D BasePoint
        {
            get { return _basePoint; }
            set { _basePoint = value; }
        }
    }

    /// <summary>
    /// List of per-beam drawing range records; adds no members beyond List.
    /// </summary>
    public class T_PartialContRebarBeamDrawInfo_List : List<PartialContRebarBeamDrawInfo>
    {

    }

}
