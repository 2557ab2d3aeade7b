/*
 * Holds one row of a steel material bill: a material string, a total length, inner and outer paint
 * areas, a weight and a remark. Each value sits behind a plain get/set property with no checks or
 * unit conversion.
 */
namespace DBMS.AppDB.DataClass.BOM
{   
	public class SteelMatlBOM
	{
		/// <summary>
		/// Only the two strings are set to empty here, so they are never null on a new object; the
		/// four doubles keep their default of 0.
		/// </summary>
		public SteelMatlBOM()
		{
			material = string.Empty;
			remark = string.Empty;
		}

		private string material;
		public string Material
		{
			get
			{
				return material;
			}
			set
			{
				material = value;
			}
		}

		private double totalLength;
		public double TotalLength
		{
			get
			{
				return totalLength;
			}
			set
			{
				totalLength = value;
			}
		}

		private double paintAreaInner;
		public double PaintAreaInner
		{
			get
			{
				return paintAreaInner;
			}
			set
			{
				paintAreaInner = value;
			}
		}

		private double paintAreaOuter;
		public double PaintAreaOuter
		{
			get
			{
				return paintAreaOuter;
			}
			set
			{
				paintAreaOuter = value;
			}
		}

		private double weight;
		public double Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		private string remark;
		public string Remark
		{
			get
			{
				return remark;
			}
			set
			{
				remark = value;
			}
		}
	}
}
