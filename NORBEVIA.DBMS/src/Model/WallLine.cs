/*
 * Holds the keys of a set of walls and compares or syncs them floor by floor with another such
 * set. The floor of each wall comes from its key through Const.GetFloorFromUniqueID. The other
 * line is reduced to a map from floor to its first wall key, and each wall in this line is checked
 * against the wall on its floor by thickness section and, where asked, by wall rebar, all fetched
 * through DBManager. Read converts the stored keys with Const.ConvertEntityKeyList, while Write
 * emits the list as held in memory.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Rebar;
using System.IO;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    public class WallLine
    {
        #region Data
        /// <summary>
        /// Wall keys that make up the line. More than one key may fall on the same floor.
        /// </summary>
        protected T_Key_List m_wallKeyList;
        #endregion

        #region Constructor/Destructor
        public WallLine()
        {
            Initialize();
        }

        /// <summary>
        /// Starts from a new empty list and fills it from the source through DeepCopy, so the new
        /// line does not share the source's list object.
        /// </summary>
        public WallLine(WallLine wallline)
        {
            Initialize();
            m_wallKeyList.DeepCopy(wallline.m_wallKeyList);
        }

        public void Initialize()
        {
            m_wallKeyList = new T_Key_List();
        }
        #endregion

        #region Property
        public T_Key_List WallKeyList
        {
            get { return m_wallKeyList; }
            set { m_wallKeyList = value; }
        }
        #endregion

        #region Get Data Function
        public override string ToString()
        {
            return string.Format("WallKeyList = {0}", m_wallKeyList.ToString());
        }
        #endregion

        #region Logical Function
        /// <summary>
        /// True only if every wall here has a wall on the same floor in the other line with an
        /// equal thickness section and equal wall rebar. Any missing floor or failed lookup gives
        /// false, and so do floors found only in the other line.
        /// </summary>
        public bool CompareEqual(WallLine wallLine)
        {
            if (wallLine == null) return false;

            bool bRet = true;
            Wall wallUpper = null, wallLower = null;
            Thickness secUpper = null, secLower = null;
            WallRebar rebarUpper = null, rebarLower = null;
            // Both maps keep one key per floor, so the counts compare the number of floors, not
            // walls. With floors {1,2} here and {1,2,3} in the other line, the counts are 2 and 3
            // and the result is false. Two empty lines give true.
            Dictionary<int, int> floorWallKey = new Dictionary<int, int>();
            GetFloorWallKey(wallLine.WallKeyList, ref floorWallKey);
            Dictionary<int, int> thisFloorWallKey = new Dictionary<int, int>();
            GetFloorWallKey(this.WallKeyList, ref thisFloorWallKey);
            if (thisFloorWallKey.Count != floorWallKey.Count) return false;
            // Every key in this list is visited, including a second wall on a floor already seen,
            // and each is compared with the other line's first wall on that floor.
            foreach (int nKeyUpper in this.WallKeyList)
            {
                int floor = Const.GetFloorFromUniqueID(nKeyUpper);
                if (!floorWallKey.ContainsKey(floor))
                {
                    bRet = false;
                    break;
                }

                int nKeyLower = floorWallKey[floor];
                if (!DBManager.Instance.GetWall(nKeyUpper, ref wallUpper))
                {
                    bRet = false;
                    break;
                }
                if (!DBManager.Instance.GetWall(nKeyLower, ref wallLower))
                {
                    bRet = false;
                    break;
                }

                if (!DBManager.Instance.GetThickness(wallUpper.SecID, ref secUpper))
                {
                    bRet = false;
                    break;
                }
                if (!DBManager.Instance.GetThickness(wallLower.SecID, ref secLower))
                {
                    bRet = false;
                    break;
                }
                if (!secUpper.Equals(secLower))
                {
                    bRet = false;
                    break;
                }

                // Rebar is fetched by wall key, not by section, so two walls with equal thickness
                // sections can still differ here.
                if (!DBManager.Instance.GetWallRebar(nKeyUpper, ref rebarUpper))
                {
                    bRet = false;
                    break;
                }
                if (!DBManager.Instance.GetWallRebar(nKeyLower, ref rebarLower))
                {
                    bRet = false;
                    break;
                }
                if (!rebarUpper.Equals(rebarLower))
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// For each wall in this line, the method ends at the first floor missing from the other
        /// line or the first thickness mismatch. Floors handled before that keep any rebar already
        /// written. When rebar differs, a new WallRebar built from this wall's rebar is added under
        /// the other line's wall key. There is no floor count check, so floors found only in the
        /// other line are left alone.
        /// </summary>
        public void CopyWallRebarByWallLine(WallLine wallLine)
        {
            if (wallLine == null) return;

            Wall wallUpper = null, wallLower = null;
            Thickness secUpper = null, secLower = null;
            WallRebar rebarUpper = null, rebarLower = null;
            Dictionary<int, int> floorWallKey = new Dictionary<int, int>();
            GetFloorWallKey(wallLine.WallKeyList, ref floorWallKey);
            foreach (int nKeyUpper in this.WallKeyList)
            {
                int floor = Const.GetFloorFromUniqueID(nKeyUpper);
                if (!floorWallKey.ContainsKey(floor)) return;

                int nKeyLower = floorWallKey[floor];
                DBManager.Instance.GetWall(nKeyUpper, ref wallUpper);
                DBManager.Instance.GetWall(nKeyLower, ref wallLower);

                DBManager.Instance.GetThickness(wallUpper.SecID, ref secUpper);
                DBManager.Instance.GetThickness(wallLower.SecID, ref secLower);
                if (!secUpper.Equals(secLower))
                {
                    return;
                }

                DBManager.Instance.GetWallRebar(nKeyUpper, ref rebarUpper);
                DBManager.Instance.GetWallRebar(nKeyLower, ref rebarLower);
                if (!rebarUpper.Equals(rebarLower))
                {
                    WallRebar tempRebar = new WallRebar(rebarUpper);
                    DBManager.Instance.AddWallRebar(nKeyLower, tempRebar);
                }
            }
        }
        /// <summary>
        /// Same checks and early exits as CompareEqual, including the floor count test, but the
        /// walls only need equal thickness sections. Rebar is not looked at.
        /// </summary>
        public bool CompareEqualExceptRebar(WallLine wallLine)
        {
            if (wallLine == null) return false;

            bool bRet = true;
            Wall wallUpper = null, wallLower = null;
            Thickness secUpper = null, secLower = null;
            Dictionary<int, int> floorWallKey = new Dictionary<int, int>();
            GetFloorWallKey(wallLine.WallKeyList, ref floorWallKey);
            Dictionary<int, int> thisFloorWallKey = new Dictionary<int, int>();
            GetFloorWallKey(this.WallKeyList, ref thisFloorWallKey);
            if (thisFloorWallKey.Count != floorWallKey.Count) return false;
            foreach (int nKeyUpper in this.WallKeyList)
            {
                int floor = Const.GetFloorFromUniqueID(nKeyUpper);
                if (!floorWallKey.ContainsKey(floor))
                {
                    bRet = false;
                    break;
                }

                int nKeyLower = floorWallKey[floor];
                if (!DBManager.Instance.GetWall(nKeyUpper, ref wallUpper))
                {
                    bRet = false;
                    break;
                }
                if (!DBManager.Instance.GetWall(nKeyLower, ref wallLower))
                {
                    bRet = false;
                    break;
                }

                if (!DBManager.Instance.GetThickness(wallUpper.SecID, ref secUpper))
                {
                    bRet = false;
                    break;
                }
                if (!DBManager.Instance.GetThickness(wallLower.SecID, ref secLower))
                {
                    bRet = false;
                    break;
                }
                if (!secUpper.Equals(secLower))
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }
        #endregion

        #region IO Function
        /// <summary>
        /// Clears the map first, so it can be reused between calls. Only the first key seen on each
        /// floor is kept: keys a and b on floor 3 and c on floor 4 give {3: a, 4: c}.
        /// </summary>
        private void GetFloorWallKey(T_Key_List wallKeyList, ref Dictionary<int, int> floorWallKey)
        {
            floorWallKey.Clear();
            int floor = 0;
            foreach (int nKey in wallKeyList)
            {
                floor = Const.GetFloorFromUniqueID(nKey);
                if (!floorWallKey.ContainsKey(floor))
                    floorWallKey.Add(floor, nKey);
            }
        }

        /// <summary>
        /// The stored keys pass through Const.ConvertEntityKeyList right after reading. The keys
        /// held in memory can therefore differ from those in the file, and Write has no reverse
        /// step.
        /// </summary>
        public static WallLine Read(BinaryReader myBinaryReader)
        {
            WallLine tempWallLine = new WallLine();
            tempWallLine.m_wallKeyList = T_Key_List.Read(myBinaryReader);

            Const.ConvertEntityKeyList(ref tempWallLine.m_wallKeyList);

            return tempWallLine;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            this.m_wallKeyList.Write(myBinaryWriter);
        }
        #endregion
    }
}
