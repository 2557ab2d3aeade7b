/*
 * Extends List<Point2D> with end-point accessors, conditional appends, duplicate removal,
 * directional sorting, offsetting and scaling, area and orientation tests, and binary read/write.
 * Offset, Move and ScaleTransform return new lists and leave this one unchanged. SortDir, both
 * Optimize overloads and the conditional Add change the list in place. The accessors for the
 * first, second, next-to-last and last point return Point2D.NullPoint when the list is too short,
 * and ignore writes in that case.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NORBEVIA.MathLib
{
	public class Point2DList : List<Point2D>	
	{
		#region 构造
		public Point2DList():base()
		{
		}
		
		public Point2DList(params Point2D[] pts):base()
		{
			foreach(Point2D vertex in pts)
			{
				this.Add(vertex);
			}
		}
		#endregion 构造
		
		#region 属性
		public Point2D Xmin
		{
			get
			{
				Point2DList pntList = this.Clone();
				// Sorting a clone leaves this list in its own order; points that tie along the
				// axis keep their earlier position.
				pntList.SortDir(Vector2D.PosXAxis);
				return pntList.First;
			}
		}
		public Point2D Xmax
		{
			get
			{
				Point2DList pntList = this.Clone();
				pntList.SortDir(Vector2D.PosXAxis);
				return pntList.Last;
			}
		}
		public Point2D Ymin
		{
			get
			{
				Point2DList pntList = this.Clone();
				pntList.SortDir(Vector2D.PosYAxis);
				return pntList.First;
			}
		}
		public Point2D Ymax
		{
			get
			{
				Point2DList pntList = this.Clone();
				pntList.SortDir(Vector2D.PosYAxis);
				return pntList.Last;
			}
		}

		public string xyList
		{
			get
			{
				string str = "";
				for (int i=0; i<this.Count;i++)
				{
					str += this[i].xy + " ";
				}
				return str;
			}
		}
		public Point2D First
		{
			get
			{
				if(Count<= 0)
				{
					return Point2D.NullPoint();
				}
				return this[0];
			}
			set
			{
				if(Count<= 0)
				{
					return;
				}
				this[0] = value;
			}
		}

		public Point2D Last
		{
			get
			{
				if(Count<= 0)
				{
					return Point2D.NullPoint();
				}
				return this[Count-1];
			}
			set
			{
				if(Count<= 0)
				{
					return;
				}
				this[Count-1] = value;
			}
		}

		public Point2D Next
		{
			get
			{
				if(Count<= 1)
				{
					return Point2D.NullPoint();
				}
				return this[1];
			}
			set
			{
				if(Count<= 1)
				{
					return;
				}
				this[1] = value;
			}
		}

		public Point2D BeforeLast
		{
			get
			{
				if(Count<= 1)
				{
					return Point2D.NullPoint();
				}
				return this[Count-2];
			}
			set
			{
				if(Count<= 1)
				{
					return;
				}
				this[Count-2] = value;
			}
		}
		
		public Polyline2D ToPolyline2D
		{
			get
			{
				Polyline2D polyline = new Polyline2D();
				for(int i=0;i<this.Count;i++)
				{
					polyline.AddVertex(this[i]);
				}
				return polyline;
			}
		}

		#endregion 属性
		
		#region 操作
		public Point2DList Clone()
		{
			Point2DList newList = new Point2DList();
			foreach(Point2D pnt in this)
			{
				newList.Add(pnt);
			}
			return newList;
		}

		public void Add(Point2D point,bool bEnforce)
		{
			this.Add(point,bEnforce,false);
		}

		/// <summary>
		/// Enforced points are always appended. Otherwise an existing equal point either blocks the
		/// add or, when bDelPreDataIfExist is set, is removed and the new point appended, which
		/// moves it to the end.
		/// </summary>
		public void Add(Point2D point,bool bEnforce, bool bDelPreDataIfExist)
		{
			bool bExist = false;

			if(bEnforce)
			{
				this.Add(point);
				return;
			}
			bExist = this.Contains(point);

			if(!bExist)
			{
				this.Add(point);
				return;
			}
			
			if(bDelPreDataIfExist)
			{
				int index = this.IndexOf(point);
				this.RemoveAt(index);
				this.Add(point);				
			}
		}

		public void AddList(Point2DList list)
		{
			if(list == null || list.Count == 0)
			{
				return;
			}
			for(int i=0;i<list.Count;++i)
			{
				// Each point is cloned before it is added.
				this.Add(list[i].Clone());
			}
		}

		public void InsertList(int index, Point2DList points)
		{
			// Inserting backwards at one index keeps the inserted order: [a, b] at index 1 in [x,
			// y] gives [x, a, b, y].
			for(int i = points.Count - 1; i >= 0; i--)
			{
				this.Insert(index, points[i]);
			}
		}

		public void RemoveAll()
		{
			this.Clear();
		}

		public Point2D CenterPoint( )
		{
			double x = 0.0,y = 0.0 ;

			for(int i=0;i<this.Count;++i)
			{
				x += this[i].x;
				y += this[i].y;
			}

			// An empty list divides zero by zero and yields a NaN point.
			return new Point2D(x/this.Count ,y/this.Count );

		}

		public void SortDir(Vector2D dir)
		{
			DoubleList doubleList = new DoubleList();
			foreach(Point2D pnt in this)
			{
				// Each point's key is its position vector times dir; the keys and the points are
				// then sorted together.
				doubleList.Add(pnt.ToVector * dir);
			}
			
			{
				// These are aliases, not copies, so the insertion sort below reorders this list
				// itself.
				DoubleList doubleList2 = doubleList;
				Point2DList pntList2 = this;
				{
					int i = 0;
					int j;
					double temp = 0;
					Point2D pntTemp;
					int n = doubleList2.Count;
					for(i=1;i<n;++i)
					{
						temp = doubleList2[i] ;
						pntTemp = pntList2[i] ; 
						j=i;
						// The strict comparison stops at equal keys, so points with the same key
						// keep their order.
						while(j>0 && doubleList2[j-1] > temp)
						{
							doubleList2[j]=doubleList2[j-1];
							pntList2[j]=pntList2[j-1];
							j--;
							
						}

						doubleList2[j] = temp;
						pntList2[j] = pntTemp ; 
					}
				}


			}
			
		}

		public int Optimize()//完全重复的点也剔除
		{
			Point2DList newList = new Point2DList();
			foreach (Point2D pnt in this)
			{
				// Only exact duplicates are removed; the first occurrence stays in place and the
				// new count is returned.
				if (!newList.Contains(pnt))
				{
					newList.Add(pnt);
				}
			}
			Clear();
			AddRange(newList);
			return Count;
		}

		public int Optimize(double tolerance)
		{
			for (int i = 0; i < this.Count - 1; i++)
			{
				Point2D prePnt = this[i];
				for (int j = i + 1; j < this.Count; j++)
				{
                    Point2D pnt = this[j];
                    // Later points within tolerance of an earlier kept point are removed; j steps
                    // back because RemoveAt shifts the next point into slot j.
                    if (prePnt.Equals(pnt, tolerance))
                    {
                        this.RemoveAt(j);
                        j--;
                    }
				}
			}

			return Count;
		}

		public Point2DList MergePolyLine()//梯形的轮廓，也符合这一点
		{
			Point2DList newList = Clone();
			
			int pntNum = newList.Count;
			ArrayList arrayList = new ArrayList();	//记录需要去掉的点的索引
		
			for(int i = 1; i < pntNum-1; ++i)
			{
				// A point equal to either neighbour is never removed, because one of its
				// directions would have no length.
				if(newList[i-1] == newList[i] || newList[i] == newList[i+1])
				{
					continue;
				}

				Vector2D dir1 = new Vector2D(newList[i-1],newList[i]).Normalize  ;
				Vector2D dir2 = new Vector2D(newList[i],newList[i+1]).Normalize  ;

				// A zero VectorProduct of the two unit directions marks the middle point as
				// redundant; the first and last points are never tested.
				if(Constants.EqualsZero(dir1.VectorProduct(dir2)))
				{
					arrayList.Add(i);
				}
			}

			int num = arrayList.Count ;
			// Removing from the highest recorded index down keeps the lower indices valid.
			for(int i = num;  i > 0; --i)
			{
				
				newList.RemoveAt((int)arrayList[i-1])    ;
			}
			return newList;
		}

		public Point2DList Offset(double xdist,double ydist)
		{
			Point2DList newList = new Point2DList();
			for (int i=0; i<this.Count;i++)
			{
				newList.Add(this[i].Offset(xdist,ydist));
			}
			return newList;
		}

		public Point2DList OffsetX(double xdist)
		{
			Point2DList newList = new Point2DList();

			for (int i=0; i<this.Count;i++)
			{
				newList.Add(this[i].OffsetX(xdist));
			}
			return newList;
		}

		public Point2DList OffsetY(double ydist)
		{
			Point2DList newList = new Point2DList();
			for (int i=0; i<this.Count;i++)
			{
				newList.Add(this[i].OffsetY(ydist));
			}
			return newList;
		}

		public Point2DList Move(Vector2D vector)
		{
			Point2DList newList = new Point2DList();
			for (int i=0; i<this.Count;i++)
			{
				newList.Add(this[i] + vector);
			}
			return newList;
		}

		public Point2DList ScaleTransform(Point2D basePnt, double scaleX, double scaleY)
		{
			Vector2D moveVec = basePnt.ToVector;

			Point2DList newList = this.Move(-moveVec);



			// With a non-positive scale factor the points are only moved and moved back, giving an
			// unscaled copy.
			if(scaleX > 0 && scaleY > 0)
			{
				for(int i=0;i<newList.Count;i++)
				{
					Point2D pnt = newList[i];
					// Point2D is a struct, so the scaled copy must be written back into the list.
					pnt.ScaleTransform( scaleX, scaleY);
					newList[i] = pnt;
				}
			}

			newList = newList.Move(moveVec);

			return newList;
		}

		public Point2DList ScaleTransform(double scaleX, double scaleY)
		{
			return ScaleTransform(new Point2D(0, 0),scaleX,scaleY);
		}

		public Point2DList ScaleTransform(double scale)
		{
			return ScaleTransform(scale, scale);
		}

		/// <summary>
		/// 查找List中与给定点距离最近的一点
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public Point2D GetNearestPoint(Point2D point)
		{
			if(Count == 0)
			{
				return Point2D.NullPoint();
			}
			Point2D nearestPoint = this[0];
			double minDistance = nearestPoint.GetDistance(point);
			for (int i = 1; i < Count; i++)
			{
				double distance = this[i].GetDistance(point);
				// Constants.Lessthan decides whether a point is closer; on a tie the earlier point
				// stays.
				if (Constants.Lessthan(distance, minDistance))
				{
					nearestPoint = this[i];
					minDistance = distance;
				}
			}
			return nearestPoint;
		}
		
		public double GetArea()
		{
			if (Count < 3)
				return 0;
			double area = 0;
			for (int i = 0; i < this.Count - 1; ++i)
			{
				Point2D p1 = this[i];
				Point2D p2 = this[i + 1];
				// This is the shoelace sum: the unit square (0,0),(1,0),(1,1),(0,1) adds 0, 0.5,
				// 0.5 and a closing 0, giving 1. The absolute value drops the orientation, which
				// isCCW reports instead.
				area += (p1.x * p2.y - p2.x * p1.y) / 2;
			}
			area += (Last.x * First.y - First.x * Last.y) / 2;
			return Math.Abs(area);
		}
		public override string ToString()
		{
			string s = string.Empty;
			foreach(Point2D pnt in this)
			{
				s += string.Format("{0},{1} ",pnt.x,pnt.y);
			}
			return s;
		}
		public string ToString(string format)
		{
			string Str = "";
			for(int i = 0; i < Count; i++)
			{
				Str = Str + this[i].ToString(format);
			}
			return Str;
		}
		public static Point2DList Read(System.IO.BinaryReader myBinaryReader)
		{
			Point2DList list = new Point2DList();

			// The format is an Int32 count followed by each point as Point2D.Write stores it,
			// matching Write below.
			int nCount = myBinaryReader.ReadInt32();
			for(int i=0;i<nCount;i++)
			{
				list.Add(Point2D.Read(myBinaryReader));
			}
			return list;
		}
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Count);
			for(int i=0;i<this.Count;i++)
			{
				this[i].Write(myBinaryWriter);
			}
		}
		#endregion 操作

		public int isCCW()//0:顺时针；1：逆时针；2：错误
		{
			Point2DList pList = this;
			double area = 0;
			// Sums twice the signed shoelace area with wrap-around; an empty or degenerate list
			// sums to zero and returns 2.
			for (int i=0;i<pList.Count;i++) 
				area = area + pList[i].x*pList[(i+1)%pList.Count].y - pList[i].y*pList[(i+1)%pList.Count].x;

			/* area/2, actually.. :) */
			if (area > 0) 
				return 1;	//逆时针
			else if (area < 0)
				return 0;	//顺时针
			else
				return 2;	//两点重合
		}
	}
}
