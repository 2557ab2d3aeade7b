/*
 * Stores one main-rebar shape as its segment lengths, outline type and diameter text, rounding
 * each length as it enters so shapes can be compared by exact equality. IsSame matches two shapes
 * by length sequence and diameter only; the other helpers total the lengths or count the positive
 * ones.
 */
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using System;

namespace NORBEVIA.Display
{
    public struct ColMainRebarShape
    {
        public T_Double_List LengthList;
        public OutlineType Type;
        public string RebarDia;

        /// <summary>
        /// Math.Round's default to-even rule applies, so 2.5 becomes 2 and 3.5 becomes 4, the same
        /// rounding the constructor uses.
        /// </summary>
        public void Add(double length)
        {
            LengthList.Add(Math.Round(length));
        }

        /// <summary>
        /// Fills a new list rather than keeping the caller's list.
        /// </summary>
        public ColMainRebarShape(OutlineType type, T_Double_List lengthList, string rebarDia)
        {
            Type = type;
            LengthList = new T_Double_List();
            foreach (var length in lengthList)
            {
                LengthList.Add(Math.Round(length));
            }

            RebarDia = rebarDia;
        }

        /// <summary>
        /// Type is not compared, so two shapes with different outline types but equal lengths and
        /// diameter count as the same.
        /// </summary>
        public bool IsSame(ColMainRebarShape data)
        {
            if (LengthList.Count != data.LengthList.Count)
                return false;

            for (int i = 0; i < LengthList.Count; i++)
            {
                if (LengthList[i] != data.LengthList[i])
                    return false;
            }

            if (RebarDia != data.RebarDia)
                return false;

            return true;
        }

        public double GetTotalLength()
        {
            double total = 0;
            foreach (double length in LengthList)
            {
                total += length;
            }
            return total;
        }

        /// <summary>
        /// The strict test leaves out zero and negative lengths alike.
        /// </summary>
        public int GetLengthCountExceptZero()
        {
            int count = 0;
            foreach (double length in LengthList)
            {
                if (0 < length)
                    count++;
            }
            return count;
        }
    }
}
