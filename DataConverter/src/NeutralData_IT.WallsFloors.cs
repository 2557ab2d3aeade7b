/*
 * Copies walls, wall design results, thicknesses, floors, materials and project information from
 * the source containers into the DBManager and ParaManager singletons. It also holds helpers that
 * order beam end nodes and make brace nodes where a brace crosses a floor. Each DataConvert_
 * method walks one container with an IDictionaryEnumerator and builds the matching model object,
 * keyed either by the source key or by an ID from DBManager. Wall conversion, brace node making
 * and the beam node helper read floors back from DBManager, which DataConvert_Floor fills. Wall
 * keys pass through CheckUniqueID, which records them in the shared _dbKeyList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using Point3D = NORBEVIA.MathLib.Point3D;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DataConverter.Class;
using DataConverter.Record;
using DataConverter.Struct;
using Model=DBMS.AppDB.DataClass.Model;
using Types=DBMS.AppDB.DataClass.Types;
using Rebar=DBMS.AppDB.DataClass.Rebar;
using Section=DBMS.AppDB.DataClass.Section;
using Parameters=DBMS.AppDB.DataClass.Parameters;
using NA=DBMS.AppDB.DataClass.Model.Node;
using MU=NORBEVIA.UIProcess.Base.MessageBoxEx;
using SNC=DataConverter.Struct.S_Node_K;
using FC=DataConverter.Struct.S_Floor_K;
using SWM_K=DataConverter.Struct.S_WallMember_K;
using SWM_D=DataConverter.Struct.S_WallMember_D;
using SR=DataConverter.Record.R_Element;
using SFC_K=DataConverter.Struct.S_Floor_K;
using SFC_D=DataConverter.Struct.S_Floor_D;
using STKC=DataConverter.Struct.S_Thickness_K;
using STK_D=DataConverter.Struct.S_Thickness_D;
using DLG=System.Windows.Forms.DialogResult;
using FR=DataConverter.Record.R_Floor;
using MR=DataConverter.Record.R_DesignMaterial;
using MK=DataConverter.Struct.S_DesignMaterial_K;
using MD=DataConverter.Struct.S_DesignMaterial_D;
using CRDW=DataConverter.Class.C_RcDesignWall;
using RRDW=DataConverter.Record.R_RcDesignWall;
using WA=DataConverter.Record.R_RcDesignWallThik;
using WTHK=DataConverter.Class.C_RcDesignWallThik;

namespace DataConverter
{
	public partial class NeutralData_IT
	{
		#region Wall
		/// <summary>
		/// Builds one Model.Wall for each cWallMember entry and stores it with its required steel
		/// areas and, when isSelectWall is set, its bar layout. byMember picks the design source:
		/// results keyed by the member key, or results keyed by the wall's thickness ID. It also
		/// decides whether the wall is named and grouped by section. The method returns false at
		/// the first unique key already in _dbKeyList, leaving the walls added before it in place,
		/// and returns true once every member is done.
		/// </summary>
		bool DataConvert_WallDB(bool isSelectWall, bool byMember)
		{
			SWM_K memberKey = new SWM_K();
			SWM_D member = new SWM_D();
			C_DesignMaterial cRcDesignMaterial = new C_DesignMaterial();
			MR rRcDesignMaterial = new MR();

			CRDW cRcDesignWall = this.cRcDesignWall;
			RRDW rRcDesignWall = new RRDW();
			
			WTHK cRcDesignWallThik = this.cRcDesignWallThik;
			WA rRcDesignWallThik = new WA();

			
			SR rElement = new SR();

			IDictionaryEnumerator iDE = cWallMember.GetDicEnumerator();
			while (iDE.MoveNext())
			{
				memberKey = (SWM_K)iDE.Key;
				member = (SWM_D)iDE.Value;

				// Only the first element of the member is read, and only for the wall number, so
				// the member must have at least one element key.
				rElement.Key = member.ElementKeys[0];
				cElement.Get(rElement.Key, ref rElement.Data);

				Model.Wall wall = new Model.Wall();
				wall.Kind = Model.Enums.EntityKindFinder.GetEntityKindEnum(member.MemberType);
				wall.Name = "";
				wall.Num = rElement.Data.WallId;
				int axisID = 0;
				int floor = 0;
				int nodeIDL = 0;
				int nodeIDR = 0;
				int secID = 0;
				int matDBID = 0;
				double ec = 0;
				double ElvL = 0;
				double ElvR = 0;
				int thiDBID = 0;

				Types.T_Key_List tempWallEleIDs = new DBMS.AppDB.DataClass.Types.T_Key_List();

				// Fills the geometry, floor, material and thickness IDs from the member's
				// elements; thiDBID is used later as the key for the thickness-based design
				// results.
				GetWallDataFromGenElems(member, ref axisID, ref floor, ref tempWallEleIDs,
							   ref nodeIDL, ref nodeIDR, ref secID, ref matDBID,
							   ref ec, ref ElvL, ref ElvR, ref thiDBID);

				wall.AxisID = axisID;
				wall.NodeIDL = nodeIDL;
				wall.NodeIDR = nodeIDR;
				wall.SecID = secID;
				wall.MatID = matDBID;
				wall.Ec = ec;
				wall.ElvL = ElvL;
				wall.ElvR = ElvR;
				wall.WallEleIDs = tempWallEleIDs;

				// The DB wall ID is derived from both the floor and the source member key, so it
				// depends on the floor as well as the member number.
				int uniqueKey = DBManager.Instance.GetWallID(floor, (int)memberKey.Value);

				Model.Floor nfloor = new Model.Floor();
				DBManager.Instance.GetFloor(floor, ref nfloor);
				// These floor updates run before CheckUniqueID, so they also happen for the wall
				// whose key makes the method return false.
				nfloor.WallKeys.Add(uniqueKey);
				SetFloorMaterial(floor, matDBID);

				// In the thickness-based mode the wall takes the member's name, with null turned
				// into an empty string, and is grouped by section; in member mode the name stays
				// empty.
				if (!byMember)
				{
					wall.Name = member.Name == null ? string.Empty : member.Name;
					SetGroupingBySection(wall.Kind, floor, uniqueKey, (int)memberKey.Value);
				}

				if (!CheckUniqueID(uniqueKey))
				{
					return false;
				}

				wall.ReferenceMembKey = uniqueKey;
				DBManager.Instance.AddWall(uniqueKey, wall);

				//Design			
				rRcDesignWall.Key.Value = memberKey.Value;
				rRcDesignWallThik.Key.Value = (uint)thiDBID;

				rRcDesignMaterial.Key.Value = (uint)matDBID;
				// The result of the material lookup is not checked; its main rebar name feeds both
				// the area records and the bar records.
				cRcDesignMaterial.Get(rRcDesignMaterial.Key, ref rRcDesignMaterial.Data);
				Rebar.WallAs rRcWallAs = new Rebar.WallAs();

				// A wall whose design result is missing gets no result records.
				bool bRetW = cRcDesignWall.Get(rRcDesignWall.Key, ref rRcDesignWall.Data);
				bool bRetWT = cRcDesignWallThik.Get(rRcDesignWallThik.Key, ref rRcDesignWallThik.Data);
				// Both lookups run every time, but only the one that matches byMember decides: a
				// missing member result skips the wall when byMember is true, and a missing
				// thickness result skips it when byMember is false.
				if (!(byMember ? bRetW : bRetWT))
					continue;

				// The overload is chosen by record type; both overloads copy the same fields.
				if (byMember)
				{
					Convert_WallAs(rRcDesignWall.Data, rRcDesignMaterial.Data, ref rRcWallAs);
				}
				else
				{
					Convert_WallAs(rRcDesignWallThik.Data, rRcDesignMaterial.Data, ref rRcWallAs);
				}
				DBManager.Instance.AddWallAs(uniqueKey, rRcWallAs);

				// The rebar is copied only when the record used by the branch names a vertical bar.
				if (isSelectWall && !string.IsNullOrEmpty(byMember ? rRcDesignWall.Data.VerticalRebar.RebarName : rRcDesignWallThik.Data.VerticalRebar.RebarName))
				{
					Rebar.WallRebar rRcWallRebar = new Rebar.WallRebar();
					if (byMember)
					{
						Convert_WallRebar(rRcDesignWall.Data, rRcDesignMaterial.Data, ref rRcWallRebar);
					}
					else
					{
						Convert_WallRebar(rRcDesignWallThik.Data, rRcDesignMaterial.Data, ref rRcWallRebar);
					}
					DBManager.Instance.AddWallRebar(uniqueKey, rRcWallRebar);
				}
			}
			return true;
		}

		/// <summary>
		/// Scales the three required steel areas by sqm_mm and uses the main rebar material name as
		/// both the horizontal and the vertical grade; the end area gets no grade of its own.
		/// </summary>
		void Convert_WallAs(S_RcDesignWall_D data, S_DesignMaterial_D matl, ref Rebar.WallAs wallAs)
		{
			wallAs.As_H = data.ReqAsHorizontal * sqm_mm;
			wallAs.As_V = data.ReqAsVertical * sqm_mm;
			wallAs.As_End = data.ReqAsEnd * sqm_mm;
			wallAs.Grade_H = matl.MainRebarMatlName;
			wallAs.Grade_V = matl.MainRebarMatlName;
		}

		/// <summary>
		/// Same mapping as the overload above, for the thickness-keyed design record.
		/// </summary>
		void Convert_WallAs(S_RcDesignWallThik_D data, S_DesignMaterial_D matl, ref Rebar.WallAs wallAs)
		{
			wallAs.As_H = data.ReqAsHorizontal * sqm_mm;
			wallAs.As_V = data.ReqAsVertical * sqm_mm;
			wallAs.As_End = data.ReqAsEnd * sqm_mm;
			wallAs.Grade_H = matl.MainRebarMatlName;
			wallAs.Grade_V = matl.MainRebarMatlName;
		}

		/// <summary>
		/// Copies the bar names and spacing for both directions, the end bars and the layer count.
		/// Each spacing goes through ValidOrZero, is scaled by M_mm and is truncated by the int
		/// cast, so a scaled 149.9 becomes 149. When _isChangeRebarSpace is set, that integer is
		/// then passed through the adjusting helper for its direction.
		/// </summary>
		void Convert_WallRebar(S_RcDesignWall_D data, S_DesignMaterial_D matl, ref Rebar.WallRebar wallRebar)
		{
			wallRebar.Dia_H = data.HorizontalRebar.RebarName;
			int gap = (int)(ValidOrZero(data.HorizontalRebar.Space) * M_mm);
			if (_isChangeRebarSpace) { gap = GetChangedRebarSpace_WallHorizontal(gap); }
			wallRebar.Space_H = gap;
			wallRebar.Dia_V = data.VerticalRebar.RebarName;
			gap = (int)(ValidOrZero(data.VerticalRebar.Space) * M_mm);
			if (_isChangeRebarSpace) { gap = GetChangedRebarSpace_WallVertical(gap); }
			wallRebar.Space_V = gap;
			wallRebar.Grade = matl.MainRebarMatlName;
			wallRebar.Zigzag = false;
			// Gives one layer unless the vertical bars are marked double; Zigzag is always false
			// here.
			wallRebar.Layers = data.IsVerticalRebarDouble ? 2 : 1;
			wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
			wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
			wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
		}

		/// <summary>
		/// Same mapping as the overload above, for the thickness-keyed record, so a change to one
		/// needs the same change in the other.
		/// </summary>
		void Convert_WallRebar(S_RcDesignWallThik_D data, S_DesignMaterial_D matl, ref Rebar.WallRebar wallRebar)
		{
			wallRebar.Dia_H = data.HorizontalRebar.RebarName;
			int gap = (int)(ValidOrZero(data.HorizontalRebar.Space) * M_mm);
			if (_isChangeRebarSpace) { gap = GetChangedRebarSpace_WallHorizontal(gap); }
			wallRebar.Space_H = gap;
			wallRebar.Dia_V = data.VerticalRebar.RebarName;
			gap = (int)(ValidOrZero(data.VerticalRebar.Space) * M_mm);
			if (_isChangeRebarSpace) { gap = GetChangedRebarSpace_WallVertical(gap); }
			wallRebar.Space_V = gap;
			wallRebar.Grade = matl.MainRebarMatlName;
			wallRebar.Zigzag = false;
			wallRebar.Layers = data.IsVerticalRebarDouble ? 2 : 1;
			wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
			wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
			wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
		}

		/// <summary>
		/// Adds uniqueKey to _dbKeyList and returns true, or returns false and changes nothing if
		/// the key is already there. The list persists between calls, so a second call with the
		/// same key returns false.
		/// </summary>
		bool CheckUniqueID(int uniqueKey)
		{
			if (_dbKeyList.Contains(uniqueKey))
			{
				return false;
			}

			_dbKeyList.Add(uniqueKey);
			return true;
		}
		#endregion


		#region Brace
		/// <summary>
		/// Returns, through nodeIDs and elevations, the nodes along a brace from nodeIDL to
		/// nodeIDR, one for each floor boundary. The end slots hold the given nodes and Z values.
		/// Each inner slot holds the point where the straight line between the ends crosses that
		/// floor's elevation, reusing a node at the same plan position or adding a new one. When
		/// both floor keys are equal the arrays have one slot, which ends up holding nodeIDR and
		/// nodeRZ.
		/// </summary>
		void GetMadeNodesForBrace(FC[] floorKeys, int nodeIDL, int nodeIDR, double nodeLZ, double nodeRZ, ref int[] nodeIDs, ref double[] elevations)
		{
			double tol = 0.0001;

			// One node per floor boundary is needed: floors 3 and 6 give floorCount 3 and four
			// slots, the two end nodes plus two made at floors 4 and 5. Floors are counted by
			// storey key, so the nonexistent floor value 0 is skipped.
			int floorCount = Math.Abs(floorKeys[0].GetKeyInt() - floorKeys[1].GetKeyInt());

			Point3D leftPoint = new Point3D();
			Point3D rightPoint = new Point3D();
			Point3D crossPoint = new Point3D();
			int checkNodeNum = 0;


			Model.Node node = new Model.Node();
			Model.Floor floor = new Model.Floor();

			nodeIDs = new int[floorCount + 1];
			elevations = new double[floorCount + 1];

			nodeIDs[0] = nodeIDL;
			DBManager.Instance.GetNode(nodeIDL, ref node);
			// The end points take plan X and Y from the stored node and Z from the caller, so the
			// line follows the brace's actual end heights.
			leftPoint = new Point3D(node.X, node.Y, nodeLZ);
			elevations[0] = nodeLZ;		

			nodeIDs[floorCount] = nodeIDR;
			DBManager.Instance.GetNode(nodeIDR, ref node);
			rightPoint = new Point3D(node.X, node.Y, nodeRZ);
			elevations[floorCount] = nodeRZ;

			for (int i = 1; i < floorCount; i++)
			{
				// Steps from floorKeys[0] toward floorKeys[1].
				DBManager.Instance.GetFloor(floorKeys[0].StepToward(floorKeys[1], i), ref floor);
				// Three points at the floor elevation, one unit apart in X and in Y, define that
				// floor's horizontal plane.
				Point3D leftPointOfPlane = new Point3D(0, 0, floor.Elevation);
				Point3D xDirPoint = leftPointOfPlane.OffsetX(1);
				Point3D yDirPoint = leftPointOfPlane.OffsetY(1);
				Plane3D xyPlane = new Plane3D(leftPointOfPlane, xDirPoint, yDirPoint);
				crossPoint = xyPlane.GetIntersectPoint(leftPoint, rightPoint);

				int tempNodeNum = DBManager.Instance.MaxNodeNum + 1;
				Model.Node tempNode = new Model.Node(crossPoint.x, crossPoint.y, tempNodeNum);
				bool isExistNode = false;

				// Scans every stored node for one within tol of the crossing in X and Y. Z is not
				// compared, so a node at the same plan position is reused whatever its height.
				int pos = DBManager.Instance.GetNodeStartPosition();
				while (pos > 0)
				{
					DBManager.Instance.GetNodeNextData(ref pos, ref checkNodeNum, ref node);

					if (GMU2D.IsZero(node.X - tempNode.X, tol) &&
					   GMU2D.IsZero(node.Y - tempNode.Y, tol))
					{
						isExistNode = true;
						break;
					}
				}

				if (isExistNode)
				{
					nodeIDs[i] = checkNodeNum;
				}
				else
				{
					// A new node gets its ID from GetNodeID, based on MaxNodeNum + 1 as read on
					// this pass.
					int nNodeNum = DBManager.Instance.GetNodeID(tempNodeNum);
					nodeIDs[i] = nNodeNum;

					DBManager.Instance.AddNode(nNodeNum, tempNode);
				}
				elevations[i] = crossPoint.z;
			}
		}
		#endregion


		#region Thickness
		/// <summary>
		/// Adds one Section.Thickness for each cThickness entry under the source key, named from
		/// the key and nType joined by a colon; key 3 with type 1 gives 3:1.
		/// </summary>
		void DataConvert_Thickness()
		{
			STKC rThicknessKey = new STKC();
			STK_D thicknessData = new STK_D();

			IDictionaryEnumerator iDE = cThickness.GetDicEnumerator();
			while (iDE.MoveNext())
			{
				rThicknessKey = (STKC)iDE.Key;
				thicknessData = (STK_D)iDE.Value;

				Section.Thickness thickness = new Section.Thickness();
				thickness.Name = string.Format("{0}:{1}", rThicknessKey.Value, thicknessData.nType);

				// ThickType 0 has the same thickness in plane and out of plane, so 200 and 200 give
				// 200; any other type averages them, so 100 and 200 give 150 before scaling by M_mm.
				if (thicknessData.Value.ThickType == 0)
				{
					thickness.Data = thicknessData.Value.ThickIn * M_mm;
				}
				else
				{
					thickness.Data = ((thicknessData.Value.ThickIn + thicknessData.Value.ThickOut) / 2) * M_mm;
				}

				DBManager.Instance.AddThickness((int)rThicknessKey.Value, thickness);
			}
		}
		#endregion


		#region Footing
		/// <summary>
		/// 기초판 정보
		/// </summary>
		void DataConvert_Footing()
		{
		}
		#endregion


		#region Floor
		/// <summary>
		/// Builds Model.Floor objects from the source floors in sorted story-level order. Each
		/// floor's height is the next entry's level minus its own, and the last entry gets height
		/// 0. For levels sorted as 0, 3.5 and 7 the heights are 3.5, 3.5 and 0.
		/// </summary>
		void DataConvert_Floor()
		{
			FR rFloorFrom = new FR();
			FR rFloorTo = new FR();

			DoubleObjList sortedFloorIDs = new DoubleObjList();

			IDictionaryEnumerator iDE = cFloor.GetDicEnumerator();
			while (iDE.MoveNext())
			{
				double storyLevel = ((SFC_D)iDE.Value).StoryLevel;
				sortedFloorIDs.Add(storyLevel, iDE.Key);
			}

			sortedFloorIDs.Sort();

			for (int i = 0; i < sortedFloorIDs.Count; i++)
			{
				rFloorFrom.Key = (FC)sortedFloorIDs.GetObject(i);
				cFloor.Get(rFloorFrom.Key, ref rFloorFrom.Data);

				double floorHeight = 0;

				if (i + 1 < sortedFloorIDs.Count)
				{
					rFloorTo.Key = (FC)sortedFloorIDs.GetObject(i + 1);
					cFloor.Get(rFloorTo.Key, ref rFloorTo.Data);
					floorHeight = rFloorTo.Data.StoryLevel - rFloorFrom.Data.StoryLevel;
				}

				Model.Floor floor = new Model.Floor(rFloorFrom.Data.StoryName, floorHeight, rFloorFrom.Data.StoryLevel);

				// The source floor key serves both as the DB key and as every reference floor key,
				// so lookups by the source floor value find this floor.
				int uniqueKey = rFloorFrom.Key.Value;
				floor.ReferenceBeamFloorKey = uniqueKey;
				floor.ReferenceColumnFloorKey = uniqueKey;
				floor.ReferenceBraceFloorKey = uniqueKey;
				floor.ReferenceWallFloorKey = uniqueKey;

				DBManager.Instance.AddFloor(uniqueKey, floor);
			}
		}
		#endregion


		#region Material
		/// <summary>
		/// Adds one Model.Material for each design material under its source key. It returns false
		/// at the first type that CheckMaterialProduct rejects, keeping the materials added before
		/// it, and returns true otherwise.
		/// </summary>
		bool DataConvert_Material()
		{
			MR rMaterial = new MR();

			IDictionaryEnumerator iDE = cDesignMaterial.GetDicEnumerator();
			while (iDE.MoveNext())
			{
				rMaterial.Key = (MK)iDE.Key;
				rMaterial.Data = (MD)iDE.Value;
				Model.Material material = new Model.Material();

				material.Num = (int)rMaterial.Key.Value;
				material.Name = rMaterial.Data.Name;
				material.Type = rMaterial.Data.Type;

				if (!CheckMaterialProduct(material.Type))
				{
					return false;
				}

				material.ConcreteCode = string.Empty;
				material.ConcreteGrade = string.Empty;
				material.StlCode = string.Empty;
				material.StlGrade = string.Empty;

				// For type C, a code name of None or empty falls back to the fixed code, with a
				// grade derived from C_fc; otherwise the code and grade are copied.
				if (rMaterial.Data.Type.Equals("C"))
				{
					if (rMaterial.Data.Data1.CodeName.Equals("None") || rMaterial.Data.Data1.CodeName.Equals(""))
					{
						material.ConcreteCode = "EN04(RC)";
						material.ConcreteGrade = FindConcGrade(rMaterial.Data.Data1.Design.C_fc);
					}
					else
					{
						material.ConcreteCode = rMaterial.Data.Data1.CodeName;
						material.ConcreteGrade = rMaterial.Data.Data1.CodeMatlName;
					}
				}
				else if (rMaterial.Data.Type.Equals("S"))
				{
					material.StlCode = rMaterial.Data.Data1.CodeName;
					material.StlGrade = rMaterial.Data.Data1.CodeMatlName;
					material.SteelDensity = rMaterial.Data.Data1.Analysis.Density;
				}
				else
				{
					// Any type other than C or S takes its concrete code and grade from Data2, and
					// its steel code, grade and density from Data1.
					material.ConcreteCode = rMaterial.Data.Data2.CodeName;
					material.ConcreteGrade = rMaterial.Data.Data2.CodeMatlName;
					material.StlCode = rMaterial.Data.Data1.CodeName;
					material.StlGrade = rMaterial.Data.Data1.CodeMatlName;
					material.SteelDensity = rMaterial.Data.Data1.Analysis.Density;
				}

				int key = (int)rMaterial.Key.Value;
				DBManager.Instance.AddMaterial(key, material);
			}
			return true;
		}

		/// <summary>
		/// Divides fc twice by M_mm, floors the result to an int, and returns the grade of the
		/// first key, in listed order, that is not above it. A scaled 33.7 becomes 33, passes over
		/// 90 through 35 and stops at 30, giving C30/37. Any value below 12, negatives included,
		/// keeps the default C12/15.
		/// </summary>
		string FindConcGrade(double fc)
		{
			Dictionary<int, String> ConcGradeList = new Dictionary<int, String>();
			ConcGradeList.Add(90, "C90/105");
			ConcGradeList.Add(80, "C80/95");
			ConcGradeList.Add(70, "C70/85");
			ConcGradeList.Add(60, "C60/75");
			ConcGradeList.Add(55, "C55/67");
			ConcGradeList.Add(50, "C50/60");
			ConcGradeList.Add(45, "C45/55");
			ConcGradeList.Add(40, "C40/50");
			ConcGradeList.Add(35, "C35/45");
			ConcGradeList.Add(30, "C30/37");
			ConcGradeList.Add(25, "C25/30");
			ConcGradeList.Add(20, "C20/25");
			ConcGradeList.Add(16, "C16/20");
			ConcGradeList.Add(12, "C12/15");

			int intfc = (int)Math.Floor(fc / M_mm / M_mm);
			string grade = "C12/15";

			foreach (int i in ConcGradeList.Keys)
			{
				if (intfc >= i)
				{
					grade = ConcGradeList[i];
					break;
				}
			}
			return grade;
		}

		/// <summary>
		/// When only the RC flag is set, only type C passes; when only the steel flag is set, only
		/// type S passes. When both flags or neither are set, any type passes. A rejection shows a
		/// localized error before the method returns false.
		/// </summary>
		bool CheckMaterialProduct(string material)
		{
			if (_isPossibleRCOnly && !_isPossibleSOnly)
			{
				if (!material.Equals("C"))
				{
					MU.ShowError(TC._K("ERROR_RC_ONLY"));
					return false;
				}
			}
			else if (!_isPossibleRCOnly && _isPossibleSOnly)
			{
				if (!material.Equals("S"))
				{
					MU.ShowError(TC._K("ERROR_STEEL_ONLY"));
					return false;
				}
			}
			return true;
		}
		#endregion


		#region ProjectInfo
		/// <summary>
		/// Reads the project record under the container's key 1 and copies its text fields into the
		/// shared project information, each paired with an empty second string; Comments is
		/// assigned directly.
		/// </summary>
		void DataConvert_ProjectInfo()
		{
			R_ProjectInfo rProjectInfo = new R_ProjectInfo();

			rProjectInfo.Key = cProjectInfo.GetKey(1);
			cProjectInfo.Get(rProjectInfo.Key, ref rProjectInfo.Data);

			Parameters.ProjectInformation projectInfo = DBMS.AppDB.DataClass.ParaManager.Instance.ProjectInformation;
			projectInfo.ProjName = new Parameters.TwoStringStruc(rProjectInfo.Data.ProjectName, "");
			projectInfo.Designer = new Parameters.TwoStringStruc(rProjectInfo.Data.UserName, "");
			projectInfo.Company = new Parameters.TwoStringStruc(rProjectInfo.Data.Client, "");
			projectInfo.Address = new Parameters.TwoStringStruc(rProjectInfo.Data.Address, "");
			projectInfo.Telephone = new Parameters.TwoStringStruc(rProjectInfo.Data.Telephone, "");
			projectInfo.Fax = new Parameters.TwoStringStruc(rProjectInfo.Data.Fax, "");
			projectInfo.Email = new Parameters.TwoStringStruc(rProjectInfo.Data.EMail, "");
			projectInfo.Comment = rProjectInfo.Data.Comments;
		}
		#endregion


		#region SortingNodeDir
		/// <summary>
		/// Orders two node keys so that node1 has the smaller X, or, when the X values are equal
		/// within GMU2D tolerance, the smaller Y; the floor is taken from that node. For nodes at
		/// (5,0) and (2,0) the X step is -3, so node1 becomes the second node and the floor comes
		/// from it. Identical positions also take the swapped branch. Both source keys must be
		/// present in _nodeKeyTable.
		/// </summary>
		void SortingNodeDir(SNC[] nKeys, ref int floor, ref int node1, ref int node2)
		{
			int internalID_1 = (int)_nodeKeyTable[nKeys[0].Value];
			int internalID_2 = (int)_nodeKeyTable[nKeys[1].Value];

			S_Node_D node1Data = new S_Node_D();
			S_Node_D node2Data = new S_Node_D();

			cNode.Get(nKeys[0], ref node1Data);
			cNode.Get(nKeys[1], ref node2Data);

			// This test uses no tolerance, so even a tiny positive X step keeps the given order.
			if (node2Data.X - node1Data.X > 0)
			{
				floor = node1Data.FloorKey.Value;
				node1 = internalID_1;
				node2 = internalID_2;
			}
			else if (GMU2D.IsZero(node2Data.X - node1Data.X) && node2Data.Y - node1Data.Y > 0)
			{
				floor = node1Data.FloorKey.Value;
				node1 = internalID_1;
				node2 = internalID_2;
			}
			else
			{
				floor = node2Data.FloorKey.Value;
				node1 = internalID_2;
				node2 = internalID_1;
			}
		}


		/// <summary>
		/// Orders the ends as SortingNodeDir does, but with the tolerance applied to the X test
		/// too. It also returns the floor, the slope flag, the end Z values in the new order, and
		/// bReverse. bReverse is only ever set to true here, when the ends are swapped, so the
		/// caller must start it at false.
		/// </summary>
		void SortingNodeDirNGetFloorForBemEle(SNC[] nKeys, ref int floor, ref int node1, ref int node2, ref bool isSlope, ref double nodeLZ, ref double nodeRZ, ref bool bReverse)
		{
			int internalID_1 = (int)_nodeKeyTable[nKeys[0].Value];
			int internalID_2 = (int)_nodeKeyTable[nKeys[1].Value];

			S_Node_D node1Data = new S_Node_D();
			S_Node_D node2Data = new S_Node_D();

			cNode.Get(nKeys[0], ref node1Data);
			cNode.Get(nKeys[1], ref node2Data);

			if (!GMU2D.IsZero(node2Data.X - node1Data.X) && node2Data.X - node1Data.X > 0)
			{
				node1 = internalID_1;
				node2 = internalID_2;
			}
			else if (GMU2D.IsZero(node2Data.X - node1Data.X) && !GMU2D.IsZero(node2Data.Y - node1Data.Y) && node2Data.Y - node1Data.Y > 0)
			{
				node1 = internalID_1;
				node2 = internalID_2;
			}
			else
			{
				node1 = internalID_2;
				node2 = internalID_1;
				bReverse = true;
			}


			// When the nodes are on different floors, the floor depends on which node sits at its
			// own floor's elevation. If both do, the larger floor key is used; if only the first
			// does, its floor is used; otherwise the second node's floor is used. Node 1 at floor
			// 3's elevation and node 2 off floor 4's elevation give floor 3.
			if (node1Data.FloorKey.Value == node2Data.FloorKey.Value)
			{
				floor = node1Data.FloorKey.Value;
			}
			else
			{
				int node1Floor = node1Data.FloorKey.Value;
				int node2Floor = node2Data.FloorKey.Value;
				// tmpfloor starts as null, so GetFloor must assign it before Elevation is read.
				Model.Floor tmpfloor = null;
				DBManager.Instance.GetFloor(node1Floor, ref tmpfloor);

				bool isEqualOne = GMU2D.IsZero(tmpfloor.Elevation - node1Data.Z);

				DBManager.Instance.GetFloor(node2Floor, ref tmpfloor);

				bool isEqualTwo = GMU2D.IsZero(tmpfloor.Elevation - node2Data.Z);

				if (isEqualOne && isEqualTwo)
				{
					floor = node1Floor > node2Floor ? node1Floor : node2Floor;
				}
				else if (isEqualOne)
				{
					floor = node1Floor;
				}
				else
				{
					floor = node2Floor;
				}
			}

			// The slope test compares the two Z values within GMU tolerance and does not depend on
			// the swap; nodeLZ and nodeRZ follow node1 and node2 after any swap.
			isSlope = !GMU.IsZero(node1Data.Z - node2Data.Z);
			if (node1 == internalID_1)
			{
				nodeLZ = node1Data.Z;
				nodeRZ = node2Data.Z;
			}
			else
			{
				nodeLZ = node2Data.Z;
				nodeRZ = node1Data.Z;
			}
		}
		#endregion
	}
}
