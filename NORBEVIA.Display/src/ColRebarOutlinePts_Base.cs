/*
 * Holds the drawing tables that a rebar outline needs and measures how far horizontal members
 * reach below a node. Initialize stores the tables and key lists given by the caller, and the
 * depth lookups then read them, so Initialize must come before any depth query. Each member key is
 * looked up first in the connected girder table, then in the back cross girder table, then in the
 * front cross girder table. The depth is the vertical gap between the node and that member's lower
 * edge.
 */
using System;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    internal abstract class ColRebarOutlinePts_Base
    {
        #region Field
        protected T_Key_List _listColLineColKeys;
        protected T_Key_List _listTrimColKeys;

        protected AxisSectDB _axisSectDB;
        protected AbsDrawSectHorizontalMemberMap _drColumnTable;
        protected AbsDrawSectHorizontalMemberMap _drConnectedGirderTable;
        protected AbsDrawSectVerticalMemberMap _drCrossGirderBackTable;
        protected AbsDrawSectVerticalMemberMap _drCrossGirderFrontTable;
        #endregion
        public void Initialize(ref AxisSectDB axisSectionDB,
                               ref AbsDrawSectHorizontalMemberMap drColumnTable,
                               ref AbsDrawSectHorizontalMemberMap drConnectedGirderTable,
                               ref AbsDrawSectVerticalMemberMap drCrossGirderBackTable,
                               ref AbsDrawSectVerticalMemberMap drCrossGirderFrontTable,
                               ref T_Key_List listColLineColKeys,
                               ref T_Key_List listTrimColKeys)
        {
            _axisSectDB = axisSectionDB;
            _drColumnTable = drColumnTable;
            _drConnectedGirderTable = drConnectedGirderTable;
            _drCrossGirderBackTable = drCrossGirderBackTable;
            _drCrossGirderFrontTable = drCrossGirderFrontTable;
            _listColLineColKeys = listColLineColKeys;
            _listTrimColKeys = listTrimColKeys;
        }

        /// <summary>
        /// Returns the largest depth over all members at the node, or 0 when none of them is found
        /// in any table; for example, depths 500 and 700 give 700.
        /// </summary>
        protected double GetMaxHorzMemberDepthAtNode(int iNodeKey)
        {
            double dHorzMemberDepth = 0.0;
            T_Key_List listKeysConnectedToNode = new T_Key_List();
            foreach (int iKey in _axisSectDB.NodeHorzMemb[iNodeKey])
            {
                listKeysConnectedToNode.Add(iKey);
            }

            foreach (int iKey in listKeysConnectedToNode)
            {
                dHorzMemberDepth = Utils.Max(GetHorzMemberDepthAtNode(iNodeKey, iKey), dHorzMemberDepth);
            }

            return dHorzMemberDepth;
        }

        /// <summary>
        /// A key found in none of the three tables contributes a depth of 0.
        /// </summary>
        private double GetHorzMemberDepthAtNode(int iNodeKey, int iKey)
        {
            double dDepth = 0.0;
            if (_drConnectedGirderTable.ContainsKey(iKey))
            {
                dDepth = GetConnectedGirderDepthAtNode(iNodeKey, iKey);
            }
            else if (_drCrossGirderBackTable.ContainsKey(iKey))
            {
                dDepth = GetBackCrossGirderDepthAtNode(iNodeKey, iKey);
            }
            else if (_drCrossGirderFrontTable.ContainsKey(iKey))
            {
                dDepth = GetFrontCrossGirderDepthAtNode(iNodeKey, iKey);
            }

            return dDepth;
        }

        /// <summary>
        /// Cross girders use the lowest y of their drawn point list, whichever end meets the node.
        /// </summary>
        private double GetFrontCrossGirderDepthAtNode(int iNodeKey, int iKey)
        {
            return Math.Abs(_axisSectDB.NewNodeMap[iNodeKey].Y - _drCrossGirderFrontTable[iKey].PointList.Ymin.y);
        }

        private double GetBackCrossGirderDepthAtNode(int iNodeKey, int iKey)
        {
            return Math.Abs(_axisSectDB.NewNodeMap[iNodeKey].Y - _drCrossGirderBackTable[iKey].PointList.Ymin.y);
        }

        /// <summary>
        /// A connected girder uses its RD corner at its right node and its LD corner at its left
        /// node; a node that is neither gives 0.
        /// </summary>
        private double GetConnectedGirderDepthAtNode(int iNodeKey, int iConnectedGirderKey)
        {
            double dDepth = 0.0;
            if (iNodeKey == _drConnectedGirderTable[iConnectedGirderKey].AbstractEntity.NodeIDR)
            {
                dDepth = Math.Abs(_axisSectDB.NewNodeMap[iNodeKey].Y - _drConnectedGirderTable[iConnectedGirderKey].RD.y);
            }
            else if (iNodeKey == _drConnectedGirderTable[iConnectedGirderKey].AbstractEntity.NodeIDL)
            {
                dDepth = Math.Abs(_axisSectDB.NewNodeMap[iNodeKey].Y - _drConnectedGirderTable[iConnectedGirderKey].LD.y);
            }
            return dDepth;
        }
    }
}
