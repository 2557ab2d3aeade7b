/*
 * List of doubles with a tolerance search, a minimum and maximum, a text form and count-prefixed
 * binary storage.
 */
using NORBEVIA.MathLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Double_List : List<double>
	{
		public int IndexOfValues(double val)
		{
			int i = 0;
			double d;
			foreach (double key in this.ToArray())
			{
				d = key;
				// Stops at the first element GMU2D.IsZero treats as equal to val at tolerance
				// 0.01.
				if (GMU2D.IsZero(val - d, 0.01))
				{
					break;
				}
				i++;
			}

			// No match leaves i equal to Count, which becomes -1.
			if (i == Count) i = -1;
			return i;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			IEnumerator<double> iL = GetEnumerator();
			while (iL.MoveNext())
			{
				sb.Append(string.Format(" {0},", iL.Current));
			}
			// Drops the final comma, so a list of 1 and 2.5 prints " 1, 2.5" and an empty list
			// prints nothing.
			if (sb.Length > 1) sb = sb.Remove(sb.Length - 1, 1);

			return sb.ToString();
		}

		public static T_Double_List Read(BinaryReader myBinaryReader)
		{
			int nCount = myBinaryReader.ReadInt32();

			double d = 0;
			T_Double_List mac = new T_Double_List();

			for (int i = 0; i < nCount; i++)
			{
				d = myBinaryReader.ReadDouble();
				mac.Add(d);
			}
			return mac;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// Count first, then each value, the layout Read expects.
			myBinaryWriter.Write(Count);
			IEnumerator<double> iL = GetEnumerator();

			while (iL.MoveNext())
			{
				myBinaryWriter.Write(iL.Current);
			}
		}

		public double GetMax()
		{
			// An empty list returns -1e+11 here and 1e+11 from GetMin, as sentinels.
			double v = Count > 0 ? this[0] : -1e+11;
			double d;
			foreach (double val in this.ToArray())
			{
				d = val;
				v = Math.Max(d, v);
			}

			return v;
		}

		public double GetMin()
		{
			double v = Count > 0 ? this[0] : 1e+11;
			double d;
			foreach (double val in this.ToArray())
			{
				d = val;
				v = Math.Min(d, v);
			}

			return v;
		}

	}
}
