/*
 * Walks seven member tables held by the DBManager singleton, one after another: BemEle, BemSpan,
 * Column, Brace, WallEle, Wall and IsoFooting. For each member it derives a floor key from the
 * member's unique ID, looks up that floor and appends the member key to the floor's matching key
 * list. A final pass over the floor table then builds each floor's BemEle–BemSpan and WallEle–Wall
 * maps and sorts all seven lists. Execute is the public entry point and only forwards Caculate's
 * result. The member passes must all finish before the floor pass, because the maps and sorts read
 * the completed lists.
 */
using System;
using DBMS.AppDB;

namespace DataConverter.After
{
    /// <summary>
    /// After-conversion step: gives each floor the keys of the members on it, builds its member
    /// maps and sorts each key list.
    /// </summary>
    public class GenerateFloorMemberKeys
    {
        /// <summary>
        /// Both methods are static, so no instance is needed to run the step.
        /// </summary>
        public GenerateFloorMemberKeys()
        {
        }

        /// <summary>
        /// Result of Caculate, which always returns true.
        /// </summary>
        public static bool Execute()
        {
            // Calls the private worker and turns its result into this method's return value.
            if (Caculate())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does all the work by mutating the floor objects that DBManager returns; any member whose
        /// floor lookup fails is left out without an error.
        /// </summary>
        private static bool Caculate()
        {
            // These locals only receive each row's data through ref; the loops never read them,
            // only floor.
            DBMS.AppDB.DataClass.Model.BemEle bemEle = null;
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan = null;
            DBMS.AppDB.DataClass.Model.Column column = null;
            DBMS.AppDB.DataClass.Model.Brace brace = null;
            DBMS.AppDB.DataClass.Model.Wall wall = null;
            DBMS.AppDB.DataClass.Model.WallEle wallEle = null;
            DBMS.AppDB.DataClass.Model.IsoFooting isoFooting = null;
            DBMS.AppDB.DataClass.Model.Floor floor = null;

            // keyFloor and keyMember are shared by all the passes and are overwritten on every
            // iteration.
            int keyFloor = 0;
            int keyMember = 0;
            // pos is the table cursor: each StartPosition call sets it and each NextData call
            // advances it by ref.
            int pos = 0;

            // Each pass walks one member table; a position of 0 or less ends the walk.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetBemEleStartPosition();
            while (pos > 0)
            {
                // Fills keyMember with the current row's key and moves pos to the next row, so the
                // loop ends after the last row has been processed.
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEleNextData(ref pos, ref keyMember, ref bemEle);
                // The floor is derived from the member's unique ID.
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                // Reset so a failed lookup cannot leave the previous member's floor in place.
                floor = null;
                // Fills floor by ref when keyFloor matches an existing floor; otherwise floor
                // stays null from the reset above.
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                // Members whose floor cannot be found are skipped.
                if (floor == null) continue;

                // The Contains check keeps each key once if this step runs more than once.
                if (floor.BemEleKeys.Contains(keyMember) == false)
                {
                    // Adds the key to the list on the floor object that GetFloor returned.
                    floor.BemEleKeys.Add(keyMember);
                }
            }

            // The BemSpan pass follows the same cursor, lookup and skip pattern as the BemEle pass
            // and writes to BemSpanKeys.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpanStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpanNextData(ref pos, ref keyMember, ref bemSpan);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.BemSpanKeys.Contains(keyMember) == false)
                {
                    floor.BemSpanKeys.Add(keyMember);
                }
            }

            // The Column pass uses the same pattern and fills ColumnKeys.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetColumnStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumnNextData(ref pos, ref keyMember, ref column);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.ColumnKeys.Contains(keyMember) == false)
                {
                    floor.ColumnKeys.Add(keyMember);
                }
            }

            // The Brace pass uses the same pattern and fills BraceKeys.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetBraceStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBraceNextData(ref pos, ref keyMember, ref brace);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.BraceKeys.Contains(keyMember) == false)
                {
                    floor.BraceKeys.Add(keyMember);
                }
            }

            // Wall elements are gathered before walls; both lists are complete before the maps are
            // built below.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetWallEleStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallEleNextData(ref pos, ref keyMember, ref wallEle);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.WallEleKeys.Contains(keyMember) == false)
                {
                    floor.WallEleKeys.Add(keyMember);
                }
            }

            // The Wall pass uses the same pattern and fills WallKeys, which completes both lists
            // that MakeWallEleWallMap reads.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetWallStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallNextData(ref pos, ref keyMember, ref wall);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.WallKeys.Contains(keyMember) == false)
                {
                    floor.WallKeys.Add(keyMember);
                }
            }

            // The IsoFooting pass uses the same pattern and fills IsoFootingKeys; no map is built
            // from this list.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingStartPosition();
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingNextData(ref pos, ref keyMember, ref isoFooting);
                keyFloor = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorFromUniqueID(keyMember);
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(keyFloor, ref floor);

                if (floor == null) continue;

                if (floor.IsoFootingKeys.Contains(keyMember) == false)
                {
                    floor.IsoFootingKeys.Add(keyMember);
                }
            }
                                                         
            // member map 을 만들고 소트한다.
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorStartPosition();
            // The floor table is walked with its own cursor, and keyFloor is reused here as an
            // output of GetFloorNextData.
            while (pos > 0)
            {
                // The reset lets the null check skip a row that yields no floor instead of
                // processing the previous floor again.
                floor = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloorNextData(ref pos, ref keyFloor, ref floor);
                if (floor != null)
                {
                    // The maps are built before the sort, so they see keys in the order the loops
                    // added them.
                    floor.MakeBemEleBemSpanMap();
                    // Runs only after all member passes, so WallEleKeys and WallKeys already hold
                    // every key found for this floor.
                    floor.MakeWallEleWallMap();

                    // Sorts each list into ascending key order.
                    floor.BemEleKeys.Sort();
                    // For example, if BemSpan keys were added in the order 7, 3, 5, the map built
                    // above saw them as 7, 3, 5 and the list now reads 3, 5, 7.
                    floor.BemSpanKeys.Sort();
                    floor.ColumnKeys.Sort();
                    floor.BraceKeys.Sort();
                    floor.WallEleKeys.Sort();
                    floor.WallKeys.Sort();
                    floor.IsoFootingKeys.Sort();
                }
            }

            // Returns true even when members were skipped for a missing floor, so Execute's result
            // gives no sign of skipped rows.
            return true;
        }
    }
}
