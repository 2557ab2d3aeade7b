/*
 * Draws a column list or girder list for one floor into a CAD drawing area, at a shared insert
 * point. GenMemberListDrawing reads scales and names from the member-list style, opens a uniquely
 * named property group, and runs the column or girder path. That path gathers the floor's columns
 * and beams into hashtables and draws column outlines, plus girder lines trimmed at those
 * outlines. It then draws axis symbols and axis lines broken at the same outlines and along
 * girders, and finally a framed title under the group. The instance fields carry scales, floor
 * key, title and outline lists between steps, so the steps must run in this order.
 */
using System;
using System.Collections;
using VDrawI5;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using DrawLib;
using Constants = NORBEVIA.MathLib.Constants;

namespace NORBEVIA.Display
{
	/// <summary>
	/// MemberListDraw의 요약 설명입니다.
	/// </summary>
	public class MemberListDraw
	{
		//********以下
		double myX_Insert,myY_Insert;        
		/// <summary>
		/// Reciprocal of the configured column or girder draw scale. ScaleSize multiplies by
		/// myScale_Detail/myScale_Form to map model lengths into the drawing.
		/// </summary>
		double myScale_Detail;
		/// <summary>
		/// Reciprocal of the configured column scale. Its ratio to myScale_Detail enlarges each
		/// column section about its own center.
		/// </summary>
		double myScale_Column;
		/// <summary>
		/// Drawing scale from the draw area. TranslateSize divides style sizes by it, and ScaleSize
		/// divides by it.
		/// </summary>
		double myScale_Form;
		
		/// <summary>
		/// Floor view direction. GetCurrentFloorKey uses UP to take columns from another floor.
		/// </summary>
		PlanViewDirection myViewDirec;
		/// <summary>
		/// Made unique at the start of each run. It names the property group and is selected again
		/// in DrawTitle to measure what was drawn.
		/// </summary>
		string	myGroupName;      //Global한
		/// <summary>
		/// Set from the selected list data. DrawTitle draws nothing when it is empty.
		/// </summary>
		string	myTitle;           //Global한
		//현재 층의 키.
		int     iCurrentFloorID=-1;

		//Global
		ArrayList drawColOutlines;
		/// <summary>
		/// drawColOutlines holds closed Polyline2D column outlines in model coordinates. This list
		/// holds one Point2DList per drawn girder, made of point pairs for its visible pieces. Both
		/// are read by DrawAxisLine, so DrawMemberList must fill them first.
		/// </summary>
		ArrayList drawGirOutlines;
		/// <summary>
		/// Beam element keys for concrete spans and span keys for the other spans, from
		/// GetNamedBeamKeyList. Only girders whose table key appears here get their name drawn.
		/// </summary>
		ArrayList namedBeamKeyList;
		/// <summary>
		/// Axis IDs of spans that pass the IsBeam filter. Such axes are drawn even when they have
		/// no name.
		/// </summary>
		IntList drawAxisKeyContainedGirder;
		//********以上
		public MemberListDraw(double[] InsertPoint)
		{			
			// With a null array or fewer than two values, the insert point stays at 0,0. A third
			// value is ignored.
			if ( InsertPoint != null && InsertPoint.Length>=2 )
			{
				myX_Insert= InsertPoint[0];
				myY_Insert= InsertPoint[1];
			}
		}
		/// <summary>
		/// Shared instance returned by INST.
		/// </summary>
		static private MemberListDraw instance = null;

		static public MemberListDraw INST()
		{
			// Passes the origin. On an existing instance this resets the insert point to 0,0.
			return INST(new double[] { 0.0, 0.0, 0.0});
		}
		static public MemberListDraw INST(double[] InsertPoint)
		{
			// The first call creates the instance. Later calls with a valid array move the
			// existing instance's insert point, and a null array keeps the previous one.
			if ( instance == null ) 
			{
				instance = new MemberListDraw(InsertPoint);
				return instance;
			}
			else 
				if ( InsertPoint != null && InsertPoint.Length>=2 )
			{
				instance.myX_Insert= InsertPoint[0];
				instance.myY_Insert= InsertPoint[1];
			}                
			return instance;
		}

		////////////////////////////////////////////////////
		//public methods	
		public void GenMemberListDrawing(VCadDrawTool DrawArea,int drawType)
		{	
			// drawType 0 selects column settings and any other value selects girder settings. For
			// example, a ColDrawScale of 50 gives 0.02.
			myScale_Detail = (drawType==0) ? ( 1.0/ParaManager.Instance.MemberListStyleInCad.ColDrawScale ) :( 1.0/ParaManager.Instance.MemberListStyleInCad.GirDrawScale );
			myScale_Column = (drawType==0) ? ( 1.0/ParaManager.Instance.MemberListStyleInCad.ColColumnScale ) :( 1.0/ParaManager.Instance.MemberListStyleInCad.GirColumnScale );
			myScale_Form  = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
			myGroupName = ParaManager.Instance.MemberListStyleInCad.NextXPropGroupName;		
			myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;		

			// Passed by ref so the group name is replaced by a unique one before anything uses it.
			DrawArea.GetUniqueXPropName(ref myGroupName);
			// In modify mode, the figure being modified is removed first so the redraw does not
			// duplicate it.
			DeleteModifyEntities(DrawArea);
			ParaManager.Instance.MemberListStyleInCad.SaveData(myGroupName);
			SetStatusBarProgress(10);
			
			// Entities drawn between BeginXProp_MembKind and EndXProp_MembKind belong to the
			// group. DrawTitle, which runs before EndXProp_MembKind, selects that group by name to
			// find its bounds.
			DrawArea.ClearXProp_MembKind();
			DrawArea.BeginXProp_MembKind(myGroupName);			
			// The helpers switch layers through AddLayer and SetActiveLayer, so the caller's
			// active layer is saved here and restored afterwards.
			string oldActLayerName = DrawArea.GetActiveLayer();
			
			if ( drawType == 0 ) GenColumnListGuideMap(DrawArea);
			else GenGirderListGuideMap(DrawArea);

			DrawArea.SetActiveLayer(oldActLayerName);
			DrawArea.EndXProp_MembKind();			
			
			// The progress bar is completed and then cleared, whatever intermediate value the
			// steps left it at.
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();			
		}
		private void GenColumnListGuideMap(VCadDrawTool DrawArea)
		{
			// Must be set before DrawMemberList, because GetGirderAndColumnPoints,
			// GetNamedBeamKeyList and GetAxisKeyListContainedGirder all read iCurrentFloorID.
			iCurrentFloorID = ParaManager.Instance.MemberListStyleInCad.ColSelectedMemberListData.m_iFloorKey;
			myTitle = ParaManager.Instance.MemberListStyleInCad.ColSelectedMemberListData.m_strDrawName;

			// DrawMemberList fills the outline lists that DrawAxisDrawing trims against. The title
			// comes last so the group bounds include the list and the axes.
			DrawMemberList(DrawArea, 0);
			SetStatusBarProgress(40);
			DrawAxisDrawing(DrawArea, 0);
			SetStatusBarProgress(90);

			DrawTitle(DrawArea, 0);
			SetStatusBarProgress(95);
		}
		private void GenGirderListGuideMap(VCadDrawTool DrawArea)
		{
			// Same order as the column path, but with the girder selection and drawType 1.
			iCurrentFloorID = ParaManager.Instance.MemberListStyleInCad.GirSelectedMemberListData.m_iFloorKey;
			myTitle = ParaManager.Instance.MemberListStyleInCad.GirSelectedMemberListData.m_strDrawName;

			DrawMemberList(DrawArea, 1);
			SetStatusBarProgress(40);
			DrawAxisDrawing(DrawArea, 1);
			SetStatusBarProgress(90);

			DrawTitle(DrawArea, 1);
			SetStatusBarProgress(95);
		}
		////////////////////////////////////////////////////



		/// <summary>
		/// type이 0이면 기동 리스트 이면
		/// 1이면 보 리스트
		/// </summary>
		/// <param name="DrawArea"></param>
		/// <param name="drawType"></param>
		private void DrawMemberList(VCadDrawTool DrawArea,int drawType)
		{	
			// Columns are keyed by column key. Beams are keyed by beam element key, or by span key
			// for S and SRC material.
			Hashtable beamTable = new Hashtable();
			Hashtable columnTable = new Hashtable();
			GetGirderAndColumnPoints(ref beamTable,ref columnTable);
			SetStatusBarProgress(20);

			// tempList[1]/tempList[0] equals myScale_Column/myScale_Detail. For example, a detail
			// scale of 1/100 and a column scale of 1/50 give 2, so each column section is drawn
			// twice its size about its center.
			double[] tempList={myScale_Detail/myScale_Form,myScale_Column/myScale_Form};
			drawColOutlines = new ArrayList();
			drawGirOutlines = new ArrayList();	

			//DrawBeam, DrawGirder, DrawGirTitle
			if ( drawType == 0 )
			{
				//기둥일때
				LineLayerStyle lineLayerStyle  = null;
				TextLayerStyle textLayerStyle	= null;
				// Column labels use text style 17 of TextStyle_GenNote, sized from ColTextHeight
				// through TranslateSize.
				TextStyle ColstyleColumn =(TextStyle)ParaManager.Instance.TextStyle_GenNote[17];
				double colHeightCol = TranslateSize( ParaManager.Instance.MemberListStyleInCad.ColTextHeight );
				string colNameColumn = ColstyleColumn.Name;		 
				DrawArea.AddTextStyle(colNameColumn,ColstyleColumn.Font,
					colHeightCol,ColstyleColumn.Underline,ColstyleColumn.Bold,ColstyleColumn.Italic);

				//DetailDrawing
				double pointSend=20;;
				// GetStep splits a 20-point progress share by the column count, and gives 0 when
				// there are no columns.
				double step=GetStep(20,columnTable.Count);
                foreach ( AbsDrawPlanVerticalMember col in columnTable.Values )
				{				
					VcEntity colEntity=col.AbstractEntity;				
					// A column whose kind has no layer style is skipped completely. It gets no
					// outline, so girder and axis lines are not trimmed at it.
					if(!PlanDrawFrame.GetLayerStyleByKind(colEntity.Kind,out lineLayerStyle,out textLayerStyle))
					{
						continue;
					}
					DrawArea.AddLayer(lineLayerStyle.Name,lineLayerStyle.LineType_Visable,
						lineLayerStyle.LineColor,lineLayerStyle.LineWeight);
					Node node=new Node();
					DBManager.Instance.GetNode(colEntity.NodeID,ref node);
					double scale = tempList[1]/tempList[0];
					// In the column list, the section is scaled about the node plus the
					// eccentricity Ex, Ey. That same point is where DrawColumnText puts the label.
					Point2D pMove=new Point2D(node.X+colEntity.Ex,node.Y+colEntity.Ey);
					
					// A two-point list is treated as a center and a point on the radius.
					// DrawPolyLine draws it as a circle and GetPolyline2D turns it into a 16-sided
					// polygon.
					Point2DList pointList=col.GetPtList(0);
					pointList=pointList.ScaleTransform(pMove,scale,scale);

					DrawPolyLine(DrawArea,pointList);
					DrawColumnText(DrawArea,colEntity,colNameColumn,colHeightCol,ColstyleColumn.Ratio);
					SetStatusBarProgress(pointSend+step);

					// The outline is stored in model coordinates, before TransCoord, because the
					// trimming helpers work on model geometry.
					Polyline2D outLine=GetPolyline2D(pointList);
					drawColOutlines.Add(outLine);
				}			
			}
			else
			{
				//보
				//디테일 기동을 그림
				double pointSend=20;
				// In the girder list, columns are only outlines with no labels and take a 10-point
				// progress share.
				double step=GetStep(10,columnTable.Count);

				foreach( AbsDrawPlanVerticalMember col in columnTable.Values)
				{				
					VcEntity colEntity=col.AbstractEntity;
					LineLayerStyle lineLayerStyle  = null;
					TextLayerStyle textLayerStyle	= null;
					if(!PlanDrawFrame.GetLayerStyleByKind(colEntity.Kind,out lineLayerStyle,out textLayerStyle))
					{
						continue;
					}
					DrawArea.AddLayer(lineLayerStyle.Name,lineLayerStyle.LineType_Visable,
						lineLayerStyle.LineColor,lineLayerStyle.LineWeight);

					Node node=new Node();
					DBManager.Instance.GetNode(colEntity.NodeID,ref node);
					double scale = tempList[1]/tempList[0];
					// Unlike the column branch, the outline is first shifted by the negated
					// eccentricity and then scaled about the bare node point.
					Point2D pMove=new Point2D(node.X,node.Y);
					Vector2D v=new Vector2D(-colEntity.Ex,-colEntity.Ey);
					Point2DList polylist = col.GetPtList(0).Move(v);
					polylist = polylist.ScaleTransform(pMove,scale,scale);	
				
					DrawPolyLine(DrawArea,polylist);
					SetStatusBarProgress(pointSend+step);
					
					Polyline2D outLine = GetPolyline2D(polylist);
					drawColOutlines.Add(outLine);
				}
				//DrawGirder
				TextStyle oldStype=(TextStyle)ParaManager.Instance.TextStyle_GenNote[17];
				double h = TranslateSize(ParaManager.Instance.MemberListStyleInCad.GirTextHeight);
				string name=oldStype.Name;
				DrawArea.AddTextStyle(name,oldStype.Font,h,oldStype.Underline,oldStype.Bold,oldStype.Italic);
				// Must be built before the beam loop, because each entry is looked up in it.
				namedBeamKeyList = GetNamedBeamKeyList();		

		 
				double point =30;
				double step2 = GetStep(10,beamTable.Count);		
				// Each entry's key is a beam element key or a span key, matching what
				// GetDrawingBeamTable stored.
				foreach ( DictionaryEntry entry in beamTable )
				{
					AbsDrawPlanHorizontalMember bem = (AbsDrawPlanHorizontalMember)entry.Value;
					HzEntity beam = bem.AbstractEntity;
					LineLayerStyle lineLayerStyle  = null;
					TextLayerStyle textLayerStyle	= null;
					if ( !PlanDrawFrame.GetLayerStyleByKind(beam.Kind,out lineLayerStyle,out textLayerStyle) ) continue;
					// IsBeam kinds were already kept out by GetDrawingBeamTable. This check
					// repeats the filter for the drawing loop.
					if ( EntityKindFinder.IsBeam(beam.Kind) ) continue;//가상보를 걸러냄.
					Node bStart = new Node();
					Node bEnd = new Node();
					DBManager.Instance.GetNode(beam.NodeIDL,ref bStart);
					DBManager.Instance.GetNode(beam.NodeIDR,ref bEnd);
					DrawArea.AddLayer(lineLayerStyle.Name,lineLayerStyle.LineType_Visable,
						lineLayerStyle.LineColor,lineLayerStyle.LineWeight);
					// The girder runs between its end node positions and is cut where it passes
					// through column outlines. The result is point pairs, one pair per visible
					// piece.
					Point2DList trimedLine = GetTrimLineByColumns(
						bStart.X,bStart.Y,bEnd.X,bEnd.Y,drawColOutlines);
					// Only one key per span is in namedBeamKeyList, so each span's name is drawn
					// once even when it has several elements.
					bool textDraw = namedBeamKeyList.Contains((int)entry.Key);
					DrawGirderText(DrawArea,beam,trimedLine,name,h,oldStype.Ratio,textDraw);
					SetStatusBarProgress(point+step2);
					// The trimmed pieces are kept so that DrawAxisLine can break axis lines where
					// they run along a girder.
					drawGirOutlines.Add(trimedLine);
				}			
			}
		}

		private void DrawAxisDrawing(VCadDrawTool DrawArea,int drawType)
		{
			double[] insPnt={myX_Insert,myY_Insert,0};
			// For example, a text height of 3 gives an axis width of 3.6, which becomes the symbol
			// text height. The symbol circle diameter becomes 7.2.
			double axisWidth=(drawType==0) ? ParaManager.Instance.MemberListStyleInCad.ColTextHeight*1.2
				:ParaManager.Instance.MemberListStyleInCad.GirTextHeight*1.2;//축의 가로폭에 이를 적용해주면 된다.
			// The global axis-circle diameter is overridden only while the axes are drawn and is
			// restored at the end of this method.
			double fomorTxtHeight=ParaManager.Instance.AxisSymbleDim.Diameter;//축원 너비를 잠시 저장해 둔다.	
			ParaManager.Instance.AxisSymbleDim.Diameter=axisWidth*2.0;//두배의 축원의 지름 정의

			// The shared AxisDraw is re-initialised at this list's insert point and detail scale
			// before drawing.
			AxisDraw axisDrawer = AxisDraw.INST(0,insPnt);//축 그리기 초기화  
			axisDrawer.SetScaleOfDetail(myScale_Detail);//축그리기 스케일 조정
			axisDrawer.SetAxisSymbolDrawType(0);//축 심볼표시글(－, 원형등의 심볼그리기) 그림여부
			axisDrawer.SetAxisSymbolTextHeight(axisWidth);//축 심볼표시글 텍스트 높이(Hgt, 문자크기)
			axisDrawer.SetAxisSymbolScaleType(1);//축심볼 스케일 타입 ( 0=AxisDrawScale 1=SymbolScale )
			axisDrawer.GenAxisDrawing(DrawArea,false);//축그리기
			DrawAxisLine(DrawArea);//중심선 그리기
			ParaManager.Instance.AxisSymbleDim.Diameter=fomorTxtHeight;//원래의 축원 너비로 돌아감
		}


		//////////////////센터라인/////////////
		private void DrawAxisLine(VCadDrawTool DrawArea)
		{			
			// Axis center lines go on plan line layer style 0.
			LineLayerStyle lineLayerStyle=(LineLayerStyle)ParaManager.Instance.LineLayerStyle_Plan[0];
			DrawArea.AddLayer(lineLayerStyle.Name,
				lineLayerStyle.LineType_Visable,lineLayerStyle.LineColor,lineLayerStyle.LineWeight);		

			// Must run before the loop below, which reads drawAxisKeyContainedGirder.
			GetAxisKeyListContainedGirder();
			SetStatusBarProgress(45);

			Axis axis=null;
			T_Key_List axisKeyList=new T_Key_List();
			// Cursor iteration. GetAxisStartPosition returns the first position, GetAxisNextData
			// advances it, and the loop ends when the position is no longer positive.
			int key=0,position=DBManager.Instance.GetAxisStartPosition();
			while( position>0 )
			{
				DBManager.Instance.GetAxisNextData(ref position,ref key,ref axis);

				// An axis is drawn when it has a name or carries a girder span on this floor.
				if ( axis.Name!=string.Empty || drawAxisKeyContainedGirder.Contains(key) )
				{
					axisKeyList.Add(key);
				}			
			}		
			if(axisKeyList.Count==0)return;
			//이동거리 구하기
			double trimLen=TranslateSize(ParaManager.Instance.AxisSymbleDim.OffDistance_Plan)/ParaManager.Instance.UnitLengthFactor;
			//시작점
			Node nodeStart=null;
			//끝점
			Node nodeEnd=null;

			double point = 45;
			double step = GetStep(45,axisKeyList.Count);
			foreach( int axisKey in axisKeyList)
			{
				// Axes that cannot be read or have fewer than two nodes are skipped. Only the
				// first and last node are used.
				if ( ! DBManager.Instance.GetAxis(axisKey,ref axis) || axis.NodeIDs.Count<2) continue;
				DBManager.Instance.GetNode((int)axis.NodeIDs[0],ref nodeStart);
				DBManager.Instance.GetNode((int)axis.NodeIDs[axis.NodeIDs.Count-1],ref nodeEnd);
				double breakFromX, breakFromY, breakToX, breakToY;
				MathTool.MovePointByLine(nodeStart.X,nodeStart.Y,nodeEnd.X,nodeEnd.Y,
					nodeStart.X,nodeStart.Y,trimLen,out breakFromX,out breakFromY);
				MathTool.MovePointByLine(nodeEnd.X,nodeEnd.Y,nodeStart.X,nodeStart.Y,
					nodeEnd.X,nodeEnd.Y,trimLen,out breakToX,out breakToY);
				//기둥선이 그려지지 않는 문제 해결
				Point2DList axisLine = GetTrimLineByColumns(breakFromX, breakFromY, breakToX, breakToY, drawColOutlines);
				//기둥과 보를 가로지르는 기둥선이 그려지지 않는 문제 해결
				axisLine = GetTrimLineByGirders(axisLine, drawGirOutlines);

				// axisLine has been cut at column outlines and broken along girders. It holds
				// point pairs, each drawn as one line, and an odd trailing point is not drawn.
				for ( int i=0; i < axisLine.Count - 1; i+=2 )
				{
				    //끊어진 선 그리기
					DrawLine(DrawArea, axisLine[i], axisLine[i+1]);
				}
                SetStatusBarProgress(point+step);
			}			
		}


		/// <summary>
		/// Places the column name, shortened by GetDrawGroupName, centered at node plus
		/// eccentricity through TransCoordX/Y. This is the center the outline was scaled about. It
		/// returns without drawing when there is no layer style, the node does not exist, or the
		/// name is empty.
		/// </summary>
		private void DrawColumnText(VCadDrawTool DrawArea,VcEntity col,string textStyleName,double textHeightCol,double textStyleRatio)
		{		
			
			LineLayerStyle lineLayerStyle  = null;
			TextLayerStyle textLayerStyle	= null;
			if(!PlanDrawFrame.GetLayerStyleByKind(col.Kind,out lineLayerStyle,out textLayerStyle))
			{
				return;
			}		
			DrawArea.AddLayer(textLayerStyle.Name,textLayerStyle.Color);

			if ( DBManager.Instance.ExistNode(col.NodeID) )
			{
				Node  node=null;
				DBManager.Instance.GetNode(col.NodeID,ref node);
				string strDrawName=GetDrawGroupName(col.Name,0);
				if(strDrawName==string.Empty)
				{
					return;
				}

				double rotation=0;
				double alignPntX=TransCoordX(node.X+col.Ex);
				double alignPntY=TransCoordY(node.Y+col.Ey);	

				DrawArea.DrawText(strDrawName,alignPntX,alignPntY,
					textStyleName,textHeightCol,rotation,(int)AlignType.ALIGN_MID_CENTER,textStyleRatio);
			}
		}
		private void DrawGirderText(VCadDrawTool DrawArea,HzEntity bemSpan,
			Point2DList outLine,string textStyleName,double textHeightGir,double textStyleRatio,bool bDrawText)
		{

			LineLayerStyle lineLayerStyle  = null;
			TextLayerStyle textLayerStyle	= null;
			if(!PlanDrawFrame.GetLayerStyleByKind(bemSpan.Kind,out lineLayerStyle,out textLayerStyle))
			{
				return;
			}		
			DrawArea.AddLayer(textLayerStyle.Name,textLayerStyle.Color);

			string strDrawName=GetDrawGroupName(bemSpan.Name,1);

			// The first and last trimmed points, in drawing coordinates, give the label position
			// and the unit direction used to order points.
			Point2D vStart = TransCoord(outLine.First);
			Point2D vEnd = TransCoord(outLine.Last);
			Vector2D direction = new Vector2D(vStart,vEnd).Normalize;

			// With an empty name, or with bDrawText false, only the trimmed pieces are drawn as
			// lines.
			if ( strDrawName.Length != 0 )
			{
				if ( bDrawText)
				{    
					//원안에 시명 기록
					double lineDist=vStart.GetDistance(vEnd);
					double textAngle=MathTool.Degree(vStart.x,vStart.y,vEnd.x,vEnd.y);
					double textLeft=(vStart.x+vEnd.x)/2.0;
					double textBottom=(vStart.y+vEnd.y)/2.0;
					double textWidth=DrawArea.GetTextWidth(strDrawName,textStyleName);
					double textHeightUnit=textHeightGir;
					double remSeg = textHeightUnit*0.8;
					double ellipseWidth=remSeg*1.8;
					if(ellipseWidth>(lineDist-textHeightUnit/2.0)/2.0)
					{
						ellipseWidth=(lineDist-textHeightUnit/2.0)/2.0;
						remSeg=ellipseWidth/1.5;
					}
					if(textWidth>ellipseWidth*2-textHeightUnit/2.0)
					{
						textHeightUnit=textHeightUnit*(ellipseWidth*2-textHeightUnit/2.0)/textWidth;
					}

					DrawArea.DrawText(strDrawName,textLeft,textBottom,
						textStyleName,textHeightUnit,textAngle,(int)AlignType.ALIGN_MID_CENTER,textStyleRatio);
					DrawArea.SetActiveLayer(lineLayerStyle.Name);
					// Points are sorted along the girder, then only the first and last are kept.
					// For example, six points lead to four removals at index 1. So in this branch
					// the column gaps are replaced by one gap around the ellipse.
					DoubleObjList newList=new DoubleObjList();
					for(int i=0;i<outLine.Count;i++)
					{
						newList.AddObject(TransCoord(outLine[i]));
					}
					Geo2D.GetDirSort(newList,direction);
					if(newList.Count>2)
					{
						for(int i=newList.Count-2;i>0;i--)
						{
							newList.RemoveAt(1);
						}
					}
					// Adding the two gap ends at the midpoint ± ellipseWidth and sorting again
					// gives pairs first-to-gap and gap-to-last, so the line stops at the ellipse.
					newList.AddObject((vStart+vEnd)/2.0-direction*ellipseWidth);
					newList.AddObject((vStart+vEnd)/2.0+direction*ellipseWidth);
					Geo2D.GetDirSort(newList,direction);
					for(int i=0;i<newList.Count;i+=2)
					{
						vStart=newList.GetObjPoint2D(i);
						if(i+1<newList.Count)
						{
							vEnd=newList.GetObjPoint2D(i+1);
							DrawArea.DrawLine(vStart.x,vStart.y,vEnd.x,vEnd.y);
						}
					}
					// The ellipse is centered at the label point, with semi-axes ellipseWidth
					// along the girder and remSeg across it, rotated by the girder angle.
					DrawArea.DrawEllipse(textLeft,textBottom,ellipseWidth,remSeg,textAngle);
				}
				else
				{
					//원안에 시명 기록 않함 
					DrawArea.SetActiveLayer(lineLayerStyle.Name);
					DoubleObjList newList=new DoubleObjList();				
					// The trimmed pieces are redrawn in sorted order, each consecutive pair
					// forming one line.
					for ( int i = 0; i < outLine.Count; i++ ) newList.AddObject(TransCoord(outLine[i]));
					Geo2D.GetDirSort(newList,direction);
					for ( int i = 0; i<newList.Count;i+=2 )
					{
						vStart=newList.GetObjPoint2D(i);
						vEnd=newList.GetObjPoint2D(i+1);
						DrawArea.DrawLine(vStart.x,vStart.y,vEnd.x,vEnd.y);
					}
				}
			}
			else
			{
				DrawArea.SetActiveLayer(lineLayerStyle.Name);
				DoubleObjList newList=new DoubleObjList();				
				for (int i = 0; i < outLine.Count; i++ ) newList.AddObject(TransCoord(outLine[i]));
				Geo2D.GetDirSort(newList,direction);
				for ( int i = 0; i<newList.Count;i+=2 )
				{
					vStart=newList.GetObjPoint2D(i);
					vEnd=newList.GetObjPoint2D(i+1);
					DrawArea.DrawLine(vStart.x,vStart.y,vEnd.x,vEnd.y);
				}
			}		
		}
		private void DrawTitle(VCadDrawTool DrawArea,int drawType)
		{	
			// Title text uses style 11 of TextStyle_GenNote and text layer 23 of
			// TextLayerStyle_Plan, at 1.2 times the list text height.
			if(myTitle.Length<=0)return;
			TextStyle txtStyle = (TextStyle)ParaManager.Instance.TextStyle_GenNote[11];
			TextLayerStyle txtLayerStyle = (TextLayerStyle)ParaManager.Instance.TextLayerStyle_Plan[23];

			double textHeightUnit =(drawType==0) ? TranslateSize(ParaManager.Instance.MemberListStyleInCad.ColTextHeight*1.2)
				:TranslateSize(ParaManager.Instance.MemberListStyleInCad.GirTextHeight*1.2);
			string name=txtStyle.Name;

			DrawArea.AddTextStyle(name,txtStyle.Font,textHeightUnit,txtStyle.Underline,txtStyle.Bold,txtStyle.Italic);
			DrawArea.AddLayer(txtLayerStyle.Name,txtLayerStyle.Color);	

			string fomorLayerName=DrawArea.GetActiveLayer();

			//그룹의 블록영역을 나타내고,left,bottom,right,top순으로 길이가 4이다.
			double[] groupBoundBox = (double[])DrawArea.MakeSelection(myGroupName).GetBoundExtends();        
			// The title is centered under the group's bounding box drawn so far, with its top five
			// text heights below the box bottom. For example, a box bottom of 0 and a height of 2
			// put the top at -10.
			double gapSeg=textHeightUnit*5;
			double align_X_POS=(groupBoundBox[0]+groupBoundBox[2])/2.0;
			double align_Y_POS=(groupBoundBox[1])-gapSeg;
            vdText text=DrawArea.DrawText(myTitle,align_X_POS,align_Y_POS,name,
				textHeightUnit,0,(int)AlignType.ALIGN_TOP_CENTER,txtStyle.Ratio);
			DrawArea.SetActiveLayer(fomorLayerName);
			// The frame extends 1.5 text heights past each side of the text. Its bottom is lowered
			// by GetConvertedLength(570) plus half a text height, and it is two text heights tall.
			// It is drawn after the layer restore, so it lands on the restored layer.
			double[] textBox=(double[])text.GetTextBox();
			double textWidth=DrawArea.GetTextWidth(text);
			double textHeight=DrawArea.GetTextHeight(name);
			double extendsLeft=textBox[0]-textHeight*1.5;
			double extendsBottom=textBox[1]-ParaManager.Instance.GetConvertedLength(570)-textHeight*0.5;
			double extendsWidth=textWidth+textHeight*3.0/*3*2가 이용가능,1가중치*/;
			double extendsHeight=textHeight*2.0/*2가 이용가능*/;
			DrawArea.DrawRect(extendsLeft,extendsBottom,extendsWidth,extendsHeight);
		}
		/// <summary>
		/// Beams come from the current floor. Columns come from GetCurrentFloorKey(true), which may
		/// be a different floor. The same floor variable is reused for both reads.
		/// </summary>
		private void GetGirderAndColumnPoints(ref Hashtable drawGirderTable,ref Hashtable drawColumnTable)
		{
			Floor floor = null;
			int floorKey = this.iCurrentFloorID;
			DBManager.Instance.GetFloor(floorKey,ref floor);
			double point=0;
			double step = GetStep(10,floor.BemEleKeys.Count);
			for(int i=0;i<floor.BemEleKeys.Count;i++)
			{
				int beamKey=(int)floor.BemEleKeys[i];			
				GetDrawingBeamTable(floor,beamKey,drawGirderTable);
				SetStatusBarProgress(point+step);
			}
			floorKey = GetCurrentFloorKey(true);
			DBManager.Instance.GetFloor(floorKey,ref floor);
			point = 10;
			step = GetStep(10,floor.NodeKeys.Count);
			for(int i=0;i<floor.NodeKeys.Count;i++)
			{
				int nodeKey=(int)floor.NodeKeys[i];
				GetDrawingColumnTable(floor,nodeKey,drawColumnTable);
				SetStatusBarProgress(point+step);
			}
		}
		private void GetDrawingBeamTable(Floor floor,int beamKey,Hashtable drawBeamTable)
		{
			// Shows a message and skips the beam when its element has no span in the floor map.
			if(!floor.BemEleBemSpanMap.Contains(beamKey))
			{
				NORBEVIA.UIProcess.Base.MessageBoxEx.Show("The beam member key is not found! ");
				return;
			}
			BemEle bem=new BemEle();
			BemSpan span=new BemSpan();
			int bemSpanKey=(int)floor.BemEleBemSpanMap[beamKey];
			DBManager.Instance.GetBemEle(beamKey,ref bem);//현제보
			DBManager.Instance.GetBemSpan(bemSpanKey,ref span);//현제 층의 시명

			if(EntityKindFinder.IsBeam(bem.Kind))return;//가상보 제외

			Material mat=new Material();
			DBManager.Instance.GetMaterial(span.MatID,ref mat);
			// For S and SRC material the key becomes the span key, so all elements of one span
			// collapse into a single entry and the first one wins. Other materials stay per
			// element.
			if( mat.Type=="S" || mat.Type=="SRC" )
			{
				beamKey=bemSpanKey;
			}

			if(!drawBeamTable.Contains(beamKey))
			{
			    AbsDrawPlanHorizontalMember drawInfor = MemberFactory.MakeDrawBeam(beamKey,bem,span);
				// The drawing entity takes the span's name, which DrawGirderText shows.
				drawInfor.AbstractEntity.Name=span.Name;
				drawBeamTable.Add(beamKey,drawInfor);
			}
		}
		private void GetDrawingColumnTable(Floor floor,int nodeKey,Hashtable drawColumnTable)
		{	
			int colKey;
			// Only nodes that have a column are added, and a column already in the table is not
			// added again.
			if(floor.GetNodeColumn(nodeKey,out colKey))
			{
				Column col=new Column();
				DBManager.Instance.GetColumn(colKey,ref col);//현제보				
				if(!drawColumnTable.Contains(colKey))
				{
					AbsDrawPlanVerticalMember drawInfor = MemberFactory.MakeDrawColumn(colKey,col);
					drawInfor.ModifyAllDisplayOption((int)DrawOption.CONTINUOUS);
					drawColumnTable.Add(colKey,drawInfor);
				}			
			}		
		}
		/// <summary>
		/// Picks one key per span so that its name is drawn once. For concrete spans it picks the
		/// middle element's key, and for other spans the span key.
		/// </summary>
		private ArrayList GetNamedBeamKeyList()
		{
			Floor floor = null;
			int floorKey = this.iCurrentFloorID;
			DBManager.Instance.GetFloor(floorKey,ref floor);
			ArrayList list=new ArrayList();
			Node st=new Node(),ed=new Node();
			BemEle bem=new BemEle();
			BemSpan span=new BemSpan();

			Material mat=new Material();		
			for(int i=0;i<floor.BemSpanKeys.Count;i++)
			{
				int spanKey=(int)floor.BemSpanKeys[i];
				if(!DBManager.Instance.GetBemSpan(spanKey,ref span))continue;
				if(span.BeamEleIDs.Count==0)continue;
				if(EntityKindFinder.IsBeam(span.Kind))continue;//가상보 제외
				DBManager.Instance.GetMaterial(span.MatID,ref mat);
				int findBeamKey=0;
				// For a span with several elements, the element midpoints are sorted along the
				// span and the middle one is taken. For example, 4 elements give sorted index 1
				// and 5 give index 2. IndexOf maps that midpoint back to the element's position in
				// BeamEleIDs.
				if(span.BeamEleIDs.Count>1)
				{//보가 복합부재
					Point2DList stList=new Point2DList();
					Point2DList sortedList=new Point2DList();
					for(int j=0;j<span.BeamEleIDs.Count;j++)
					{
						int bemKey = (int)span.BeamEleIDs[j];
						DBManager.Instance.GetBemEle(bemKey,ref bem);
                        DBManager.Instance.GetNode(bem.NodeIDL,ref st);
                        DBManager.Instance.GetNode(bem.NodeIDR,ref ed);
						stList.Add(new Point2D((st.X+ed.X)/2.0,(st.Y+ed.Y)/2.0),true);
						sortedList.Add(new Point2D((st.X+ed.X)/2.0,(st.Y+ed.Y)/2.0),true);
					}
					Vector2D dir=new Vector2D(stList.First,stList.Last).Normalize;
					double angleDeg = M.DEG(dir.GetAngle());
					// Reversing a direction between 135° and 315° points the sort direction into
					// the -45° to 135° half-plane. The middle element then does not depend on the
					// order in which the elements are stored.
					if ( Constants.Greaterthan(angleDeg,135.0) && Constants.Lessthan(angleDeg,315.0) )
						dir=-dir;
					
					sortedList.SortDir(dir);
					Point2D pnt = sortedList[(sortedList.Count-1)/2];
					findBeamKey=stList.IndexOf(pnt);
				}
				// A span with one element uses index 0.
				if(mat.Type=="C")
				{//콘크리트일 경우					
					list.Add(span.BeamEleIDs[findBeamKey]);
				}
				else
				{
					list.Add(spanKey);
				}
			}		

			return list;		
		}
		private void GetAxisKeyListContainedGirder()
		{
			Floor floor = null;
			int floorKey = this.iCurrentFloorID;
			DBManager.Instance.GetFloor(floorKey,ref floor);
			drawAxisKeyContainedGirder=new IntList();
			BemSpan span = new BemSpan();
			for(int i=0;i<floor.BemSpanKeys.Count;i++)
			{
				int spanKey=(int)floor.BemSpanKeys[i];				
				if(!DBManager.Instance.GetBemSpan(spanKey,ref span))continue;
				if(span.BeamEleIDs.Count==0)continue;
				if(EntityKindFinder.IsBeam(span.Kind))continue;//가상보 제외
				drawAxisKeyContainedGirder.Add(span.AxisID,false);
			}
		}

		/// <summary>
		/// When the OnlyNumDraw flag for the type is set, the name is cut from its first numeric
		/// character. For example, "TG12" becomes "12" and "G1A" becomes "1A". A name with no digit
		/// is kept whole, and an empty name is returned as is.
		/// </summary>
		private string GetDrawGroupName(string groupName,int drawType)
		{
			if(groupName==string.Empty)
			{
				return groupName;
			}		
			string strDrawName=string.Empty;
			if((drawType==0 && ParaManager.Instance.MemberListStyleInCad.ColOnlyNumDraw)
				||(drawType==1 && ParaManager.Instance.MemberListStyleInCad.GirOnlyNumDraw))
			{
				for (int iCount = 0; iCount < groupName.Length; iCount++)
				{
					char tempS = groupName[iCount];
					if(char.IsNumber(tempS))
					{
						strDrawName=groupName.Substring(iCount);
						break;
					}
				}
				if(strDrawName==string.Empty)
				{	
					strDrawName=groupName;
				}
			}
			else
			{
				strDrawName=groupName;
			}
			return strDrawName;
		}

		/// <summary>
		/// Returns the pieces of segment p1-p2 that pass the outline tests, as point pairs. It
		/// collects every crossing with each outline edge or arc, orders the points along the
		/// segment, and keeps a piece when its midpoint tests -1 against every outline. Example:
		/// (0,0)-(10,0) with a square spanning x 4..6 gives 0,4,6,10, and the piece 4..6 is
		/// dropped. A zero-length segment returns an empty list.
		/// </summary>
		private Point2DList GetTrimLineByColumns(double x1,double y1,double x2,double y2,ArrayList colPLines)
		{
			Point2DList retList = new Point2DList();
			Point2D p1 = new Point2D(x1,y1), p2 = new Point2D(x2,y2);
			if ( p1.Equals(p2,M.EPSILON2) ) return retList ;
				
			DoubleObjList plist = new DoubleObjList();
			plist.AddObject(p1);
			foreach ( Polyline2D poly in colPLines )
			{
				int objCnt = poly.ObjCount;
				for ( int i = 1; i <= objCnt; i++ )
				{
					Point2D ls = poly.GetPoint(i-1);
					Point2D le = poly.GetPoint(i);
					Point2D sp1 = new Point2D(0,0), sp2 = new Point2D(0,0);
					int crossCode =0;
					if ( poly.IsLine(i) )
					{
						//line
						crossCode = Geo2D.GetSegSegCross(p1,p2,ls,le,out sp1);
					}
					else
					{
						//arc

						crossCode = Geo2D.GetSegArcCross(p1,p2,poly.GetArc(i),out sp1,out sp2);
					}

					if ( crossCode > 0 ) plist.AddObject(sp1);
					if ( crossCode > 1 ) plist.AddObject(sp2);
				}
			}
			
			plist.AddObject(p2);
			//sorting	
			if ( plist.Count >3 ) Geo2D.GetDirSort(plist,(p2-p1).Normalize);
			bool boolean = true;
			for ( int i = 1; i < plist.Count; i++ )
			{
				Point2D pt1 = plist.GetObjPoint2D(i-1);
				Point2D pt2 = plist.GetObjPoint2D(i);
				if ( pt1.Equals(pt2,M.EPSILON2) ) continue;
				Point2D ptm = (pt1+pt2.ToVector)/2.0;
				int iCross = -1;
				bool allow = true;
				foreach ( Polyline2D poly in colPLines )
				{
					if ( poly.IsClosed ) iCross = poly.IsInsidePolyline(ptm);
					else iCross = poly.IsLeftPolyline(ptm);
					// A result other than ±1 rejects the piece. With boolean true, the XOR also
					// rejects 1, so only -1 from every outline keeps it.
					if ( Math.Abs(iCross) != 1 )
					{
						allow = false;
						break;
					}
					else if ( ( iCross < 0 ) ^ boolean )
					{
						allow =false;
						break;
					}
				}
				if ( allow )
				{
					retList.Add(pt1);
					retList.Add(pt2);
				}
			}

			return retList;
		}
		private Point2DList GetTrimLineByGirders(Point2DList axisLine,ArrayList girLines)
		{
			// Returns the axis pieces broken along girders. For each girder, its point pairs are
			// applied in order while both points lie on the axis line through axisLine's first and
			// last points. The first pair that is not on it ends that girder.
			if ( drawGirOutlines.Count == 0 || axisLine.Count < 2 ) return axisLine;

			Point2DList retList = axisLine.Clone();
			foreach ( Point2DList girList in girLines )
			{
				for ( int i = 0; i < girList.Count - 1; i+=2 )
				{
					if ( !( Geo2D.Is_OnLine2D(axisLine.First,axisLine.Last,girList[i])
						&& Geo2D.Is_OnLine2D(axisLine.First,axisLine.Last,girList[i+1]) ) ) break;
					retList = GetBreakPointList(retList,girList[i],girList[i+1]);
				}
			}
			return retList;
		}
		/// <summary>
		/// Removes the stretch between the two break points from each piece, with a tolerance of
		/// 0.1. Example: piece (0,0)-(10,0) with breaks (3,0) and (5,0) becomes (0,0)-(3,0) and
		/// (5,0)-(10,0). A piece inside the break is dropped, and a piece that overlaps it loses
		/// its overlapping end.
		/// </summary>
		private Point2DList GetBreakPointList(Point2DList lines, Point2D breakFromPt, Point2D breakToPt)
		{
			if ( lines == null || lines.Count < 2 ) return lines;
			Point2DList breaks = new Point2DList();
			breaks.Add(breakFromPt);
			breaks.Add(breakToPt);
			// Sorting the break points along the line direction makes breakFromPt come before
			// breakToPt, so the output pieces keep their orientation.
			breaks.SortDir(new Vector2D(lines.First, lines.Last).Normalize);
			breakFromPt = breaks.First;
			breakToPt = breaks.Last;

			Point2DList retList = new Point2DList();
			for ( int i = 0; i < lines.Count - 1; i+=2 )
			{
				Point2D begin = lines[i];
				Point2D end = lines[i + 1];
				
				bool bBeginInner = Geo2D.IsInsidePoint(begin, breakFromPt, breakToPt, 0.1);
				bool bEndInner = Geo2D.IsInsidePoint(end, breakFromPt, breakToPt, 0.1);
				
				if ( bBeginInner && bEndInner) continue;

				if ( bBeginInner == false && bEndInner == false )
				{
					bool bBreakFromInner = Geo2D.IsInsidePoint(breakFromPt, begin, end, 0.1);
					bool bBreakToInner = Geo2D.IsInsidePoint(breakToPt, begin, end, 0.1);
					if ( bBreakFromInner == false && bBreakToInner == false)
					{
						// 교차하지 않는 경우
						retList.AddRange(lines.GetRange(i, 2));
					}
					else
					{
						retList.Add(begin);
						retList.Add(breakFromPt);
						retList.Add(breakToPt);
						retList.Add(end);
					}
				}
				else if(bBeginInner)
				{
					retList.Add(breakToPt);
					retList.Add(end);
				}
				else if(bEndInner)
				{
					retList.Add(begin);
					retList.Add(breakFromPt);
				}
			}
			return retList;
		}
		/// <summary>
		/// For columns with an UP view, the key moves one floor down, or two when the key is 1, and
		/// only if that floor exists. For example, 5 becomes 4. Otherwise the current key is
		/// returned.
		/// </summary>
		private int GetCurrentFloorKey(bool bColumnType)
		{
			int key = iCurrentFloorID;
			if( bColumnType && (myViewDirec == PlanViewDirection.UP) )
			{
				int gap = key == 1 ? 2 : 1;
				if ( DBManager.Instance.ExistFloor(key-gap))
					key = key - gap;
			}
			return key;
		}
		private void DeleteModifyEntities(VCadDrawTool DrawArea)
		{
			if ( ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode )
			{
				string modifyName = ParaManager.Instance.MemberListStyleInCad.CurrentModifyName;
				DrawArea.RemoveFigure(modifyName);
			}
		}

		/// <summary>
		/// Model length times detail over form scale. For example, a ratio of 0.5 maps 40 to 20.
		/// </summary>
		private double ScaleSize(double size)
		{
			return size*(myScale_Detail/myScale_Form);
		}
		private double TranslateSize(double size)
		{
			return size/myScale_Form;
		}                                             
		/// <summary>
		/// These overloads apply the given factor directly instead of ScaleSize before adding the
		/// insert point.
		/// </summary>
		private double TransCoordX(double xVal,double scale)
		{
			return xVal*scale+myX_Insert;
		}
		private double TransCoordY(double yVal,double scale)
		{
			return yVal*scale+myY_Insert;
		}
		/// <summary>
		/// Example: a ratio of 0.5 and an insert point of (100,200) map (40,10) to (120,205).
		/// </summary>
		private double TransCoordX(double xVal)
		{
			return ScaleSize(xVal)+myX_Insert;
		}
		private double TransCoordY(double yVal)
		{
			return ScaleSize(yVal)+myY_Insert;
		}
		private Point2D TransCoord(Point2D pnt)
		{           
			return new Point2D(TransCoordX(pnt.x), TransCoordY(pnt.y));
		}
		private Point2DList TransCoord(Point2DList pnts)
		{
			Point2DList retList = new Point2DList();
			for ( int i = 0; i < pnts.Count; i++ )
				retList.Add(TransCoord(pnts[i]));
			return retList;
		}
		/// <summary>
		/// Fewer than three points is read as a center and a point on the circle, and becomes a
		/// 16-gon at 22.5° steps. For example, (0,0),(5,0) gives radius 5. The result is optimized
		/// and closed so that the inside tests apply.
		/// </summary>
		private Polyline2D GetPolyline2D(Point2DList pnts)
		{
			if(pnts.Count<3)
			{
				Point2DList newPnts=new Point2DList();
				int round=16;
				double rAngle = Math.PI*2/round;
				Point2D pntS = pnts[0];
				double pntSdis=pntS.GetDistance(pnts[1]);
				Point2D zero = pnts[0];
				double zeroX=zero.x;
				double zeroY=pnts[0].y;
				for(int i=0;i<round;i++)
				{
					double tmpX=Math.Cos(rAngle*i)*pntSdis+zeroX;
					double tmpY=Math.Sin(rAngle*i)*pntSdis+zeroY;
					newPnts.Add(new Point2D(tmpX,tmpY));
				}
				pnts=newPnts;
			}
			Polyline2D retPline = null;
			pnts.Optimize();
			retPline = pnts.ToPolyline2D;
			retPline.Close();
			return retPline;
		}
		//공통탐색기//시 -폴리라인
		private void DrawLine(VCadDrawTool DA,Point2D s,Point2D e)
		{
			DA.DrawLine(TransCoordX(s.x),TransCoordY(s.y),TransCoordX(e.x),TransCoordY(e.y));
		}
		private void DrawLine(VCadDrawTool DA,double x1,double y1,double x2,double y2)
		{
			DA.DrawLine(TransCoordX(x1),TransCoordY(y1),TransCoordX(x2),TransCoordY(y2));
		}
		/// <summary>
		/// Draws a closed loop, because the last point joins back to the first through the modulo.
		/// </summary>
		private void DrawLine(VCadDrawTool DA,Point2DList pnts)
		{
			for ( int i = 0; i < pnts.Count; i++ )
			{
				Point2D start = pnts[i];
				Point2D end = pnts[(i+1)%pnts.Count];
				DrawLine(DA, start, end);
			}
		}
		/// <summary>
		/// Three or more points make a closed polyline. Otherwise the first point is the center of
		/// a circle whose radius is the distance to the second, scaled by ScaleSize.
		/// </summary>
		private void DrawPolyLine(VCadDrawTool DA,Point2DList pnts)
		{
			if ( pnts.Count > 2)
			{
				pnts.Optimize();
				double[,] pntList = new double[pnts.Count,2];
				for ( int i = 0; i < pnts.Count; i++ ) 
				{
					pntList[i,0] = TransCoordX(pnts[i].x);
					pntList[i,1] = TransCoordY(pnts[i].y);
				}
				vdPolyline pline = DA.DrawPolyLine(pntList);
				pline.flag=VdConstPlineFlag.PlFlagCLOSE;
			}
			else DA.DrawCircle(TransCoordX(pnts[0].x), TransCoordY(pnts[0].y), ScaleSize(pnts[0].GetDistance(pnts[1])));
		}

		//프로그래스바 세팅
		private void SetStatusBarProgress(double percent)
		{
			// The cast truncates, so 22.5 shows as 22.
			MgrMediator.INSTANCE.Manager.SetStatusBarProgress((int)percent);
		}

		/// <summary>
		/// Splits a progress share evenly, for example 20 over 8 items gives 2.5, and returns 0
		/// when there are no items so it never divides by zero.
		/// </summary>
		private double GetStep(double total,int stepNum)
		{
			if (stepNum == 0) 
				return 0.0;
			else
				return total/stepNum;
		}
	}
}
