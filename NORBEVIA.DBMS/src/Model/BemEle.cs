/*
 * Defines BemEle, an HzEntity subtype that adds one integer, BemSpanKey, to the inherited node,
 * section and axis data. DEF_BEMELE holds the hash size for its pool. Every constructor and
 * Initialize set the kind to EntityKindEnum.GX, except the copy constructor, which takes the kind
 * from the source. GetLength looks up both end nodes through DBManager.Instance. Read and Write
 * extend the base binary layout by placing BemSpanKey after the base fields.
 */
using System;


using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DEF_BEMELE
	{
		/// <summary>
		/// Number of hash buckets for the BemEle pool. ClassBemEleInfo.GetDataPoolSize and
		/// DataPoolBemEle.Initialize both read it.
		/// </summary>
		public const int D_HASH_SIZE_BEMELE = 20000; // Boundary Member Element Hash Table Size

		/// <summary>
		/// The private constructor keeps this constant holder from being instantiated.
		/// </summary>
		private DEF_BEMELE()
		{
		}
	}
		
	/// <summary>
	/// 보요소 Model Class
	/// </summary>
	public class BemEle : HzEntity
	{
		protected int m_iBemSpanKey;
		public int BemSpanKey
		{
			get {return m_iBemSpanKey;}
			set {m_iBemSpanKey = value;}
		}

		#region Constructor & Destructor

		public BemEle() 
		{
			this.m_iKind = EntityKindEnum.GX;
		}

		public BemEle(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID) : base(iNodeIDL, iNodeIDR, iSecID, iAxisID)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

		public BemEle(int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID) : 
			base(iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

		public BemEle(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc) : 
			base(iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

        public BemEle(int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc) :
			base(iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

		public BemEle(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv) :
			base(iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

        public BemEle(int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv) :
			base(iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv)
		{
			this.m_iKind = EntityKindEnum.GX;
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="bem"></param>
		public BemEle(BemEle bem) : 
			base(bem.m_iNodeIDL, bem.m_iNodeIDR, bem.m_iSecID, bem.m_iAxisID)
		{
			// The base call takes the node, section and axis IDs. The other fields are copied
			// here, including the source's kind rather than GX.
			this.m_iNum = bem.m_iNum;
			this.m_iKind = bem.m_iKind;
			this.m_iMatID = bem.m_iMatID;
			this.m_iSecID = bem.m_iSecID;

			this.m_strName = bem.m_strName;

			this.m_iAxisID = bem.m_iAxisID;
			this.m_dEc = bem.m_dEc;
			this.m_dElvL = bem.m_dElvL;
			this.m_dElvR = bem.m_dElvR;
			this.m_bBoundaryLU = bem.m_bBoundaryLU;
			this.m_bBoundaryRD = bem.m_bBoundaryRD;

			this.m_iBemSpanKey = bem.m_iBemSpanKey;

			this.m_dNodeLZ = bem.m_dNodeLZ;
			this.m_dNodeRZ = bem.m_dNodeRZ;
		}

		#endregion Constructor & Destructor

        /// <summary>
        /// Data 초기화
        /// </summary>
		public override void Initialize()
		{
			base.Initialize();

			this.m_iKind = EntityKindEnum.GX;
			// Clears the span key after the base reset, so a reused object keeps no key from an
			// earlier use.
			this.m_iBemSpanKey = 0;
		}

		/// <summary>
		/// 문자열로 바뀌어 리턴한다
		/// </summary>
		/// <returns>Bem 요소의 ID, Kind, Span ID를 문자열로 표시한다</returns>
		public override string ToString()
		{
			return string.Format("{0}, Kind = {1}, BemSpanKey = {2}", 
				base.ToString(), this.m_iKind, this.m_iBemSpanKey);
		}
		
		/// <summary>
		/// 보요소 길이를 구한다.
		/// </summary>
		/// <returns></returns>
		public double GetLength()
		{
			Node nodeL = null;
			Node nodeR = null;

			// 보요소 시/종점 노드 구하기
			DBManager.Instance.GetNode(m_iNodeIDL, ref nodeL);
			DBManager.Instance.GetNode(m_iNodeIDR, ref nodeR);
			// Only X and Y enter the distance, so any Z difference is ignored. For nodes at (0,0)
			// and (3,4) the result is sqrt(9+16) = 5.
			return Math.Sqrt((nodeR.X-nodeL.X)*(nodeR.X-nodeL.X) + (nodeR.Y-nodeL.Y)*(nodeR.Y-nodeL.Y));
		}
		
		/// <summary>
		/// DB로 부터 Data를 읽어온다
		/// </summary>
		/// <param name="myBinaryReader">Data를 읽어올 파일</param>
		public override void Read( System.IO.BinaryReader myBinaryReader )
		{
			base.Read (myBinaryReader);
			// The span key follows all base fields, in the same order Write uses. Changing either
			// side alone misaligns every field after it in stored data.
			m_iBemSpanKey = myBinaryReader.ReadInt32();
		}

		/// <summary>
		/// DB로 부터 Data를 기록한다.
		/// </summary>
		/// <param name="myBinaryWriter">Data를 저장할 파일</param>
		public override void Write( System.IO.BinaryWriter myBinaryWriter )
		{
			base.Write (myBinaryWriter);
			myBinaryWriter.Write(m_iBemSpanKey);
		}
	}

}
