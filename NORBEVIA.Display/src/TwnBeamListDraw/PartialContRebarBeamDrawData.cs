/*
 * Two small value structs used for partial drawing of continuous beams: a key pairing a continuous
 * beam key with a part key, and a range held as start index and count.
 */
using System;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// 연속보의 필릿 그리기의 상태를 제어하기 위하여 부재의 키를 관리하는 구조체입니다.
    /// </summary>
    public struct PartialContRebarBeamDrawKey
    {
        /// <summary>
        /// Equality compares both ints, so the same part key under different beams gives distinct
        /// keys.
        /// </summary>
        private int _contRebarBeamKey;
        private int _partKey;

        public PartialContRebarBeamDrawKey(int contBeamKey,
            int partKey)
        {
            _contRebarBeamKey = contBeamKey;
            _partKey = partKey;
        }

        public int ContRebarBeamKey
        {
            get
            {
                return _contRebarBeamKey;
            }
            set
            {
                _contRebarBeamKey = value;
            }
        }

        public int PartKey
        {
            get
            {
                return _partKey;
            }
            set
            {
                _partKey = value;
            }
        }

        /// <summary>
        /// Rejects null and any other type, including a boxed PartialContRebarBeamDrawData holding
        /// the same numbers.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null || obj.GetType() != typeof(PartialContRebarBeamDrawKey)) return false;
            PartialContRebarBeamDrawKey key = (PartialContRebarBeamDrawKey)obj;

            return _contRebarBeamKey == key._contRebarBeamKey && _partKey == key._partKey;
        }

        /// <summary>
        /// Both operators delegate to Equals, so they agree with dictionary lookups.
        /// </summary>
        public static bool operator ==(PartialContRebarBeamDrawKey key1,
            PartialContRebarBeamDrawKey key2)
        {
            return key1.Equals(key2);
        }

        public static bool operator !=(PartialContRebarBeamDrawKey key1,
            PartialContRebarBeamDrawKey key2)
        {
            return !key1.Equals(key2);
        }

        /// <summary>
        /// Hashes the formatted text, so equal keys give equal hashes; e.g. keys 3 and 12 hash the
        /// string "3,12".
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("{0},{1}", _contRebarBeamKey, _partKey);
        }
    }

    /// <summary>
    /// 연속보의 부분 그리기 범위(시작 인덱스, 개수)를 관리하는 구조체입니다.
    /// </summary>
    public struct PartialContRebarBeamDrawData
    {
        /// <summary>
        /// Plain start index and count with no checks; a default value holds 0 and 0.
        /// </summary>
        private int _startIndex;
        private int _count;

        public PartialContRebarBeamDrawData(int index,
            int count)
        {
            _startIndex = index;
            _count = count;
        }

        /// <summary>
        /// Being a struct, setting this on a copy read from a collection leaves the stored value
        /// unchanged; the whole value must be written back.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return _startIndex;
            }
            set
            {
                _startIndex = value;
            }
        }

        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
    }
}
