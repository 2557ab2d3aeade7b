/*
 * Turns model entities into section entities and draws them. The calculating methods fill the
 * shared _axisSectDB. Nodes projected onto a line through an origin go into NewNodeMap, and
 * members go into the horizontal, vertical and face member maps. Node-to-member key lists link
 * nodes and members in both directions. Recognize_MiddleNodes and Sort_NodeHorzMembMap rework
 * those maps, adding nodes that lie along a member and ordering each node's members by direction.
 * The drawing methods read the prepared _drHorzMembTable and _drFaceMembTable; for each member
 * they open a group, set a line layer, draw the geometry, draw the name text inside member-kind
 * properties and advance progress by a share of 10.
 */
#pragma warning restore 0105
using System;
using System.Collections;
using System.Collections.Generic;
using MiviTro.Geometry;
using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	public partial class AxisSectDrawFrame
	{
		#region INTERNAL METHODS OF DRAWING

		/// <summary>
		/// Draws only the listed keys that are in _drHorzMembTable and whose kind has a layer
		/// style; other keys are skipped and add no progress. The origin, scale and insertion
		/// arrays are shared by every member's Draw and DrawText call, so a change here moves all
		/// members together.
		/// </summary>
		private void Draw_HorzMember_ByMember(VCadDrawTool DrawArea, T_Key_List membKeyList)
		{
			LineLayerStyle lineStyle;
			TextLayerStyle textStyle;
			TextStyle ts = ParaManager.Instance.TextStyle_Section[(int)ViewSectDrawingKind.BM_NAME];
			double[] ORG	= new double[] { myX0,myY0 };
			// Both axes use the ratio of detail scale to form scale, for example 50 over 100 gives
			// 0.5, so geometry is scaled evenly.
			double[] SCL	= new double[] { myScale_Detail/myScale_Form,myScale_Detail/myScale_Form };
			double[] INP	= new double[] { myX_Insert+x_Dist, myY_Insert+y_Dist };
			short[] ltypes = new short[2];

			double unitLengthFactor = ParaManager.Instance.UnitLengthFactor;
            // Arc radii are half the unit length factor here; Draw_FaceMember uses the full factor
            // when drawing for CAD.
            double[] ARC_RADS		= new double[] { 0.5 * unitLengthFactor,0.5 * unitLengthFactor };
			double tsz		= TranslateSize(1/ParaManager.Instance.UnitLengthFactor);

			// Reused for every member: CalcMemberPointsForDrawText overwrites it by ref before
			// each DrawText call.
			Point2D[] ptArray	= new Point2D[4];
            // Each drawn member adds 10 divided by the list size, so 4 keys add 2.5 each and reach
            // 10 only if all four are drawn. An empty list gives an infinite ratio, but the loop
            // then never runs.
            double ratio = 10.0 / membKeyList.Count;
            AbsDrawSectHorizontalMember drawObj;
			foreach(int membKey in membKeyList)
			{
				if (_drHorzMembTable.TryGetValue(membKey, out drawObj))
				{
					AxisSectHzEntity axisObj		= drawObj.AbstractEntity;
					
					if (GetLayerStyleByKind(axisObj.Kind, out lineStyle, out textStyle))
					{
						ltypes[0] = lineStyle.LineType_Visable;
						ltypes[1] = lineStyle.LineType_Invisable;
                        // The group and the member kind use the key from GetMemberKey, which can
                        // differ from the listed key.
                        int membKeyW = GetMemberKey(drawObj.MemberKey);
                        string memKindK = GetMemberKind(membKeyW);

						// Each BeginGroup is closed by the EndGroup below in the same iteration,
						// so one member's geometry and text land in one group.
						DrawArea.BeginGroup(membKeyW);
						DrawArea.AddLayer(
							lineStyle.Name,
							lineStyle.LineType_Visable,
							lineStyle.LineColor,
							lineStyle.LineWeight);

                        drawObj.Draw(DrawArea,
                                     ORG,
                                     SCL,
                                     INP,
                                     ltypes,
                                     ARC_RADS);
                        // The text layer is added even when the name text below is skipped.
                        DrawArea.AddLayer(textStyle.Name, textStyle.Color);

                        // Name text is drawn only when the key from GetMemberKey has the same
                        // entity number as the listed key, so a listed key that maps onto another
                        // entity gets geometry but no text.
                        if (Const.GetEntityNumFromUniqueID(membKeyW) == Const.GetEntityNumFromUniqueID(membKey))
                        {
                            CalcMemberPointsForDrawText(membKeyW, _drHorzMembTable, ref ptArray);

                            // Member-kind properties bracket only the text, with the same kind
                            // string at begin and end.
                            DrawArea.BeginXProp_MembKind(memKindK);

                            drawObj.DrawText(ptArray,
                                             false,
                                             DrawArea,
                                             ORG,
                                             SCL,
                                             INP,
                                             tsz,
                                             ts,
                                             textStyle);

                            DrawArea.EndXProp_MembKind(memKindK);
                        }

						DrawArea.EndGroup();

						ProgressAdd(ratio);
					}
				}
			}
		}

        /// <summary>
        /// Draws a steel beam's centerline between its left and right node points after converting
        /// them to drawing coordinates. Each end is moved by the negated dist along the line,
        /// measured toward the other end, so both ends change by the same amount; dist is passed by
        /// reference but not changed.
        /// </summary>
        private void DrawBraceCenterline(VCadDrawTool DrawArea, DrawSectSteelBeam drawObj, ref double dist)
        {
            var p1 = new Point2D(TranslateCoordinateX(drawObj.SteelBeam.LeftNodePoint.x), TranslateCoordinateY(drawObj.SteelBeam.LeftNodePoint.y));
            var p2 = new Point2D(TranslateCoordinateX(drawObj.SteelBeam.RightNodePoint.x), TranslateCoordinateY(drawObj.SteelBeam.RightNodePoint.y));

            var ps = Geo2D.GetMovePointInLine(p1, p2, -dist);
            var pe = Geo2D.GetMovePointInLine(p2, p1, -dist);

            DrawArea.DrawLine(ps.x, ps.y, pe.x, pe.y);
        }

        /// <summary>
        /// Same as the steel overload, but the node points are read from the RC member itself
        /// rather than from a wrapped beam.
        /// </summary>
        private void DrawBraceCenterline(VCadDrawTool DrawArea, DrawSectRCHorizontalMemb drawObj, ref double dist)
        {
            Point2D p1 = new Point2D(TranslateCoordinateX(drawObj.LeftNodePoint.x), TranslateCoordinateY(drawObj.LeftNodePoint.y));
            Point2D p2 = new Point2D(TranslateCoordinateX(drawObj.RightNodePoint.x), TranslateCoordinateY(drawObj.RightNodePoint.y));

            Point2D ps = Geo2D.GetMovePointInLine(p1, p2, -dist);
            Point2D pe = Geo2D.GetMovePointInLine(p2, p1, -dist);

            DrawArea.DrawLine(ps.x, ps.y, pe.x, pe.y);
        }

		/// <summary>
		/// Maps the member-kind code held in a unique key to a kind string. Codes 4 and 5 share one
		/// string, 3 and 10 share another, and any code not listed returns an empty string. For
		/// example a key whose code is 9 yields "K_BRACE". The drawing methods pass this string to
		/// BeginXProp_MembKind and EndXProp_MembKind.
		/// </summary>
		public static string GetMemberKind(int memberKey)
		{
			string memberKind = string.Empty;
			int mk = Const.GetMemberKindFromUniqueID(memberKey) ;
			switch ( mk )
			{
				case 4:
				case 5:
                    memberKind = "K_SPABEM";
					break;
                case 2:
                    memberKind = "K_COLN";
					break;
                case 9:
                    memberKind = "K_BRACE";
					break;
				case 3:
				case 10:
                    memberKind = "K_WALL";
					break;
                case 8:
                    memberKind = "K_ISOFOOTING";
					break;
                case 11:
                    memberKind = "K_OPENING";
					break;
			}

			return memberKind;
		}

		/// <summary>
		/// Draws every face member in _drFaceMembTable by walking its non-generic enumerator and
		/// casting each value. Openings take the Opening line style and get no name text; other
		/// members need a layer style for their kind or are skipped without progress. isCadDrawing
		/// picks the arc radius and is passed on to DrawText.
		/// </summary>
		void Draw_FaceMember(bool isCadDrawing, VCadDrawTool DrawArea)
		{
			LineLayerStyle lineStyle;
			TextLayerStyle textStyle;
			TextStyle ts = ParaManager.Instance.TextStyle_Section[(int)ViewSectDrawingKind.BM_NAME];
			double[] ORG	= new double[] { myX0,myY0 };
			double[] SCL	= new double[] { myScale_Detail/myScale_Form,myScale_Detail/myScale_Form };
			double[] INP	= new double[] { myX_Insert+x_Dist, myY_Insert+y_Dist };
			short[] ltypes = new short[2];

			double unitLengthFactor = ParaManager.Instance.UnitLengthFactor;
            // With a unit length factor of 1, CAD output uses radius 1 and other output 0.5.
            double[] ARC_RADS = isCadDrawing ? new double[] { unitLengthFactor, unitLengthFactor } : new double[] { 0.5 * unitLengthFactor, 0.5 * unitLengthFactor };
			double tsz		= TranslateSize(1/ParaManager.Instance.UnitLengthFactor);
			
            // Progress per member is 10 over the table size; skipped members add nothing, so the
            // total then stays below 10.
            double ratio = 10.0 / (_drFaceMembTable.Count);

            System.Collections.IDictionaryEnumerator itor = _drFaceMembTable.GetEnumerator();

			while ( itor.MoveNext())
			{
                AbsDrawSectFaceMember drawObj = (AbsDrawSectFaceMember)itor.Value;	
				AxisSectFaceEntity axisObj = (AxisSectFaceEntity)drawObj.AbstractEntity;
				
				if (drawObj.IsOpening)
				{
					lineStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LayerKind.Opening];
					// The null text style is never read, because the text block below runs only
					// for non-openings.
					textStyle = null;
				}
				else
				{
					if ( ! GetLayerStyleByKind(axisObj.Kind, out lineStyle, out textStyle))
						continue;
				}

				ltypes[0] = lineStyle.LineType_Visable;
				ltypes[1] = lineStyle.LineType_Invisable;
				int membKeyW = GetMemberKey(drawObj.MemberKey);
                string memKindK = GetMemberKind(membKeyW);

				DrawArea.BeginGroup(membKeyW);
				DrawArea.AddLayer(lineStyle.Name,
					lineStyle.LineType_Visable,
					lineStyle.LineColor,
					lineStyle.LineWeight);

                drawObj.Draw(DrawArea, ORG, SCL, INP, ltypes, ARC_RADS) ;

				if (!drawObj.IsOpening)
				{
                    // Here the member-kind properties open before the text layer is added, the
                    // reverse of the horizontal member method.
                    DrawArea.BeginXProp_MembKind(memKindK);
					DrawArea.AddLayer(textStyle.Name,textStyle.Color);

					drawObj.DrawText(isCadDrawing,
                                    DrawArea,
									ORG,
									SCL,
									INP,
									tsz,
									ts,
									textStyle);

                    DrawArea.EndXProp_MembKind(memKindK);
				}

				DrawArea.EndGroup();

				ProgressAdd(ratio);
			}
		}

		/// <summary>
		/// Same steps as Draw_FaceMember, limited to listed keys present in _drFaceMembTable and
		/// always drawn as non-CAD output with the half radius. The progress share still divides by
		/// the whole table size, so with 10 table entries and 3 listed keys each adds 1 and the
		/// total reaches 3.
		/// </summary>
		void Draw_FaceMember_ByMember(VCadDrawTool DrawArea, T_Key_List memberKeyList)
		{
			LineLayerStyle lineStyle;
			TextLayerStyle textStyle;
			TextStyle ts = ParaManager.Instance.TextStyle_Section[(int)ViewSectDrawingKind.BM_NAME];
			double[] ORG	= new double[] { myX0,myY0 };
			double[] SCL	= new double[] { myScale_Detail/myScale_Form,myScale_Detail/myScale_Form };
			double[] INP	= new double[] { myX_Insert+x_Dist, myY_Insert+y_Dist };
			short[] ltypes = new short[2];

			double unitLengthFactor = ParaManager.Instance.UnitLengthFactor;
            double[] ARC_RADS = new double[] { 0.5 * unitLengthFactor, 0.5 * unitLengthFactor };
			double tsz		= TranslateSize(1/ParaManager.Instance.UnitLengthFactor);
			
            double ratio = 10.0 / (_drFaceMembTable.Count);

            AbsDrawSectFaceMember drawObj;
			foreach ( int memberKey in memberKeyList )
			{
				if (_drFaceMembTable.Contains(memberKey))
				{
					// Indexing is reached only after Contains has confirmed the key.
					drawObj = _drFaceMembTable[memberKey];
					AxisSectFaceEntity axisObj = drawObj.AbstractEntity;
				
					if (drawObj.IsOpening)
					{
						lineStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LayerKind.Opening];
						textStyle = null;
					}
					else
					{
						if ( ! GetLayerStyleByKind(axisObj.Kind, out lineStyle, out textStyle))
							continue;
					}

					ltypes[0] = lineStyle.LineType_Visable;
					ltypes[1] = lineStyle.LineType_Invisable;
					int membKeyW = GetMemberKey(drawObj.MemberKey);
                    string memKindK = GetMemberKind(membKeyW);

					DrawArea.BeginGroup(membKeyW);
					DrawArea.AddLayer(lineStyle.Name,
						lineStyle.LineType_Visable,
						lineStyle.LineColor,
						lineStyle.LineWeight);

                    drawObj.Draw(DrawArea, ORG, SCL, INP, ltypes, ARC_RADS); 

					if (!drawObj.IsOpening)
					{
                        DrawArea.BeginXProp_MembKind(memKindK);
						DrawArea.AddLayer(textStyle.Name,textStyle.Color);

						drawObj.DrawText(false,
                                        DrawArea,
										ORG,
										SCL,
										INP,
										tsz,
										ts,
										textStyle);

                        DrawArea.EndXProp_MembKind(memKindK);
					}

					DrawArea.EndGroup();

					ProgressAdd(ratio);
				}
			}
		}
		#endregion

		#region INTERNAL METHODS OF CALCULATING

		/// <summary>
		/// line 지오메트리 상에 위치해 있는 중간 노드 찾기
		/// </summary>
		void Recognize_MiddleNodes()
		{
			// For each horizontal member, nodes found between its two end nodes are added to its
			// NodeIDList. The member's key is added to that node's list in NodeHorzMemb only when
			// the node already has such a list; nodes without a list are not given one here.
			foreach (KeyValuePair<int, AxisSectHzEntity> kvp1 in _axisSectDB.HorzMemberMap)
			{
				T_Int_List inLineNodeKeys;
				if (GetInLineNodeKeys(
					kvp1.Value.NodeIDL,
					kvp1.Value.NodeIDR,
					out inLineNodeKeys))
				{
					foreach (int nodeID in inLineNodeKeys)
					{
						// Inserting at Count - 1 keeps the current last entry last, and each new
						// node lands just after the previous one, so they keep the order
						// GetInLineNodeKeys returned. NodeIDList must hold at least one entry.
						kvp1.Value.NodeIDList.Insert(kvp1.Value.NodeIDList.Count - 1, nodeID);

						T_Key_List horzMemberKeys;

						if (_axisSectDB.NodeHorzMemb.TryGetValue(nodeID, out horzMemberKeys))
						{
							horzMemberKeys.Add(kvp1.Key, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// LineNodeID~RineNodeID 사이에 존재하는 중간노드 찾기
		/// </summary>
		bool GetInLineNodeKeys(int nodeIDL, int nodeIDR, out T_Int_List inLineNodeKeys)
		{
			// The output list is created first, so callers get an empty list, not null, when the
			// method returns false.
			inLineNodeKeys = new T_Int_List();
			Node nodeC1 = null;
			Node nodeC2 = null;
			// Both end keys must resolve in NewNodeMap, since their coordinates are read straight
			// away.
			_axisSectDB.GetNewNode(nodeIDL, ref nodeC1);
			_axisSectDB.GetNewNode(nodeIDR, ref nodeC2);
			
			Point2D ptC1 = new Point2D(nodeC1.X, nodeC1.Y);
			Point2D ptC2 = new Point2D(nodeC2.X, nodeC2.Y);

			Point2D pt;
			double dist;

			DoubleObjList list = new DoubleObjList();
			int index = 0;
			// Every node in NewNodeMap is tested, including nodes of other members, and each hit
			// is recorded with its distance from the left end node as the sort value.
			foreach (KeyValuePair<int, Node> kvp in _axisSectDB.NewNodeMap)
			{
				pt = new Point2D(kvp.Value.X, kvp.Value.Y);
				if (Geo2D.Is_InLine2D(ptC1, ptC2, pt))
				{
					dist = Geo2D.GetDistance(ptC1, pt);
					list.Add(dist, kvp.Key);
				}
			}

			// The hits are reordered by that distance through SortReverse before their keys are
			// copied out.
			list.SortReverse();
			for (index = 0; index < list.Count; index++)
			{
				inLineNodeKeys.Add(list.GetObjInt(index));
			}

			return inLineNodeKeys.Count > 0;
		}

		/// <summary>
		/// Rebuilds, in place, each node's member key list in NodeHorzMemb in the angle order
		/// produced by SortMemberByAngle. Lists with fewer than two keys are left as they are. A
		/// member that passes through a node without ending there gets two entries from
		/// SortMemberByAngle, so its key appears twice in the rebuilt list.
		/// </summary>
		void Sort_NodeHorzMembMap()
		{
			int membKey;
			T_Key_List membKeyList = null;
			DoubleObjList sortList = new DoubleObjList();

			IDictionaryEnumerator itor = _axisSectDB.NodeHorzMemb.GetEnumerator();
			itor.Reset();
			while (itor.MoveNext())
			{
				int nodeKey = (int)itor.Key;
				membKeyList = (T_Key_List)itor.Value;

				if (membKeyList.Count < 2) continue;

				SortMemberByAngle(nodeKey, membKeyList, ref sortList);

				// The list object is cleared and refilled rather than replaced, so anything
				// holding a reference to it sees the new order.
				membKeyList.Clear();
                for (int i1 = 0; i1 < sortList.Count; i1++)
                {
                    membKey = (int)sortList.GetObject(i1);
                    membKeyList.Add(membKey);
                }
			}//while
		}

		/// <summary>
		/// Builds sortList with one entry for each member that ends at the node, using the
		/// direction from the node to the far end. A member that only passes through the node gets
		/// two entries, one toward each end. sortList is emptied first and sorted by key at the
		/// end.
		/// </summary>
		void SortMemberByAngle(int newNodeKey, T_Key_List membKeyList, ref DoubleObjList sortList)
		{
            sortList.RemoveAll();

			int key;
			AxisSectHzEntity horzMemberAxisObj = null;
			Node oP1	= null;
			Node oP2	= null;
			Node node3	= null;
			for(int i1 = 0 ; i1 < membKeyList.Count ; i1++)
			{
				key = membKeyList[i1];

				_axisSectDB.GetHorzMember(key, ref horzMemberAxisObj);
                // Only this branch orients the vector from the node toward the member's other end;
                // the other branch treats the node as lying along the member.
                if (newNodeKey == horzMemberAxisObj.NodeIDL || 
                    newNodeKey == horzMemberAxisObj.NodeIDR)
                {
                    if (newNodeKey == horzMemberAxisObj.NodeIDL)
                    {
                        _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDL, ref oP1);
                        _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDR, ref oP2);
                    }
                    else if ( newNodeKey == horzMemberAxisObj.NodeIDR )
                    {
                        _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDR, ref oP1);
                        _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDL, ref oP2);
                    }

                    Vector2D vct2d = new Vector2D(oP2.X - oP1.X, oP2.Y - oP1.Y);
                    double degree = vct2d.GetRad2PI;
                    // The key adds NINETY_RADIAN to the angle, but values at or above three
                    // NINETY_RADIAN have three NINETY_RADIAN subtracted instead. An angle of
                    // exactly 3 NINETY_RADIAN gets 0 and an angle of 0 gets NINETY_RADIAN, so the
                    // order starts from the direction at 3 NINETY_RADIAN.
                    double sort = degree >= MathLib.Constants.NINETY_RADIAN * 3.0 ? degree - MathLib.Constants.NINETY_RADIAN * 3.0 : degree + MathLib.Constants.NINETY_RADIAN;

                    sortList.Add(sort, key);
                }
                else
                {
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDL, ref oP1);
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDR, ref oP2);
                    _axisSectDB.GetNewNode(newNodeKey, ref node3);

                    Vector2D vct2d = new Vector2D(oP1.X - node3.X, oP1.Y - node3.Y);
                    double degree = vct2d.GetRad2PI;
                    double sort = degree >= MathLib.Constants.NINETY_RADIAN * 3.0 ? degree - MathLib.Constants.NINETY_RADIAN * 3.0 : degree + MathLib.Constants.NINETY_RADIAN;
                    sortList.Add(sort, key);

                    vct2d = new Vector2D(oP2.X - node3.X, oP2.Y - node3.Y);
                    degree = vct2d.GetRad2PI;
                    sort = degree >= MathLib.Constants.NINETY_RADIAN * 3.0 ? degree - MathLib.Constants.NINETY_RADIAN * 3.0 : degree + MathLib.Constants.NINETY_RADIAN;
                    sortList.Add(sort, key);
                }
			}

            sortList.Sort();
		}

        /// <summary>
        /// Like the end-node branch of SortMemberByAngle, with one entry per key. A node that is
        /// not the member's left end is treated as its right end, so there is no case for a node
        /// lying partway along a member.
        /// </summary>
        void SortElemByAngle(int newNodeKey, T_Key_List bmeEleKeyList, ref DoubleObjList sortList)
        {
            sortList.RemoveAll();

            int key;
            AxisSectHzEntity horzMemberAxisObj = null;
            Node oP1 = null;
            Node oP2 = null;
            for (int i1 = 0; i1 < bmeEleKeyList.Count; i1++)
            {
                key = bmeEleKeyList[i1];

                _axisSectDB.GetHorzMember(key, ref horzMemberAxisObj);

                if (newNodeKey == horzMemberAxisObj.NodeIDL)
                {
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDL, ref oP1);
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDR, ref oP2);
                }
                else
                {
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDR, ref oP1);
                    _axisSectDB.GetNewNode(horzMemberAxisObj.NodeIDL, ref oP2);
                }

                Vector2D vct2d = new Vector2D(oP2.X - oP1.X, oP2.Y - oP1.Y);
                double degree = vct2d.GetRad2PI;
                double sort = degree >= MathLib.Constants.NINETY_RADIAN * 3.0 ? degree - MathLib.Constants.NINETY_RADIAN * 3.0 : degree + MathLib.Constants.NINETY_RADIAN;

                sortList.Add(sort, key);
            }

            sortList.Sort();
        }

		/// <summary>
		/// Adds a section node for newNodeKey only if the key is not yet in NewNodeMap. The source
		/// node is projected onto the line through the origin along originDir. The distance from
		/// the origin to that foot becomes X, and the elevation times ONE_THOUSAND becomes Y.
		/// </summary>
		void AddToNewNodeMap(int newNodeKey, Floor floor, int iNodeID, double originX, double originY, Vector2D originDir)
		{
			if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
				return;

			double dist;
			Node node = null;
			DBManager.Instance.GetNode(iNodeID, ref node);
			Point2D ptFoot = Geo2D.GetProjectedPoint(
				new Point2D(originX, originY),
				originDir,
				new Point2D(node.X, node.Y)
				);

			dist = MathTool.Dist2P(ptFoot.x, ptFoot.y, originX, originY);

			double elev;
			// When the floor has an IsoFooting at the node, its top elevation difference is added
			// to the floor elevation, so a floor at 3.0 with a difference of -0.5 gives 2.5 times
			// ONE_THOUSAND.
			if (floor.NodeIsoFooting.Contains(iNodeID))
			{
				IsoFooting isoFooting = null;
                DBManager.Instance.GetIsoFooting(floor.NodeIsoFooting[iNodeID], ref isoFooting);
                elev = (isoFooting.TopElevationDiff + floor.Elevation) * MathLib.Constants.ONE_THOUSAND;
			}
			else
			{
                elev = floor.Elevation * MathLib.Constants.ONE_THOUSAND;
			}

			if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
			{
				Node newNode = new Node(dist, elev, 0);
				_axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
			}
		}
		/// <summary>
		/// Projects the source node the same way but takes the elevation from the caller. If
		/// GetExistedNode finds a matching node, its key is written back into newNodeKey and
		/// nothing is added. Otherwise the node is added under newNodeKey, or, when that key is
		/// taken, under the key GetNewNodeKey derives from it, which is also written back. Callers
		/// must use the updated newNodeKey afterwards.
		/// </summary>
		void AddToNewNodeMap(ref int newNodeKey, int iNodeID, double elevation, double originX, double originY, Vector2D originDir)
		{
			Node nodeA5 = null;
            DBManager.Instance.GetNode(iNodeID, ref nodeA5);
            Point2D ptC1 = Geo2D.GetProjectedPoint(
				new Point2D(originX, originY),
				originDir,
				new Point2D(nodeA5.X, nodeA5.Y)
				);

            double dist = MathTool.Dist2P(ptC1.x, ptC1.y, originX, originY);
            double elev = elevation * MathLib.Constants.ONE_THOUSAND;

			Node newNode = new Node(dist, elev, 0);
			int? retKey = _axisSectDB.GetExistedNode(newNode);
			if (!retKey.HasValue)
			{
				if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
				{
					newNodeKey = _axisSectDB.GetNewNodeKey(newNodeKey, newNode);

					if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
					{
						_axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
					}
				}
				else
				{
					_axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
				}
			}
			else
			{
				newNodeKey = (int)retKey;
			}
		}
		/// <summary>
		/// Links node and member both ways without duplicates. The member key joins the node's list
		/// in NodeHorzMemb, which is created on first use. The node key is appended to the member's
		/// NodeIDList if the member is already registered, so NodeIDList keeps the order of calls.
		/// </summary>
		void AddNodeHorzMemb(int newNodeKey, int membUniqueKey)
		{
			if (_axisSectDB.NodeHorzMemb.Contains(newNodeKey))
			{
				T_Key_List horzMemberKeyList = _axisSectDB.NodeHorzMemb[newNodeKey];
				if (!horzMemberKeyList.Contains(membUniqueKey))
				{
					horzMemberKeyList.Add(membUniqueKey);
				}
			}
			else
			{
				T_Key_List membKeyList = new T_Key_List();
				membKeyList.Add(membUniqueKey);
				_axisSectDB.NodeHorzMemb.Add(newNodeKey, membKeyList);
			}

			AxisSectHzEntity membAxisObj = null;
			if (_axisSectDB.GetHorzMember(membUniqueKey, ref membAxisObj))
			{
                if (!membAxisObj.NodeIDList.Contains(newNodeKey))
                {
                    membAxisObj.NodeIDList.Add(newNodeKey);
                }
			}
		}
		/// <summary>
		/// Same node-to-member link for face members, but the face entity's own node list is not
		/// updated.
		/// </summary>
		void AddNodeFaceMemb(int newNodeKey, int membUniqueKey)
		{
			if (_axisSectDB.NodeFaceMemb.Contains(newNodeKey))
			{
				T_Key_List faceMemberKeyList = _axisSectDB.NodeFaceMemb[newNodeKey];
				if (!faceMemberKeyList.Contains(membUniqueKey))
				{
					faceMemberKeyList.Add(membUniqueKey);
				}
			}
			else
			{
				T_Key_List membKeyList = new T_Key_List();
				membKeyList.Add(membUniqueKey);
				_axisSectDB.NodeFaceMemb.Add(newNodeKey, membKeyList);
			}
		}

		/// <summary>
		/// Swaps the two keys only when the section direction is DOWN_RIGHT; any other direction
		/// leaves them unchanged.
		/// </summary>
		void SwapNodeKeys(ref int nodeKey1, ref int nodeKey2)
		{
			if (ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation.DOWN_RIGHT)
			{
				int tempNodeKey = nodeKey1;
				nodeKey1 = nodeKey2;
				nodeKey2 = tempNodeKey;
			}
		}

		/// <summary>
		/// Registers a horizontal member only when elemKey is not already one. The material of the
		/// converted entity decides the rest. Type "S" stores the entity under membUniqueKey, and
		/// any other type stores it under elemKey. Only type "C" links both end nodes to the stored
		/// key.
		/// </summary>
		void AddToNewNodeHorzMembMap(int elemKey, int membUniqueKey, HzEntity hz, int newNodeKey1, int newNodeKey2, string referenceName)
		{
			int newKey = elemKey;
			if (!_axisSectDB.ExistHorzMember(elemKey))
			{
				AxisSectHzEntity axisObj = new AxisSectHzEntity();
				axisObj.MemberKey = membUniqueKey;
				axisObj.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, referenceName);

                Material material = null;
                DBManager.Instance.GetMaterial(axisObj.MatID, ref material);

                if (material.Type.Equals("S"))
                {
                    newKey = membUniqueKey;
                }

				_axisSectDB.AddHorzMember(newKey, axisObj);

                if (material.Type.Equals("C"))
                {
                    AddNodeHorzMemb(newNodeKey1, newKey);
                    AddNodeHorzMemb(newNodeKey2, newKey);
                }
			}
		}

		/// <summary>
		/// Keyed by membUniqueKey. The end nodes are linked even when the member was already
		/// registered, and AddNodeHorzMemb drops the repeats.
		/// </summary>
		void AddToNewNodeHorzMembMap(int membUniqueKey, HzEntity hz, int newNodeKey1, int newNodeKey2, string referenceName)
		{
			if (!_axisSectDB.ExistHorzMember(membUniqueKey))
			{
				AxisSectHzEntity axisObj = new AxisSectHzEntity();
				axisObj.MemberKey = membUniqueKey;
				axisObj.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, referenceName);

				_axisSectDB.AddHorzMember(membUniqueKey,axisObj);
			}

			AddNodeHorzMemb(newNodeKey1, membUniqueKey);
			AddNodeHorzMemb(newNodeKey2, membUniqueKey);
		}
		/// <summary>
		/// Besides linking both end nodes, this links the keys in between when three things hold:
		/// the two keys are more than 1 apart, the second key divided by ONE_MILLION is not 1, and
		/// GetOriginNodeKey gives the same value for both. Keys then step by ONE_MILLION from the
		/// first key up to but not including the second. With ONE_MILLION at 1,000,000, keys 5 and
		/// 3,000,005 also link 1,000,005 and 2,000,005.
		/// </summary>
		void AddToNewNodeHorzMembMap(int membUniqueKey, VcEntity vc, int newNodeKey1, int newNodeKey2, int axisID, string referenceName)
		{
			if (!_axisSectDB.ExistHorzMember(membUniqueKey))
			{
				AxisSectHzEntity axisObj = new AxisSectHzEntity();
				axisObj.MemberKey = membUniqueKey;
				axisObj.ConvertVcEntity(
                                vc,
                                newNodeKey1, 
                                newNodeKey2,
                                axisID,
                                referenceName);
                
				_axisSectDB.AddHorzMember(membUniqueKey,axisObj);
			}

			AddNodeHorzMemb(newNodeKey1, membUniqueKey);
			AddNodeHorzMemb(newNodeKey2, membUniqueKey);


            if (newNodeKey2 - newNodeKey1 > 1 &&
                newNodeKey2 / Constants.ONE_MILLION != 1 &&
                AxisSectDB.GetOriginNodeKey(newNodeKey1) == AxisSectDB.GetOriginNodeKey(newNodeKey2))
            {
                for (int nodekey = newNodeKey1 +Constants.ONE_MILLION; nodekey < newNodeKey2; nodekey += Constants.ONE_MILLION)
                {
                    AddNodeHorzMemb(nodekey, membUniqueKey);
                }
            }
		}

		/// <summary>
		/// Handles only keys that Const.IsSpaBem accepts. The vertical entity is stored once per
		/// member; a later call builds a new one but keeps the stored one. The member is recorded
		/// for the node only when its span angle minus axisAngle is positive under UP_LEFT, or
		/// negative under any other direction. A difference of exactly zero is never recorded, and
		/// a node keeps the first member recorded for it.
		/// </summary>
		void AddToNewNodeVertMembMap(int membUniqueKey, HzEntity hz, int newNodeKey, double axisAngle, string referenceName)
		{
            if (!Const.IsSpaBem(membUniqueKey))
                return;

			AxisSectVcEntity vertObj = new AxisSectVcEntity();
			vertObj.MemberKey = membUniqueKey;
			vertObj.ConvertHzEntity(hz, newNodeKey, referenceName);
			
			if (! _axisSectDB.VertMemberMap.ContainsKey(membUniqueKey))
			{
				_axisSectDB.VertMemberMap.Add(membUniqueKey,vertObj);
			}

			BemSpan bemObj = null;
			DBManager.Instance.GetBemSpan(membUniqueKey, ref bemObj);

			Node nodeP1 = null;
			Node nodeP2 = null;

            DBManager.Instance.GetNode(bemObj.NodeIDL, ref nodeP1);
            DBManager.Instance.GetNode(bemObj.NodeIDR, ref nodeP2);
			
			double vertAngle = MathTool.Degree(nodeP1.X, nodeP1.Y, nodeP2.X, nodeP2.Y);
			double diffAngle = vertAngle - axisAngle;

			bool isPositiveDirect = ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation.UP_LEFT;

			// For example, an axis angle of 30 and a span angle of 120 give 90, which is recorded
			// under UP_LEFT but not otherwise.
			if ( isPositiveDirect && diffAngle > 0.0 || !isPositiveDirect && diffAngle < 0.0 )
			{
				if ( ! this._axisSectDB.NodeVertMemb.Contains(newNodeKey) )
				{
					this._axisSectDB.NodeVertMemb.Add(newNodeKey, membUniqueKey);
				}
			}
		}

		/// <summary>
		/// Builds a face entity from four node keys and stores it under faceKey unless that key
		/// exists, in which case the new entity is dropped. All four nodes are linked to faceKey
		/// either way, and a key repeated among the four is linked once.
		/// </summary>
		void AddToNewNodeFaceMembMap(int faceKey, int membUniqueKey, HzEntity hz, int newNodeKey1, int newNodeKey2, int newNodeKey3, int newNodeKey4)
		{
			AxisSectFaceEntity axisObj = new AxisSectFaceEntity();
			axisObj.MemberKey = membUniqueKey;
			axisObj.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, newNodeKey3, newNodeKey4);

			bool isExisting = _axisSectDB.FaceMemberMap.ContainsKey(faceKey);
			if (!isExisting)
			{
				_axisSectDB.FaceMemberMap.Add(faceKey, axisObj);
			}
			AddNodeFaceMemb(newNodeKey1, faceKey);
			AddNodeFaceMemb(newNodeKey2, faceKey);
			AddNodeFaceMemb(newNodeKey3, faceKey);
			AddNodeFaceMemb(newNodeKey4, faceKey);
		}
		#endregion
	}
}
