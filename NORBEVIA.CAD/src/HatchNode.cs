/*
 * Stores one node of a tree of figures used for hatch boundaries: a copied figure, the figure it
 * came from, points, a distance and an angle, plus an ordered list of child nodes. Add keeps the
 * children sorted by angle from largest to smallest. Among angles within EPSILON it orders them by
 * distance from nearest to farthest. This lets FindNearNodeByAngle take the first child of each
 * run of equal angles.
 */
using System;
using System.Collections;
using VDrawI5;
using NORBEVIA.MathLib;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// HatchNode에 대한 요약 설명입니다.
	/// </summary>
	public class HatchNode
	{
		private const double EPSILON	= 0.001;
		
		private vdFigure	TheFigure;	//복제된 도면 기록
		private vdFigure	beforeFigure; //선택한 도면 기록

		private object	Spoint;
		private object	Epoint;
		private double	TheDist;
		private double	TheAngle;
		private double	AngleDegree;

		private int		level;	//해치경계가 존재할 수 있는 레벨

		private object	nPoint;
		
		public vdFigure Figure
		{
			get{return TheFigure;}
			set{TheFigure = value;}
		}
		public vdFigure BeforeFigure
		{
			get{return beforeFigure;}
			set{beforeFigure = value;}
		}
		public object StartPoint
		{
			get{return Spoint;}
			set{Spoint = value;}
		}
		public object EndPoint
		{
			get{return Epoint;}
			set{Epoint = value;}
		}
		public double Distance
		{
			get{return TheDist;}
			set{TheDist = value;}
		}
		public double Angle
		{
			get{return TheAngle;}
			set{TheAngle = value;}
		}
		public int Level
		{
			get{return level;}
			set{level = value;}
		}
		public int Count
		{
			get{return Nodes.Count;}
		}

		public object NPoint
		{
			get{
				return nPoint;
			}
			set{
				nPoint = value;
			}
		}

		
		
		private ArrayList Nodes = new ArrayList();	//자식 노드

		public HatchNode(){}
		public HatchNode(vdFigure fig, object sPoint, object nPnt, double dist, double angle, vdFigure beFigure)
		{
			this.TheFigure = fig;
			this.Spoint = sPoint;
			this.nPoint = nPnt;
			this.TheDist = dist;
			this.TheAngle = angle;

			// AngleDegree is only set here; the Angle setter leaves it unchanged.
			this.AngleDegree = M.DEG(angle);

			this.beforeFigure = beFigure;
		}
		public HatchNode GetParent()
		{
			return this;
		}
		public HatchNode GetChild(int i)
		{
			return (HatchNode)Nodes[i];
		}
		public void Add(HatchNode nod)
		{
			int n = Nodes.Count;
			if(n==0)
			{
				Nodes.Add(nod);
				return;
			}
			for(int i=0;i<n;i++)
			{
				HatchNode TheNode = (HatchNode)Nodes[i];
				HatchNode tmpNode = nod;
				// For children with angles 3.0 and 1.0, a new angle of 2.0 passes the first and is
				// inserted before 1.0. A node with an equal angle goes before the first such child
				// with a larger distance, and any node not placed is appended. A difference of
				// exactly EPSILON matches neither branch.
				if(System.Math.Abs(TheNode.Angle - tmpNode.Angle) > EPSILON)	//노드의 각도값이 더이상 크다면..
				{
					if(TheNode.Angle < tmpNode.Angle )
					{
						Nodes.Insert(i,nod);
						return;
					}
				}
				else if(System.Math.Abs(TheNode.Angle - tmpNode.Angle) < EPSILON)
				{
					if(TheNode.Distance > tmpNode.Distance)
					{
						Nodes.Insert(i,nod);
						return;
					}
				}
			}
			Nodes.Add(nod);
		}
		public ArrayList FindNearNodeByAngle()
		{
			ArrayList nod = new ArrayList();
			double tmpAngle = -999;
			foreach(HatchNode h in Nodes)
			{
				// Compares exact angle values rather than using EPSILON, so angles that Add
				// grouped as equal but that differ slightly each return a node.
				if(h.Angle != tmpAngle)
				{
					nod.Add(h);
				}
				tmpAngle = h.Angle;
			}
			return nod;
		}
		public void Remove(HatchNode nod)
		{
			Nodes.Remove(nod);
		}

	}
}
