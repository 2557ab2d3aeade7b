/*
 * Defines BemSpan, an HzEntity subtype that groups child BemEle records by holding their keys in a
 * T_Key_List, with a Haunch flag and a secondary-seismic flag. DEF_BEMSPAN holds the hash size for
 * its pool. GetLength resolves each child key through DBManager.Instance and adds up the child
 * lengths. Read and Write append these fields after the base fields. Read takes the seismic flag
 * only from files at or above a header version threshold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DEF_BEMSPAN
	{
		/// <summary>
		/// Number of hash buckets for the BemSpan pool, read by ClassBemSpanInfo and
		/// DataPoolBemSpan.
		/// </summary>
		public const int D_HASH_SIZE_BEMSPAN = 10000; // Boundary Member Span Hash Table Size

		private DEF_BEMSPAN()
		{
		}
	}

	/// <summary>
	/// 보요소 Span 정보 Model Class
	/// </summary>
	public class BemSpan : HzEntity
	{
		protected bool m_bHaunch;
        protected T_Key_List m_listBeamEleIDs; // 보요소의 자식 요소 Key List

		#region 내진에서 추가된 변수

		protected bool _secondarySeismicEle;

		#endregion
		
		public BemSpan() 
		{
			this.m_iKind = EntityKindEnum.GX;
			this.m_bHaunch = false;

			// Children Elements
			if(this.m_listBeamEleIDs == null)
			{
				// The list is created only while it is still null, so a list that already exists
				// is kept.
				this.m_listBeamEleIDs = new T_Key_List();
			}

          #region 내진에서 추가된 변수

          _secondarySeismicEle = false;
          
          #endregion
		}

		public BemSpan(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID) : base(iNodeIDL, iNodeIDR, iSecID, iAxisID)
		{
			this.m_iKind = EntityKindEnum.GX;
			this.m_bHaunch = false;

			// Children Elements
			if(this.m_listBeamEleIDs == null)
			{
				this.m_listBeamEleIDs = new T_Key_List();
			}

          #region 내진에서 추가된 변수

          _secondarySeismicEle = false;
          
          #endregion
		}
        
		public BemSpan(BemSpan bem) : base(bem)
		{
			this.m_bHaunch = bem.m_bHaunch;

			// Children Elements
			if(this.m_listBeamEleIDs == null)
			{
				this.m_listBeamEleIDs = new T_Key_List();
			}

			// Keys are added one by one into this span's own list, so the copy does not share the
			// source's list object.
			foreach(int iKey in bem.m_listBeamEleIDs)
			{
				m_listBeamEleIDs.Add(iKey);
			}

          #region 내진에서 추가된 변수

          _secondarySeismicEle = bem._secondarySeismicEle;
          
          #endregion
		}

		public override void Initialize()
		{
			base.Initialize();

			this.m_iKind = EntityKindEnum.GX;
			this.m_bHaunch = false;

			// An existing key list is kept as it is and not cleared. Only a null list is replaced
			// with a new empty one.
			if(this.m_listBeamEleIDs == null)
			{
				this.m_listBeamEleIDs = new T_Key_List();
			}

          #region 내진에서 추가된 변수

          _secondarySeismicEle = false;
          
          #endregion
		}

		public bool Haunch
		{
			get {return m_bHaunch;}
			set {m_bHaunch = value;}
		}

		public T_Key_List BeamEleIDs
		{
			get {return m_listBeamEleIDs;}
			set {this.m_listBeamEleIDs = value;}
		}

      #region 내진에서 추가된 변수

      public bool SecondarySeismicElement
      {
        get { return _secondarySeismicEle; }
        set { _secondarySeismicEle = value; }
      }
      
      #endregion

		public override string ToString()
		{
			return string.Format("{0}, Kind = {1}, Haunch = {2}, BeamEleIDs = {3}", 
				base.ToString(), this.m_iKind, this.m_bHaunch, this.m_listBeamEleIDs.ToString());
		}

		/// <summary>
		/// 보요소 Span 길이를 구한다.
		/// </summary>
		/// <returns></returns>
		public double GetLength()
		{
			double dLength = 0.0;

			BemEle bemEle = null;
			foreach(int iKey in m_listBeamEleIDs)
			{
				// Keys that GetBemEle does not find are skipped. An empty list gives 0, and
				// children of lengths 3 and 5 give 8.
				if(DBManager.Instance.GetBemEle(iKey, ref bemEle))
				{
					dLength += bemEle.GetLength();
				}
			}

			return dLength;
		}

		/// <summary>
		/// DB로 부터 Data를 읽어온다
		/// </summary>
		/// <param name="myBinaryReader">Data를 읽어올 파일</param>
		public override void Read( System.IO.BinaryReader myBinaryReader )
		{
			base.Read (myBinaryReader);

			m_bHaunch = myBinaryReader.ReadBoolean();
			m_listBeamEleIDs = T_Key_List.Read(myBinaryReader);
			// Keys read from the file pass through Const.ConvertEntityKeyList, the same kind of
			// conversion ClassBemSpan applies to stored record keys.
			Const.ConvertEntityKeyList(ref m_listBeamEleIDs);

          #region 내진에서 추가된 옵션
          
          // Files below this version hold no seismic flag, so nothing is read for it. The field
          // keeps its current value, which is false for a newly constructed span.
          if (MGDFile.INST.FileHeader.FileVersion >= 2010111200)
          {
            _secondarySeismicEle = myBinaryReader.ReadBoolean();
          }

          #endregion
          
		}

		/// <summary>
		/// DB로 부터 Data를 기록한다.
		/// </summary>
		/// <param name="myBinaryWriter">Data를 저장할 파일</param>
		public override void Write( System.IO.BinaryWriter myBinaryWriter )
		{
			base.Write (myBinaryWriter);

			myBinaryWriter.Write(m_bHaunch);
			m_listBeamEleIDs.Write(myBinaryWriter);

          #region 내진에서 추가된 옵션

          // The seismic flag is always written last, after the key list, which is where Read looks
          // for it.
          myBinaryWriter.Write(_secondarySeismicEle);

          #endregion
		}
	}
}
