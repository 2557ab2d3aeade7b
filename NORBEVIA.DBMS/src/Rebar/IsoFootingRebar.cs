/*
 * Holds the reinforcement of an isolated footing: four StirrupStruc entries for the top and bottom
 * layers in the length and width directions, two RebarStruc skew bars, and a free-text string.
 * Every constructor goes through Initialize, so each bar field is non-null before use. Read and
 * Write move the fields through a binary stream in one fixed order (top width, top length, bottom
 * width, bottom length, top skew, bottom skew, then the string), and the two must stay in step.
 * MoreThan ranks two footings by bottom-layer steel area per metre, which it looks up in the
 * ParaManager rebar table.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
	/// <summary>
	/// 筏板配筋
	/// </summary>
	public class IsoFootingRebar 
	{
		/// <summary>
		/// Layer bars, each held as a StirrupStruc; for the bottom layers, Dia and Space feed the
		/// area methods below.
		/// </summary>
		protected StirrupStruc m_TopWidthRebar;
		protected StirrupStruc m_TopLengthRebar;
		protected StirrupStruc m_BotWidthRebar;
		protected StirrupStruc m_BotLengthRebar;
		/// <summary>
		/// Skew bars; Read fills these existing instances in place rather than replacing them.
		/// </summary>
		protected RebarStruc m_TopSkewRebar;
		protected RebarStruc m_BotSkewRebar;
		protected string m_strArrangeInfo;//筏板的方向配筋信息

		public IsoFootingRebar()
		{
			// Initialize creates only the bar fields that are null, so a new object gets a default
			// instance in each.
			Initialize();
		}
		/// <summary>
		/// The chained this() first creates default bar objects, which are then replaced by new
		/// instances built from secBar's fields, so the copy does not hold secBar's bar references.
		/// </summary>
		public IsoFootingRebar( IsoFootingRebar secBar)
			: this()
		{
			m_TopLengthRebar = new StirrupStruc(secBar.m_TopLengthRebar);
			m_TopWidthRebar = new StirrupStruc(secBar.m_TopWidthRebar);
			m_BotWidthRebar = new StirrupStruc(secBar.m_BotWidthRebar);
			m_BotLengthRebar = new StirrupStruc(secBar.m_BotLengthRebar);

			m_TopSkewRebar = new RebarStruc(secBar.m_TopSkewRebar);
			m_BotSkewRebar = new RebarStruc(secBar.m_BotSkewRebar);
			m_strArrangeInfo = secBar.m_strArrangeInfo;
		}
		/// <summary>
		/// Resets the text to empty but keeps any bar objects that already exist, so calling it on
		/// a populated instance leaves the bar values as they were.
		/// </summary>
		public void Initialize()
		{
			m_strArrangeInfo = string.Empty;
			if (m_TopLengthRebar == null)
				m_TopLengthRebar = new StirrupStruc();
			if (m_TopWidthRebar == null)
				m_TopWidthRebar = new StirrupStruc();
			if (m_BotWidthRebar == null)
				m_BotWidthRebar = new StirrupStruc();
			if (m_BotLengthRebar == null)
				m_BotLengthRebar = new StirrupStruc();
			if (m_TopSkewRebar == null)
				m_TopSkewRebar = new RebarStruc();
			if (m_BotSkewRebar == null)
				m_BotSkewRebar = new RebarStruc();
		}
		/// <summary>
		/// 筏板顶筋长度方向的配筋信息
		/// </summary>
		public StirrupStruc TopLengthRebar
		{
			get { return m_TopLengthRebar; }
			set
			{
				m_TopLengthRebar = value;
			}
		}

		/// <summary>
		/// 筏板顶筋宽度方向的配筋信息
		/// </summary>
		public StirrupStruc TopWidthRebar
		{
			get { return m_TopWidthRebar; }
			set
			{
				m_TopWidthRebar = value;
			}
		}
		/// <summary>
		/// 筏板底筋长度方向的配筋信息
		/// </summary>
		public StirrupStruc BotLengthRebar
		{
			get { return m_BotLengthRebar; }
			set
			{
				m_BotLengthRebar = value;
			}
		}

		/// <summary>
		/// 筏板底筋宽度方向的配筋信息
		/// </summary>
		public StirrupStruc BottomWidthRebar
		{
			get { return m_BotWidthRebar; }
			set
			{
				m_BotWidthRebar = value;
			}
		}

		//斜筋
		/// <summary>
		/// 筏板顶板角筋配筋信息
		/// </summary>
		public RebarStruc TopSkewRebar
		{
			get { return m_TopSkewRebar; }
			set
			{
				m_TopSkewRebar = value;
			}
		}

		/// <summary>
		/// 筏板底板角筋配筋信息
		/// </summary>
		public RebarStruc BotSkewRebar
		{
			get { return m_BotSkewRebar; }
			set
			{
				m_BotSkewRebar = value;
			}
		}

		/// <summary>
		/// 底板其它信息筋，主要是指面筋等信息
		/// </summary>
		public string ArrangeInfo
		{
			get { return m_strArrangeInfo; }
			set
			{
				m_strArrangeInfo = value;
			}
		}
		/// <summary>
		/// 重写配筋信息的ToString()函数,用于计算放在字符串序列中
		/// </summary>
		public override string ToString()
		{
			string strTemp;
			// Lists the bottom bars before the top bars, which differs from the field order used
			// by Read and Write.
			strTemp = string.Format("BottomWidthRebar: {0}, BottomLengthRebar: {1}, TopWidthRebar: {2}, TopLengthRebar: {3}, TopSkewRebar: {4}, BotSkewRebar: {5}"
											+ "ArrangeInfo: {6}",
									m_BotWidthRebar.ToString(), m_BotLengthRebar.ToString(),
									m_TopWidthRebar.ToString(), m_TopLengthRebar.ToString(),
									m_TopSkewRebar.ToString(), m_BotSkewRebar.ToString(),
									m_strArrangeInfo);
			return strTemp;
		}

		/// <summary>
		/// Compares only the six bar fields; ArrangeInfo plays no part. If all twelve fields on
		/// both sides are null, the result is true. If only this side's six fields are all null,
		/// the result is false.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o == null)
				return false;
			// The match is on the exact runtime type name, so an instance of a derived class never
			// compares equal.
			if (o.GetType() != Type.GetType("DBMS.AppDB.DataClass.Rebar.IsoFootingRebar"))
				return false;
			IsoFootingRebar secBar = (IsoFootingRebar)o;
			if (m_TopWidthRebar == null && secBar.m_TopWidthRebar == null && m_TopLengthRebar == null && secBar.m_TopLengthRebar == null
					&& m_BotWidthRebar == null && secBar.m_BotWidthRebar == null && m_BotLengthRebar == null && secBar.m_BotLengthRebar == null
					&& m_BotSkewRebar == null && secBar.m_BotSkewRebar == null && m_TopSkewRebar == null && secBar.m_TopSkewRebar == null)
				return true;
			if (m_TopWidthRebar == null && m_TopLengthRebar == null && m_BotWidthRebar == null && m_BotLengthRebar == null
				&& m_BotSkewRebar == null && m_TopSkewRebar == null)
				return false;
			// Field-by-field comparison that returns false at the first mismatch.
			if (!m_TopWidthRebar.Equals(secBar.m_TopWidthRebar))
				return false;
			if (!m_TopLengthRebar.Equals(secBar.m_TopLengthRebar))
				return false;
			if (!m_BotWidthRebar.Equals(secBar.m_BotWidthRebar))
				return false;
			if (!m_BotLengthRebar.Equals(secBar.m_BotLengthRebar))
				return false;
			if (!m_BotSkewRebar.Equals(secBar.m_BotSkewRebar))
				return false;
			if (!m_TopSkewRebar.Equals(secBar.m_TopSkewRebar))
				return false;
			return true;
		}
		/// <summary>
		/// Builds a text key from the four StirrupStruc values and the skew hash codes (0 when a
		/// skew field is null), then hashes that string.
		/// </summary>
		public override int GetHashCode()
		{
			return string.Format("{0}|{1}|{2}|{3}|{4}|{5}",
									m_BotWidthRebar, m_BotLengthRebar,
									m_TopWidthRebar, m_TopLengthRebar,
									m_TopSkewRebar == null ? 0 : m_TopSkewRebar.GetHashCode(),
									m_BotSkewRebar == null ? 0 : m_BotSkewRebar.GetHashCode()).GetHashCode();
		}
		/// <summary>
		/// 判断长度方向和宽度方向的配筋较大，返回true，否则返回false
		/// </summary>
		public bool MoreThan( IsoFootingRebar rebar)
		{
			// Only the bottom layers count. The comparison is strict, so equal totals return
			// false.
			double area = this.GetBotWidthBarTotalArea() + this.GetBotLengthBarTotalArea();
			double otherArea = rebar.GetBotWidthBarTotalArea() + rebar.GetBotLengthBarTotalArea();
			return (area > otherArea);
		}

		/// <summary>
		/// GetBotWidthBarTotalArea(),取得所有筏板宽度方向筋的面积
		/// </summary>
		public double GetBotWidthBarTotalArea()
		{
			double total_area = 0;
			// A diameter that is missing from the rebar table contributes an area of 0.
			if (!ParaManager.Instance.Rebars.Contains(m_BotWidthRebar.Dia))
				return 0;
			// Area per metre is the single-bar area for this diameter times 1000 / Space. For
			// example, As 113.1 at Space 200 gives 113.1 × 5 = 565.5.
			total_area = ParaManager.Instance.Rebars[m_BotWidthRebar.Dia].As * (1000 / m_BotWidthRebar.Space);
			return total_area;
		}
		/// <summary>
		/// GetBotLengthBarTotalArea(),取得所有筏板长度方向筋的面积
		/// </summary>
		public double GetBotLengthBarTotalArea()
		{
			double total_area = 0;
			if (!ParaManager.Instance.Rebars.Contains(m_BotLengthRebar.Dia))
				return 0;
			// Same per-metre rule as the width direction, applied to the bottom length bars.
			total_area = ParaManager.Instance.Rebars[m_BotLengthRebar.Dia].As * (1000 / m_BotLengthRebar.Space);
			return total_area;
		}


		public static IsoFootingRebar Read( BinaryReader myBinaryReader)
		{
			// The constructor's Initialize supplies the skew objects that the instance Read calls
			// below fill. The stirrup fields are replaced by the objects that StirrupStruc.Read
			// returns.
			IsoFootingRebar rebar = new IsoFootingRebar();
			rebar.m_TopWidthRebar = StirrupStruc.Read(myBinaryReader);
			rebar.m_TopLengthRebar = StirrupStruc.Read(myBinaryReader);
			rebar.m_BotWidthRebar = StirrupStruc.Read(myBinaryReader);
			rebar.m_BotLengthRebar = StirrupStruc.Read(myBinaryReader);
			rebar.m_TopSkewRebar.Read(myBinaryReader);
			rebar.m_BotSkewRebar.Read(myBinaryReader);
			rebar.m_strArrangeInfo = myBinaryReader.ReadString();
			return rebar;
		}
		/// <summary>
		/// Must write in the same order that Read consumes.
		/// </summary>
		public void Write( BinaryWriter myBinaryWriter)
		{
			TopWidthRebar.Write(myBinaryWriter);
			TopLengthRebar.Write(myBinaryWriter);
			BottomWidthRebar.Write(myBinaryWriter);
			BotLengthRebar.Write(myBinaryWriter);
			TopSkewRebar.Write(myBinaryWriter);
			BotSkewRebar.Write(myBinaryWriter);

			myBinaryWriter.Write(m_strArrangeInfo);
		}
	}
}
