/*
 * Models a brace as an HzEntity of kind GX that adds a break-info ID. It round-trips that ID, with
 * the node elevations NodeLZ and NodeRZ, after the base fields in a binary stream. The two static
 * checks fetch a brace by key from DBManager, find its upper or lower end, and move to the
 * adjacent floor. They then scan that floor's NodeBraces list for the end node, looking for
 * another brace that continues from that node in the same plan direction at the same elevation.
 */
using System.Windows.Forms;
using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    public class Brace : HzEntity
    {		
        
        /// <summary>
        /// Break-info ID, copied by the copy constructor and written between the base data and the
        /// node elevations.
        /// </summary>
        protected int m_iBreakInfoID;

        #region Constructor
        /// <summary>
        /// Each constructor passes its arguments to the matching HzEntity constructor and only then
        /// sets the kind to GX.
        /// </summary>
        public Brace()
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID)
            : base(iNodeIDL, iNodeIDR, iSecID, iAxisID)
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID )
            : base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID)
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc)
            : base(iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc )
            : base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc)
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace(int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv)
            : base(iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv )
        {
            m_iKind = EntityKindEnum.GX;
        }
        public Brace( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv )
            : base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv)
        {
            m_iKind = EntityKindEnum.GX;
        }

        /// <summary>
        /// Copies only the break-info ID beyond what the base copy constructor takes; the kind is
        /// not reassigned here.
        /// </summary>
        public Brace(Brace brace) :base(brace)
        {
            this.m_iBreakInfoID = brace.m_iBreakInfoID;
        }

        #endregion
        
        #region Initialize
        /// <summary>
        /// GX is assigned after base.Initialize, so GX is the kind left in place whatever the base
        /// reset sets.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            m_iKind = EntityKindEnum.GX;
        }
        #endregion
		
	    #region Properties
        public int BreakInfoID
        {
            get { return this.m_iBreakInfoID; }
            set { this.m_iBreakInfoID = value; }
        }
        #endregion

        #region = overring =
        public override string ToString()
        {
            return string.Format("{0}, Kind = {1}, BreakinforID = {2}, NodeLZ={3}, NodeRZ={4}", base.ToString(), this.m_iKind, this.m_iBreakInfoID, this.m_dNodeLZ, this.m_dNodeRZ);
        }
        #endregion

        #region = File IO

        /// <summary>
        /// Reads the base data, then an Int32 break-info ID, then two doubles for NodeLZ and
        /// NodeRZ; this order must match Write exactly or every later field in the stream shifts.
        /// </summary>
        public override void Read(System.IO.BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);

            this.m_iBreakInfoID = myBinaryReader.ReadInt32();
            this.m_dNodeLZ = myBinaryReader.ReadDouble();
            this.m_dNodeRZ = myBinaryReader.ReadDouble();
        }

        public override void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);

            myBinaryWriter.Write(this.m_iBreakInfoID);
            myBinaryWriter.Write(this.m_dNodeLZ);
            myBinaryWriter.Write(this.m_dNodeRZ);
        }

        #endregion

        #region = override game
        /// <summary>
        /// 상부가새기준
        /// </summary>
        /// <param name="braceKey"></param>
        /// <returns></returns>
        public static bool ExistTopBrace(int braceKey)
        {
            Brace brace = null;
            DBManager.Instance.GetBrace(braceKey, ref brace);
            Node node0 = null;
            Node node1 = null;

            Vector2D vecAngleStandard = new Vector2D();
            int iNeighborNodeID = 0;
            double dNodeStandardElevation = 0;
            // Picks the higher end as the one to extend from; on equal elevations the right end is
            // used. The plan vector runs from the lower end to the higher one. For example, NodeLZ
            // 3.0 over NodeRZ 0.0 gives neighbor NodeIDL, elevation 3.0 and a vector from R to L.
            if (brace.NodeLZ > brace.NodeRZ)
            {
                iNeighborNodeID = brace.NodeIDL;
                dNodeStandardElevation = brace.NodeLZ;
                DBManager.Instance.GetNode(brace.NodeIDR, ref node0);
                DBManager.Instance.GetNode(brace.NodeIDL, ref node1);
                vecAngleStandard = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);
            }
            else
            {
                iNeighborNodeID = brace.NodeIDR;
                dNodeStandardElevation = brace.NodeRZ;
                DBManager.Instance.GetNode(brace.NodeIDL, ref node0);
                DBManager.Instance.GetNode(brace.NodeIDR, ref node1);
                vecAngleStandard = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);
            }


            // The next floor up is tried first, skipping floor 0: floor 2 goes to 3, and floor -1
            // goes to 1 because -1 + 1 is 0.
            int iFloorID = Const.GetFloorFromUniqueID(braceKey);
            iFloorID = ((iFloorID + 1) == 0) ? iFloorID + 2 : iFloorID + 1;
            Floor floor = null;
            if (!DBManager.Instance.GetFloor(iFloorID, ref floor))
            {
                return false;
            }



            // If that floor sits above the upper end's elevation, step back down one floor
            // instead, again skipping 0 (floor 1 goes to -1); a missing floor ends the search with
            // false.
            if (floor.Elevation > dNodeStandardElevation)
            {
                iFloorID = (iFloorID - 1) == 0 ? iFloorID - 2 : iFloorID - 1;
                if (!DBManager.Instance.GetFloor(iFloorID, ref floor))
                {
                    return false;
                }
            }

            Vector2D vecAngle;
            double dNodeElevation;
            T_Key_List lstBrace;
            bool bAngleZero;
            bool bEleZero;
            // Only braces listed under the upper end's node on the chosen floor are candidates; no
            // entry for that node means false.
            if (floor.NodeBraces.TryGetValue(iNeighborNodeID, out lstBrace))
            {
                dNodeElevation = 0;
                vecAngle = new Vector2D();

                foreach (int key in lstBrace)
                {
                    // Skips the brace being tested; from here on the shared brace variable is
                    // overwritten by each candidate.
                    if (key == braceKey)
                        continue;
                    DBManager.Instance.GetBrace(key, ref brace);
                    // For each candidate, take its lower end: it must be the same node as our
                    // upper end, and its elevation and lower-to-upper plan vector become the
                    // values compared.
                    if (brace.NodeLZ > brace.NodeRZ)
                    {
                        if (iNeighborNodeID != brace.NodeIDR)
                            continue;
                        dNodeElevation = brace.NodeRZ;
                        DBManager.Instance.GetNode(brace.NodeIDR, ref node0);
                        DBManager.Instance.GetNode(brace.NodeIDL, ref node1);
                    }
                    else
                    {
                        if (iNeighborNodeID != brace.NodeIDL)
                            continue;
                        dNodeElevation = brace.NodeLZ;
                        DBManager.Instance.GetNode(brace.NodeIDL, ref node0);
                        DBManager.Instance.GetNode(brace.NodeIDR, ref node1);
                    }

                    vecAngle = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);

                    // A match needs both the plan angles and the elevations to agree within
                    // GMU2D.IsZero's tolerance; the first match returns true, and exhausting the
                    // list returns false.
                    bAngleZero = GMU2D.IsZero(vecAngleStandard.GetAngle() - vecAngle.GetAngle());
                    bEleZero = GMU2D.IsZero(dNodeStandardElevation - dNodeElevation);
                    if (bAngleZero && bEleZero)
                    {
                        return true;
                    }
                }

                return false;


            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 하부 브레이스
        /// </summary>
        /// <param name="braceKey"></param>
        /// <returns></returns>
        public static bool ExistDownBrace(int braceKey)
        {
            Brace brace = null;
            DBManager.Instance.GetBrace(braceKey, ref brace);
            Node node0 = null;
            Node node1 = null;

            Vector2D vecAngleStandard = new Vector2D();
            int iNeighborNodeID = 0;
            double dNodeStandardElevation = 0;
            // Mirror of the upper check: the lower end is the one extended from (the right end on
            // a tie), and the vector runs from the higher end down to it. For example, NodeLZ 0.0
            // under NodeRZ 3.0 gives neighbor NodeIDL, elevation 0.0 and a vector from R to L.
            if (brace.NodeLZ < brace.NodeRZ)
            {
                iNeighborNodeID = brace.NodeIDL;
                dNodeStandardElevation = brace.NodeLZ;
                DBManager.Instance.GetNode(brace.NodeIDR, ref node0);
                DBManager.Instance.GetNode(brace.NodeIDL, ref node1);
                vecAngleStandard = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);
            }
            else
            {
                iNeighborNodeID = brace.NodeIDR;
                dNodeStandardElevation = brace.NodeRZ;
                DBManager.Instance.GetNode(brace.NodeIDL, ref node0);
                DBManager.Instance.GetNode(brace.NodeIDR, ref node1);
                vecAngleStandard = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);
            }


            int iFloorID = Const.GetFloorFromUniqueID(braceKey);
            // The next floor down is tried first, skipping 0: floor 3 goes to 2, and floor 1 goes
            // to -1.
            iFloorID = ((iFloorID - 1) == 0) ? iFloorID - 2 : iFloorID - 1;

            Floor floor = null;
            if (!DBManager.Instance.GetFloor(iFloorID, ref floor))
            {
                return false;
            }


            // If that floor lies below the lower end's elevation, step back up one floor, skipping
            // 0 (-1 goes to 1).
            if (floor.Elevation < dNodeStandardElevation)
            {
                iFloorID = ((iFloorID + 1) == 0) ? iFloorID + 2 : iFloorID + 1;

                if (!DBManager.Instance.GetFloor(iFloorID, ref floor))
                {
                    return false;
                }
            }

            Vector2D vecAngle;
            double dNodeElevation;
            T_Key_List lstBrace;
            bool bAngleZero;
            bool bEleZero;
            if (floor.NodeBraces.TryGetValue(iNeighborNodeID, out lstBrace))
            {
                dNodeElevation = 0;
                vecAngle = new Vector2D();

                foreach (int key in lstBrace)
                {
                    if (key == braceKey)
                        continue;
                    DBManager.Instance.GetBrace(key, ref brace);
                    // A candidate's upper end must be our lower node; its elevation there and its
                    // upper-to-lower vector are compared, so only a brace descending in the same
                    // direction counts.
                    if (brace.NodeLZ < brace.NodeRZ)
                    {
                        if (iNeighborNodeID != brace.NodeIDR)
                            continue;
                        dNodeElevation = brace.NodeRZ;
                        DBManager.Instance.GetNode(brace.NodeIDR, ref node0);
                        DBManager.Instance.GetNode(brace.NodeIDL, ref node1);
                    }
                    else
                    {
                        if (iNeighborNodeID != brace.NodeIDL)
                            continue;
                        dNodeElevation = brace.NodeLZ;
                        DBManager.Instance.GetNode(brace.NodeIDL, ref node0);
                        DBManager.Instance.GetNode(brace.NodeIDR, ref node1);
                    }

                    vecAngle = new Vector2D(node1.X - node0.X, node1.Y - node0.Y);

                    bAngleZero = GMU2D.IsZero(vecAngleStandard.GetAngle() - vecAngle.GetAngle());
                    bEleZero = GMU2D.IsZero(dNodeStandardElevation - dNodeElevation);
                    if (bAngleZero && bEleZero)
                    {
                        return true;
                    }
                }

                return false;


            }
            else
            {
                return false;
            }
        }
        #endregion 
    }
}
