using System;

namespace DBMS.AppDB.DataClass.Rebar {
    /// <summary>
    /// Round column section rebar: main bars around the circle, sub bars and the hoop.
    /// </summary>
	public class ColSecRebarCircle : ColSecRebar {
		protected RebarStruc m_MainBar;
		protected RebarStruc m_SubBar;

		public ColSecRebarCircle(int iHoopType):base(iHoopType){
			this.m_MainBar = new RebarStruc();
			this.m_SubBar = new RebarStruc();
		}

		/// <summary>
		/// Only a HoopStruc6 or HoopStruc1 hoop is copied, and only when isIncludeHoop.
		/// </summary>
		public ColSecRebarCircle(ColSecRebarCircle colsecRebarCircle, bool isIncludeHoop){
			if(colsecRebarCircle == null)
				return;

			this.m_MainBar = new RebarStruc(colsecRebarCircle.m_MainBar);
			this.m_SubBar = new RebarStruc(colsecRebarCircle.m_SubBar);

			if(isIncludeHoop){
				if(colsecRebarCircle.HoopBar is HoopStruc6)
					this.HoopBar = new HoopStruc6(colsecRebarCircle.HoopBar as HoopStruc6);
				else if(colsecRebarCircle.HoopBar is HoopStruc1)
					this.HoopBar = new HoopStruc1(colsecRebarCircle.HoopBar as HoopStruc1);
			}
		}

		public RebarStruc MainBar{
			get{ return this.m_MainBar; }
			set{ this.m_MainBar = value; }
		}

		public RebarStruc SubBar{
			get{ return this.m_SubBar; }
			set{ this.m_SubBar = value; }
		}

		public override string ToString(){
			string str = "MainBar: {0}; SubBar: {1}; HoopBar: {2}";
			return string.Format(str, this.m_MainBar.ToString(), this.m_SubBar.ToString(), this.HoopBar.ToString());
		}

		/// <summary>
		/// The exact type is required; main bars, sub bars and hoop must all be equal.
		/// </summary>
		public override bool Equals(object o){
			if(o == null)
				return false;
			if(o.GetType() != typeof(ColSecRebarCircle))
				return false;

			ColSecRebarCircle temp = (ColSecRebarCircle)o;
			return this.m_MainBar.Equals(temp.m_MainBar)
				&& this.m_SubBar.Equals(temp.m_SubBar)
				&& this.HoopBar.Equals(temp.HoopBar);
		}

		public override int GetHashCode(){
			return (null == this.m_MainBar) ? 0 : this.m_MainBar.GetHashCode();
		}

		public override bool MoreThan(ColSecRebar rebar){
			return this.GetMainBarTotalArea() > rebar.GetMainBarTotalArea();
		}

		/// <summary>
		/// 0 when the main-bar diameter is not in the bar library.
		/// </summary>
		public override double GetMainBarTotalArea(){
			if(!ParaManager.Instance.Rebars.Contains(m_MainBar.Dia))
				return 0;
			return this.m_MainBar.Num * ParaManager.Instance.Rebars[this.m_MainBar.Dia].As;
		}

		public override bool ExistRebar(){
			return ParaManager.Instance.Rebars.Contains(m_MainBar.Dia);
		}

		public override void Read(System.IO.BinaryReader myBinaryReader){
			base.Read(myBinaryReader);
			this.m_MainBar.Read(myBinaryReader);
			this.m_SubBar.Read(myBinaryReader);
			this.HoopBar.Read(myBinaryReader);
		}

		public override void Write(System.IO.BinaryWriter myBinaryWriter){
			base.Write(myBinaryWriter);
			this.m_MainBar.Write(myBinaryWriter);
			this.m_SubBar.Write(myBinaryWriter);
			this.HoopBar.Write(myBinaryWriter);
		}
	}
}
