using System;
using System.Collections.Generic;
using System.Collections;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    /// <summary>
    /// The class stores key for BeamEndRls Database
    /// </summary>
    public struct S_BeamEndRls_K : StructKeyBase, IComparer
    {
        /// <summary>
        /// The value is unsigned, so keys order from 0 upward with no negative values.
        /// </summary>
        private UInt32 key;
        /// <summary>
        /// The data of the key
        /// </summary>
        public UInt32 Value
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public S_BeamEndRls_K(UInt32 val)
        {
            key = val;
        }
        public UInt32 GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments must be boxed S_BeamEndRls_K values, or unboxing throws. The result is
        /// negative, zero or positive as a's value is less than, equal to or greater than b's.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_BeamEndRls_K strA = (S_BeamEndRls_K)a;
            UInt32 strAKey = strA.GetKey();

            int strCompare = strAKey.CompareTo(((S_BeamEndRls_K)b).GetKey());

            return strCompare;
        }
    }
    /// <summary>
    /// The class stores data for BeamEndRls Database
    /// </summary>
    public struct S_BeamEndRls_D
    {
        /// <summary>
        /// In a default instance, the strings are null and all numbers are zero.
        /// </summary>
        private int nType;
        private string flagI;
        private double fxI;
        private double fyI;
        private double fzI;
        private double mxI;
        private double myI;
        private double mzI;

        private string flagJ;
        private double fxJ;
        private double fyJ;
        private double fzJ;
        private double mxJ;
        private double myJ;
        private double mzJ;

        public int Type
        {
            get { return nType; }
            set { nType = value; }
        }
        public string FlagI
        {
            get { return flagI; }
            set { flagI = value; }
        }
        public double FxI
        {
            get { return fxI; }
            set { fxI = value; }
        }
        public double FyI
        {
            get { return fyI; }
            set { fyI = value; }
        }
        public double FzI
        {
            get { return fzI; }
            set { fzI = value; }
        }
        public double MxI
        {
            get { return mxI; }
            set { mxI = value; }
        }
        public double MyI
        {
            get { return myI; }
            set { myI = value; }
        }
        public double MzI
        {
            get { return mzI; }
            set { mzI = value; }
        }

        public string FlagJ
        {
            get { return flagJ; }
            set { flagJ = value; }
        }
        public double FxJ
        {
            get { return fxJ; }
            set { fxJ = value; }
        }
        public double FyJ
        {
            get { return fyJ; }
            set { fyJ = value; }
        }
        public double FzJ
        {
            get { return fzJ; }
            set { fzJ = value; }
        }
        public double MxJ
        {
            get { return mxJ; }
            set { mxJ = value; }
        }
        public double MyJ
        {
            get { return myJ; }
            set { myJ = value; }
        }
        public double MzJ
        {
            get { return mzJ; }
            set { mzJ = value; }
        }
    }
}
