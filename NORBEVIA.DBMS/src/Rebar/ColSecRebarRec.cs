/*
 * Holds the reinforcement layout of a rectangular column section: a corner-bar record, middle-bar
 * records for the B and H faces, a sub-bar record, and the hoop kept by the base class. The
 * constructors create or deep-copy these records. Equals treats B and H as interchangeable, while
 * Equals_Square lines up the faces by each section's beta angle. The area and existence checks
 * look each diameter up in the shared rebar library held by ParaManager.Instance. Read and Write
 * stream the records in one fixed order, so the two methods must change together.
 */
using System;

namespace DBMS.AppDB.DataClass.Rebar {
    /// <summary>
    /// 矩形柱断面钢筋数据类
    /// </summary>
	public class ColSecRebarRec : ColSecRebar {
		//角部主筋信息
		protected RebarStruc m_CornerBar;
		//B1面中间钢筋信息
		protected RebarStruc m_MiddleBar_B;
		//H2面中间钢筋信息
		protected RebarStruc m_MiddleBar_H;
		//中分筋
		protected RebarStruc m_SubBar;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="iHoopType">设置箍筋类类型</param>
		public ColSecRebarRec(int iHoopType):base(iHoopType){
			//初始化成员属性
			this.m_CornerBar = new RebarStruc();
			this.m_MiddleBar_B = new RebarStruc();
			this.m_MiddleBar_H = new RebarStruc();
			this.m_SubBar = new RebarStruc();
		}

		/// <summary>
		/// 复制构造函数
		/// </summary>
		public ColSecRebarRec(ColSecRebarRec colsecRebarRec, bool isIncludeHoop){
			//入口检查
			if(colsecRebarRec == null)
				return;

			//复制角部主筋信息
			this.m_CornerBar = new RebarStruc(colsecRebarRec.m_CornerBar);
			//复制B1面中间钢筋信息
			this.m_MiddleBar_B = new RebarStruc(colsecRebarRec.m_MiddleBar_B);
			//复制H2面中间钢筋信息
			this.m_MiddleBar_H = new RebarStruc(colsecRebarRec.m_MiddleBar_H);
			//复制中分筋
			this.m_SubBar = new RebarStruc(colsecRebarRec.m_SubBar);

			// When the source is null the constructor returns early, so every bar field stays null
			// until Initialize is called. Only HoopStruc1 and HoopStruc6 hoops are copied here. A
			// hoop of any other type, or a call with isIncludeHoop false, leaves HoopBar unset by
			// this constructor.
			if(isIncludeHoop){
				//复制箍筋信息
				if(colsecRebarRec.HoopBar is HoopStruc1)
					this.HoopBar = new HoopStruc1(colsecRebarRec.HoopBar as HoopStruc1);
				else if(colsecRebarRec.HoopBar is HoopStruc6)
					this.HoopBar = new HoopStruc6(colsecRebarRec.HoopBar as HoopStruc6);
			}
		}

		/// <summary>
		/// A single-argument copy always includes the hoop.
		/// </summary>
		public ColSecRebarRec(ColSecRebarRec colsecRebarRec):this(colsecRebarRec,true){
		}

		/// <summary>
		/// 取得角部主筋信息
		/// </summary>
		public RebarStruc CornerBar{
			// The getter and setter hand out the stored reference itself, so a change made through
			// the returned object changes this section too.
			get{ return this.m_CornerBar; }
			set{ this.m_CornerBar = value; }
		}
		/// <summary>
		/// 取得B1面中间钢筋信息
		/// </summary>
		public RebarStruc MiddleBar_B{
			get{ return this.m_MiddleBar_B; }
			set{ this.m_MiddleBar_B = value; }
		}
		/// <summary>
		/// 取得H2面中间钢筋信息
		/// </summary>
		public RebarStruc MiddleBar_H{
			get{ return this.m_MiddleBar_H; }
			set{ this.m_MiddleBar_H = value; }
		}
		/// <summary>
		/// 取得中分筋
		/// </summary>
		public RebarStruc SubBar{
			get{ return this.m_SubBar; }
			set{ this.m_SubBar = value; }
		}

		//-------------------------------------------------------------------------------------
		//虚函数overrider
		//-------------------------------------------------------------------------------------
		/// <summary>
		/// 初始化Rebar
		/// </summary>
		public void Initialize(){
			// Replaces only the records that are null and leaves existing ones untouched. An
			// instance built from a null source needs this call before other members read the
			// fields.
			if(m_CornerBar == null)
				m_CornerBar = new RebarStruc();

			if(m_MiddleBar_B == null)
				m_MiddleBar_B = new RebarStruc();

			if(m_MiddleBar_H == null)
				m_MiddleBar_H = new RebarStruc();

			if(m_SubBar == null)
				m_SubBar = new RebarStruc();
		}

		/// <summary>
		/// 钢筋细目合理性检查（矩形断面）
		/// </summary>
		public override bool CheckProperStirrup(){
			// A corner bar sits at the end of both faces, so half the corner count is added to
			// each face. For example, 4 corner bars and 3 B-face middle bars give 4/2 + 3 = 5 bars
			// on the B face.
			int iDowelBar_B = this.m_CornerBar.Num / 2 + this.m_MiddleBar_B.Num;
			int iDowelBar_H = this.m_CornerBar.Num / 2 + this.m_MiddleBar_H.Num;
			HoopStruc1 Hoop = this.HoopBar as HoopStruc1;
			// Only a HoopStruc1 hoop is checked. Any other hoop type, or a null hoop, passes.
			if(Hoop == null)
				return true;
			// The mid-span leg count and both end leg counts must each be no more than the bars on
			// that face. With the 5 bars above, a B leg count of 6 at any position fails the
			// check.
			bool bFlagBLeg = (Hoop.Legs_B <= iDowelBar_B && Hoop.Legs_B_EndI <= iDowelBar_B && Hoop.Legs_B_EndJ <= iDowelBar_B);
			bool bFlagHLeg = (Hoop.Legs_H <= iDowelBar_H && Hoop.Legs_H_EndI <= iDowelBar_H && Hoop.Legs_H_EndJ <= iDowelBar_H);
			return (bFlagBLeg && bFlagHLeg);
		}

		/// <summary>
		/// 转换成字符串信息
		/// </summary>
		public override string ToString(){
			string str = "CornerBar: {0}; MiddleBar_B: {1}; MiddleBar_H: {2}; SubBar: {3}; HoopBar: {4}";
			return string.Format(str, this.m_CornerBar.ToString(), this.m_MiddleBar_B.ToString(), this.m_MiddleBar_H.ToString(), this.m_SubBar.ToString(), this.HoopBar.ToString());
		}

		/// <summary>
		/// 重置Equals
		/// </summary>
		public override bool Equals(object o){
			if(o == null)
				return false;
			// The check matches the exact runtime type only, so an object of a derived type is
			// never equal.
			if(o.GetType() != System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarRec"))
				return false;

			ColSecRebarRec temp = (ColSecRebarRec)o;
			if(this.m_CornerBar == null && temp.m_CornerBar == null
				&& this.m_MiddleBar_B == null && temp.m_MiddleBar_B == null
				&& this.m_MiddleBar_H == null && temp.m_MiddleBar_H == null
				&& this.m_SubBar == null && temp.m_SubBar == null
				&& this.HoopBar == null && temp.HoopBar == null)
				return true;
			if(this.m_CornerBar == null && this.m_MiddleBar_B == null 
				&& this.m_MiddleBar_H == null && this.HoopBar == null)
				return true;

			if(!this.m_CornerBar.Equals(temp.m_CornerBar))
				return false;
			bool isEqual = false;
			// A match is accepted with the faces aligned or with the B and H middle bars crossed.
			// The hoop must match in both cases. This lets a section rotated by 90 degrees compare
			// equal.
			if(m_MiddleBar_B.Equals(temp.m_MiddleBar_B) 
				&& m_MiddleBar_H.Equals(temp.m_MiddleBar_H) 
				&& this.HoopBar.Equals(temp.HoopBar))
				isEqual = true;
			else if(	m_MiddleBar_B.Equals(temp.m_MiddleBar_H) 
				&& m_MiddleBar_H.Equals(temp.m_MiddleBar_B) 
				&& this.HoopBar.Equals(temp.HoopBar))
				isEqual = true;

			// The sub bars must match as well, whichever face pairing matched.
			if(!this.m_SubBar.Equals(temp.m_SubBar))
				isEqual = false;

			return isEqual;
		}

		public override bool Equals_Square(object o, double thisBetaAngle, double compBetaAngle){
			if(o == null)
				return false;
			if(o.GetType() != System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarRec"))
				return false;

			ColSecRebarRec temp = (ColSecRebarRec)o;
			double dLittleAngle = 45.0;
			double dBigAngle = 135.0 ;
			// Negative angles are moved into the range 0 to 180. For example, -30 becomes 150,
			// which is at least 135, so B stays on the X axis. An angle of 90 lies between 45 and
			// 135, so that section's B and H records are swapped before comparing.
			if(thisBetaAngle < 0)
				thisBetaAngle = 180.0 + thisBetaAngle ;
			if(compBetaAngle < 0)
				compBetaAngle = 180.0 + compBetaAngle;

			RebarStruc thisRebarStruc_B = null ;
			RebarStruc thisRebarStruc_H = null;
			if(thisBetaAngle <= dLittleAngle || thisBetaAngle >= dBigAngle){ //B方向平行于X轴
				thisRebarStruc_B = m_MiddleBar_B ;
				thisRebarStruc_H = m_MiddleBar_H ;
			}
			else {
				thisRebarStruc_B = m_MiddleBar_H ;
				thisRebarStruc_H = m_MiddleBar_B ;
			}

			RebarStruc tempRebarStruc_B = null ;
			RebarStruc tempRebarStruc_H = null ;
			if(compBetaAngle <= dLittleAngle || compBetaAngle >= dBigAngle){ //B方向平行于X轴
				tempRebarStruc_B = temp.m_MiddleBar_B ;
				tempRebarStruc_H = temp.m_MiddleBar_H ;
			}
			else{
				tempRebarStruc_B = temp.m_MiddleBar_H ;
				tempRebarStruc_H = temp.m_MiddleBar_B ;
			}

			if(this.m_CornerBar == null && temp.m_CornerBar == null
				&& this.m_MiddleBar_B == null && temp.m_MiddleBar_B == null
				&& this.m_MiddleBar_H == null && temp.m_MiddleBar_H == null
				&& this.m_SubBar == null && temp.m_SubBar == null
				&& this.HoopBar == null && temp.HoopBar == null)
				return true;
			if(this.m_CornerBar == null && this.m_MiddleBar_B == null 
				&& this.m_MiddleBar_H == null && this.HoopBar == null)
				return true;

			if(!this.m_CornerBar.Equals(temp.m_CornerBar))
				return false;
			bool isEqual = false;
			// The faces are already aligned by angle, so no crossed pairing is tried here. The
			// hoop does its own angle-aware comparison.
			if(thisRebarStruc_B.Equals(tempRebarStruc_B) 
				&& thisRebarStruc_H.Equals(tempRebarStruc_H) 
				&& this.HoopBar.Equals_Square(temp.HoopBar, thisBetaAngle, compBetaAngle) )
				isEqual = true;

			if(!this.m_SubBar.Equals(temp.m_SubBar))
				isEqual = false;

			return isEqual;
		}

		/// <summary>
		/// 交换B方向和H方向
		/// </summary>
		public override void ChangeBH(){
			// The middle bars are swapped only when both exist. The hoop is swapped separately
			// whenever it is present.
			if(m_MiddleBar_B != null && m_MiddleBar_H != null){
				RebarStruc rsa = m_MiddleBar_B;
				m_MiddleBar_B = m_MiddleBar_H;
				m_MiddleBar_H = rsa;
			}
			if (HoopBar != null)
				HoopBar.ChageBH();			
		}

		/// <summary>
		/// 重置GetHashCode函数
		/// </summary>
		public override int GetHashCode(){
			// Equals also matches B and H middle bars exchanged, so only the corner bars are hashed.
			return (null == this.m_CornerBar) ? 0 : this.m_CornerBar.GetHashCode();
		}

		/// <summary>
		/// 大于操作符（配筋面积大于）
		/// </summary>
		public override bool MoreThan(ColSecRebar rebar){
			// Sections are compared only by main-bar area. The sub bar and the hoop play no part.
			double dRebarArea1 = this.GetMainBarTotalArea();
			double dRebarArea2 = rebar.GetMainBarTotalArea();
			return dRebarArea1 > dRebarArea2;
		}

		/// <summary>
		/// 取得钢筋总截面积
		/// </summary>
		public override double GetMainBarTotalArea(){
			//判读钢筋是否在钢筋库中，不存在就返回0
			double area = 0;
			// If any of the three main-bar diameters is missing from the library, the area is 0
			// rather than a partial sum. The sub-bar diameter is not checked.
			if(!ParaManager.Instance.Rebars.Contains(m_CornerBar.Dia))
				return 0;
			if(!ParaManager.Instance.Rebars.Contains(m_MiddleBar_B.Dia))
				return 0;
			if(!ParaManager.Instance.Rebars.Contains(m_MiddleBar_H.Dia))
				return 0;

			//1) 计算角部主筋面积
			area += this.m_CornerBar.Num * ParaManager.Instance.Rebars[this.m_CornerBar.Dia].As;
			//2) 考虑中间主筋，两侧各有一排，因此面积需要乘以2
			area += this.m_MiddleBar_B.Num * ParaManager.Instance.Rebars[this.m_MiddleBar_B.Dia].As * 2;
			// Middle bars are counted twice, once for each opposite face. For example, 4 corner
			// bars, 2 B-face middle bars and 1 H-face middle bar give 4 corner areas, plus 4
			// B-face bar areas, plus 2 H-face bar areas.
			area += this.m_MiddleBar_H.Num * ParaManager.Instance.Rebars[this.m_MiddleBar_H.Dia].As * 2;

			return area;
		}

		/// <summary>
		/// 判断钢筋是否中在钢筋库中
		/// </summary>
		public override bool ExistRebar(){
			// Uses the same three-diameter test as GetMainBarTotalArea. A true result here means
			// that method returns a real sum.
			return ParaManager.Instance.Rebars.Contains(m_CornerBar.Dia) &&
				ParaManager.Instance.Rebars.Contains(m_MiddleBar_B.Dia) &&
				ParaManager.Instance.Rebars.Contains(m_MiddleBar_H.Dia);
		}

		/// <summary>
		/// 读取钢筋信息
		/// </summary>
		public override void Read(System.IO.BinaryReader myBinaryReader){
			base.Read(myBinaryReader);
			this.m_CornerBar.Read(myBinaryReader);
			this.m_MiddleBar_B.Read(myBinaryReader);
			this.m_MiddleBar_H.Read(myBinaryReader);
			// Files with a lower FileVersion carry no sub-bar record. For those files the sub bar
			// is replaced with an empty record, so the stream stays aligned for the hoop read that
			// follows.
			if(File.MGDFile.INST.FileHeader.FileVersion >= 2005100500)
				this.m_SubBar.Read(myBinaryReader);
			else
				this.m_SubBar = new RebarStruc();
			// HoopBar must already exist. This method fills it in place and does not choose its
			// type.
			this.HoopBar.Read(myBinaryReader);
		}

		/// <summary>
		/// 存储二进制钢筋信息
		/// </summary>
		public override void Write(System.IO.BinaryWriter myBinaryWriter){
			base.Write(myBinaryWriter);
			this.m_CornerBar.Write(myBinaryWriter);
			this.m_MiddleBar_B.Write(myBinaryWriter);
			this.m_MiddleBar_H.Write(myBinaryWriter);
			// The sub bar is always written, so saved files use the newer layout that Read expects
			// for current versions.
			this.m_SubBar.Write(myBinaryWriter);
			this.HoopBar.Write(myBinaryWriter);
		}
	}
}
