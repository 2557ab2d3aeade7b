/*
 * DEF_WALLELE holds the wall-element capacity constant, and HzEntity is the base for two-node
 * elements. An HzEntity carries left and right node IDs, section, material and axis IDs, an
 * elastic modulus, elevations, boundary and fixity flags, and slope data. The constructors fill
 * different subsets of these fields, and Initialize resets most of them. Write always emits the
 * full current field order, while Read skips fields that are missing from older files, judged by
 * File.MGDFile.INST.FileHeader.FileVersion. Subclasses extend Read and Write by calling the base
 * first, so the base fields always come first in the stream.
 */
using System;
using System.IO;

using DBMS.AppDB.DataClass.Model.Enums;



namespace DBMS.AppDB.DataClass.Model
{
	internal class DEF_WALLELE
    {
        /// <summary>
        /// Used as the capacity of DataPoolWallEle's key list and returned as the pool size by
        /// ClassWallEleInfo.
        /// </summary>
        public const int D_HASH_SIZE_WALLELE = 20000;

		/// <summary>
		/// The private constructor stops instances from being made, so the class only carries the
		/// constant.
		/// </summary>
		private DEF_WALLELE()
		{
		}
    }
	public abstract class HzEntity
	{
		#region Fields
		protected int m_iNum;				// 客户所使用的编号정수형 번호(고객이 사용하는 번호)
		protected string m_strName;			// 包含在组中的entity的名称그룹에 포함된 엔터티의 이름
		protected EntityKindEnum m_iKind;	// entity的Type값
		protected int m_iNodeIDL;			// left node的ID값왼쪽 노드의 ID 값
		protected int m_iNodeIDR;			// right node的ID값오른쪽 노드의 ID 값
		protected int m_iNodeOriIDL;
		protected int m_iNodeOriIDR;
		protected int m_iSecID;				// 단면의 ID값
		protected int m_iMatID;				// 재료의 ID값
		protected int m_iAxisID;			// Axis的ID값Axis的ID 값
		protected double m_dEc;				// 弹性模量탄성계수
		protected double m_dElvL;			// 左侧节点的参考高左측 노드의 기준 높이
		protected double m_dElvR;			// 右侧节点的参考高우측 노드의 기준 높이
		protected bool m_bBoundaryLU;		// 在边界element时 判断其生成方向 TRUE:Left Up경계 요소가 될 때 생성 방향을 판단 TRUE:Left Up
		protected bool m_bBoundaryRD;		// 在边界element时 判断其生成方向 TRUE:Right Down경계 요소가 될 때 생성 방향을 판단 TRUE: Right Down
		protected bool m_bIsFixedI;
		protected bool m_bIsFixedJ;
		protected double m_dAngle;
		protected bool m_bIsSlope;
		protected double m_dNodeLZ;
		protected double m_dNodeRZ;


		/// <summary>
		/// Filled by Read only from files of version 2008022500 or later.
		/// </summary>
		protected int m_nReferenceMembKey;

		#endregion

		public int ReferenceMembKey
		{
			get { return m_nReferenceMembKey; }
			set { m_nReferenceMembKey = value; }
		}

		/// <summary>
		/// Initialize is virtual, so a subclass override such as WallEle's runs here, before the
		/// subclass constructor body.
		/// </summary>
		public HzEntity()
		{
			Initialize();
		}
		/// <summary>
		/// Copies every field, including Kind, the original node IDs and the reference key.
		/// </summary>
		public HzEntity( HzEntity ent )
		{
			m_iNum = ent.m_iNum;
			m_strName = ent.m_strName;
			m_iKind = ent.m_iKind;
			m_iNodeIDL = ent.m_iNodeIDL;
			m_iNodeIDR = ent.m_iNodeIDR;
			m_iNodeOriIDL = ent.m_iNodeOriIDL;
			m_iNodeOriIDR = ent.m_iNodeOriIDR;
			m_iSecID = ent.m_iSecID;
			m_iMatID = ent.m_iMatID;
			m_iAxisID = ent.m_iAxisID;
			m_dEc = ent.m_dEc;
			m_dElvL = ent.m_dElvL;
			m_dElvR = ent.m_dElvR;
			m_bBoundaryLU = ent.m_bBoundaryLU;
			m_bBoundaryRD = ent.m_bBoundaryRD;
			m_bIsFixedI = ent.m_bIsFixedI;
			m_bIsFixedJ = ent.m_bIsFixedJ;
			m_dAngle = ent.m_dAngle;
			m_bIsSlope = ent.m_bIsSlope;
			m_dNodeLZ = ent.m_dNodeLZ;
			m_dNodeRZ = ent.m_dNodeRZ;
			m_nReferenceMembKey = ent.m_nReferenceMembKey;
		}
		/// <summary>
		/// Both fixity flags start true and the other fields start at zero or empty. Kind, the
		/// original node IDs, Angle and the reference key keep their default value of zero.
		/// </summary>
		public HzEntity( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID )
		{
			m_iNum = 0;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = 0;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
			m_bIsFixedI = true;
			m_bIsFixedJ = true;
			m_bIsSlope = false;
			m_dNodeLZ = 0;
			m_dNodeRZ = 0;

		}
		/// <summary>
		/// This constructor and the ones below do not set fixity, slope or node Z fields, so
		/// IsFixedINode and IsFixedJNode stay false here, unlike the four-argument constructor.
		/// </summary>
		public HzEntity( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID )
		{
			m_iNum = iNum;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = 0;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
		}
		public HzEntity( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc )
		{
			m_iNum = 0;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = dEc;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
		}
		public HzEntity( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc )
		{
			m_iNum = iNum;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = dEc;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
		}
		public HzEntity( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv )
		{
			m_iNum = 0;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = dEc;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
		}
		public HzEntity( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv )
		{
			m_iNum = iNum;
			m_iNodeIDL = iNodeIDL;
			m_iNodeIDR = iNodeIDR;
			m_iSecID = iSecID;
			m_iAxisID = iAxisID;
			m_iMatID = 0;
			m_dEc = dEc;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
		}
		/// <summary>
		/// Kind, Angle, IsSlope, NodeLZ and NodeRZ are not reset here; WallEle's override sets Kind
		/// afterwards.
		/// </summary>
		public virtual void Initialize()
		{
			m_iNum = 0;
			m_iNodeIDL = 0;
			m_iNodeIDR = 0;
			m_iNodeOriIDL = 0;
			m_iNodeOriIDR = 0;
			m_iSecID = 0;
			m_iAxisID = 0;
			m_dEc = 0;
			m_iMatID = 0;
			m_dElvL = 0;
			m_dElvR = 0;
			m_bBoundaryLU = false;
			m_bBoundaryRD = false;
			m_strName = string.Empty;
			m_bIsFixedI = true;
			m_bIsFixedJ = true;
			m_nReferenceMembKey = 0;

		}

		public EntityKindEnum Kind
		{
			get
			{
				return m_iKind;
			}
			set
			{
				m_iKind = value;
			}
		}
		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}
		public int Num
		{
			get
			{
				return m_iNum;
			}
			set
			{
				m_iNum = value;
			}
		}
		public int NodeIDL
		{
			get
			{
				return m_iNodeIDL;
			}
			set
			{
				m_iNodeIDL = value;
			}
		}
		public int NodeIDR
		{
			get
			{
				return m_iNodeIDR;
			}
			set
			{
				m_iNodeIDR = value;
			}
		}
		public int NodeOriIDL
		{
			get
			{
				return m_iNodeOriIDL;
			}
			set
			{
				m_iNodeOriIDL = value;
			}
		}
		public int NodeOriIDR
		{
			get
			{
				return m_iNodeOriIDR;
			}
			set
			{
				m_iNodeOriIDR = value;
			}

		}
		public int SecID
		{
			get
			{
				return m_iSecID;
			}
			set
			{
				m_iSecID = value;
			}
		}
		public int MatID
		{
			get
			{
				return m_iMatID;
			}
			set
			{
				m_iMatID = value;
			}
		}
		public int AxisID
		{
			get
			{
				return m_iAxisID;
			}
			set
			{
				m_iAxisID = value;
			}
		}
		public double Ec
		{
			get
			{
				return m_dEc;
			}
			set
			{
				m_dEc = value;
			}
		}
		public double ElvL
		{
			get
			{
				return m_dElvL;
			}
			set
			{
				m_dElvL = value;
			}
		}
		public double ElvR
		{
			get
			{
				return m_dElvR;
			}
			set
			{
				m_dElvR = value;
			}
		}
		public bool BoundaryLU
		{
			get
			{
				return m_bBoundaryLU;
			}
			set
			{
				m_bBoundaryLU = value;
			}
		}
		public bool BoundaryRD
		{
			get
			{
				return m_bBoundaryRD;
			}
			set
			{
				m_bBoundaryRD = value;
			}
		}
		public bool IsFixedINode
		{
			get
			{
				return m_bIsFixedI;
			}
			set
			{
				m_bIsFixedI = value;
			}
		}
		public bool IsFixedJNode
		{
			get
			{
				return m_bIsFixedJ;
			}
			set
			{
				m_bIsFixedJ = value;
			}
		}
		public double Angle
		{
			get
			{
				return m_dAngle;
			}
			set
			{
				m_dAngle = value;
			}
		}
		public bool IsSlope
		{
			get
			{
				return m_bIsSlope;
			}
			set
			{
				m_bIsSlope = value;
			}
		}
		public double NodeLZ
		{
			get
			{
				return m_dNodeLZ;
			}
			set
			{
				m_dNodeLZ = value;
			}
		}
		public double NodeRZ
		{
			get
			{
				return m_dNodeRZ;
			}
			set
			{
				m_dNodeRZ = value;
			}
		}
		/// <summary>
		/// Name, MatID, Kind, the original node IDs, Angle and the reference key are not included
		/// in the text.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "Num = {0}, NodeIDL = {1}, NodeIDR = {2}, SecID = {3}, AxisID = {4}, Ec = {5}, ElvL = {6}, ElvR = {7}, FixedINode = {8}, FixedJNode = {9}, IsSlop = {10}, NodeLZ = {11}, NodeRZ = {12}, BoundaryLU = {13}, BoundaryRD = {14}", m_iNum, m_iNodeIDL, m_iNodeIDR, m_iSecID, m_iAxisID, m_dEc, m_dElvL, m_dElvR, IsFixedINode, IsFixedJNode, m_bIsSlope, m_dNodeLZ, m_dNodeRZ, m_bBoundaryLU, m_bBoundaryRD );
		}

		/// <summary>
		/// The result depends on DBManager.Instance.GetMaterial filling material through its ref
		/// argument for MatID; Type is then read directly from it.
		/// </summary>
		public string GetMaterialType()
		{
			Material material = null;
			DBManager.Instance.GetMaterial( MatID, ref material );

			return material.Type;
		}

		/// <summary>
		/// The field order must match Write exactly, because each read consumes the next bytes of
		/// the stream.
		/// </summary>
		public virtual void Read(System.IO.BinaryReader myBinaryReader)
		{
			m_iNum = myBinaryReader.ReadInt32();
			m_strName = myBinaryReader.ReadString();
			m_iKind = (EntityKindEnum)myBinaryReader.ReadInt32();
			m_iNodeIDL = myBinaryReader.ReadInt32();
			m_iNodeIDR = myBinaryReader.ReadInt32();
			// Only files of version 2017072300 or later hold the original node IDs. For example, a
			// 2008022500 file skips them but still reads Angle, the slope fields and the reference
			// key. When skipped, these fields keep their previous values.
			if (File.MGDFile.INST.FileHeader.FileVersion >= 2017072300)
			{
				m_iNodeOriIDL = myBinaryReader.ReadInt32();
				m_iNodeOriIDR = myBinaryReader.ReadInt32();
			}
			m_iSecID = myBinaryReader.ReadInt32();
			m_iMatID = myBinaryReader.ReadInt32();
			m_iAxisID = myBinaryReader.ReadInt32();
			m_dEc = myBinaryReader.ReadDouble();
			m_dElvL = myBinaryReader.ReadDouble();
			m_dElvR = myBinaryReader.ReadDouble();
			m_bBoundaryLU = myBinaryReader.ReadBoolean();
			m_bBoundaryRD = myBinaryReader.ReadBoolean();
			m_bIsFixedI = myBinaryReader.ReadBoolean();
			m_bIsFixedJ = myBinaryReader.ReadBoolean();

			// Files older than 2005091200 have no angle, so Angle is set to 0.
			if ( File.MGDFile.INST.FileHeader.FileVersion >= 2005091200 )
			{
				m_dAngle = myBinaryReader.ReadDouble();
			}
			else
				m_dAngle = 0;

			if ( File.MGDFile.INST.FileHeader.FileVersion >= 2005112700 )
			{
				m_bIsSlope = myBinaryReader.ReadBoolean();
				m_dNodeLZ = myBinaryReader.ReadDouble();
				m_dNodeRZ = myBinaryReader.ReadDouble();
			}
			else
			{
				m_bIsSlope = false;
				m_dNodeLZ = 0;
				m_dNodeRZ = 0;
			}

			// There is no else branch, so for older files the reference key keeps whatever value
			// it held before Read.
			if ( File.MGDFile.INST.FileHeader.FileVersion >= 2008022500 )
			{
				m_nReferenceMembKey = myBinaryReader.ReadInt32();
			}

		}
		/// <summary>
		/// Always writes the newest layout, including the original node IDs. Read consumes them
		/// only when the file header version is at least 2017072300.
		/// </summary>
		public virtual void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(m_iNum);
			// If Name was set to null, BinaryWriter.Write throws ArgumentNullException.
			myBinaryWriter.Write(m_strName);
			// Kind is stored as its integer value, and Read casts it back.
			myBinaryWriter.Write((int)m_iKind);
			myBinaryWriter.Write(m_iNodeIDL);
			myBinaryWriter.Write(m_iNodeIDR);
			myBinaryWriter.Write(m_iNodeOriIDL);
			myBinaryWriter.Write(m_iNodeOriIDR);
			myBinaryWriter.Write(m_iSecID);
			myBinaryWriter.Write(m_iMatID);
			myBinaryWriter.Write(m_iAxisID);
			myBinaryWriter.Write(m_dEc);
			myBinaryWriter.Write(m_dElvL);
			myBinaryWriter.Write(m_dElvR);
			myBinaryWriter.Write(m_bBoundaryLU);
			myBinaryWriter.Write(m_bBoundaryRD);
			myBinaryWriter.Write(m_bIsFixedI);
			myBinaryWriter.Write(m_bIsFixedJ);
			myBinaryWriter.Write(m_dAngle);
			myBinaryWriter.Write(m_bIsSlope);
			myBinaryWriter.Write(m_dNodeLZ);
			myBinaryWriter.Write(m_dNodeRZ);
			myBinaryWriter.Write(m_nReferenceMembKey);
		}
	}
}
