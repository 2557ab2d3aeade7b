/*
 * A key for isolated footing design rows that holds one unsigned value and also serves as its own
 * comparer.
 */
namespace DataConverter.Struct
{
    public struct S_RcDesignIsoFooting_K : NORBEVIA.DB.Core.Base.StructKeyBase
        , System.Collections.IComparer
    {
        private uint key;
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }

        public S_RcDesignIsoFooting_K(uint val)
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments must be boxed S_RcDesignIsoFooting_K values, or the cast throws. The
        /// result follows unsigned key order.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_RcDesignIsoFooting_K a1 = (S_RcDesignIsoFooting_K)a;
            uint iA = a1.GetKey();

            return iA.CompareTo(((S_RcDesignIsoFooting_K)b).GetKey());
        }
    }
}
