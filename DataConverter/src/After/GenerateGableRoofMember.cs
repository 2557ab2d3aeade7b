/*
 * Moves sloped members whose ends lie on different floors into one floor record, then rebuilds the
 * node-to-member maps of the floors that changed. Execute runs two passes in a fixed order. First,
 * sloped braces move from their floor to the next floor key. Then, for each sloped beam span,
 * sloped braces and non-parallel connected spans at its nodes are pulled from the lower floors it
 * crosses into the span's own floor. Each move copies the member under a key built from the target
 * floor and the member number, and registers it with its nodes and axis on that floor. The
 * original is then deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

namespace DataConverter.After
{
    #region Summary for GenerateGableRoofMember
    /// <summary>
    /// 구조물 모델을 생성할때 박공지붕 부재를 생성하는 함수들..
    /// </summary>
    #endregion Summary for GenerateGableRoofMember
    class GenerateGableRoofMember
    {
        #region method for GenerateGableRoofMember
        /// <summary>
        /// Returns false only when there are no floor keys; otherwise both passes run and it
        /// returns true whether or not anything moved.
        /// </summary>
        public static bool Execute()
        {
            T_Key_List floorKeyList = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floorKeyList);
            if (floorKeyList == null || floorKeyList.Count < 1)
            {
                return false;
            }

            GenerateSlopeBrace(floorKeyList);

            GenerateBeamConnectedWithSlopeGirder(floorKeyList);

            return true;
        }

        private static void GenerateSlopeBrace(T_Key_List floorKeyList)
        {
            Brace tmpBrace = null;
            int flrKey = -1;
            int nextFlrKey = -1;
            Floor curFloor = null;

            T_Key_List braceKeys = null;
            T_Key_List changedFlrKeyList = new T_Key_List();
            // Floors are visited from the last key in the list to the first. With an ascending
            // list, a brace moved up to flrKey + 1 lands on a floor that has already been passed,
            // so it is not moved again in this pass.
            for (int i = floorKeyList.Count - 1; i >= 0; i--)
            {
                flrKey = floorKeyList[i];
                if (!DBManager.Instance.GetFloor(flrKey, ref curFloor))
                {
                    continue;
                }
                braceKeys = new T_Key_List();
                // Iterates a copy because curFloor.BraceKeys is edited inside the loop.
                braceKeys.DeepCopy(curFloor.BraceKeys);
                Floor nextFlr = null;
                foreach (int braceKey in braceKeys)
                {
                    // A brace that cannot be loaded is neither horizontal nor vertical, so
                    // IsSlopeBrace returns true for it; the GetBrace check below is what skips it.
                    if (!IsSlopeBrace(braceKey))
                    {
                        continue;
                    }
                    if (!DBManager.Instance.GetBrace(braceKey, ref tmpBrace))
                    {
                        continue;
                    }
                    if (!IsDifferentFloor(tmpBrace.NodeLZ, tmpBrace.NodeRZ))
                    {
                        continue;
                    }
                    // Key 0 is skipped: for flrKey -1 the next floor key is 1.
                    nextFlrKey = (flrKey + 1 != 0) ? flrKey + 1 : flrKey + 2;
                    if (!DBManager.Instance.ExistFloor(nextFlrKey))
                    {
                        continue;
                    }
                    DBManager.Instance.GetFloor(nextFlrKey, ref nextFlr);
                    // The copy keeps the brace number but gets a key built from the target floor.
                    int newKey = DBManager.Instance.GetBraceID(nextFlrKey, tmpBrace.Num);
                    nextFlr.BraceKeys.Add(newKey, true);
                    nextFlr.NodeKeys.Add(tmpBrace.NodeIDL, true);
                    nextFlr.NodeKeys.Add(tmpBrace.NodeIDR, true);
                    nextFlr.AxisKeys.Add(tmpBrace.AxisID, true);
                    Brace newBrace = new Brace(tmpBrace);
                    DBManager.Instance.AddBrace(newKey, newBrace);

                    curFloor.BraceKeys.Remove(braceKey);
                    // NodeBraces is cleared and rebuilt only after the loop, so the node maps here
                    // still describe the floor as it was before this move.
                    if (IsOnlyOneConnectNode(curFloor, tmpBrace.NodeIDL))
                    {
                        curFloor.NodeKeys.Remove(tmpBrace.NodeIDL);
                    }
                    if (IsOnlyOneConnectNode(curFloor, tmpBrace.NodeIDR))
                    {
                        curFloor.NodeKeys.Remove(tmpBrace.NodeIDR);
                    }
                    DBManager.Instance.DelBrace(braceKey);

                    changedFlrKeyList.Add(flrKey, true);
                    changedFlrKeyList.Add(nextFlrKey, true);
                }
            }
            // Only floors that gave or received a brace get their brace map rebuilt, node by node
            // from their current NodeKeys.
            foreach (int changedFlrKey in changedFlrKeyList)
            {
                if (!DBManager.Instance.GetFloor(changedFlrKey, ref curFloor))
                {
                    continue;
                }
                
                curFloor.NodeBraces.Clear();
                foreach (int nodeKey in curFloor.NodeKeys)
                {
                    MembersAroundNodeTools.Genarate(
                        T_HzEleType.BRACE,
                        nodeKey,
                        changedFlrKey);
                }
            }
        }

        /// <summary>
        /// Adds up the members listed at the node in four maps: beam elements, braces, columns and
        /// wall elements. A node missing from all of them gives 0 and also counts as removable.
        /// Callers use the result to decide whether a node should leave the floor's NodeKeys after
        /// a member is moved away.
        /// </summary>
        private static bool IsOnlyOneConnectNode(Floor floor, int nodeKey)
        {
            int connectedElesCnt = 0;
            T_Key_List connectedEles = null;
            if (floor.NodeBemEles.TryGetValue(nodeKey, out connectedEles))
            {
                connectedElesCnt += connectedEles.Count;
            }
            if (floor.NodeBraces.TryGetValue(nodeKey, out connectedEles))
            {
                connectedElesCnt += connectedEles.Count;
            }
            if (floor.NodeColumns.TryGetValue(nodeKey, out connectedEles))
            {
                connectedElesCnt += connectedEles.Count;
            }
            if (floor.NodeWallEles.TryGetValue(nodeKey, out connectedEles))
            {
                connectedElesCnt += connectedEles.Count;
            }
            return connectedElesCnt <= 1;
        }

        /// <summary>
        /// 두 Z좌표가 다른 층에 속하는지를 검사한다..
        /// </summary>
        /// <param name="nodeLZ"></param>
        /// <param name="nodeRZ"></param>
        /// <returns></returns>
        private static bool IsDifferentFloor(double nodeLZ, double nodeRZ)
        {
            // Each floor whose elevation is at or below a Z value overwrites that end's key, so
            // the last such floor in cursor order wins; the test uses plain <= with no tolerance.
            // Example: floors 1, 2, 3 at elevations 0, 3, 6 with Z values 2.5 and 4 give keys 1
            // and 2, which differ. Two Z values that are both below every floor both stay 0 and
            // count as the same floor.
            int floorIdL = 0;
            int floorIdR = 0;
            Floor tmpFloor = null;
            int tmpFlrKey = 0;
            int key = DBManager.Instance.GetFloorStartPosition();
            while (key > 0)
            {
                DBManager.Instance.GetFloorNextData(ref key, ref tmpFlrKey, ref tmpFloor);
                if (tmpFloor.Elevation <= nodeLZ)
                {
                    floorIdL = tmpFlrKey;
                }
                if (tmpFloor.Elevation <= nodeRZ)
                {
                    floorIdR = tmpFlrKey;
                }
            }
            return floorIdL != floorIdR;
        }

        private static void GenerateBeamConnectedWithSlopeGirder(T_Key_List floorKeyList)
        {
            int flrKey = 0;
            Floor curFloor = null;
            T_Key_List beamKeys = new T_Key_List();
            T_Key_List changedFlrKeyList = new T_Key_List();
            // Floors are visited in list order. beamKeys is cleared and refilled from each floor's
            // span keys so that the loop can edit the floor's own lists.
            for (int i = 0; i < floorKeyList.Count; ++i)
            {
                flrKey = floorKeyList[i];
                if (!DBManager.Instance.GetFloor(flrKey, ref curFloor))
                {
                    continue;
                }
                BemSpan span = null;
                beamKeys.Clear();
                beamKeys.DeepCopy(curFloor.BemSpanKeys);
                foreach (int spanKey in beamKeys)
                {
                    DBManager.Instance.GetBemSpan(spanKey, ref span);
                    // Only sloped spans whose ends fall on different floors are processed.
                    if (!span.IsSlope)
                    {
                        continue;
                    }

                    if (!IsDifferentFloor(span.NodeLZ, span.NodeRZ))
                    {
                        continue;
                    }

                    T_Key_List spanNodeIDList = GetIncludedNodeKeyList(span.BeamEleIDs);
                    // The returned list holds every floor key in the span's elevation range,
                    // including keys with no floor; those are skipped by the GetFloor check when
                    // the maps are rebuilt.
                    T_Key_List lowFloors = ChageFloorKeyInBeamList(flrKey, span, spanNodeIDList);
                    changedFlrKeyList.Add(flrKey, true);
                    foreach (int flrID in lowFloors)
                    {
                        changedFlrKeyList.Add(flrID, true);
                    }
                }
            }
            foreach (int changedFlrKey in changedFlrKeyList)
            {
                if (!DBManager.Instance.GetFloor(changedFlrKey, ref curFloor))
                {
                    continue;
                }

                // All three maps are cleared because braces, spans and beam elements may all have
                // moved; MakeBemEleBemSpanMap runs after they are rebuilt.
                curFloor.NodeBraces.Clear();
                curFloor.NodeBemSpans.Clear();
                curFloor.NodeBemEles.Clear();
                foreach (int nodeKey in curFloor.NodeKeys)
                {
                    MembersAroundNodeTools.Genarate(
                        T_HzEleType.BRACE,
                        nodeKey,
                        changedFlrKey);
                    MembersAroundNodeTools.Genarate(
                        T_HzEleType.SPAN,
                        nodeKey,
                        changedFlrKey);
                    MembersAroundNodeTools.Genarate(
                        T_HzEleType.BEAM,
                        nodeKey,
                        changedFlrKey);
                }
                curFloor.MakeBemEleBemSpanMap();
            }
        }

        /// <summary>
        /// Collects both end nodes of each beam element of a span; elements that cannot be loaded
        /// add nothing.
        /// </summary>
        private static T_Key_List GetIncludedNodeKeyList(T_Key_List bemEleKeyList)
        {
            T_Key_List result = new T_Key_List();
            BemEle bemEle = null;
            foreach (int EleKey in bemEleKeyList)
            {
                if (DBManager.Instance.GetBemEle(EleKey, ref bemEle))
                {
                    result.Add(bemEle.NodeIDL, true);
                    result.Add(bemEle.NodeIDR, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Works in two passes over the same lower floors: sloped braces first, then connected
        /// spans. Each member is copied into floor flrKey and removed from the lower floor. The
        /// span's own floor is skipped even when it falls in the range, and so is any key with no
        /// floor. Only members listed at one of the span's nodes are taken, found through the lower
        /// floor's NodeBraces and NodeBemSpans maps, which are not rebuilt here.
        /// </summary>
        private static T_Key_List ChageFloorKeyInBeamList(int flrKey, BemSpan beam, T_Key_List nodeIDList)
        {
            Floor curFloor = null;
            DBManager.Instance.GetFloor(flrKey, ref curFloor);

            // Plan direction of the sloped span, used to leave spans parallel to it on the lower
            // floor.
            Vector2D beamDir = GetBeamDir(beam);

            T_Key_List lowFlrKeyList = GetLowFloorKeyListFromBemSpan(beam);
            foreach (int lowFlrKey in lowFlrKeyList)
            {
                if (flrKey == lowFlrKey)
                {
                    continue;
                }
                if (!DBManager.Instance.ExistFloor(lowFlrKey))
                {
                    continue;
                }
                Floor lowFloor = null;
                DBManager.Instance.GetFloor(lowFlrKey, ref lowFloor);
                foreach (int nodeKey in nodeIDList)
                {
                    T_Key_List lowFlrBraceList = null;
                    if (!lowFloor.NodeBraces.TryGetValue(nodeKey, out lowFlrBraceList))
                    {
                        continue;
                    }
                    Brace brace = null;
                    foreach (int braceKey in lowFlrBraceList)
                    {
                        // Level and in-plane braces stay on the lower floor; only sloped ones
                        // follow the span to flrKey.
                        if (!IsSlopeBrace(braceKey))
                        {
                            continue;
                        }
                        if (!DBManager.Instance.GetBrace(braceKey, ref brace))
                        {
                            continue;
                        }
                        int newKey = DBManager.Instance.GetBraceID(flrKey, brace.Num);
                        Brace newBrace = new Brace(brace);
                        curFloor.BraceKeys.Add(newKey, true);
                        curFloor.NodeKeys.Add(newBrace.NodeIDL, true);
                        curFloor.NodeKeys.Add(newBrace.NodeIDR, true);
                        curFloor.AxisKeys.Add(newBrace.AxisID, true);
                        DBManager.Instance.AddBrace(newKey, newBrace);
                        lowFloor.BraceKeys.Remove(braceKey);
                        if (IsOnlyOneConnectNode(lowFloor, brace.NodeIDL))
                        {
                            lowFloor.NodeKeys.Remove(brace.NodeIDL);
                        }
                        if (IsOnlyOneConnectNode(lowFloor, brace.NodeIDR))
                        {
                            lowFloor.NodeKeys.Remove(brace.NodeIDR);
                        }
                        DBManager.Instance.DelBrace(braceKey);
                    }
                }
            }

            foreach (int lowFlrKey in lowFlrKeyList)
            {
                if (flrKey == lowFlrKey)
                {
                    continue;
                }
                if (!DBManager.Instance.ExistFloor(lowFlrKey))
                {
                    continue;
                }
                Floor lowFloor = null;
                DBManager.Instance.GetFloor(lowFlrKey, ref lowFloor);
                foreach (int nodeKey in nodeIDList)
                {
                    T_Key_List connectedLowFlrBeamList = null;
                    if (!lowFloor.NodeBemSpans.TryGetValue(nodeKey, out connectedLowFlrBeamList))
                    {
                        continue;
                    }
                    // Keeps spans that are not parallel to the sloped span in plan and do not lie
                    // level at the lower floor's elevation.
                    T_Key_List lowFlrBeamList = GetConnectedBeamExcept(
                        connectedLowFlrBeamList,
                        beamDir,
                        lowFloor.Elevation);
                    BemSpan connectedBeam = null;
                    foreach (int spanKey in lowFlrBeamList)
                    {
                        if (!DBManager.Instance.GetBemSpan(spanKey, ref connectedBeam))
                        {
                            continue;
                        }
                        int newKey = DBManager.Instance.GetBemSpanID(flrKey, connectedBeam.Num);
                        BemSpan newBeam = new BemSpan(connectedBeam);

                        // The copy is added before the original is deleted, because
                        // AddBemSpanAndBemEles loads the original beam elements from the database
                        // to copy them.
                        AddBemSpanAndBemEles(newKey, newBeam, flrKey, ref curFloor);
                        DelBemSpanAndBemEles(spanKey, connectedBeam.BeamEleIDs, ref lowFloor);
                    }
                }
            }
            return lowFlrKeyList;
        }

        /// <summary>
        /// Returns the span's plan vector from its L node to its R node, ignoring Z; a span from
        /// (0, 0) to (4, 3) gives (4, 3).
        /// </summary>
        private static Vector2D GetBeamDir(BemSpan span)
        {
            Node tmpStNode = null;
            Node tmpEdNode = null;
            DBManager.Instance.GetNode(span.NodeIDL, ref tmpStNode);
            DBManager.Instance.GetNode(span.NodeIDR, ref tmpEdNode);
            Vector2D dir = new Vector2D(
                tmpEdNode.X - tmpStNode.X,
                tmpEdNode.Y - tmpStNode.Y);
            return dir;
        }

        /// <summary>
        /// Collects the floors whose elevation lies from the span's lower end up to, but not
        /// including, its higher end. A floor exactly at the higher end adds the key below it
        /// instead. Example: ends at 3 and 9 with floors 1 to 4 at 0, 3, 6 and 9 give floors 2 and
        /// 3 from the range, and floor 4 at 9 adds key 3 again.
        /// </summary>
        private static T_Key_List GetLowFloorKeyListFromBemSpan(BemSpan beam)
        {
            T_Key_List result = new T_Key_List();
            double stElev = Math.Max(beam.NodeLZ, beam.NodeRZ);
            double edElev = Math.Min(beam.NodeLZ, beam.NodeRZ);
            Floor tmpFloor = null;
            int tmpFlrKey = 0;
            int key = DBManager.Instance.GetFloorStartPosition();
            while (key > 0)
            {
                DBManager.Instance.GetFloorNextData(ref key, ref tmpFlrKey, ref tmpFloor);
                if (tmpFloor.Elevation < stElev &&
                    tmpFloor.Elevation >= edElev)
                {
                    result.Add(tmpFlrKey, true);
                }
                else if (GMU2D.IsZero(tmpFloor.Elevation - stElev) &&
                         tmpFloor.Elevation >= edElev)
                {
                    result.Add(tmpFlrKey - 1, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies each beam element of the span under a new key built from flrKey and the element
        /// number, points the copy at the new span key, and adds the copy and its end nodes to the
        /// floor. The copy's element list is then replaced by the new keys before the span is
        /// stored, so the stored span refers only to the copied elements.
        /// </summary>
        private static void AddBemSpanAndBemEles(int spanKey, BemSpan bemSpan, int flrKey, ref Floor floor)
        {
            T_Key_List eleKeys = new T_Key_List();
            BemEle tmpBemEle = null;
            foreach (int eleKey in bemSpan.BeamEleIDs)
            {
                DBManager.Instance.GetBemEle(eleKey, ref tmpBemEle);
                int eleNewKey = DBManager.Instance.GetBemEleID(flrKey, tmpBemEle.Num);
                BemEle bemEle = new BemEle(tmpBemEle);
                bemEle.BemSpanKey = spanKey;

                DBManager.Instance.AddBemEle(eleNewKey, bemEle);
                floor.BemEleKeys.Add(eleNewKey, true);
                floor.NodeKeys.Add(tmpBemEle.NodeIDL, true);
                floor.NodeKeys.Add(tmpBemEle.NodeIDR, true);
                eleKeys.Add(eleNewKey);
            }
            bemSpan.BeamEleIDs = eleKeys;

            DBManager.Instance.AddBemSpan(spanKey, bemSpan);
            floor.BemSpanKeys.Add(spanKey, true);
            floor.AxisKeys.Add(bemSpan.AxisID, true);
        }

        /// <summary>
        /// Each element is loaded before it is deleted so that its end nodes can be checked; a node
        /// leaves NodeKeys only when IsOnlyOneConnectNode finds at most one member there. An
        /// element that cannot be loaded is still removed from the floor and deleted.
        /// </summary>
        private static void DelBemSpanAndBemEles(int spanKey, T_Key_List eleKeys, ref Floor floor)
        {
            floor.BemSpanKeys.Remove(spanKey);
            DBManager.Instance.DelBemSpan(spanKey);

            BemEle tmpBemEle = null;
            foreach (int eleKey in eleKeys)
            {
                floor.BemEleKeys.Remove(eleKey);
                if (DBManager.Instance.GetBemEle(eleKey, ref tmpBemEle))
                {
                    if (IsOnlyOneConnectNode(floor, tmpBemEle.NodeIDL))
                    {
                        floor.NodeKeys.Remove(tmpBemEle.NodeIDL);
                    }
                    if (IsOnlyOneConnectNode(floor, tmpBemEle.NodeIDR))
                    {
                        floor.NodeKeys.Remove(tmpBemEle.NodeIDR);
                    }
                }
                DBManager.Instance.DelBemEle(eleKey);
            }
        }

        /// <summary>
        /// Drops spans whose normalized plan direction equals beamDir within 0.1, and spans with
        /// both ends at the floor elevation.
        /// </summary>
        private static T_Key_List GetConnectedBeamExcept(
            T_Key_List beamKeys,
            Vector2D beamDir,
            double floorElevation)
        {
            T_Key_List result = new T_Key_List();
            BemSpan beamEle = null;
            foreach (int beamKey in beamKeys)
            {
                if (!DBManager.Instance.GetBemSpan(beamKey, ref beamEle))
                {
                    continue;
                }
                Vector2D tmpBeamDir = GetBeamDir(beamEle);
                if (tmpBeamDir.Normalize.Equals(beamDir.Normalize, 0.1))
                {
                    continue;
                }
                if (GMU2D.IsZero(beamEle.NodeLZ - floorElevation) &&
                    GMU2D.IsZero(beamEle.NodeRZ - floorElevation))
                {
                    continue;
                }
                result.Add(beamKey);
            }
            return result;
        }

        /// <summary>
        /// 주어진 가새가 사선 가새인가?
        /// </summary>
        /// <param name="braceKey"></param>
        /// <returns></returns>
        private static bool IsSlopeBrace(int braceKey)
        {
            // Anything that is neither level nor in a beam's plane counts as sloped, including a
            // brace that cannot be loaded.
            return !IsHorizontalBrace(braceKey) && !IsVerticalBrace(braceKey);
        }

        private static bool IsHorizontalBrace(int braceKey)
        {
            Brace brace = null;
            if (!DBManager.Instance.GetBrace(braceKey, ref brace))
            {
                return false;
            }
            return GMU2D.IsZero(brace.NodeLZ - brace.NodeRZ);
        }

        private static bool IsVerticalBrace(int braceKey)
        {
            Brace brace = null;
            if (!DBManager.Instance.GetBrace(braceKey, ref brace))
            {
                return false;
            }

            // The brace's floor is read from its key, not from its elevations.
            int flrKey = Const.GetFloorFromUniqueID(braceKey);

            Floor curFloor = null;

            int upNodeKey = brace.NodeIDL;
            int downNodeKey = brace.NodeIDR;
            // The higher end is the up node; when the Z values are equal, the L node stays up.
            if (brace.NodeLZ > brace.NodeRZ)
            {
                upNodeKey = brace.NodeIDR;
                downNodeKey = brace.NodeIDL;
            }
            Node upNode = null;
            Node downNode = null;
            DBManager.Instance.GetNode(upNodeKey, ref upNode);
            DBManager.Instance.GetNode(downNodeKey, ref downNode);

            // A brace whose ends share a node or a plan position is upright and counts as vertical
            // without any beam check.
            if (upNodeKey == downNodeKey || (GMU2D.IsZero(upNode.X - downNode.X)
                                            && GMU2D.IsZero(upNode.Y - downNode.Y)))
            {
                return true;
            }

            // Plan vector from the up node toward the down node. A beam element at the up node
            // running the same way puts the brace in that beam's vertical plane. Example: up node
            // at (0, 0) and down node at (4, 0) give (4, 0), which is matched by a beam running
            // from the up node toward (8, 0).
            Vector2D dir = new Vector2D(
                downNode.X - upNode.X,
                downNode.Y - upNode.Y);

            bool isExistInCurFlr = ExistSameDirBeamInFloor(flrKey, upNodeKey, ref dir);

            // Steps up one key at a time, jumping over a single missing key, until it reaches the
            // first floor at or above the brace's top. Two missing keys in a row end the search
            // with no floor.
            int nextFlrKey = (DBManager.Instance.ExistFloor(flrKey + 1)) ? flrKey + 1 : flrKey + 2;
            bool isExistInNextFlr = false;
            while (DBManager.Instance.ExistFloor(nextFlrKey))
            {
                DBManager.Instance.GetFloor(nextFlrKey, ref curFloor);
                double braceElevation = Math.Max(brace.NodeLZ, brace.NodeRZ);
                if (braceElevation <= curFloor.Elevation)
                {
                    break;
                }
                nextFlrKey = (DBManager.Instance.ExistFloor(nextFlrKey + 1)) 
                             ? nextFlrKey + 1 
                             : nextFlrKey + 2;
            }
            if (DBManager.Instance.ExistFloor(nextFlrKey))
            {
                // On the floor above, the test runs from the down node toward the up node, the
                // reverse of the first check.
                dir = new Vector2D(
                                upNode.X - downNode.X,
                                upNode.Y - downNode.Y);

                isExistInNextFlr = ExistSameDirBeamInFloor(nextFlrKey, downNodeKey, ref dir);
            }

            if (!isExistInCurFlr)
            {
                return isExistInNextFlr;
            }
            return true;
        }

        /// <summary>
        /// Looks only at beam elements listed at the given node in NodeBemEles; braceDir is passed
        /// by ref but is not changed.
        /// </summary>
        private static bool ExistSameDirBeamInFloor(int flrKey, int upNodeKey, ref Vector2D braceDir)
        {
            Floor curFloor = null;
            DBManager.Instance.GetFloor(flrKey, ref curFloor);

            if (curFloor.NodeBemEles.Contains(upNodeKey))
            {
                var bemEleKeys = curFloor.NodeBemEles[upNodeKey];
                foreach (int key in bemEleKeys)
                {
                    if (IsSameDirBeam(upNodeKey, key, braceDir))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsSameDirBeam(int orgNodeKey, int bemEleKey, Vector2D dir)
        {
            BemEle bemEle = null;
            if (!DBManager.Instance.GetBemEle(bemEleKey, ref bemEle))
            {
                return false;
            }
            Node tmpStNode = null;
            Node tmpEdNode = null;
            // The beam vector starts at the given node so that it compares with a vector that also
            // starts there; any node other than NodeIDL makes NodeIDR the start.
            if (orgNodeKey == bemEle.NodeIDL)
            {
                DBManager.Instance.GetNode(bemEle.NodeIDL, ref tmpStNode);
                DBManager.Instance.GetNode(bemEle.NodeIDR, ref tmpEdNode);
            }
            else
            {
                DBManager.Instance.GetNode(bemEle.NodeIDR, ref tmpStNode);
                DBManager.Instance.GetNode(bemEle.NodeIDL, ref tmpEdNode);
            }
            Vector2D beamDir = new Vector2D(
                tmpEdNode.X - tmpStNode.X,
                tmpEdNode.Y - tmpStNode.Y);

            // Both vectors are normalized, so only direction matters, and they are compared within
            // 0.1.
            return beamDir.Normalize.Equals(dir.Normalize, 0.1);
        }
        #endregion // method for GenerateGableRoofMember
    }
}
