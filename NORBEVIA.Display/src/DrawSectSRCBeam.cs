/*
 * Draws an SRC horizontal member in an axis section by pairing one steel drawer with an ordered
 * array of reinforced-concrete drawers: one per beam element of a span, or one for a column or
 * brace. The outline corners of the whole member come from the first and last concrete drawers.
 * Drawing paints every concrete piece, then optionally the steel piece on a layer picked from the
 * entity kind. Joint routines forward to the steel drawer and choose, among concrete pieces
 * touching a node, the one nearest by angle. They then trim its edge endpoints against a column
 * outline and insert the new vertices into that column's point list, keeping the insertion indices
 * consistent.
 */
using System;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Settings;
using Types = DBMS.AppDB.DataClass.Types;


namespace NORBEVIA.Display
{
	public class DrawSectSRCBeam : AbsDrawSectHorizontalMember
	{
		/// <summary>
		/// Steel part of the member; joint, drawing-type and steel-setting calls are forwarded to
		/// it.
		/// </summary>
		DrawSectSteelBeam	_steel;
		/// <summary>
		/// Concrete parts in the order of the span's beam element IDs; index 0 supplies the left
		/// corners and the last index supplies the right corners.
		/// </summary>
		DrawSectRcBeam[]	_concs;

		/// <summary>
		/// Left corners read and write the first concrete piece and right corners the last, so
		/// setting LU on a multi-element span moves only the first element's corner.
		/// </summary>
		public override Point2D LU
		{
			get { return _concs[0].LU; }
			set { _concs[0].LU = value; }
		}
		public override Point2D RU
		{
			get { return _concs[_concs.Length - 1].RU; }
			set { _concs[_concs.Length - 1].RU = value; }
		}
		public override Point2D LD
		{
			get { return _concs[0].LD; }
			set { _concs[0].LD = value; }
		}
		public override Point2D RD
		{
			get { return _concs[_concs.Length - 1].RD; }
			set { _concs[_concs.Length - 1].RD = value; }
		}
		public Point2D LUM
		{
			get { return _concs[0].LUM; }
			set { _concs[0].LUM = value; }
		}
		public Point2D RUM
		{
			get { return _concs[_concs.Length - 1].RUM; }
			set { _concs[_concs.Length - 1].RUM = value; }
		}
		public Point2D LDM
		{
			get { return _concs[0].LDM; }
			set { _concs[0].LDM = value; }
		}
		public Point2D RDM
		{
			get { return _concs[_concs.Length - 1].RDM; }
			set { _concs[_concs.Length - 1].RDM = value; }
		}

		/// <summary>
		/// Fills a caller-supplied array of at least four slots with the outer outline LU, LD, RD,
		/// RU, taking the left side from the first piece and the right side from the last.
		/// </summary>
		public override void GetLU2RU(ref Point2D[] LU2RU)
		{
			int count = _concs.Length - 1;
			LU2RU[0] = _concs[0].LU;
			LU2RU[1] = _concs[0].LD;
			LU2RU[2] = _concs[count].RD;
			LU2RU[3] = _concs[count].RU;
		}
		/// <summary>
		/// Same LU, LD, RD, RU order as GetLU2RU, but for a single concrete piece; concIndex must
		/// lie within 0..GetConcCount-1.
		/// </summary>
		public Point2D[] GetConcLU2RU(int concIndex)
		{
			Point2D[] LU2RU = new Point2D[4];
			LU2RU[0] = _concs[concIndex].LU;
			LU2RU[1] = _concs[concIndex].LD;
			LU2RU[2] = _concs[concIndex].RD;
			LU2RU[3] = _concs[concIndex].RU;
			return LU2RU;
		}
		/// <summary>
		/// Outline spanning a run of pieces: left edge from concSttIndex, right edge from
		/// concEndIndex, so (0, GetConcCount-1) gives the same points as GetLU2RU.
		/// </summary>
		public Point2D[] GetConcLU2RU(int concSttIndex, int concEndIndex)
		{
			Point2D[] LU2RU = new Point2D[4];
			LU2RU[0] = _concs[concSttIndex].LU;
			LU2RU[1] = _concs[concSttIndex].LD;
			LU2RU[2] = _concs[concEndIndex].RD;
			LU2RU[3] = _concs[concEndIndex].RU;
			return LU2RU;
		}

		/// <summary>
		/// Leaves _concs unassigned, so corner properties, GetConcCount and the joint methods need
		/// an instance built by the keyed constructor.
		/// </summary>
		public DrawSectSRCBeam()
		{
			_materialType = "SRC";
			_steel = new DrawSectSteelBeam();
			_steel.MaterialType = "SRC";
		}

		public Point2D LeftNodePoint
		{
			get { return _concs[0].LeftNodePoint; }
		}
		public Point2D RightNodePoint
		{
			get { return _concs[_concs.Length - 1].RightNodePoint; }
		}

		/// <summary>
		/// Resolves membKey to a span when it names a beam element, builds the concrete pieces by
		/// member kind, then looks up the steel entity under the final membKey.
		/// </summary>
		public DrawSectSRCBeam(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent, double depthScale)
			: base(axisSectDB, membKey, ent)
		{
			_materialType = "SRC";
			int subDisplayMethod = (int)ParaManager.Instance.steelcode.SubDisplayMethod;

			// A beam-element key is replaced by its span key from the floor's BemEleBemSpanMap, so
			// the switch below sees a BemSpan.
			if (Const.IsEleBem(membKey))	// Ele-Bem
			{
				Floor floor = null;
				int floorID = Const.GetFloorFromUniqueID(membKey);
				DBManager.Instance.GetFloor(floorID, ref floor);
				membKey = floor.BemEleBemSpanMap[membKey];
			}

			BemSpan bemspan = null;
			AxisSectHzEntity memb = null;
			// Only BemSpan, Column and Brace assign _concs; any other kind leaves it unassigned.
			switch (Const.GetMemberKindFromUniqueID(membKey))
			{
				case (int)AxisKindEnum.BemSpan:
					DBManager.Instance.GetBemSpan(membKey, ref bemspan);
					// construct!
					_concs = new DrawSectRcBeam[bemspan.BeamEleIDs.Count];
					int index = 0;
					// One concrete drawer per element; if the element is not a horizontal member
					// in this section, the entity is looked up again under its span key from the
					// floor map.
					foreach (int bemEleID in bemspan.BeamEleIDs)
					{
						BemEle bemEle = null;
						DBManager.Instance.GetBemEle(bemEleID, ref bemEle);

						if (_axisSectDB.GetHorzMember(bemEleID, ref memb) == false)
						{
							Floor floor = null;
							int floorID = Const.GetFloorFromUniqueID(bemEleID);
							DBManager.Instance.GetFloor(floorID, ref floor);
							membKey = floor.BemEleBemSpanMap[bemEleID];
							_axisSectDB.GetHorzMember(membKey, ref memb);
						}

						// Each drawer is built with the current membKey and the entity found for
						// this element; membKey may have been replaced by the map lookup just
						// above.
						_concs[index] = new DrawSectRcBeam(axisSectDB, membKey, memb, depthScale);
						index++;
					}
					break;

				case (int)AxisKindEnum.Column:
					Column column = null;
                    DBManager.Instance.GetColumn(membKey, ref column);
					_concs = new DrawSectRcBeam[1];
					_concs[0] = new DrawSectRcBeam(axisSectDB, membKey, ent, depthScale);
					break;

				case (int)AxisKindEnum.Brace:
					Brace brace = null;
					DBManager.Instance.GetBrace(membKey, ref brace);
					_concs = new DrawSectRcBeam[1];
					_concs[0] = new DrawSectRcBeam(axisSectDB, membKey, ent, depthScale);
					break;
			}

			// ent is cleared and re-fetched under membKey, which may differ from the key passed
			// in; when no entity is found an empty steel drawer stands in.
			ent = null;
			if (axisSectDB.GetHorzMember(membKey, ref ent))
			{
				_steel = new DrawSectSteelBeam(axisSectDB, membKey, ent, subDisplayMethod, depthScale);
			}
			else
			{
				_steel = new DrawSectSteelBeam();
			}
			_steel.MaterialType = "SRC";
		}
		public DrawSectSRCBeam(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent)
			: this(axisSectDB, membKey, ent, 1.0d)
		{
		}

		public override bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
		{
			return _steel.GetSteelMembDrawSetting(ref set);
		}

		// draw options
		public override void SetDrawingType(int type)
		{
			_steel.SetDrawingType(type, 1.0);
		}
		public override void SetDrawingType(int type, double depthScale)
		{
			_steel.SetDrawingType(type, depthScale);
		}
		public int GetConcCount
		{
			get { return _concs.Length; }
		}

		/// <summary>
		/// Keeps only the piece at exceptIndex, so afterward GetConcCount is 1 and every corner
		/// property refers to that piece; an index matching no piece leaves the single slot null.
		/// </summary>
		public void RemoveConcDraw(int exceptIndex)
		{
			DrawSectRcBeam[] newConcs = new DrawSectRcBeam[1];
			for (int i = 0; i < _concs.Length; i++)
			{
				if (exceptIndex == i)
				{
					newConcs[0] = _concs[i];
					break;
				}
			}
			_concs = newConcs;
		}

		/// <summary>
		/// Same drawing as the six-argument overload; memberType, dimLoc and drawDim are not used
		/// here.
		/// </summary>
		public override void Draw(DrawLib.VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale, MemberType memberType, double dimLoc, bool drawDim)
		{
			// Concrete pieces are drawn first, so the steel drawn afterward lies on top of them.
			foreach (DrawSectRcBeam d in _concs)
			{
				d.Draw(da, myP, scale, addVal, lineType, lineTypeScale);
			}
			if (ParaManager.Instance.SRCCode.IsDisplaySteelSection == true)
			{
				LineLayerStyle lineStyle;
				TextLayerStyle textStyle;

				// Maps each S-prefixed entity kind to its plain counterpart to look up the layer
				// style; kinds not listed keep their own value.
				EntityKindEnum kind = AbstractEntity.Kind;
				switch (kind)
				{
					case EntityKindEnum.SBC:
						kind = EntityKindEnum.BC;
						break;
					case EntityKindEnum.SCBX:
						kind = EntityKindEnum.CBX;
						break;
					case EntityKindEnum.SCGX:
						kind = EntityKindEnum.CGX;
						break;
					case EntityKindEnum.SGY:
						kind = EntityKindEnum.GY;
						break;
					case EntityKindEnum.SBX:
						kind = EntityKindEnum.BX;
						break;
					case EntityKindEnum.SC:
						kind = EntityKindEnum.C;
						break;
					case EntityKindEnum.SCGY:
						kind = EntityKindEnum.CGY;
						break;
					case EntityKindEnum.SBY:
						kind = EntityKindEnum.BY;
						break;
					case EntityKindEnum.SGX:
						kind = EntityKindEnum.GX;
						break;
					case EntityKindEnum.SBR:
						kind = EntityKindEnum.BR;
						break;
					case EntityKindEnum.SCBY:
						kind = EntityKindEnum.CBY;
						break;
				}

				// With no layer style for the kind, the steel part is skipped while the concrete
				// stays drawn.
				if (AxisSectDrawFrame.GetLayerStyleByKind((EntityKindEnum)kind, out lineStyle, out textStyle) == false)
					return;

				da.AddLayer(lineStyle.Name, lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);

				// Overwrites the first two entries of the caller's lineType array, so the caller
				// sees HIDDEN or CONTINUOUS after this returns.
				if (ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine == true && IsIncludeSteelShape() == true)
				{
					lineType[0] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("HIDDEN");
					lineType[1] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("HIDDEN");
				}
				else
				{
					lineType[0] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("CONTINUOUS");
					lineType[1] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("CONTINUOUS");
				}
				_steel.Draw(da, myP, scale, addVal, lineType, lineTypeScale);
                
			}
		}

		/// <summary>
		/// Draws every concrete piece, then the steel part when the SRC setting allows it, using
		/// the same kind mapping, layer and line-type rules as the overload above.
		/// </summary>
		public override void Draw(DrawLib.VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			foreach (DrawSectRcBeam d in _concs)
			{
				d.Draw(da, myP, scale, addVal, lineType, lineTypeScale);
			}

			if (ParaManager.Instance.SRCCode.IsDisplaySteelSection == true)
			{
				LineLayerStyle lineStyle;
				TextLayerStyle textStyle;

				EntityKindEnum kind = AbstractEntity.Kind;
				switch (kind)
				{
					case EntityKindEnum.SBC:
						kind = EntityKindEnum.BC;
						break;
					case EntityKindEnum.SCBX:
						kind = EntityKindEnum.CBX;
						break;
					case EntityKindEnum.SCGX:
						kind = EntityKindEnum.CGX;
						break;
					case EntityKindEnum.SGY:
						kind = EntityKindEnum.GY;
						break;
					case EntityKindEnum.SBX:
						kind = EntityKindEnum.BX;
						break;
					case EntityKindEnum.SC:
						kind = EntityKindEnum.C;
						break;
					case EntityKindEnum.SCGY:
						kind = EntityKindEnum.CGY;
						break;
					case EntityKindEnum.SBY:
						kind = EntityKindEnum.BY;
						break;
					case EntityKindEnum.SGX:
						kind = EntityKindEnum.GX;
						break;
					case EntityKindEnum.SBR:
						kind = EntityKindEnum.BR;
						break;
					case EntityKindEnum.SCBY:
						kind = EntityKindEnum.CBY;
						break;
				}

				if (AxisSectDrawFrame.GetLayerStyleByKind((EntityKindEnum)kind, out lineStyle, out textStyle) == false)
					return;

				da.AddLayer(lineStyle.Name, lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);

				if (ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine == true && IsIncludeSteelShape() == true)
				{
					lineType[0] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("HIDDEN");
					lineType[1] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("HIDDEN");
				}
				else
				{
					lineType[0] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("CONTINUOUS");
					lineType[1] = (short)UIProcess.Base.Control.LTypeCellTag.GetLineType("CONTINUOUS");
				}
				_steel.Draw(da, myP, scale, addVal, lineType, lineTypeScale);
			}
		}

		/// <summary>
		/// Decides whether the steel may be drawn hidden: returns true when the section is missing,
		/// and false only for the shapes EBC, EPC, SBSF and SPSF.
		/// </summary>
		private bool IsIncludeSteelShape()
		{
			BarSection section = null;
			if (DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref section) == false)
				return true;

			if (section.Shape.Equals("EBC") == true)
				return false;
			if (section.Shape.Equals("EPC") == true)
				return false;
			if (section.Shape.Equals("SBSF") == true)
				return false;
			if (section.Shape.Equals("SPSF") == true)
				return false;

			return true;
		}

		/// <summary>
		/// Up and down distances come from the first concrete piece only.
		/// </summary>
		public override double GetDistance_Up() { return _concs[0].GetDistance_Up(); }
		public override double GetDistance_Dn() { return _concs[0].GetDistance_Dn(); }

		/// <summary>
		/// Steel always joins at the node; with several pieces only an end piece whose outer node
		/// equals nodeKey is trimmed, while a single piece is trimmed unconditionally.
		/// </summary>
		public override void CalcInsideJointOneMember(int nodeKey)
		{
			_steel.CalcInsideJointOneMember(nodeKey);
			if (_concs.Length > 1)
			{
				if(_concs[0].AbstractEntity.NodeIDL == nodeKey)
					_concs[0].CalcInsideJointOneMember(nodeKey);
				if(_concs[_concs.Length - 1].AbstractEntity.NodeIDR == nodeKey)
					_concs[_concs.Length - 1].CalcInsideJointOneMember(nodeKey);
			}
			else
			{
				_concs[0].CalcInsideJointOneMember(nodeKey);
			}
		}
		/// <summary>
		/// Same selection as the overload above, with the column passed through so trimming works
		/// against it.
		/// </summary>
		public override void CalcInsideJointOneMember(int curNodeKey, ref AbsDrawSectVerticalMember col)
		{
			_steel.CalcInsideJointOneMember(curNodeKey, ref col);
			if (_concs.Length > 1)
			{
				if (_concs[0].AbstractEntity.NodeIDL == curNodeKey)
					_concs[0].CalcInsideJointOneMember(curNodeKey, ref col);
				if (_concs[_concs.Length - 1].AbstractEntity.NodeIDR == curNodeKey)
					_concs[_concs.Length - 1].CalcInsideJointOneMember(curNodeKey, ref col);
			}
			else
			{
				_concs[0].CalcInsideJointOneMember(curNodeKey, ref col);
			}
		}

		/// <summary>
		/// Steel runs first, then each concrete piece in order, all sharing the same ref points and
		/// indices, so earlier pieces can change what later ones receive.
		/// </summary>
		public override void CalcInsideJointOperateOneMember(ref AbsDrawSectVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
		{
			_steel.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
			foreach (DrawSectRcBeam d in _concs)
			{
				d.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
			}
		}

		public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
		{
			_steel.CalcVisibleHiddenLineFromColumn(upCol);
			foreach (DrawSectRcBeam d in _concs)
			{
				d.CalcVisibleHiddenLineFromColumn(upCol);
			}
		}

		/// <summary>
		/// Picks this member's concrete piece at the node by angle to m2, then dispatches on m2's
		/// material: C, SRC, or an S girder meeting this SRC column member.
		/// </summary>
		public override void CalcInsideJointForConcrete(int curNodeKey, ref AbsDrawSectHorizontalMember m2)	// 'curNodeKey' is Global Node ID!
		{
			AbsDrawSectHorizontalMember m1 = null;
			double bsAng = GetAngle(curNodeKey, m2.AbstractEntity);

			m1 = GetConcElemByNode(curNodeKey, bsAng, _concs);
			if (m2.MaterialType.Equals("C") == true)
			{
				m1.CalcInsideJointForConcrete(curNodeKey, ref m2);
			}
			else if (m2.MaterialType.Equals("SRC") == true)
			{
				// For an SRC m2 the angle is measured from the chosen piece m1, and m2's own piece
				// at the node is picked the same way before joining the two concrete pieces.
				bsAng = GetAngle(curNodeKey, m1.AbstractEntity);
				DrawSectSRCBeam m2_src = m2 as DrawSectSRCBeam;
				AbsDrawSectHorizontalMember m2_conc = GetConcElemByNode(curNodeKey, bsAng, m2_src._concs);
				m1.CalcInsideJointForConcrete(curNodeKey, ref m2_conc);
			}
			else if (m2.MaterialType.Equals("S") == true && m2.IsGirderMember() == true && IsColumnMember() == true && MaterialType.Equals("SRC") == true)
			{
				int floorID2 = Const.GetFloorFromUniqueID(m2.MemberKey);
				int floorID1 = Const.GetFloorFromUniqueID(MemberKey);
				// Only runs when this member's floor number is below m2's; it joins the concrete
				// only if more than one key at the node is a column.
				if (floorID1 < floorID2)	// 경계기둥과 철골보가 연결되어있는 경우
				{
					Types.T_Key_List atNode;
					if (_axisSectDB.NodeHorzMemb.TryGetValue(curNodeKey, out atNode) == false)
						return;
					int atMeCount = 0;
					foreach (int eachKey in atNode)
					{
						if(Const.IsColumn(eachKey) == true)
							atMeCount++;
					}
					if (atMeCount > 1)  // 철골보 두 개가 연결되어 있는 경우
					{
						m1.CalcInsideJointForConcrete(curNodeKey, ref m2);
					}
				}
			}
		}
		/// <summary>
		/// Returns the piece touching the node whose counterclockwise angle gap from membAng is
		/// smallest, or null if none touches it. Nodes are compared by entity number, not by full
		/// unique ID.
		/// </summary>
		private AbsDrawSectHorizontalMember GetConcElemByNode(int curNodeKey, double membAng, DrawSectRcBeam[] concs)
		{
			AbsDrawSectHorizontalMember memb = null;
			double minAng = 1.0e11;
			double b_ang;
			int temp_curNode = Const.GetEntityNumFromUniqueID(curNodeKey);
			int temp_L;
			int temp_R;
			double temp_angDiff;
			foreach (DrawSectRcBeam d in concs)
			{
				temp_L = Const.GetEntityNumFromUniqueID(d.AbstractEntity.NodeIDL);
				temp_R = Const.GetEntityNumFromUniqueID(d.AbstractEntity.NodeIDR);

				if (temp_curNode == temp_L || temp_curNode == temp_R)
				{
				  b_ang = GetAngle(curNodeKey, d.AbstractEntity);
				  temp_angDiff = membAng - b_ang;
				  // Wraps the gap into (0, 2π]: membAng 1.0 and b_ang 0.5 give 0.5, while membAng
				  // 0.5 and b_ang 1.0 give 2π-0.5 ≈ 5.78, and an exact zero becomes 2π, ranking
				  // last.
				  temp_angDiff = temp_angDiff > 0 ? temp_angDiff : 2 * Math.PI + temp_angDiff;
				  if (minAng > temp_angDiff)
				  {
					  minAng = temp_angDiff;
					  memb = d;
					  
				  }
				}
			}
			return memb;
		}

		/// <summary>
		/// Joins this member's concrete with memb2's concrete at a column: it runs the two-member
		/// joint first, then trims the facing edges against the column and reports the new column
		/// vertex indices.
		/// </summary>
		protected override void CalcInsideJointForConcrete(int curNodeKey, ref AbsDrawSectHorizontalMember memb2, ref AbsDrawSectVerticalMember col)
		{
			DrawSectRCHorizontalMemb memb2_Conc = memb2.CastRC(curNodeKey, GetVector2D(curNodeKey));
			// When memb2 has no concrete piece at the node, this member is trimmed alone against
			// the column.
			if (memb2_Conc == null)
			{
				CalcInsideJointOneMember(curNodeKey, ref col);
				return;
			}

            CalcInsideJointForConcrete(curNodeKey, ref memb2);	// this => SRC / memb2 => SRC or CRC
			
			// This member's piece is chosen using memb2's direction at the node, mirroring how
			// memb2_Conc was chosen with this member's direction.
			DrawSectRCHorizontalMemb me_Conc = CastRC(curNodeKey, memb2.GetVector2D(curNodeKey));	// RC
			int meNodeIDL = me_Conc.AbstractEntity.NodeIDL;
			int meNodeIDR = me_Conc.AbstractEntity.NodeIDR;

			int m2NodeIDL = memb2_Conc.AbstractEntity.NodeIDL;
			int m2NodeIDR = memb2_Conc.AbstractEntity.NodeIDR;

			Point2D m1_p1 = Point2D.NullPoint();
			bool isAlreadyM2 = false;
			int m1ColIndex = -1;
			int m2ColIndex = -1;
			bool isAlreadyInsside = false;
		    // Each branch matches a shared end node and builds triples of edge start, edge end at
		    // the node, and middle point: here this piece's lower edge against memb2's upper edge,
		    // both ending on the right.
		    if (meNodeIDR == m2NodeIDR)
		    {
				Point2D[] parr = { me_Conc.LD, me_Conc.RD, me_Conc.RDM };
				Point2D[] marr = { memb2_Conc.LU, memb2_Conc.RU, memb2_Conc.RUM };
				CalcInsideJointOperate(ref col, ref parr, ref marr, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);	// CRC RC -> m1 : Me, m2 : Mb2
				// The swapped pass runs only if the first pass did not already place memb2's
				// point, that is, when its intersection count was below two.
				if (isAlreadyM2 == false)
					CalcInsideJointOperate(ref col, ref marr, ref parr, ref isAlreadyM2, ref m2ColIndex, ref m1ColIndex);	// RC CRC -> m1 : Mb2, m2 : Me
				// Only the node-side end and middle point are written back; index 0 is the far end
				// and stays put.
				me_Conc.RD = parr[1];
				me_Conc.RDM = parr[2];
				memb2_Conc.RU = marr[1];
				memb2_Conc.RUM = marr[2];
				isAlreadyInsside = true;
		    }
			else if (meNodeIDR == m2NodeIDL)
			{
				Point2D[] parr = { me_Conc.LD, me_Conc.RD, me_Conc.RDM };
				Point2D[] marr = { memb2_Conc.RD, memb2_Conc.LD, memb2_Conc.LDM };
				CalcInsideJointOperate(ref col, ref parr, ref marr, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);	
				if (isAlreadyM2 == false)
					CalcInsideJointOperate(ref col, ref marr, ref parr, ref isAlreadyM2, ref m2ColIndex, ref m1ColIndex);
				me_Conc.RD = parr[1];
				me_Conc.RDM = parr[2];
				memb2_Conc.LD = marr[1];
				memb2_Conc.LDM = marr[2];
				isAlreadyInsside = true;
			}
			else if (meNodeIDL == m2NodeIDL)
			{
				Point2D[] parr = { me_Conc.RU, me_Conc.LU, me_Conc.LUM };
				Point2D[] marr = { memb2_Conc.RD, memb2_Conc.LD, memb2_Conc.LDM };
				CalcInsideJointOperate(ref col, ref parr, ref marr, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
				if (isAlreadyM2 == false)
					CalcInsideJointOperate(ref col, ref marr, ref parr, ref isAlreadyM2, ref m2ColIndex, ref m1ColIndex);
				me_Conc.LU = parr[1];
				me_Conc.LUM = parr[2];
				memb2_Conc.LD = marr[1];
				memb2_Conc.LDM = marr[2];
				isAlreadyInsside = true;
			}
			else if (meNodeIDL == m2NodeIDR)
			{
				Point2D[] parr = { me_Conc.RU, me_Conc.LU, me_Conc.LUM };
				Point2D[] marr = { memb2_Conc.LU, memb2_Conc.RU, memb2_Conc.RUM };
				CalcInsideJointOperate(ref col, ref parr, ref marr, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
				if (isAlreadyM2 == false)
					CalcInsideJointOperate(ref col, ref marr, ref parr, ref isAlreadyM2, ref m2ColIndex, ref m1ColIndex);
				me_Conc.LU = parr[1];
				me_Conc.LUM = parr[2];
				memb2_Conc.RU = marr[1];
				memb2_Conc.RUM = marr[2];
				isAlreadyInsside = true;
			}

			// isAlreadyInsside stays false when no end nodes matched, in which case both indices
			// are still -1.
			col.ModifyDispOptionIntoVisibility(m1ColIndex, m2ColIndex, isAlreadyInsside);	// m1ColIndex, m2ColIndex setting is conducted void upper function!
		}

		/// <summary>
		/// Trims the m1 edge, m1Pts[0] to m1Pts[1], against column outline 0 by its intersection
		/// count, inserts the new points into the column, and adjusts the other index whenever an
		/// insertion shifts later vertices.
		/// </summary>
		protected override void CalcInsideJointOperate(ref AbsDrawSectVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
		{
			Point2D p_rep = Point2D.NullPoint();
			Point2DList colPt = col.GetPtList(0);
			int m1Count = CountIntersectPointFromMemberToColumn(colPt, m1Pts[0], m1Pts[1], 
				false, ref p_rep);
			switch (m1Count)
			{
				// No hit on the m1 edge: only when m1 has a middle point and m2's end-to-middle
				// segment crosses the column is m1 cut at the long-distance middle pair, with
				// resultR inserted.
				case 0:
					if (m1Pts[2].NULL == false)
					{
						Point2D resultLU = Point2D.NullPoint();
						int m2Count = CountIntersectPointFromMemberToColumn(colPt, m2Pts[1], m2Pts[2], false, ref resultLU);
						if (m2Count > 0)
						{
							Point2D resultL = Point2D.NullPoint();
							Point2D resultR = Point2D.NullPoint();
							GetMiddleIntersectPointWithLongDistance(colPt, m1Pts[0], m1Pts[1], ref resultL, ref resultR);
							m1Pts[1] = resultL;
							m1Pts[2] = resultR;
							col.Insert(resultR, ref m1ColIndex);
						}
					}
					break;
				// One hit: the end moves to the hit and the middle point is cleared. If a vertex
				// was inserted at or before m2ColIndex, that index moves up one, e.g. m1ColIndex 2
				// with m2ColIndex 2 makes m2ColIndex 3.
				case 1:
					m1Pts[1] = p_rep;
					m1Pts[2].NULL = true;
					bool isInserted = col.Insert(p_rep, ref m1ColIndex);
					if (isInserted == true)
					{
						if (m2ColIndex >= m1ColIndex)
							m2ColIndex += 1;
					}
					break;
				// Two or more hits: m1 is cut and inserted, then m2 is trimmed here as well and
				// isAlreadyM2 is set so the caller skips the swapped pass.
				default:
					m1Pts[1] = p_rep;
					m1ColIndex = col.Insert(p_rep);
					Point2D p_repm2 = Point2D.NullPoint();
					int m2_count = CountIntersectPointFromMemberToColumn(colPt, m2Pts[0], m2Pts[1], true, ref p_repm2);
					bool isInserted2 = false;
					if (m2_count == 0)
					{
						Point2D resultL = Point2D.NullPoint();
						Point2D resultR = Point2D.NullPoint();
						GetMiddleIntersectPointWithLongDistance(colPt, m2Pts[0], m2Pts[1], ref resultL, ref resultR);
						m2Pts[1] = resultL;
						m2Pts[2] = resultR;
						isInserted2 = col.Insert(resultR, ref m2ColIndex);
					}
					else
					{
						m2Pts[1] = p_repm2;
						isInserted2 = col.Insert(p_repm2, ref m2ColIndex);
					}
					// The m2 insertion can push m1's vertex back: m2ColIndex 2 and m1ColIndex 3
					// make m1ColIndex 4.
					if (isInserted2 == true)
					{
						if (m1ColIndex >= m2ColIndex)
							m1ColIndex += 1;
					}
					isAlreadyM2 = true;
					break;
			}
		}

		/// <summary>
		/// Steel joints are handled entirely by the steel part; the concrete pieces are not
		/// touched.
		/// </summary>
		public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
		{
			_steel.CalcInsideJointForSteel(curNodeKey, ref m2);
		}

		public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectHorizontalMember m2, ref AbsDrawSectVerticalMember col)
		{
			_steel.CalcInsideJointForSteel(curNodeKey, ref m2, ref col);
		}

		private void CheckEndLength()
		{
		}

		private double GetDistanceRC_Up()
		{
			BarSection bs = new BarSection();
			DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref bs);
			Vector2D up = GetMemberDir();
			return 0.5d * (bs.GetProjectedWidth_RC(AbstractEntity.Angle, up));
		}

		private double GetDistanceRC_Dn()
		{
			BarSection bs = new BarSection();
			DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref bs);
			Vector2D up = GetMemberDir();
			return -0.5d * (bs.GetProjectedWidth_RC(AbstractEntity.Angle, up));
		}

		// Caster
		public override DrawSectSteelBeam CastSteel()
		{
			return _steel;
		}
		/// <summary>
		/// Among pieces touching the exact node key, returns the one with the smallest signed
		/// difference m2Dir minus own direction, or null if none touches it. The difference is not
		/// wrapped, so m2 at 1.0 picks a piece at 3.0 (diff -2.0) over one at 0.5 (diff 0.5).
		/// </summary>
		public override DrawSectRCHorizontalMemb CastRC(int curNodeKey, Vector2D m2Dir)
		{
			// find a nearest member (radian differnece is the smallest one)
			DrawSectRCHorizontalMemb minRadMember = null;
			double minRad = 1.0e11;
			Vector2D m1Dir;
			double offsetRad;
			foreach (DrawSectRCHorizontalMemb m in _concs)
			{
				if (m.AbstractEntity.NodeIDL == curNodeKey || m.AbstractEntity.NodeIDR == curNodeKey)
				{
					m1Dir = m.GetVector2D(curNodeKey);
					offsetRad = m2Dir.GetRad2PI - m1Dir.GetRad2PI;
					if (offsetRad < minRad)
					{
						minRadMember = m;
						minRad = offsetRad;
					}
				}
			}
			return minRadMember;
		}

		/// <summary>
		/// Position 0 resets the first piece, 1 the last, and 3 every piece; any other value resets
		/// only the steel part.
		/// </summary>
		public override void InitializeMemberEnd(int position)
		{
			_steel.InitializeMemberEnd(position);
			switch (position)
			{
				case 0:
					_concs[0].InitializeMemberEnd(position);
					break;
				case 1:
					_concs[_concs.Length - 1].InitializeMemberEnd(position);
					break;
				case 3:
					foreach (DrawSectRcBeam i in _concs)
					{
						i.InitializeMemberEnd(position);
					}
					break;
			}
		}

		/// <summary>
		/// Applies only when m2 has a concrete piece at the node and at least three horizontal
		/// members meet there; it aligns this member's left corners with m2's right corners,
		/// depending on which sides carry steel girders.
		/// </summary>
		public override void CalcInsideJointForSRCForColumnColumn(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
		{
			DrawSectRCHorizontalMemb m2_Conc = m2.CastRC(curNodeKey, m2.GetVector2D(curNodeKey));
			if (m2_Conc == null)
				return;

			Types.T_Key_List atNode;
			if (_axisSectDB.NodeHorzMemb.TryGetValue(curNodeKey, out atNode) == false || atNode.Count < 3)
				return;

			bool isInL = false;
			bool isInR = false;
			int lGirder = 0;
			int rGirder = 0;
			AxisSectHzEntity temp_memb = null;
			// A girder whose left node is this node lies on the right side (isInR); a steel girder
			// key is kept per side, and a later match on the same side overwrites an earlier one.
			foreach (int eachKey in atNode)
			{
				_axisSectDB.GetHorzMember(eachKey, ref temp_memb);
				if (EntityKindFinder.IsGirder(temp_memb.Kind) == true)
				{
					if (temp_memb.NodeIDL == curNodeKey)
						isInR = true;
					else if (temp_memb.NodeIDR == curNodeKey)
						isInL = true;
				}
				if (EntityKindFinder.IsSteelGirder(temp_memb.Kind) == true)	// 철골보를 저장 !!
				{
					if (temp_memb.NodeIDL == curNodeKey)
						rGirder = eachKey;
					else if (temp_memb.NodeIDR == curNodeKey)
						lGirder = eachKey;
				}
			}

			double temp;
			if (lGirder != 0)	// left node has a steel girder
			{
				if (_axisSectDB.GetHorzMember(lGirder, ref temp_memb) == true)
				{
					// Adjustments run only for the member with the larger key, so each pair is
					// handled once from one side.
					if (MemberKey > m2.MemberKey)
					{
						// With a fixed left-end steel connection (any type except the pin kinds),
						// LU and LUM move by temp so LU lines up vertically with m2_Conc.RU; e.g.
						// RU.y 300 and LU.y 280 give temp 20.
						if (IsFixedConnectType(_steel.ConnectTypeEndL) == true)	// Upper Force
						{
							temp = m2_Conc.RU.y - LU.y;
							LU = LU.OffsetY(temp);
							if (LUM.IsNull == false)
								LUM = LUM.OffsetY(temp);
							// The lower corners are also aligned, and m2's RDM flattened to RD's
							// height, only when no girder sits on the right.
							if (rGirder == 0 && isInR == false)
							{
								temp = m2_Conc.RD.y - LD.y;
								LD = LD.OffsetY(temp);
								if (LDM.IsNull == false)
									LDM = LDM.OffsetY(temp);
								if (m2_Conc.RDM.IsNull == false)
								{
									// 인터페이스 자동선도그리기 X옵션
									temp = m2_Conc.RD.y - m2_Conc.RDM.y;
									m2_Conc.RDM = m2_Conc.RDM.OffsetY(temp);
								}
							}
						}
					    // The concrete joint runs when a right steel girder exists or no girder is
					    // on the right at all.
					    if (rGirder != 0 || isInR == false)
					    {
					        CalcInsideJointForConcrete(curNodeKey, ref m2);
					    }
					}
				}
			}
			// Mirror of the left case: LD is aligned to m2_Conc.RD first, and the upper corners
			// only when no girder sits on the left. The same left-end connection type gates it.
			if (rGirder != 0)	// right node has a steel girder
			{
				if (_axisSectDB.GetHorzMember(rGirder, ref temp_memb) == true)
				{
					if (MemberKey > m2.MemberKey)
					{
						if (IsFixedConnectType(_steel.ConnectTypeEndL) == true)	// Upper Force
						{
							temp = m2_Conc.RD.y - LD.y;
							LD = LD.OffsetY(temp);
							if (LDM.IsNull == false)
								LDM = LDM.OffsetY(temp);
							if (lGirder == 0 && isInL == false)
							{
								temp = m2_Conc.RU.y - LU.y;
								LU = LU.OffsetY(temp);
								if (LUM.IsNull == false)
									LUM = LUM.OffsetY(temp);
								if (m2_Conc.RUM.IsNull == false)
								{
									// 인터페이스 자동선도그리기 X옵션
									temp = m2_Conc.RU.y - m2_Conc.RUM.y;
									m2_Conc.RUM = m2_Conc.RUM.OffsetY(temp);
								}
							}
						}
					    if (lGirder != 0 || isInL == false)
					    {
					        CalcInsideJointForConcrete(curNodeKey, ref m2);
					    }
					}
				}
			}
		}

		/// <summary>
		/// Pin_Hide, Pin1 and Pin2 count as not fixed; every other connection type counts as fixed.
		/// </summary>
		private bool IsFixedConnectType(SteelConnectTypeEnum connType)
		{
			if (connType == SteelConnectTypeEnum.Pin_Hide)
				return false;
			if (connType == SteelConnectTypeEnum.Pin1)
				return false;
			if (connType == SteelConnectTypeEnum.Pin2)
				return false;

			return true;
		}

		/// <summary>
		/// Clears middle points only on the outer ends, the first piece's left and the last piece's
		/// right, then forwards the same flags to the steel part.
		/// </summary>
		public override void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
		{
			if (isLeftPt)
			{
				_concs[0].LUM = Point2D.NullPoint();
				_concs[0].LDM = Point2D.NullPoint();
			}
			if (isRightPt)
			{
				_concs[_concs.Length - 1].RUM = Point2D.NullPoint();
				_concs[_concs.Length - 1].RDM = Point2D.NullPoint();
			}
			_steel.SetMiddlePointAsNullPoint(isLeftPt, isRightPt);
		}
	}
}
