using System;
using System.IO;
using NORBEVIA;

namespace DBMS.AppDB.DataClass.Model
{
	public class Pont
	{	
		/// <summary> X </summary>
		private double x;
        /// <summary> Y </summary>
        private double y;
		private T_PONT_UNIT unit;
			

		#region Constructor
		/// <summary>
		/// The unit flags start at 1 for both axes.
		/// </summary>
		public Pont()
		{
            Initialize();
		}//end of Constructor

		public Pont(double x, double y)
		{
            this.Initialize();
			this.x = x;
			this.y = y;
		}//end of Constructor

		/// <summary>
		/// Initialize is not needed here because every field, including both unit flags, is set
		/// from the arguments.
		/// </summary>
		public Pont(double x, double y, T_PONT_UNIT unit)
		{
			this.x		 = x;
			this.y		 = y;
			this.unit.x	 = unit.x;
			this.unit.y	 = unit.y;
		}//end of Constructor

		#endregion

        #region Method
        /// <summary>
		/// ?΄λμ ?°μ΄?°κ΅¬μ‘° ?΄κΈ°ν?¨μ
		/// </summary>
		public void Initialize()
		{
			x = y = 0.0;
			this.unit.x = 1;
            this.unit.y = 1;
		}//end of Initialize
        #endregion

        #region Property
        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

		public T_PONT_UNIT Unit
		{
			get { return unit; }
			set { this.unit = value; }
		}
        #endregion

        #region Read, Write ?¨μ(Function)
        /// <summary>
        /// Reads 16 bytes, X then Y. Unit flags are not stored, so they come back as 1 and 1.
        /// </summary>
        public static Pont Read(BinaryReader myBinaryReader) 
        {
            Pont _tpont = new Pont();        
            _tpont.x = myBinaryReader.ReadDouble();
            _tpont.y = myBinaryReader.ReadDouble(); 
            return _tpont;
        }

        public void Write(BinaryWriter myBinaryWriter) 
        {
            myBinaryWriter.Write(this.x);
            myBinaryWriter.Write(this.y);   
        }
        #endregion


		/// <summary>
		/// μ’νλ³?¨μ
		/// </summary>
		public struct T_PONT_UNIT
		{
			///X
			public Int32 x;
			///Y
			public Int32 y;			
		}//end of T_PONT_UNIT
	}// end of class Pont
}

//end of file Pont.cs
