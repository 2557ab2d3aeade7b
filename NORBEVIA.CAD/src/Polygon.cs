/*
 * Draws a regular polygon in one of two ways: from a side count, a centre and an inscribed or
 * circumscribed choice, or from the two endpoints of one edge. Run walks the prompts with Ask,
 * which returns the prompt for askLevel and raises the level. Typed replies come through
 * PosCommandString, are checked by GetComnandErr and are posted back so that Run's input calls
 * receive them. Mouse-drawn shapes are previewed by CommandActionDraw with GetVertexList(e) and
 * committed by Draw with GetVertexList(); a typed radius or typed edge endpoint goes through
 * RadiusDraw around centerX and centerY.
 */
using System;
using DrawLib;
using VDrawI5;
using System.Windows.Forms;
using NORBEVIA.Resource;
namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Summary description for Polygon.
	/// </summary>	
	public class Polygon : CADCommand
	{
		/// <summary>
		/// Either 'I' or 'C', the inscribed or circumscribed choice; it is static, so the last
		/// choice is the default in later commands, and it decides how GetVertexList and RadiusDraw
		/// treat the measured distance.
		/// </summary>
		private static char script ='I';
		/// <summary>
		/// Side count; it is static and the constructor does not reset it, so the last accepted
		/// count becomes the next default, and PosCommandString posts only values from 3 to 1024.
		/// </summary>
		private static int sideNum=4;//기본값이 4
		private object sPnt=null;
		private object ePnt=null;
		private object startPnt = null;
		/// <summary>
		/// Set only by CancelCmd; Run checks it for CANCEL after its input calls.
		/// </summary>
		private string extraCmd=null;
		/// <summary>
		/// Set to "E" by Run when the edge path is taken; this switches level 5 checking to a
		/// position and makes PosCommandString compute the centre from a typed endpoint.
		/// </summary>
		private string ptOrE=null;
		/// <summary>
		/// True once the second edge endpoint was typed; Run then draws with RadiusDraw instead of
		/// from the picked point.
		/// </summary>
		private bool isKeyBoard=false;
		/// <summary>
		/// Radius typed at level 5, or the circumradius computed from a typed edge; 0 means none
		/// was typed, and Run then draws from the picked point.
		/// </summary>
		private double radius=0;
		private double cenX=0;
		private double cenY=0;
		private double edgX=0;
		private double edgY=0;
		private double curX=0;
		private double curY=0;
		/// <summary>
		/// Distance used to place vertices; GetVertexList overwrites it on every call, and Ask case
		/// 5 sets it from a typed number.
		/// </summary>
		private double dist=0.1;
		private bool isEdge;
		/// <summary>
		/// Set to "E" by PosCommandString when E is entered at the centre prompt; Run then skips
		/// the centre and asks for the edge endpoints.
		/// </summary>
		private string edgeMode="";
		/// <summary>
		/// Centre coordinates as "x,y", or empty; when no centre point comes back and both this and
		/// edgeMode are empty, Run ends the command.
		/// </summary>
		private string drawOpt="";
		private VDrawI5.vdPolyline myPolygon=null;
		private AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent drawEventObj=null;
		/// <summary>
		/// Document last point captured by a right click at the centre prompt; Run uses it as the
		/// centre when no point comes back.
		/// </summary>
		private object lastPnt;
		public double centerX
		{
			set{this.cenX=value;}
			get{return this.cenX;}
		}
		public double centerY
		{
			set{this.cenY=value;}
			get{return this.cenY;}
		}

		public double edgeX
		{
			set{this.edgX=value;}
			get{return this.edgX;}
		}
		public double edgeY
		{
			set{this.edgY=value;}
			get{return this.edgY;}
		}

		public double cursorX
		{
			set{this.curX=value;}
			get{return this.curX;}
		}
		public double cursorY
		{
			set{this.curY=value;}
			get{return this.curY;}
		}

		public double distance
		{
			set{this.dist=value;}
			get{return this.dist;}
		}

		/// <summary>
		/// Exposes isEdge, the edge-mode flag that GetVertexList and RadiusDraw read.
		/// </summary>
		public bool e
		{
			set{this.isEdge=value;}
			get{return isEdge;}
		}
		public Polygon(VCadDrawTool DrawA)
		{
			this.DrawArea=DrawA;
			this.askLevel=1;
		}		
		public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			// A right click (button 2) takes the document's last point as the centre candidate,
			// and only while the centre prompt (askLevel 3) is showing.
			if(this.askLevel == 3)
			{
				if(e.button==2)
				{
					object lPnt=this.DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
					if(lPnt!=null)
					{
						double[] lastPt=this.DrawArea.GetObjectToPt(lPnt);
						this.drawOpt=Convert.ToString(lastPt[0])+","+Convert.ToString(lastPt[1]);
						this.lastPnt = lPnt;
					}
				}
			}
		}

		
		/// <summary>
		/// Returns the prompt for the current level and raises askLevel on a valid reply; an
		/// unknown reply at levels 3 and 4 repeats the prompt without raising it. Run passes "pt"
		/// for a given point, "E" for edge mode and "I" or "C" for the circle choice; a non-empty
		/// reply at level 2 becomes the side count, and a reply other than "pt" at level 5 becomes
		/// dist.
		/// </summary>
		public override string Ask(string cmdStr)
		{
			switch(this.askLevel)
			{
				case 1 : //면 갯수
						 this.askLevelUp();
						 return TC._K("NUMBEROFSIDES") + " <" + sideNum + ">:" ;
				case 2 : //중심점
						 if(cmdStr!="") 
						 {
							 sideNum=Convert.ToInt32(cmdStr);
						 }
						 
						 this.askLevelUp();
						 return TC._K("CENTEROFPOLYGON");
				case 3: //E옵션 점여부
						 if(cmdStr =="E")
						 {
							 isEdge=true;
							 this.askLevelUp();
							 return TC._K("FIRSTENDPOINTOFEDGE");
						 }
						 else if(cmdStr == "pt")
						 {
							 this.askLevelUp();					 
							 return TC._K("INSCRIBEDINCIRCLECIRCUMSCRIBEDABOUTCIRCLE") + " <" + script + ">:" ;
						 }
						 else
						 {
							 return TC._K("CENTEROFPOLYGON");
						 }
				case 4: 
						 if(cmdStr=="pt")
						 {
							 this.askLevelUp();
							 return TC._K("SECONDENDPOINTOFEDGE");
						 }
						 else if(cmdStr=="I")
						 {
							 script ='I';
							 this.askLevelUp();
							 return TC._K("RADIUSOFCIRCLE");
						 }
						 else if(cmdStr=="C")
						 {
							 script ='C';
							 this.askLevelUp();
							 return TC._K("RADIUSOFCIRCLE");
						 }
						 else
						 {
							 return TC._K("INSCRIBEDINCIRCLECIRCUMSCRIBEDABOUTCIRCLE");
						 }
				case 5: 
						if(cmdStr=="pt")
						{							
							this.askLevelUp();
							return STR_COMMAND;
						}
						else
						{
							this.dist=Convert.ToDouble(cmdStr);
							this.askLevelUp();
							return STR_COMMAND;
						}
				default :break;
			} //end of switch	
			return STR_COMMAND ; 
		}//end of Ask

		public override int Run(int inputMode, string strCmd, double x, double y)
		{	
			this.CommandHeadWrite(strCmd.Trim(),"POLYGON");  //csCmdNaviHead  씀
			this.RemoveGripSelSet();
			this.DrawArea.SetPointCursor();
			string lsPnt="";
			string lePnt="";
			// At askLevel 1 this shows the side-count prompt with the current default and raises
			// the level to 2, so typed replies are checked by the level 2 branch of
			// PosCommandString.
			label.Text=this.Ask(strCmd);
			strCmd="";
			cmdLine.Focus();//
			// An empty reply keeps the static default; PosCommandString posts the default itself
			// for an empty entry.
			if(this.DrawArea.VirtualVdraw.Utility.GetString(ref lsPnt))//Polygon를 입력받는다..					
				{
				if(lsPnt!="")
				{
					sideNum=Convert.ToInt32(lsPnt);
				}					
			}
			else
			{
				if(this.extraCmd=="CANCEL")
				{
					this.DrawArea.SetDefaultCursor();
					this.ExitCommandString();					
					return 0;
				}
			}
			cmdEdit.AppendText("\n"+label.Text+sideNum);
			label.Text=this.Ask(Convert.ToString(sideNum));
			strCmd="";
			cmdLine.Text="";
			cmdLine.Focus();//
			lsPnt="";
		 
			// Centre prompt: a returned point is kept in sPnt and its coordinates in drawOpt; when
			// none comes back, Run falls back on drawOpt, lastPnt and edgeMode.
			this.sPnt=this.GetCheckedPoint();
			if(this.sPnt!=null)
			{
				double [] lPoint=this.DrawArea.GetObjectToPt(this.sPnt);
				drawOpt=Convert.ToString(lPoint[0])+","+Convert.ToString(lPoint[1]);					
			}//Center Point입력하기전에 O및 PT가 입력되면
			else
			{
				if(drawOpt==""&&edgeMode=="")
				{
					if(extraCmd!="CANCEL")
					{
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
					}
					this.ExitCommandString();					
					return 0;
				}
				// Outside edge mode the right-click point becomes the centre; in edge mode sPnt
				// stays null, so the edge branch below runs.
				if(edgeMode=="")
					sPnt=this.lastPnt;
				this.extraCmd="";
			}
			if(this.sPnt==null)	
			{
				// Edge path: Ask("E") at level 3 sets isEdge and shows the first-endpoint prompt,
				// then Ask("pt") shows the second-endpoint prompt at level 5, where a typed point
				// makes PosCommandString compute radius and centre.
				if(this.edgeMode=="E")
				{
					this.ptOrE="E";					
					label.Text=this.Ask(ptOrE);
					cmdLine.Text="";
					this.sPnt=this.GetPoint();
					if(this.sPnt!=null)
					{
						this.startPnt = sPnt; 
						double [] lPoint=this.DrawArea.GetObjectToPt(this.sPnt);
						this.edgeX = lPoint[0];
						this.edgeY = lPoint[1];
						label.Text=this.Ask("pt");
						cmdLine.Text="";
						cmdLine.Focus();//
						// A typed second endpoint has already set isKeyBoard, radius and centre,
						// so RadiusDraw is used; otherwise Draw builds the polygon from sPnt and
						// ePnt.
						this.ePnt=this.GetCheckedLine(this.sPnt);
						if(this.isKeyBoard==true)
						{
							this.RadiusDraw();	
						}
						else
						{
							if(extraCmd=="CANCEL")
							{
								ExitCommandString();
								this.DrawArea.SetDefaultCursor();
								return 0;
							}
							this.Draw(1);	
						}
					}


				}
			}
			else
			{
				this.startPnt = sPnt; 
				double [] lPoint=this.DrawArea.GetObjectToPt(this.sPnt);
				this.centerX=Convert.ToDouble(lPoint[0]);
				this.centerY=Convert.ToDouble(lPoint[1]);
				// Centre path: Ask("pt") at level 3 shows the I/C prompt and raises the level to
				// 4, where an empty reply posts the stored default letter.
				label.Text=this.Ask("pt");
				cmdLine.Text="";
				cmdLine.Focus();//
				
				if(this.DrawArea.VirtualVdraw.Utility.GetString(ref lePnt))//Polygon를 입력받는다..					
				{
					cmdEdit.AppendText("\n"+label.Text);
					// Ask with "I" or "C" records the choice and shows the radius prompt at level
					// 5; a typed radius there sets radius, so a nonzero radius selects RadiusDraw
					// and zero selects the mouse-drawn shape.
					label.Text=this.Ask(lePnt);
					cmdLine.Text="";
					cmdLine.Focus();//
					this.ePnt=this.GetCheckedLine(this.sPnt);
					if(radius==0)
					{
						if(extraCmd=="CANCEL")
						{
							ExitCommandString();
							this.DrawArea.SetDefaultCursor();
							return 0;
						}
						this.Draw(1);	
					}
					else
					{
						if(extraCmd=="CANCEL")
						{
							ExitCommandString();
							this.DrawArea.SetDefaultCursor();
							return 0;
						}
						this.RadiusDraw(); 
					}
			
				}
			}				
			ExitCommandString();
			this.DrawArea.SetDefaultCursor();
			return 0;
		}//end of Run	
		public override void PosCommandString(string cmdStr)
		{
			if(ApplyOsnap(cmdStr))
			{
				return;
			}					

			if(this.askLevel == 2)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{
					int num=0;
					if(cmdStr!="")
					{
						num=Convert.ToInt32(cmdStr);
					}
					else
					{
						this.DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(sideNum));				
						return;
					}
					// A side count outside 3 to 1024 is reported in the history and the line is
					// cleared; nothing is posted, so the prompt stays.
					if( num > 2 && num < 1025)
					{
						this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);	
					}
					else
					{	
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
						cmdEdit.AppendText("\n"+TC._K("REQUIRESANINTEGERBETWEEN3AND1024"));
						cmdLine.Text="";
					}
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}//end of if (this.askLevel == 2)
			else if(this.askLevel == 3)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{
					// E only sets edgeMode, and an empty string is posted in its place; Run's edge
					// branch tests edgeMode.
					if(cmdStr=="E")
					{
						this.edgeMode = "E";
						this.DrawArea.VirtualVdraw.PostCommandString("");	
						return;
					
					}
					else if(cmdStr == "")								
					{	
						// An empty reply reuses the document's last point as the centre if there
						// is one; otherwise drawOpt is cleared, which Run reads as no centre when
						// no point comes back.
						object lPnt=this.DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
						if(lPnt!=null)	
						{
							double [] lastPt=this.DrawArea.GetObjectToPt(lPnt);
							string s=Convert.ToString(lastPt[0])+","+Convert.ToString(lastPt[1]);
							this.DrawArea.VirtualVdraw.PostCommandString(s);	
						}
						else
						{
							this.drawOpt=cmdStr;
							this.DrawArea.VirtualVdraw.PostCommandString("");	
						}
					}
					else
					{
						this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);	
					}
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}
			else if(this.askLevel == 4)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{				
					// An empty reply posts the current static I/C choice.
					if(cmdStr=="")
					{						
						cmdStr=Convert.ToString(script);
					}
					this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);				
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}
			else if(this.askLevel == 5)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{				
	
					// Outside edge mode the reply is the radius.
					if(this.ptOrE!="E")
					{
						this.radius=Convert.ToDouble(cmdStr);
					}
					else
					{
						this.isKeyBoard=true;
						string s=this.CommaParsing(cmdStr);
						string[] sPartation=s.Split(new char[]{','});
						this.ePnt=this.DrawArea.GetPtToObject(Convert.ToDouble(sPartation[0]),Convert.ToDouble(sPartation[1]));

						double [] sPoint=this.DrawArea.GetObjectToPt(this.sPnt);
						double delta=this.DrawArea.VirtualVdraw.Utility.geomDistance(this.startPnt,this.ePnt);

						//오각형 각 중앙점 각도
						double angle=(Math.PI*2)/sideNum;
						//이등변 삼각형 높이위치 각도
						double hAngle=(Math.PI-angle)/2;

						// Circumradius from the edge length: angle is the central angle 2π/n and
						// hAngle is the base angle of the isosceles triangle from the centre to
						// one edge, so R = (s/2)/cos(hAngle). For example, n = 4 and s = 10 give
						// angle π/2, hAngle π/4 and R = 5/0.7071 ≈ 7.071.
						this.radius=(delta/2)/Math.Cos(hAngle);

						double xAngle=this.DrawArea.MeasureAngle(sPoint[0],sPoint[1],Convert.ToDouble(sPartation[0]),Convert.ToDouble(sPartation[1]));

						// The centre lies R from the first endpoint, turned hAngle from the edge
						// direction; for the square from (0,0) to (10,0) with xAngle 0, angle1 is
						// π/4 and the centre is (5,5).
						double angle1=xAngle+hAngle;
						// X is taken from Cos and Y from Sin here, the same order as in
						// GetVertexList. The result depends on the angle convention of
						// MeasureAngle.
						this.centerX=sPoint[0]+Math.Cos(angle1)*radius;
						this.centerY=sPoint[1]+Math.Sin(angle1)*radius;


					}
					this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);		
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}			
						
		}//end of PosCommandString

		/// <summary>
		/// Returns "OK" or an error text to print. Osnap names pass at any level; level 2 takes an
		/// empty reply or an integer, level 3 takes E or a position, level 4 takes I, C, an empty
		/// reply or a position, and level 5 takes a position in edge mode and a number otherwise.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if(this.DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}

			if(this.askLevel == 2)
			{
				if(cadCmd=="")  { return "OK"; }//엔터입력시
				return CADCommand.CheckRegEx(cadCmd, "Integer");			
			}
			else if(this.askLevel == 3)
			{
				if(cadCmd=="E")  { return "OK"; }
				return CADCommand.CheckRegEx(cadCmd, "Position");			
				
			}
			else if(this.askLevel == 4)
			{
				if(cadCmd=="I"||cadCmd=="C"||cadCmd=="") { return "OK"; }
				string type="Position";//pt
				return CADCommand.CheckRegEx(cadCmd, type);			
			}
			else if(this.askLevel == 5)
			{				
				string type;
				
				if(this.ptOrE=="E")
				{
					type="Position";
					return CADCommand.CheckRegEx(cadCmd, type);			
				}
				else
				{
					type="Double";
					return CADCommand.CheckRegEx(cadCmd, type);					
				}
			}
			return "OK";
		}//end of GetCommandRegEx

		public void RadiusDraw()
		{
			// Builds sideNum+1 vertices around the centre; the last one repeats the first at angle
			// 2π so the open polyline closes.
			double [] points=new double[(sideNum+1)*3];
			double angle=(Math.PI*2)/sideNum;
			// In circumscribed mode the typed radius is the distance to the edge midpoints, so it
			// is converted to the vertex distance: n = 4 and radius 10 give 10/cos(π/4) ≈ 14.14.
			// In inscribed and edge modes the radius already is the vertex distance.
			double vertexDist=(script=='C'&&!this.isEdge)?this.radius/Math.Cos(angle/2):this.radius;
			for(int i=0;i<=sideNum;i++)
			{								
				object ptPt1=this.DrawArea.AngleDistPoint(centerX,centerY,angle*i,vertexDist);
				double [] ptPt=this.DrawArea.GetObjectToPt(ptPt1);
				points[i*3]=ptPt[0];
				points[i*3+1]=ptPt[1];
				points[i*3+2]=0;
			}
			myPolygon=this.DrawArea.DrawPolyLine(points);
			myPolygon.flag = VdConstPlineFlag.PlFlagOPEN;
			myPolygon.Update();		
		}//end of Draw

		/// <summary>
		/// Options 1 and 2 both take vertices from sPnt and ePnt; the polyline is added to the
		/// document with the active line weight and then invalidated so it is redrawn.
		/// </summary>
		public void Draw(int opt)
		{
			vdxyzlist lVertex=null;
			if(opt==1)
			{
				lVertex=this.GetVertexList();
			}
			else if(opt == 2)
			{
				lVertex=this.GetVertexList();
			}
			VDrawI5.vdPolyline sPolyL;
			sPolyL=this.DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(lVertex.Value);
			sPolyL.flag=VdConstPlineFlag.PlFlagOPEN;							
			sPolyL.LineWeight=this.DrawArea.ActiveLineWeight;
			sPolyL.Invalidate();
		}

		public vdxyzlist GetVertexList(AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			double x=0;
			double y=0;

			double centerAngle=0;//측정된 IAngle의 속절에서 각도

			double cirAngle=(Math.PI*2)/sideNum;//IAngle
			double hAngle = cirAngle/2;//
			double cx = 0d;double cy=0d; double rad=0d;


			VDrawI5.vdxyzlist pointList=(VDrawI5.vdxyzlist)this.DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
			if(this.isEdge==true)
			{
				dist=Math.Sqrt(Math.Pow(Math.Abs(e.currentPoint.x-e.referencePoint.x),2)+Math.Pow(Math.Abs(e.currentPoint.y-e.referencePoint.y),2));		

				centerAngle=this.DrawArea.MeasureAngle(e.referencePoint.x,e.referencePoint.y,e.currentPoint.x, e.currentPoint.y);				
	
				cx=e.referencePoint.x;
				cy=e.referencePoint.y;

				pointList.Add(cx,cy,0);

				x=e.referencePoint.x;
				y=e.referencePoint.y;

				for(int i = 1 ; i < sideNum ; i++)
				{
				//외각각도 = 360도라디안/면갯수
					double nx = (Math.Cos(centerAngle+cirAngle*(i-1))*dist+x);
					double ny = (Math.Sin(centerAngle+cirAngle*(i-1))*dist+y);
					pointList.Add(nx,ny,0.0);

					x=nx;
					y=ny;
				}
	
				cx=e.referencePoint.x;
				cy=e.referencePoint.y;
				pointList.Add(cx,cy,0);
				return pointList;

			}

			if(script=='I')
			{
				dist=Math.Sqrt(Math.Pow(Math.Abs(e.currentPoint.x-e.referencePoint.x),2)+Math.Pow(Math.Abs(e.currentPoint.y-e.referencePoint.y),2));
			
				centerAngle=this.DrawArea.MeasureAngle(e.referencePoint.x,e.referencePoint.y,e.currentPoint.x, e.currentPoint.y);
			
				cx=e.currentPoint.x;
				cy=e.currentPoint.y;
			}
			else //if (script=='C')
			{
				// For example, n = 4 with centre (0,0) and cursor (10,0) give rad 10 and dist ≈
				// 14.14, so the first vertex is (10,10), followed by (-10,10), (-10,-10) and
				// (10,-10) under the same angle convention.
				rad=Math.Sqrt(Math.Pow(Math.Abs(e.currentPoint.x-e.referencePoint.x),2)+Math.Pow(Math.Abs(e.currentPoint.y-e.referencePoint.y),2));//센터에서 직경길이
				dist=rad/Math.Cos(hAngle);//센터에서 커브점까지의 길이

				centerAngle=this.DrawArea.MeasureAngle(e.referencePoint.x,e.referencePoint.y,e.currentPoint.x, e.currentPoint.y);
				cx=e.referencePoint.x + Math.Cos(centerAngle+hAngle)*dist;
				cy=e.referencePoint.y + Math.Sin(centerAngle+hAngle)*dist;
				
				// The angle is measured again to the new first vertex, so the loop below steps on
				// from it.
				centerAngle=this.DrawArea.MeasureAngle(e.referencePoint.x,e.referencePoint.y,cx, cy);
			}

			pointList.Add(cx,cy,0);

			// Vertices 1 to n-1 are placed around the reference point, and the first vertex is
			// added again after the loop to close the shape.
			for(int i = 1 ; i < sideNum ; i++)
			{
				//외각각도 = 360도라디안/면갯수
				//증가각도+ i*(360도라디안/면갯수);	
				double nx = e.referencePoint.x + Math.Cos(centerAngle+cirAngle*i)*dist;
				double ny = e.referencePoint.y + Math.Sin(centerAngle+cirAngle*i)*dist;
				pointList.Add(nx,ny,0.0);
			}

			pointList.Add(cx,cy,0);
			return pointList;
		}//end of GetVertexList

		/// <summary>
		/// Same construction as the event overload, but with the stored sPnt as the reference and
		/// ePnt as the current point; Draw uses it to commit the final shape.
		/// </summary>
		public vdxyzlist GetVertexList()
		{			
			double x=0;
			double y=0;

			double centerAngle=0;//측정된 IAngle의 속절에서 각도

			double cirAngle=(Math.PI*2)/sideNum;//IAngle
			double hAngle = cirAngle/2;//
			double cx = 0d;double cy=0d; double rad=0d;

			double [] refPoint=this.DrawArea.GetObjectToPt(this.sPnt);
			double [] curPoint=this.DrawArea.GetObjectToPt(this.ePnt);

			VDrawI5.vdxyzlist pointList=(VDrawI5.vdxyzlist)this.DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
			if(this.isEdge==true)
			{
				dist=Math.Sqrt(Math.Pow(Math.Abs(curPoint[0]-refPoint[0]),2)+Math.Pow(Math.Abs(curPoint[1]-refPoint[1]),2));		

				centerAngle=this.DrawArea.MeasureAngle(refPoint[0],refPoint[1],curPoint[0],curPoint[1]);

				cx=refPoint[0];
				cy=refPoint[1];

				pointList.Add(cx,cy,0);

				x=refPoint[0];
				y=refPoint[1];

				for(int i = 1 ; i < sideNum ; i++)
				{
				//외각각도 = 360도라디안/면갯수
					double nx = (Math.Cos(centerAngle+cirAngle*(i-1))*dist+x);
					double ny = (Math.Sin(centerAngle+cirAngle*(i-1))*dist+y);
					pointList.Add(nx,ny,0.0);

					x=nx;
					y=ny;
				}

				cx=refPoint[0];
				cy=refPoint[1];
				pointList.Add(cx,cy,0);
				return pointList;
			}

			if(script=='I')
			{
				dist=Math.Sqrt(Math.Pow(Math.Abs(curPoint[0]-refPoint[0]),2)+Math.Pow(Math.Abs(curPoint[1]-refPoint[1]),2));
			
				centerAngle=this.DrawArea.MeasureAngle(refPoint[0],refPoint[1],curPoint[0],curPoint[1]);
			
				cx=curPoint[0];
				cy=curPoint[1];
			}
			else //if (script=='C')
			{
				rad=Math.Sqrt(Math.Pow(Math.Abs(curPoint[0]-refPoint[0]),2)+Math.Pow(Math.Abs(curPoint[1]-refPoint[1]),2));//센터에서 직경길이
				dist=rad/Math.Cos(hAngle);//센터에서 커브점까지의 길이
				
				centerAngle=this.DrawArea.MeasureAngle(refPoint[0],refPoint[1],curPoint[0],curPoint[1]);
				cx=refPoint[0] + Math.Cos(centerAngle+hAngle)*dist;
				cy=refPoint[1] + Math.Sin(centerAngle+hAngle)*dist;
				
				centerAngle=this.DrawArea.MeasureAngle(refPoint[0],refPoint[1],cx, cy);
			}

			pointList.Add(cx,cy,0);
			for(int i = 1 ; i < sideNum ; i++)
			{
				//외각각도 = 360도라디안/면갯수
				//증가각도+ i*(360도라디안/면갯수);	
				double nx = refPoint[0] + Math.Cos(centerAngle+cirAngle*i)*dist;
				double ny = refPoint[1] + Math.Sin(centerAngle+cirAngle*i)*dist;
				pointList.Add(nx,ny,0.0);
			}

			pointList.Add(cx,cy,0.0);
			return pointList;
		}//end of GetVertexList

		/// <summary>
		/// Preview on each cursor move: a solid line from the reference point to the cursor, then
		/// the polygon from GetVertexList(e); the event is kept in drawEventObj.
		/// </summary>
		public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{	
			this.drawEventObj=e;
			e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);	
			//Pen을 선택 전경이나 배경 펜을 선택한다. vdConstPen 참조..
			e.render.Moveto(e.referencePoint.x,e.referencePoint.y,0);
			e.render.Lineto(e.currentPoint.x,e.currentPoint.y,0);
			vdxyzlist pointList=this.GetVertexList(e);
			e.render.Drawpolyline(pointList,3);//
		
		}//end of CommandActionDraw

		/// <summary>
		/// Engine prompts with text replace the label; a blank prompt logs the current line and
		/// ends the command.
		/// </summary>
		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string EText=e.promptText;
			if(EText != " " && EText != string.Empty)
			{
				this.CadPrompt(EText,e);
			}
			else
			{
				this.AddcmdEditLast(EText,e);
			}
		}
		public void CadPrompt(string text,AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			label.Text = text;
			cmdLine.Text = "";
		}
		public void AddcmdEditLast(string text,AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
			this.ExitCommandString();
		}
		/// <summary>
		/// Only records the keyword; Run checks extraCmd for CANCEL after its input calls.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			this.extraCmd=cadCmd;			
		}

	}//end of Polygon
}//end of namespace
