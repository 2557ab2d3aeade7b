/*
 * Builds the axis-section database for a longitudinal section through one column line, along a
 * chosen axis, over a range of floors. The constructor loads the column line and the section axis
 * by ID; GenerateColSectionDB then sets the section origin and direction, splits the floors into a
 * drawn range plus up to two trim floors, and walks each floor's columns on the line. On drawn
 * floors the columns, their end nodes and the beam spans meeting those nodes are added; on trim
 * floors only the columns are. Four key lists filled along the way are handed back with the
 * database.
 */
namespace NORBEVIA.Display
{
    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Model.Enums;
    using DBMS.AppDB.DataClass.Types;
    using NORBEVIA.MathLib;
    using NORBEVIA.UIProcess.Base;
    using System;

    public class ColLongSectionDBGenerator_Ex : LongSectionGenerator
    {
        protected Column _col;
        protected ColumnLine _colLine;
        protected Axis _axisAlongSection;
        /// <summary>
        /// Columns met on trim floors; they are added without their connected members.
        /// </summary>
        protected T_Key_List _listTrimColKeys;
        protected T_Key_List _listColLineColKeys;
        /// <summary>
        /// Span keys (and, in the next field, brace keys) judged not to lie behind the column node
        /// they meet, per IsHzEntityBehindColNode.
        /// </summary>
        protected T_Key_List _listCrossGirderFrontkeys;
        protected T_Key_List _listCrossBraceFrontKeys;
        protected PartColLongSectGenerationInfo_Ex _partDrawingInfo;
        /// <summary>
        /// The column line and section axis are looked up once here; if a lookup leaves either
        /// null, the later dereference throws inside GenerateColSectionDB's try block and the build
        /// reports failure.
        /// </summary>
        public ColLongSectionDBGenerator_Ex(PartColLongSectGenerationInfo_Ex partDrawingInfo)
            : base()
        {
            this._axisSectDB = new AxisSectDB();
            this._pointOrigin = new Point2D();
            this._listTrimColKeys = new T_Key_List();
            this._listColLineColKeys = new T_Key_List();
            this._listCrossGirderFrontkeys = new T_Key_List();
            this._listCrossBraceFrontKeys = new T_Key_List();
            _partDrawingInfo = partDrawingInfo;
            this._colLine = null;
            DBManager.Instance.GetColumnLine(_partDrawingInfo.DrawColumnLineID, ref this._colLine);
            this._axisAlongSection = null;
            DBManager.Instance.GetAxis(_partDrawingInfo.DrawSectAlongAxisID, ref this._axisAlongSection);
        }

        /// <summary>
        /// Returns true only if the whole build completes; any exception is shown in a message box
        /// and false is returned. The out values are assigned either way, so after a failure they
        /// hold whatever was built before the exception.
        /// </summary>
        public bool GenerateColSectionDB(out AxisSectDB axisSectionDb, out T_Key_List listColLineColKeys, out T_Key_List listTrimColKeys, out T_Key_List listCrossGirderFrontKeys, out T_Key_List listCrossBraceFrontKeys)
        {
            bool result = false;
            try
            {
                this.CalcAxisSectDB();
                result = true;
            }
            catch (Exception e)
            {
                MessageBoxEx2.Show(e.Message);
            }
            axisSectionDb = this._axisSectDB;
            listColLineColKeys = this._listColLineColKeys;
            listTrimColKeys = this._listTrimColKeys;
            listCrossGirderFrontKeys = this._listCrossGirderFrontkeys;
            listCrossBraceFrontKeys = this._listCrossBraceFrontKeys;
            return result;
        }

        /// <summary>
        /// Origin is the axis start node, or the end node when the view is down-right, and the axis
        /// direction runs from that origin to the other node; CalcAxisSectDB calls this before any
        /// member is added.
        /// </summary>
        private void SetDBAxisDirToSectAxisDir()
        {
            Node s = new Node(this._axisAlongSection.StartNode());
            Node e = new Node(this._axisAlongSection.EndNode());

            if (Utils.IsSectionViewDownRight())
            {
                Utils.Swap(ref s, ref e);
            }
            this._pointOrigin = Utils.NodeToPoint(s);
            this._axisSectDB.SetAxisDir(Utils.GetVector(s, e));
        }

        /// <summary>
        /// Splits all floor keys into the drawn range from start to end and up to two trim floors:
        /// the key right after end and the key right before start. Example with keys
        /// 10,20,30,40,50, start 20 and end 40: 50 is taken as trim and 50 removed, then 10 is
        /// taken and removed, leaving 20,30,40 drawn and trim 50,10, reversed to 10,50.
        /// </summary>
        private void GetDrawFloorKeys(out T_Key_List listDrawFloorKeys, out T_Key_List listTrimFloorKeys)
        {
            listTrimFloorKeys = new T_Key_List();
            listDrawFloorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref listDrawFloorKeys);
            int startIndex = listDrawFloorKeys.IndexOf(_partDrawingInfo.DrawStartFloorID);
            int endIndex = listDrawFloorKeys.IndexOf(_partDrawingInfo.DrawEndFloorID);
            int start_index = 0;
            int end_index = listDrawFloorKeys.Count - 1;
            // The tail is cut before the head so startIndex still points at the same entry;
            // removing the head first would shift endIndex.
            if (endIndex != end_index)
            {
                listTrimFloorKeys.Add(listDrawFloorKeys[endIndex + 1]);
                listDrawFloorKeys.RemoveRange(endIndex + 1, end_index - endIndex);
            }
            if (startIndex != start_index)
            {
                listTrimFloorKeys.Add(listDrawFloorKeys[startIndex - 1]);
                listDrawFloorKeys.RemoveRange(0, startIndex);
            }
            // Reversing puts the trim floors in list order, the one before start first.
            listTrimFloorKeys.Reverse();

        }

        private void CalcAxisSectDB()
        {
            this.SetDBAxisDirToSectAxisDir();
            this.AddEntitiesAndNodesInColLineToDB();
        }

        /// <summary>
        /// Drawn floors go through with full connections, trim floors with columns only; both
        /// passes feed the same _axisSectDB and key lists.
        /// </summary>
        private void AddEntitiesAndNodesInColLineToDB()
        {
            T_Key_List listDrawFloorKeys;
            T_Key_List listTrimFloorKeys;
            this.GetDrawFloorKeys(out listDrawFloorKeys, out listTrimFloorKeys);

            this.AddEntitiesAndNodesInColLineByFloorToDB(listDrawFloorKeys, false);
            this.AddEntitiesAndNodesInColLineByFloorToDB(listTrimFloorKeys, true);
        }

        /// <summary>
        /// For each floor, takes the line's columns that belong to it, skipping every segment of a
        /// broken column except the last. Each kept column's two end nodes and the column itself
        /// are added, with its key in _listColLineColKeys; on drawn floors the beam spans at both
        /// ends follow, on trim floors the key also goes to _listTrimColKeys.
        /// </summary>
        private void AddEntitiesAndNodesInColLineByFloorToDB(T_Key_List listDrawFloorKeys, bool bOnlyTrimEntities)
        {
            foreach (int flrKey in listDrawFloorKeys)
            {
                Floor flr = null;
                DBManager.Instance.GetFloor(flrKey, ref flr);
                foreach (int colKey in this._colLine.ColumnKeyList)
                {
                    if (flr.ColumnKeys.Contains(colKey))
                    {
                        Column col = null;
                        DBManager.Instance.GetColumn(colKey, ref col);
                        int floorKey;
                        int nextFloorKey;
                        // floorKey and nextFloorKey come back from IsLastColumnSegment and can
                        // differ from flrKey when the column is a broken one.
                        if (this.IsLastColumnSegment(colKey, flrKey, out floorKey, out nextFloorKey))
                        {
                            int newNodeKey1;
                            int newNodeKey2;
                            this.AddColumnNodesToNewNodeMap(colKey, floorKey, nextFloorKey, out newNodeKey1, out newNodeKey2);
                            this.AddMemberToNewNodeHorzMembMap(colKey, col, this._partDrawingInfo.DrawSectAlongAxisID, newNodeKey1, newNodeKey2, Utils.GetReferenceMembName(col));
                            this._listColLineColKeys.Add(colKey);
                            if (!bOnlyTrimEntities)
                            {
                                this.AddConnectedEntitiesAndNodesInColToDB(colKey, col, floorKey, nextFloorKey);
                            }
                            else
                            {
                                this._listTrimColKeys.Add(colKey);
                            }
                        }
                    }
                }
            }
            // Sorted after each pass, so the list is in key order once both passes finish.
            this._listColLineColKeys.Sort();
        }

        /// <summary>
        /// The bottom node is looked up on floorKey and the top node on nextFloorKey.
        /// </summary>
        private void AddConnectedEntitiesAndNodesInColToDB(int iColKey, Column column, int iFloorKey, int iNextFloorKey)
        {
            this.AddConnectedEntitiesAndNodesInColNodeToDB(column.NodeID, iFloorKey);
            this.AddConnectedEntitiesAndNodesInColNodeToDB(column.TopNodeID, iNextFloorKey);
        }

        /// <summary>
        /// Only beam spans are gathered at a column node here.
        /// </summary>
        private void AddConnectedEntitiesAndNodesInColNodeToDB(int iColNodeID, int iFloorKey)
        {
            this.AddConnectedBeamSpansAndNodesInColNodeToDB(iColNodeID, iFloorKey);
        }
        /// <summary>
        /// Every span at the node is added to the database; only those not behind the node also go
        /// into the front girder list. A node with no entry in the floor's span map adds nothing.
        /// </summary>
        private void AddConnectedBeamSpansAndNodesInColNodeToDB(int iColNodeID, int iFloorKey)
        {
            Floor flr = null;
            DBManager.Instance.GetFloor(iFloorKey, ref flr);
            if (flr.NodeBemSpans.ContainsKey(iColNodeID))
            {
                foreach (int spanKey in flr.NodeBemSpans[iColNodeID])
                {
                    BemSpan span = null;
                    DBManager.Instance.GetBemSpan(spanKey, ref span);
                    if (!this.IsHzEntityBehindColNode(iColNodeID, span))
                        this._listCrossGirderFrontkeys.Add(spanKey);
                    this.AddConnectedHzEntityInNodeToDB(iColNodeID, spanKey, span, iFloorKey, flr);
                }
            }
        }
        /// <summary>
        /// Same pattern as the span version, using the floor's brace map and the front brace list.
        /// </summary>
        private void AddConnectedBracesAndNodesInColNodeToDB(int iColNodeID, int iFloorKey)
        {
            Floor flr = null;
            DBManager.Instance.GetFloor(iFloorKey, ref flr);
            if (flr.NodeBraces.ContainsKey(iColNodeID))
            {
                foreach (int braceKey in flr.NodeBraces[iColNodeID])
                {
                    Brace brace = null;
                    DBManager.Instance.GetBrace(braceKey, ref brace);
                    if (!this.IsHzEntityBehindColNode(iColNodeID, brace))
                        this._listCrossBraceFrontKeys.Add(braceKey);
                    this.AddConnectedHzEntityInNodeToDB(iColNodeID, braceKey, brace, iFloorKey, flr);
                }
            }
        }

        /// <summary>
        /// Keys both ends of the member with the floor key and registers each with its own Z. In
        /// the down-right view it then swaps the keys, matching the reversed origin set in
        /// SetDBAxisDirToSectAxisDir. The keys are passed by ref, so the registered, possibly
        /// changed keys are the ones stored with the member.
        /// </summary>
        private void AddConnectedHzEntityInNodeToDB(int iNodeID, int iSpanKey, HzEntity hzEntity, int iFloorKey, Floor myFloor)
        {
            Node iNode = null;
            Node lNode = null;
            Node rNode = null;
            DBManager.Instance.GetNode(iNodeID, ref iNode);
            DBManager.Instance.GetNode(hzEntity.NodeIDL, ref lNode);
            DBManager.Instance.GetNode(hzEntity.NodeIDR, ref rNode);
            int nodeKeyL = AxisSectDB.GetNewNodeKey(iFloorKey, hzEntity.NodeIDL);
            int nodeKeyR = AxisSectDB.GetNewNodeKey(iFloorKey, hzEntity.NodeIDR);
            this.AddNewNodeToNewNodeMap(ref nodeKeyL, hzEntity.NodeIDL, hzEntity.NodeLZ);
            this.AddNewNodeToNewNodeMap(ref nodeKeyR, hzEntity.NodeIDR, hzEntity.NodeRZ);
            // The swap comes after registration so each key has already been stored with its own
            // node's Z.
            if (Utils.IsSectionViewDownRight())
            {
                Utils.Swap(ref nodeKeyL, ref nodeKeyR);
            }
            this.AddMemberToNewNodeHorzMembMap(iSpanKey, hzEntity, nodeKeyL, nodeKeyR, Utils.GetReferenceMembName(hzEntity));
        }

        /// <summary>
        /// The bottom node is keyed by flrID with NodeLZ and the top node by nextFlrID with NodeRZ;
        /// the out keys are the values left after registration, which may differ from the computed
        /// ones.
        /// </summary>
        private void AddColumnNodesToNewNodeMap(int iColKey, int flrID, int nextFlrID, out int newNodeKey1, out int newNodeKey2)
        {
            newNodeKey1 = 0;
            newNodeKey2 = 0;
            Column col = null;
            DBManager.Instance.GetColumn(iColKey, ref col);
            newNodeKey1 = AxisSectDB.GetNewNodeKey(flrID, col.NodeID);
            newNodeKey2 = AxisSectDB.GetNewNodeKey(nextFlrID, col.TopNodeID);
            this.AddNewNodeToNewNodeMap(ref newNodeKey1, col.NodeID, col.NodeLZ);
            this.AddNewNodeToNewNodeMap(ref newNodeKey2, col.TopNodeID, col.NodeRZ);
            Node np1 = null;
            Node np2 = null;
            this._axisSectDB.GetNewNode(newNodeKey1, ref np1);
            this._axisSectDB.GetNewNode(newNodeKey2, ref np2);
        }

        /// <summary>
        /// Both overloads test the member against the section axis given by DrawSectAlongAxisID.
        /// </summary>
        private bool IsHzEntityOnSectionAxis(HzEntity hzEntity)
        {
            return Utils.IsEntityOnSectionAxis(hzEntity, _partDrawingInfo.DrawSectAlongAxisID);
        }

        private bool IsHzEntityOnSectionAxis(AxisSectHzEntity hzEntity)
        {
            return Utils.IsEntityOnSectionAxis(hzEntity, _partDrawingInfo.DrawSectAlongAxisID);
        }

        /// <summary>
        /// Decides which side of the section a member leaves the column node toward. It anchors the
        /// unit axis direction at the node and takes the vector from the node to the member's far
        /// end: the right node if the column node is the left one, otherwise the left node. The
        /// sign of their VectorProduct decides: in the down-right view a negative value means
        /// behind, otherwise a positive one does. Zero, a member running along the axis, counts as
        /// not behind.
        /// </summary>
        private bool IsHzEntityBehindColNode(int iNodeOnSectionAxis, HzEntity hzEntity)
        {
            bool bResult = false;
            Node iNode = null;
            Node lNode = null;
            Node rNode = null;
            DBManager.Instance.GetNode(iNodeOnSectionAxis, ref iNode);
            DBManager.Instance.GetNode(hzEntity.NodeIDL, ref lNode);
            DBManager.Instance.GetNode(hzEntity.NodeIDR, ref rNode);
            Axis axis = null;
            DBManager.Instance.GetAxis(this._partDrawingInfo.DrawSectAlongAxisID, ref axis);
            if (Utils.IsSectionViewDownRight())
            {
                Vector2D vAxis = new Vector2D(Utils.NodeToPoint(axis.StartNode()), Utils.NodeToPoint(axis.EndNode()));
                Vector2D vOnIntoEnd = new Vector2D(Utils.NodeToPoint(iNode), Utils.NodeToPoint(iNodeOnSectionAxis == hzEntity.NodeIDL ? rNode : lNode));
                Vector2D vNodeOnDriection = new Vector2D(Utils.NodeToPoint(iNode), Utils.NodeToPoint(iNode) + vAxis.Normalize);
                double dProduct = vNodeOnDriection.VectorProduct(vOnIntoEnd);
                if (dProduct < 0)
                {
                    bResult = true;
                }
            }
            else
            {
                Vector2D vAxis = new Vector2D(Utils.NodeToPoint(axis.StartNode()), Utils.NodeToPoint(axis.EndNode()));
                Vector2D vOnIntoEnd = new Vector2D(Utils.NodeToPoint(iNode), Utils.NodeToPoint(iNodeOnSectionAxis == hzEntity.NodeIDL ? rNode : lNode));
                Vector2D vNodeOnDriection = new Vector2D(Utils.NodeToPoint(iNode), Utils.NodeToPoint(iNode) + vAxis.Normalize);
                double dProduct = vNodeOnDriection.VectorProduct(vOnIntoEnd);
                if (dProduct > 0)
                {
                    bResult = true;
                }
            }
            return bResult;
        }


        /// <summary>
        /// Returns false only for a column that has break info and is not the last ID in its
        /// ColumnIDs; columns without break info always pass. The default floor pair is the given
        /// key and the next one, e.g. 3 gives 3 and 4, while -1 gives -1 and 1, skipping 0. For the
        /// last segment of a broken column, both keys are instead taken from GetNearFloorKey on the
        /// column's bottom and top Z.
        /// </summary>
        private bool IsLastColumnSegment(int iColKey, int iFloorKey, out int iFloorKey_calc, out int iNextFloorKey_calc)
        {
            bool bResult = true;
            Column col = null;
            DBManager.Instance.GetColumn(iColKey, ref col);
            iFloorKey_calc = iFloorKey;
            iNextFloorKey_calc = iFloorKey_calc != -1 ? iFloorKey_calc + 1 : iFloorKey_calc + 2;
            ColumnBreakInfo breakInfo = null;
            if (DBManager.Instance.GetColumnBreakInfo(col.BreakInfoID, ref breakInfo))
            {
                if (breakInfo.ColumnIDs[breakInfo.ColumnIDs.Count - 1] == iColKey)
                {
                    iFloorKey_calc = this._axisSectDB.GetNearFloorKey(col.NodeLZ);
                    iNextFloorKey_calc = this._axisSectDB.GetNearFloorKey(col.NodeRZ);
                }
                else
                {
                    bResult = false;
                }
            }
            return bResult;
        }
    }
}
