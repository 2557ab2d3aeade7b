/*
 * Groups each floor's concrete beam elements into continuous runs of nearly collinear members and
 * stores each run as a ContRebarBeam, with keys counting up from 1 across all floors. Execute
 * walks every floor. For each beam not yet used, Generate extends the run left and right through
 * members that share an end node, lie within 15 degrees of its line, are in the same girder or
 * non-girder class and have a material type other than "S". It then records what meets the run's
 * joints. Girder runs hold columns from the floor and from botFloor, with the widest framing
 * member filling outer ends that have no column, while other runs hold only framing members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.DB.Core;

using DataConverter.Table;
using DataConverter.Record;

namespace DataConverter.After
{
    public class GenerateContRebarBeam
    {
        public GenerateContRebarBeam()
        {
        }

        /// <summary>
        /// dataKey is passed by ref through every Generate call, so run keys continue across
        /// floors: if the first floor stores 3 runs, the next floor's first run gets key 4.
        /// </summary>
        public static void Execute()
        {
            DBMS.AppDB.DataClass.Types.T_Key_List floorKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref floorKeyList);

            int dataKey = 1;

            foreach (int floorKey in floorKeyList)
            {
                Generate(floorKey, ref dataKey);
            }
        }

        /// <summary>
        /// Builds the runs for one floor and advances contKey once per stored run; returns without
        /// adding anything when the floor cannot be read.
        /// </summary>
        private static void Generate(int flrKey, ref int contKey)
        {
            DBMS.AppDB.DataClass.Model.Floor floor = null;
            if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(flrKey, ref floor))
            {
                return;
            }

            DBMS.AppDB.DataClass.Model.Floor botFloor = null;
            // Floor key 1 maps to -1 rather than 0, and every other key maps to the key one lower
            // (5 gives 4); when that floor does not exist botFloor stays null and
            // GetConnectedColumns records 0 for its columns.
            int botFlrKey = (flrKey == 1) ? flrKey - 2 : flrKey - 1;

            if (DBMS.AppDB.DataClass.DBManager.Instance.ExistFloor(botFlrKey))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(botFlrKey, ref botFloor);
            }

            DBMS.AppDB.DataClass.Types.T_Key_List AppliedBeamKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();

            DBMS.AppDB.DataClass.Rebar.ContRebarBeam contRebarBeam;

            NORBEVIA.MathLib.Vector2D membDir;
            DBMS.AppDB.DataClass.Model.BemEle elem = null;

            DBMS.AppDB.DataClass.Model.Material matl = null;

            int nLeftMembKey = 0;
            int nRightMembKey = 0;
            bool isLeftNode = true;
            bool isRightNode = true;

            foreach (int beamKey in floor.BemEleKeys)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(beamKey, ref elem);
                DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(elem.MatID, ref matl);

                // Members with material type "S" never start a run, and the neighbour searches
                // skip them as well.
                if (matl.Type.Equals("S"))
                    continue;
                // A beam already absorbed into an earlier run on this floor is not started again,
                // so each beam belongs to at most one run.
                if (AppliedBeamKeyList.Contains(beamKey))
                    continue;

                contRebarBeam = new DBMS.AppDB.DataClass.Rebar.ContRebarBeam();
                
                contRebarBeam.ContBeamList.Add(beamKey);
                contRebarBeam.Kind = elem.Kind;

                //LeftConnected
                membDir = GetBeamMemberDirection(beamKey);

                int temp = beamKey;
                // Walks left one neighbour at a time; each found member is inserted at the front,
                // so ContBeamList stays ordered from leftmost to rightmost.
                while (GetLeftConnectedMemb(floor, membDir, temp, contRebarBeam.Kind, ref nLeftMembKey, ref isLeftNode))
                {
                    if (AppliedBeamKeyList.Contains(nLeftMembKey))
                        break;

                    // Stopping on a member already in this or an earlier run keeps ContBeamList
                    // free of duplicates, which GetConnectedGirders relies on through IndexOf, and
                    // ends a walk around a closed ring of beams.
                    if (contRebarBeam.ContBeamList.Contains(nLeftMembKey))
                        break;

                    contRebarBeam.ContBeamList.Insert(0, nLeftMembKey);

                    // membDir takes the direction of the member just left behind, so the next call
                    // checks that the newly added member deviates less than 15 degrees from it; on
                    // the first call the beam is compared with itself and always passes.
                    membDir = GetBeamMemberDirection(temp);
                    temp = nLeftMembKey;

                }

                //RightConnected
                temp = beamKey;
                membDir = GetBeamMemberDirection(beamKey);
                // Mirrors the left walk but appends, keeping the left-to-right order.
                while (GetRightConnectedMemb(floor, membDir, temp, contRebarBeam.Kind, ref nRightMembKey, ref isRightNode))
                {
                    if (AppliedBeamKeyList.Contains(nRightMembKey))
                        break;

                    if (contRebarBeam.ContBeamList.Contains(nRightMembKey))
                        break;

                    contRebarBeam.ContBeamList.Add(nRightMembKey);

                    membDir = GetBeamMemberDirection(temp);
                    temp = nRightMembKey;
                }

                // Girder runs first get column pairs and then only their two outer ends are
                // patched with framing members; other runs get a list built from framing members
                // alone.
                if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(elem.Kind))
                {
                    GetConnectedColumns(floor, botFloor, ref contRebarBeam);

                    GetConnectedGirders(floor, ref contRebarBeam, true);
                }
                else
                {
                    GetConnectedGirders(floor, ref contRebarBeam, false);
                }

                DBMS.AppDB.DataClass.DBManager.Instance.AddContRebarBeam(contKey, contRebarBeam);
                ++contKey;

                // Marking the whole run stops later iterations from starting a second run on any
                // of its members.
                AppliedBeamKeyList.AddRange(contRebarBeam.ContBeamList);
            }
        }

        private static void WriteTrace(string str)
        {
        }

        /// <summary>
        /// Smallest angle in radians between two directions, from 0 to pi; for a = 0.1 and b = 2π −
        /// 0.1, d is 2π − 0.2 and the result is 0.2.
        /// </summary>
        private static double GetAngleDiff(double a, double b)
        {
            double d = Math.Abs(a - b) % (2 * Math.PI);
            return Math.Min(d, 2 * Math.PI - d);
        }

                
        /// <summary>
        /// Plan direction of a member as the XY vector from its NodeIDL node to its NodeIDR node; Z
        /// is ignored and the length equals the plan length.
        /// </summary>
        private static NORBEVIA.MathLib.Vector2D GetBeamMemberDirection(int elemKey)
        {
            DBMS.AppDB.DataClass.Model.BemEle elem = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

            DBMS.AppDB.DataClass.Model.Node nodeIJ = null;
            DBMS.AppDB.DataClass.Model.Node nodeJ = null;

            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDL, ref nodeIJ);
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDR, ref nodeJ);

            return new NORBEVIA.MathLib.Vector2D(nodeJ.X - nodeIJ.X, nodeJ.Y - nodeIJ.Y);
        }

        /// <summary>
        /// Finds the member that best continues elemKey past its NodeIDL end. elemKey is first
        /// rejected when its own direction differs from membDir by 15 degrees or more. Candidates
        /// must share that node, differ from elemKey, match the run's girder class and not use an
        /// "S" material; the one deviating least from a straight continuation wins, and true is
        /// returned only if one was found.
        /// </summary>
        private static bool GetLeftConnectedMemb(DBMS.AppDB.DataClass.Model.Floor floor, NORBEVIA.MathLib.Vector2D membDir, int elemKey, DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, ref int leftMembKey, ref bool isLeftNode)
        {
            DBMS.AppDB.DataClass.Model.BemEle elem = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

            DBMS.AppDB.DataClass.Model.Node node = null;
            DBMS.AppDB.DataClass.Model.Node nextNode = null;

            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDL, ref node);
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDR, ref nextNode);

            DBMS.AppDB.DataClass.Model.BemEle targetElem = null;
            DBMS.AppDB.DataClass.Model.Material matl = null;

            double dAngle2 = 0.0;

            double dAngleRef = Math.PI / 12;    //15°

            int nodeKey = elem.NodeIDL;

            NORBEVIA.MathLib.Vector2D targetMembDir = new NORBEVIA.MathLib.Vector2D(nextNode.X - node.X, nextNode.Y - node.Y);

            if (GetAngleDiff(targetMembDir.GetAngle(), membDir.GetAngle()) < dAngleRef)
                isLeftNode = true;
            else
                return false;

            leftMembKey = 0;
            bool bFind = false;

            bool isGirder = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind);

            DBMS.AppDB.DataClass.Types.T_Key_List targetKeyList;

            if (floor.NodeBemEles.TryGetValue(nodeKey, out targetKeyList))
            {
                dAngle2 = NORBEVIA.MathLib.Geo2D.GetAngle(nextNode.X - node.X, nextNode.Y - node.Y);

                foreach (int elemKey2 in targetKeyList)
                {
                    if (elemKey2 == elemKey)
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey2, ref targetElem);

                    if (isGirder != DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(targetElem.Kind))
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(targetElem.MatID, ref matl);

                    if (matl.Type.Equals("S"))
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(targetElem.NodeIDL, ref node);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(targetElem.NodeIDR, ref nextNode);

                    // The candidate's direction is taken reversed (NodeIDL minus NodeIDR) and
                    // compared with elemKey's forward angle dAngle2, so a candidate lying straight
                    // on makes the raw difference pi.
                    double dAngle = NORBEVIA.MathLib.Geo2D.GetAngle(node.X - nextNode.X, node.Y - nextNode.Y);

                    // Example: dAngle2 = 0 and a reversed candidate angle of π + 0.1 give
                    // dAngleOut = |π + 0.1 − π| = 0.1, under the 15 degree limit of about 0.262.
                    double dAngleOut = Math.Abs(Math.Abs(dAngle - dAngle2) - Math.PI);

                    if (dAngleOut < dAngleRef)
                    {
                        leftMembKey = elemKey2;
                        // Lowering dAngleRef to the best deviation so far means a later candidate
                        // wins only if it is strictly straighter; ties keep the earlier key.
                        dAngleRef = dAngleOut;
                        bFind = true;
                    }
                }
            }

            return bFind;

        }

        /// <summary>
        /// Mirror of GetLeftConnectedMemb for the NodeIDR end: elemKey's direction is reversed into
        /// dAngle2 while candidates are taken forward, so a straight continuation again gives a
        /// deviation of 0.
        /// </summary>
        private static bool GetRightConnectedMemb(DBMS.AppDB.DataClass.Model.Floor floor, NORBEVIA.MathLib.Vector2D membDir, int elemKey, DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, ref int rightMembKey, ref bool isRightNode)
        {
            DBMS.AppDB.DataClass.Model.BemEle elem = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

            DBMS.AppDB.DataClass.Model.Node node = null;
            DBMS.AppDB.DataClass.Model.Node nextNode = null;

            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDL, ref node);
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(elem.NodeIDR, ref nextNode);

            DBMS.AppDB.DataClass.Model.BemEle targetElem = null;
            DBMS.AppDB.DataClass.Model.Material matl = null;

            double dAngle2 = 0.0;

            double dAngleRef = Math.PI / 12;    //15°

            int nodeKey = elem.NodeIDR;

            NORBEVIA.MathLib.Vector2D targetMembDir = new NORBEVIA.MathLib.Vector2D(nextNode.X - node.X, nextNode.Y - node.Y);

            if (GetAngleDiff(targetMembDir.GetAngle(), membDir.GetAngle()) < dAngleRef)
                isRightNode = true;
            else
                return false;

            rightMembKey = 0;
            bool bFind = false;

            bool isGirder = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind);

            DBMS.AppDB.DataClass.Types.T_Key_List targetKeyList;

            if (floor.NodeBemEles.TryGetValue(nodeKey, out targetKeyList))
            {
                dAngle2 = NORBEVIA.MathLib.Geo2D.GetAngle(node.X - nextNode.X, node.Y - nextNode.Y);

                foreach (int elemKey2 in targetKeyList)
                {
                    if (elemKey2 == elemKey)
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey2, ref targetElem);

                    if (isGirder != DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(targetElem.Kind))
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(targetElem.MatID, ref matl);

                    if (matl.Type.Equals("S"))
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(targetElem.NodeIDL, ref node);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(targetElem.NodeIDR, ref nextNode);

                    double dAngle = NORBEVIA.MathLib.Geo2D.GetAngle(nextNode.X - node.X, nextNode.Y - node.Y);

                    double dAngleOut = Math.Abs(Math.Abs(dAngle - dAngle2) - Math.PI);

                    if (dAngleOut < dAngleRef)
                    {
                        rightMembKey = elemKey2;
                        dAngleRef = dAngleOut;
                        bFind = true;
                    }
                }
            }

            return bFind;
        }

        /// <summary>
        /// Rebuilds ConnectColList as one pair per joint: index 2i holds the column at that joint
        /// in botFloor and 2i+1 the column in floor, with 0 where none exists. Joints are each
        /// beam's NodeIDL plus the last beam's NodeIDR, so a 3-beam run gives 8 entries and its
        /// right end sits at 6 and 7.
        /// </summary>
        private static void GetConnectedColumns(DBMS.AppDB.DataClass.Model.Floor floor, DBMS.AppDB.DataClass.Model.Floor botFloor, ref DBMS.AppDB.DataClass.Rebar.ContRebarBeam contRebarBeam)
        {
            int colKey = 0;

            DBMS.AppDB.DataClass.Model.BemEle elem = null;

            contRebarBeam.ConnectColList.Clear();

            foreach (int elemKey in contRebarBeam.ContBeamList)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

                if (botFloor != null && botFloor.GetNodeColumn(elem.NodeIDL, out colKey))
                    contRebarBeam.ConnectColList.Add(colKey);
                else
                    contRebarBeam.ConnectColList.Add(0);

                if (floor.GetNodeColumn(elem.NodeIDL, out colKey))
                    contRebarBeam.ConnectColList.Add(colKey);
                else
                    contRebarBeam.ConnectColList.Add(0);
            }

            if (contRebarBeam.ContBeamList.Count > 0)
            {
                int getKey = contRebarBeam.ContBeamList[contRebarBeam.ContBeamList.Count - 1];

                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(getKey, ref elem);

                if (botFloor != null && botFloor.GetNodeColumn(elem.NodeIDR, out colKey))
                    contRebarBeam.ConnectColList.Add(colKey);
                else
                    contRebarBeam.ConnectColList.Add(0);

                if (floor.GetNodeColumn(elem.NodeIDR, out colKey))
                    contRebarBeam.ConnectColList.Add(colKey);
                else
                    contRebarBeam.ConnectColList.Add(0);
            }
        }


        /// <summary>
        /// With applyEnd true it expects the pair layout from GetConnectedColumns and touches only
        /// the two outer joints, writing a framing member into the first slot of a pair whose two
        /// column slots are both 0. With applyEnd false it clears the list and appends one entry
        /// per beam end, NodeIDL then NodeIDR for each beam, giving 2n entries with 0 where nothing
        /// frames in.
        /// </summary>
        private static void GetConnectedGirders(DBMS.AppDB.DataClass.Model.Floor floor, ref DBMS.AppDB.DataClass.Rebar.ContRebarBeam contRebarBeam, bool applyEnd)
        {
            DBMS.AppDB.DataClass.Model.BemEle elem = null;

            if (!applyEnd)
                contRebarBeam.ConnectColList.Clear();

            int nIdx = 0;
            int ret = 0;

            foreach (int elemKey in contRebarBeam.ContBeamList)
            {
                // Position comes from IndexOf, which matches the loop position because
                // ContBeamList holds no duplicate keys.
                int nTarIdx = contRebarBeam.ContBeamList.IndexOf(elemKey);

                if (applyEnd && nTarIdx != 0 && nTarIdx != contRebarBeam.ContBeamList.Count - 1)
                    continue;

                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

                // In a single-beam run index 0 is also the last index, so both end blocks run in
                // the same pass.
                if (nTarIdx == 0 || !applyEnd)
                {
                    nIdx = nTarIdx;
                    ret = GetConnectedGirderFromNode(elem.NodeIDL, floor, contRebarBeam);

                    if (!applyEnd)
                    {
                        if (ret != 0)
                            contRebarBeam.ConnectColList.Add(ret);
                        else
                            contRebarBeam.ConnectColList.Add(0);
                    }
                    else if (ret != 0 && contRebarBeam.ConnectColList[nIdx] == 0 && contRebarBeam.ConnectColList[nIdx + 1] == 0)
                        contRebarBeam.ConnectColList[nIdx] = ret;
                }

                if (nTarIdx == contRebarBeam.ContBeamList.Count - 1 || !applyEnd)
                {
                    // For n beams the right-end pair starts at 2n, e.g. indices 6 and 7 for 3
                    // beams, matching the last pair GetConnectedColumns wrote.
                    nIdx = contRebarBeam.ContBeamList.Count * 2;

                    ret = GetConnectedGirderFromNode(elem.NodeIDR, floor, contRebarBeam);

                    if (!applyEnd)
                    {
                        if (ret != 0)
                            contRebarBeam.ConnectColList.Add(ret);
                        else
                            contRebarBeam.ConnectColList.Add(0);
                    }
                    else if (ret != 0 && contRebarBeam.ConnectColList[nIdx] == 0 && contRebarBeam.ConnectColList[nIdx + 1] == 0)
                        contRebarBeam.ConnectColList[nIdx] = ret;
                }

            }
        }

        /// <summary>
        /// Returns the beam or girder at nodeKey outside the run whose section has the largest
        /// maximum width; the first candidate stays unless a later one is strictly wider. Returns 0
        /// when floor is null, the node has no members or none qualify.
        /// </summary>
        private static int GetConnectedGirderFromNode(int nodeKey, DBMS.AppDB.DataClass.Model.Floor floor, DBMS.AppDB.DataClass.Rebar.ContRebarBeam contRebarBeam)
        {
            DBMS.AppDB.DataClass.Model.BemEle elem = null;

            int retKey = 0;

            DBMS.AppDB.DataClass.Types.T_Key_List targetKeyList;

            if (floor != null && floor.NodeBemEles.TryGetValue(nodeKey, out targetKeyList))
            {
                foreach (int elemKey in targetKeyList)
                {
                    if (contRebarBeam.ContBeamList.Contains(elemKey))
                        continue;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref elem);

                    if (!(DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(elem.Kind) ||
                        DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsBeam(elem.Kind)))
                        continue;

                    if (retKey == 0)
                    {
                        retKey = elemKey;
                        continue;
                    }

                    DBMS.AppDB.DataClass.Model.BemEle selectElem = null;
                    DBMS.AppDB.DataClass.Model.BemEle targetElem = null;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(retKey, ref selectElem);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(elemKey, ref targetElem);

                    DBMS.AppDB.DataClass.Section.BarSection selectSection = null;
                    DBMS.AppDB.DataClass.Section.BarSection targetSection = null;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(selectElem.SecID, ref selectSection);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(targetElem.SecID, ref targetSection);

                    if (selectSection.GetMaxWidth() < targetSection.GetMaxWidth())
                        retKey = elemKey;
                }
            }

            return retKey;
        }
    }
}
