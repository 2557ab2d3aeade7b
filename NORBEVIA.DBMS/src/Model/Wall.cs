/*
 * Models a wall entity on top of HzEntity, adding a list of openings, a list of integer keys for
 * its composite elements, and a secondary-seismic flag. Every constructor path leaves both lists
 * non-null and the kind set to EWX, either directly or through Initialize. The copy constructor
 * copies base fields one by one and deep-copies the openings. Read and Write handle the base
 * record first and then the wall's own fields in a fixed order, so the two must stay in step. The
 * flag is only read back from files whose header version is new enough.
 */
using System.IO;

using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Model
{
    #region Class Wall
    /// <summary>벽</summary>
    public class Wall : HzEntity
    {
        #region Member Variables
        protected T_OpeningInfo_List m_listOpenings;            // 홀/개구부
		protected T_Key_List m_listWallEleIDs;                  // Composite 구조체의 요소
        #endregion

        #region PROPERTY


		/// <summary>
		/// 홀/개구부 Getter/Setter
		/// </summary>
		public T_OpeningInfo_List Openings { get { return m_listOpenings; } set { m_listOpenings = value; } }

		/// <summary>
		/// Composite 구조체의 요소 ID Getter/Setter
		/// </summary>
		public T_Key_List WallEleIDs { get { return m_listWallEleIDs; } set { m_listWallEleIDs = value; } }

		/// <summary>
		/// Stored as the last field of the wall record, and Initialize resets it to false. When
		/// Read sees a header version below its threshold, this value is left as it was.
		/// </summary>
		private bool _secondarySeismicElement;
		public bool SecondarySeismicElement { get { return _secondarySeismicElement; } set { _secondarySeismicElement = value; } }
		
		#endregion

		#region FUNCTION

		/// <summary>
		/// Goes through the overridden Initialize, which sets the wall-specific defaults before
		/// calling the base Initialize.
		/// </summary>
		public Wall()
        {
            Initialize();
        }
        /// <summary>
        /// Base fields come from the base constructor. The null checks keep any list already
        /// created during base construction and create an empty one otherwise. The kind is then
        /// forced to EWX, whatever the base set.
        /// </summary>
        public Wall(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID)
            : base(iNodeIDL, iNodeIDR, iSecID, iAxisID)
        {
            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

            m_iKind = EntityKindEnum.EWX;
        }
        /// <summary>
        /// Same steps as above, with the entity number iNum passed on to the base.
        /// </summary>
        public Wall(int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID)
            : base(iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID)
        {
            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

            m_iKind = EntityKindEnum.EWX;
        }
        /// <summary>
        /// Same steps, with dEc passed on to the base constructor.
        /// </summary>
        public Wall(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc)
            : base(iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
        {
            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

            m_iKind = EntityKindEnum.EWX;
        }
        public Wall(int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc)
            : base(iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
        {
            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

            m_iKind = EntityKindEnum.EWX;
        }

        /// <summary>
        /// Copies base fields one by one after the implicit parameterless base constructor has run.
        /// Passing null throws NullReferenceException on the first field access.
        /// </summary>
        public Wall(Wall wall)
        {
            m_bBoundaryLU = wall.m_bBoundaryLU;
            m_bBoundaryRD = wall.m_bBoundaryRD;
            m_dEc = wall.m_dEc;
            m_dElvL = wall.m_dElvL;
            m_dElvR = wall.m_dElvR;
            m_iAxisID = wall.m_iAxisID;
            m_iKind = wall.m_iKind;
            m_iMatID = wall.m_iMatID;
            m_iNodeIDL = wall.m_iNodeIDL;
            m_iNodeIDR = wall.m_iNodeIDR;
            m_iNum = wall.m_iNum;
            m_iSecID = wall.m_iSecID;
            m_strName = wall.m_strName;

            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            OpeningInfo opening;
            // Each opening is rebuilt through OpeningInfo's copy constructor, so the new wall
            // shares no opening objects with the source. Items are appended to whatever the list
            // already holds.
            foreach (OpeningInfo info in wall.m_listOpenings)
			{
                opening = new OpeningInfo(info);
                m_listOpenings.Add(opening);
			}

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

            // Element keys are plain ints, so adding them copies the values.
            foreach (int acttiveNodeID in wall.m_listWallEleIDs)
            {
                m_listWallEleIDs.Add(acttiveNodeID);
            }

            m_nReferenceMembKey = wall.m_nReferenceMembKey;
            _secondarySeismicElement = wall._secondarySeismicElement;
        }

        /// <summary>
        /// Wall-specific defaults are set before base.Initialize runs. Lists that already exist are
        /// kept, not cleared.
        /// </summary>
        public override void Initialize()
        {
            m_iKind = EntityKindEnum.EWX;

            if (m_listOpenings == null)
            {
                m_listOpenings = new T_OpeningInfo_List();
            }

            if (m_listWallEleIDs == null)
            {
                m_listWallEleIDs = new T_Key_List();
            }

			_secondarySeismicElement = false;

            base.Initialize();
        }

        public override string ToString()
        {
            // The result is the base text, then one " OpeningID = ..., Dist_X = ..., Dist_Y = ..."
            // segment per opening in list order, then the element list. For example, two openings
            // give two segments.
            string strValue = string.Format("{0}", base.ToString());

            if (m_listOpenings != null)
            {
                foreach (OpeningInfo info in m_listOpenings)
                {
                    strValue += string.Format(" OpeningID = {0}, Dist_X = {1}, Dist_Y = {2}", info.ID, info.Distance_X, info.Distance_Y);
                }
            }

            strValue += string.Format("WallEleList = {0}", m_listWallEleIDs.ToString());

            return strValue;
        }

        public override void Read(System.IO.BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);

            // Reads must follow the order Write uses: base record, openings, element keys, then
            // the flag. The lists read here replace the existing instances.
            m_listOpenings = T_OpeningInfo_List.Read(myBinaryReader);
            m_listWallEleIDs = T_Key_List.Read(myBinaryReader);

			// Write always emits the flag, but files whose header version is below this value hold
			// no such byte, so it is only consumed for newer files.
			if (MGDFile.INST.FileHeader.FileVersion >= 2010120300)
			{
				_secondarySeismicElement = myBinaryReader.ReadBoolean();
			}

            // Runs after the key list is loaded, so the conversion applies to the keys just read.
            Const.ConvertEntityKeyList(ref m_listWallEleIDs);
        }

        public override void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);

            // Openings or WallEleIDs set to null through their setters would make these calls
            // throw.
            m_listOpenings.Write(myBinaryWriter);
            m_listWallEleIDs.Write(myBinaryWriter);
            myBinaryWriter.Write(_secondarySeismicElement);
        }

		#endregion
    }
    #endregion
}
