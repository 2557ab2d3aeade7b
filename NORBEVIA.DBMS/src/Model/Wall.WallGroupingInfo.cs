/*
 * Holds the IDs of walls merged into one group and answers per-floor questions about them. Each
 * stored ID is mapped to a floor with Const.GetFloorFromUniqueID, and the first ID on the
 * requested floor is used to fetch its wall, section thickness or rebar from the DBManager
 * singleton. Read rebuilds a group from a binary stream and passes the IDs through
 * Const.ConvertEntityKeyList, while Write stores only the ID list.
 */
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 벽 그룹핑 정보를 가진다.
    /// </summary>
    public class WallGroupingInfo
    {
        #region Fields
        /// <summary>
        /// 통합한 벽 ID
        /// </summary>
        protected T_Key_List m_listDelegatedIDs;
		#endregion /Fields

		#region 생성자

        public WallGroupingInfo()
        {
            Initialize();
        }

        /// <summary>
        /// Copies each ID into a new list, so later changes to the caller's list do not reach this
        /// group; a null argument leaves an empty group.
        /// </summary>
        public WallGroupingInfo(T_Key_List listDelegatedIDs)
        {
            Initialize();

            if (listDelegatedIDs == null)
                return;

            foreach (int item in listDelegatedIDs)
            {
                m_listDelegatedIDs.Add(item);
            }
        }
        #endregion /생성자

		#region 초기화 함수

        /// <summary>
        /// 초기화 함수.
        /// </summary>
		public void Initialize()
		{
            // Creates the list only when it is missing, so calling Initialize again keeps the IDs
            // already stored.
            if (m_listDelegatedIDs == null)
            {
                m_listDelegatedIDs = new T_Key_List();
            }
		}
        #endregion /초기화 함수

		#region 프로퍼티
        /// <summary>
        /// 통합한 ID
        /// </summary>
        public T_Key_List DelegatedIDs
        {
            get { return m_listDelegatedIDs; }
            // Unlike the constructor, the setter keeps the given list itself rather than a copy.
            set { m_listDelegatedIDs = value; }
        }

        #endregion /프로퍼티

        /// <summary>
        /// 출력함수.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("DelegatedConBemIDs = {0}",m_listDelegatedIDs.ToString());
        }
		
		#region 입출력 함수
		/// <summary>
		/// 데이터 파일을 읽는다.
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        public static WallGroupingInfo Read(BinaryReader myBinaryReader)
        {
            // The list is read first and then passed by ref, so the conversion call may replace it
            // before it is copied into the new group.
            DBMS.AppDB.DataClass.Types.T_Key_List listDelegatedIDs =
            DBMS.AppDB.DataClass.Types.T_Key_List.Read(myBinaryReader);

            // 키로 변환
            Const.ConvertEntityKeyList(ref listDelegatedIDs);

            return new WallGroupingInfo(listDelegatedIDs);
        }

        /// <summary>
        /// 데이터를 파일에 쓴다.
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(BinaryWriter myBinaryWriter)
		{
            // Only the ID list is written, in the layout that Read expects back.
            m_listDelegatedIDs.Write(myBinaryWriter);
        }

        /// <summary>
        /// 층 두께 & 철근을 준다. (평단 작업시 사용하기 위해서)
        /// </summary>
        /// <param name="flrKey"></param>
        /// <param name="thickness">두께</param>
        /// <param name="wallRebar">철근</param>
        /// <returns></returns>
        public bool GetFloorData(int flrKey, out double thickness, out WallRebar wallRebar)
        {
            Wall wall = null;
            int curFlrKey = 0;
            thickness = 0.0;
            wallRebar = null;

            // The first ID whose floor matches decides the result, and later IDs on the same floor
            // are not looked at. With IDs on floors 3 and 5, asking for floor 5 skips the first
            // and uses the second.
            foreach (int unequty in m_listDelegatedIDs)
            {
                curFlrKey = Const.GetFloorFromUniqueID(unequty);

                if (flrKey == curFlrKey)
                {
                    DBManager.Instance.GetWall(unequty, ref wall);

                    Thickness thick = null;
                    // Thickness is looked up through the wall's section ID, not through the wall
                    // ID.
                    DBManager.Instance.GetThickness(wall.SecID, ref thick);
                    thickness = thick.Data;

                    // Thickness is already filled in here, so a false result can still come with a
                    // valid thickness when only the rebar lookup fails.
                    if (DBManager.Instance.GetWallRebar(unequty, ref wallRebar))
                        return true;
                    else
                        return false;
                }
            }
         
            // No ID on the requested floor: thickness stays 0.0 and rebar stays null.
            return false;
        }

        /// <summary>
        /// 층 두께를 준다.
        /// </summary>
        /// <param name="flrKey"></param>
        /// <param name="thickness">두께</param>
        /// <returns></returns>
        public bool GetFloorThickness(int flrKey, out double thickness)
        {
            Wall wall = null;
            int curFlrKey = 0;
            thickness = 0.0;

            foreach (int unequty in m_listDelegatedIDs)
            {
                curFlrKey = Const.GetFloorFromUniqueID(unequty);

                if (flrKey == curFlrKey)
                {
                    DBManager.Instance.GetWall(unequty, ref wall);

                    Thickness thick = null;
                    DBManager.Instance.GetThickness(wall.SecID, ref thick);
                    // The first matching ID always returns true here, since no rebar lookup is
                    // made.
                    thickness = thick.Data;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 층 철근을 준다.
        /// </summary>
        /// <param name="flrKey"></param>
        /// <param name="wallRebar"></param>
        /// <returns></returns>
        public bool GetFloorRebar(int flrKey, out WallRebar wallRebar)
        {
            wallRebar = null;
            int curFlrKey = 0;

            foreach (int unequty in m_listDelegatedIDs)
            {
                curFlrKey = Const.GetFloorFromUniqueID(unequty);

                if (flrKey == curFlrKey)
                {
                    // The rebar is looked up by the wall ID itself, and its lookup result becomes
                    // the return value.
                    if (DBManager.Instance.GetWallRebar(unequty, ref wallRebar))
                        return true;
                    else
                        return false;
                }
            }

            return false;
        }
        #endregion /입출력 함수
		
        #region 그룹핑에 한 벽의 데이터를 반환한다.
        /// <summary>
        /// 해당 그룹핑에 한 벽의 이름을 반환한다.
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            // An empty or missing list yields an empty name rather than an error.
            if (DelegatedIDs == null || DelegatedIDs.Count == 0)
                return string.Empty;

            // The first ID stands in for the whole group when naming it.
            int wallKey = DelegatedIDs[0];

            Wall wall = null;
            if (DBManager.Instance.GetWall(wallKey, ref wall))
                return wall.Name;

            // Also reached when the first wall cannot be found, so callers get an empty string in
            // both cases.
            return string.Empty;
        }
        #endregion /GroupingData
    }
}
