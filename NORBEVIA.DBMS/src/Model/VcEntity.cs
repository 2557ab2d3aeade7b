/*
 * Holds the properties shared by every entity: number, name, kind, node, section and material IDs,
 * offsets and angle, slope and end-offset data, end connection flags, and a reference key. The
 * constructors start from Initialize and then apply the given IDs, offsets and angle, setting the
 * top node equal to the start node. Read and Write use one fixed field order; Write always emits
 * the full list, while Read checks the global MGD file header version and falls back to defaults
 * for fields older files lack. GetMaterialType looks up the material through DBManager.
 */
using DBMS.AppDB.DataClass.Model.Enums;
using System;
using System.IO;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 构件类，基类
    /// </summary>
    public abstract class VcEntity
    {
        /// <summary> 构件编号 </summary>
        protected int m_iNum;
        /// <summary> 构件名称 </summary>
        protected string m_strName;
        /// <summary> 构件类型 </summary>
        protected EntityKindEnum m_iKind;
        /// <summary> 构件端点编号 </summary>
        protected int m_iNodeID;
        /// <summary> 构件端面编号 </summary>
        protected int m_iSecID;
        /// <summary> 构件材料编号 </summary>
        protected int m_iMatID;
        /// <summary> 构件ex（坐标系原点是形心） </summary>
        protected double m_dEx;
        /// <summary> 构件ey（坐标系原点是形心） </summary>
        protected double m_dEy;
        /// <summary> 构件姿态角 </summary>
        protected double m_dAngle;
        /// <summary> 构件是否为边界夹层构件 </summary>
        protected bool m_bBoundary;
        /// <summary> 标识杆件是否为坡杆件 </summary>
        protected bool m_bIsSlope;
        /// <summary> 标识杆件的另一端点编号 </summary>
        protected int m_iTopNodeID;
        /// <summary> 标识节点的z偏移值或该杆件的I端的z偏移值 </summary>
        protected double m_dNodeLZ;
        /// <summary> 标识杆件的J端的z偏移值，不是节点或构件的偏移值域 </summary>
        protected double m_dNodeRZ;
        /// <summary> 标识杆件的I端是否允许被连接。被动方（如梁）的I端和J端都始终为true不允许连接 </summary>
        protected bool m_bIsFixedI;
        /// <summary> 标识杆件的J端是否允许被连接。被动方（如梁）的I端和J端都始终为true不允许连接 </summary>
        protected bool m_bIsFixedJ;
        #region magic将构件类转为通用抽象构件，加此属性记录该构件源自mgd文件中构件哪一行
        /// <summary>
        /// Plain accessor over m_nReferenceMembKey, which Initialize sets to 0, the copy
        /// constructor carries over and Read fills only from files at or above its newest version
        /// threshold.
        /// </summary>
        public int ReferenceMembKey
        {
            get => m_nReferenceMembKey;
            set => m_nReferenceMembKey = value;
        }

        /// <summary> 将构件类转为通用抽象构件，加此属性记录该构件源自mgd文件中构件哪一行 </summary>
        protected int m_nReferenceMembKey = 0;
        #endregion
        /// <summary>
        /// 无参构造函数，构件属性为默认值
        /// </summary>
        public VcEntity()
        {
            // Initialize is virtual, so an override in a derived class runs from this base
            // constructor, before that derived constructor's body.
            Initialize();
        }

        /// <summary>  复制构造函数  </summary>        
        public VcEntity(VcEntity ent)
        {
            // Copies all seventeen fields, including m_iKind, m_dNodeLZ and m_dNodeRZ, which
            // Initialize never sets.
            m_iNum      = ent.m_iNum;
            m_strName   = ent.m_strName;
            m_iKind     = ent.m_iKind;
            m_iNodeID   = ent.m_iNodeID;
            m_iSecID    = ent.m_iSecID;
            m_iMatID    = ent.m_iMatID;
            m_dEx       = ent.m_dEx;
            m_dEy       = ent.m_dEy;
            m_dAngle    = ent.m_dAngle;
            m_bBoundary = ent.m_bBoundary;
            m_bIsSlope  = ent.m_bIsSlope;    
            m_iTopNodeID = ent.m_iTopNodeID;
            m_dNodeLZ = ent.m_dNodeLZ;
            m_dNodeRZ = ent.m_dNodeRZ;
            m_bIsFixedI = ent.m_bIsFixedI;   
            m_bIsFixedJ = ent.m_bIsFixedJ;   
            m_nReferenceMembKey = ent.m_nReferenceMembKey;
        }

        /// <summary>
        /// 构件端点号、构件端面号构造
        /// </summary>
        public VcEntity(int iNodeID, int iSecID)
        {
            // After Initialize, only the two IDs and m_iTopNodeID differ from defaults; the top
            // node mirrors iNodeID so both end node IDs start equal, and m_bIsFixedI and
            // m_bIsFixedJ stay true.
            Initialize();
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 构件编号、构件端点编号、构件端面编号构造
        /// </summary>
        public VcEntity(int iNum, int iNodeID, int iSecID)
        {
            // The same as the two-ID form, with the entity number set as well.
            Initialize();
            m_iNum = iNum;
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 构件端点编号、构件端面编号、构件ex、构件ey构造
        /// </summary>
        public VcEntity(int iNodeID, int iSecID, double dEx, double dEy)
        {
            Initialize();
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_dEx = dEx;
            m_dEy = dEy;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 构件编号、构件端点编号、构件端面编号、构件ex、构件ey构造
        /// </summary>
        public VcEntity(int iNum, int iNodeID, int iSecID, double dEx, double dEy)
        {
            Initialize();
            m_iNum = iNum;
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_dEx = dEx;
            m_dEy = dEy;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 构件端点号、构件端面号、构件ex、构件ey、构件姿态角构造
        /// </summary>
        public VcEntity(int iNodeID, int iSecID, double dEx, double dEy, double dAngle)
        {
            // Adds the angle to the offset form; every other field keeps its Initialize default.
            Initialize();
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_dEx = dEx;
            m_dEy = dEy;
            m_dAngle = dAngle;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 构件编号、构件端点号、构件端面号、构件ex、构件ey、构件姿态角构造
        /// </summary>
        public VcEntity(int iNum, int iNodeID, int iSecID, double dEx, double dEy, double dAngle)
        {
            Initialize();
            m_iNum = iNum;
            m_iNodeID = iNodeID;
            m_iSecID = iSecID;
            m_dEx = dEx;
            m_dEy = dEy;
            m_dAngle = dAngle;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            m_iTopNodeID = iNodeID;
        }

        /// <summary>
        /// 将构件数据初始化为默认值
        /// </summary>
        public virtual void Initialize()
        {
            // Chained assignment: all three IDs become 0, as do the three doubles on the next
            // line.
            m_iNum = m_iNodeID = m_iSecID = 0;
            m_dEx = m_dEy = m_dAngle = 0.0;
            m_bBoundary = false;
            m_strName = string.Empty;
            m_iMatID = 0;
            m_bIsSlope = false;
            // Unlike the constructors, Initialize sets the top node to 0 instead of the start
            // node, and it leaves m_iKind, m_dNodeLZ and m_dNodeRZ at their current values.
            m_iTopNodeID = 0;
            // Both ends default to true, the not-connectable state described on the fields.
            m_bIsFixedI = true;
            m_bIsFixedJ = true;
            m_nReferenceMembKey = 0;
        }

        /// <summary> 构件名称 A12345 </summary>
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

        /// <summary> 构件编号 </summary>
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

        /// <summary> 构件端点编号 </summary>
        public int NodeID
        {
            get
            {
                return m_iNodeID;
            }
            set
            {
                m_iNodeID = value;
            }
        }

        /// <summary> 构件端面编号 </summary>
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

        /// <summary> 构件材料编号 </summary>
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

        /// <summary> 构件参考点偏移值 </summary>
        public double Ex
        {
            get
            {
                return m_dEx;
            }
            set
            {
                m_dEx = value;
            }
        }

        /// <summary> 构件参考点偏移值 </summary>
        public double Ey
        {
            get
            {
                return m_dEy;
            }
            set
            {
                m_dEy = value;
            }
        }

        /// <summary> 构件姿态角 </summary>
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

        /// <summary> 构件是否为边界夹层构件 </summary>
        public bool Boundary
        {
            get
            {
                return m_bBoundary;
            }
            set
            {
                m_bBoundary = value;
            }
        }

        /// <summary> 构件类型 </summary>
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

        /// <summary> 标识杆件是否为坡杆件 </summary>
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

        /// <summary> 标识杆件的另一端点编号 </summary>
        public int TopNodeID
        {
            get
            {
                // Equals NodeID after any ID constructor or a Read of an older file, but is 0
                // after the default constructor alone.
                return m_iTopNodeID;
            }
            set
            {
                m_iTopNodeID = value;
            }
        }

        /// <summary> 节点左相对偏移值 </summary>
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

        /// <summary> 节点右相对偏移值 </summary>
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

        /// <summary> 标识梁杆的I端是否允许被连接。被动方（如梁）的I端和J端都始终为true不允许连接 </summary>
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

        /// <summary> 标识梁杆的J端是否允许被连接。被动方（如梁）的I端和J端都始终为true不允许连接 </summary>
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

        /// <summary> 输出构件属性测试用例 </summary>
        public override string ToString()
        {
            // The text omits Name, Kind, MatID, Boundary and the reference key.
            return string.Format("Num = {0}, NodeID = {1}, TopNodeID = {2}, IsSlope = {3}, NodeZ = {4}, TopNodeZ = {5}, SecID = {6}, Ex = {7}, Ey = {8}, Angle = {9}, FixedIJ = {10}/{11} ",
                m_iNum, m_iNodeID, m_iTopNodeID, m_bIsSlope, m_dNodeLZ, m_dNodeRZ, m_iSecID, m_dEx, m_dEy, m_dAngle, m_bIsFixedI, m_bIsFixedJ);
        }

        /// <summary> 查询构件材料类型 </summary>
        public string GetMaterialType()
        {
            Material p = null;
            // The material is found by MatID through the DBManager singleton, and its Type string
            // is returned.
            DBManager.Instance.GetMaterial(MatID, ref p);
            return p.Type;
        }

        /// <summary> 输入构件数据 从文件中提取构件 </summary>
        public virtual void Read(BinaryReader myBinaryReader)
        {
            // The format has no field tags, so this order must match Write exactly.
            m_iNum = myBinaryReader.ReadInt32();
            m_strName = myBinaryReader.ReadString();
            m_iKind = (EntityKindEnum)myBinaryReader.ReadInt32();
            m_iNodeID = myBinaryReader.ReadInt32();
            m_iSecID = myBinaryReader.ReadInt32();
            m_iMatID = myBinaryReader.ReadInt32();
            m_dEx = myBinaryReader.ReadDouble();
            m_dEy = myBinaryReader.ReadDouble();
            m_dAngle = myBinaryReader.ReadDouble();
            m_bBoundary = myBinaryReader.ReadBoolean();

            // FileVersion comes from a global, so the file header must be loaded before any entity
            // is read. Files below this version have no slope data; the defaults give a non-sloped
            // entity whose top node equals its start node, with zero end offsets.
            if (File.MGDFile.INST.FileHeader.FileVersion >= 2005112700)
            {
                m_bIsSlope = myBinaryReader.ReadBoolean();
                m_iTopNodeID = myBinaryReader.ReadInt32();
                m_dNodeLZ = myBinaryReader.ReadDouble();
                m_dNodeRZ = myBinaryReader.ReadDouble();
            }
            else
            {
                m_bIsSlope = false;
                m_iTopNodeID = m_iNodeID;
                m_dNodeLZ = 0.0;
                m_dNodeRZ = 0.0;
            }

            // Files below this version store no end flags, so both ends get the default true.
            if (File.MGDFile.INST.FileHeader.FileVersion >= 2006030300)
            {
                m_bIsFixedI = myBinaryReader.ReadBoolean();
                m_bIsFixedJ = myBinaryReader.ReadBoolean();
            }
            else
            {
                m_bIsFixedI = true;
                m_bIsFixedJ = true;
            }
            // Below this version no reference key is stored and m_nReferenceMembKey keeps its
            // current value, 0 for an entity from the default constructor. A file between the
            // second and third thresholds, for example, yields slope data and end flags but no
            // key.
            if (File.MGDFile.INST.FileHeader.FileVersion >= 2008022500)
            {
                m_nReferenceMembKey = myBinaryReader.ReadInt32();
            }
        }

        /// <summary> 输出构件数据 将构件输出至文件 </summary>
        public virtual void Write(BinaryWriter myBinaryWriter)
        {
            // Always writes the newest layout, every field after m_bBoundary included, so Read
            // gets all of them back only when the header version is at or above its highest
            // threshold.
            myBinaryWriter.Write(m_iNum);
            myBinaryWriter.Write(m_strName);
            myBinaryWriter.Write((int)m_iKind);
            myBinaryWriter.Write(m_iNodeID);
            myBinaryWriter.Write(m_iSecID);
            myBinaryWriter.Write(m_iMatID);
            myBinaryWriter.Write(m_dEx);
            myBinaryWriter.Write(m_dEy);
            myBinaryWriter.Write(m_dAngle);
            myBinaryWriter.Write(m_bBoundary);
            myBinaryWriter.Write(m_bIsSlope);
            myBinaryWriter.Write(m_iTopNodeID);
            myBinaryWriter.Write(m_dNodeLZ);
            myBinaryWriter.Write(m_dNodeRZ);
            myBinaryWriter.Write(m_bIsFixedI);
            myBinaryWriter.Write(m_bIsFixedJ);
            myBinaryWriter.Write(m_nReferenceMembKey);
        }
    }
}
