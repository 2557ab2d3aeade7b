/*
 * Holds drawing data for a circle: a flat point list Line read as start/end pairs, a center and
 * radius, a flag and a boundary point list. GetStartPointsInLine and GetEndPointsInLine split Line
 * by index parity, with even indices as starts and odd indices as ends. The top, bottom, left and
 * right methods each return one of those halves, picked by comparing the first start with the
 * first end. The copy constructor and Move build fresh lists through Clone and Move.
 */
namespace NORBEVIA.MathLib
{
	/// <summary>
	///	CircleDrawingSet 的摘要说明。
	/// </summary>
	public class CircleDrawingSet
	{
		public Point3DList Line;
		//省略轴线的情形
		public Point3D     Center;
		public double	   Radius;	
		
		public bool        IsLine;
		public Point3DList Boundary;			
		
		public CircleDrawingSet()
		{
			Line = new Point3DList();
			Center = new Point3D();
			Radius = 0;	
		
			IsLine = true;
			Boundary = new Point3DList();
		}

		public CircleDrawingSet(CircleDrawingSet arg)
		{
			this.Line = arg.Line.Clone() ;
			this.Center = ((Point3D )arg.Center ).Clone() ;
			this.Radius = arg.Radius ;
			this.IsLine = arg.IsLine ;

			this.Boundary = arg.Boundary.Clone() ;
		}
		public CircleDrawingSet Clone()
		{
			return new CircleDrawingSet(this);
		}

		public CircleDrawingSet Move(Vector vector)
		{
			CircleDrawingSet result = new CircleDrawingSet();
			result.Line = this.Line.Move(vector) ;
			// Radius and IsLine are carried over unchanged, since a move shifts only positions.
			result.Center = this.Center.Moved(vector,1.0);
			result.Boundary = this.Boundary.Move(vector);

			result.Radius = this.Radius ;
			result.IsLine = this.IsLine ;

			return result;
		}	
				
				
		/// <summary>
		/// 为了方边绘图的留给绘图人员使用
		/// 获取所有的最高点 从左到右避免顺序错误
		/// 所有绘制得点都为一一对应
		/// isLine是凹形或者凸形，直线只有一个点
		/// </summary>
		/// <returns></returns>
		public Point3DList GetTopPointsInLine()
		{
			// An empty Line yields an empty list instead of reading a first point that does not
			// exist.
			if(this.Line.Count == 0)
			{
				return new Point3DList();
			}
			Point3DList list = new Point3DList();
			
			Point3D sttPoint = this.GetStartPointsInLine().First ;
			Point3D endPoint = this.GetEndPointsInLine().First ;

			// Only the first pair decides. If its start is higher, every even-indexed point is
			// returned; otherwise, and also on a tie, every odd-indexed point is returned.
			if(sttPoint.y > endPoint.y)
			{
				list = this.GetStartPointsInLine();
			}
			else
			{
				list = this.GetEndPointsInLine();
			}

			return list.Clone();
		}

		public Point3DList GetBottomPointsInLine()
		{
			if(this.Line.Count == 0)
			{
				return new Point3DList();
			}

			
			Point3DList list = new Point3DList();

			Point3D sttPoint = this.GetStartPointsInLine().First ;
			Point3D endPoint = this.GetEndPointsInLine().First ;

			// Mirrors the top rule; on equal heights the end points are returned.
			if(sttPoint.y  < endPoint.y)
			{
				list = this.GetStartPointsInLine();
			}
			else
			{
				list = this.GetEndPointsInLine();
			}
			return list.Clone();
		}

		public Point3DList GetLeftPointsInLine()
		{
			if(this.Line.Count == 0)
			{
				return new Point3DList();
			}
			Point3DList list = new Point3DList();

			Point3D sttPoint = this.GetStartPointsInLine().First ;
			Point3D endPoint = this.GetEndPointsInLine().First ;

			// The same pattern along x: the start points win only when the first start is strictly
			// left of the first end.
			if(sttPoint.x  < endPoint.x)
			{
				list = this.GetStartPointsInLine();
			}
			else
			{
				list = this.GetEndPointsInLine();
			}
			return list.Clone();
		}

		public Point3DList GetRightPointsInLine()
		{
			if(this.Line.Count == 0)
			{
				return new Point3DList();
			}
			Point3DList list = new Point3DList();

			Point3D sttPoint = this.GetStartPointsInLine().First ;
			Point3D endPoint = this.GetEndPointsInLine().First ;

			// Ties again fall to the end points.
			if(sttPoint.x  > endPoint.x)
			{
				list = this.GetStartPointsInLine();
			}
			else
			{
				list = this.GetEndPointsInLine();
			}
			return list.Clone();
		}

		public Point3DList GetStartPointsInLine()
		{
			Point3DList list = new Point3DList();

			for(int i =0;i<this.Line.Count ;i++)
			{
				// With Line = [a, b, c, d] this yields [a, c] and GetEndPointsInLine yields [b,
				// d]; a trailing unpaired point appears only among the starts.
				if(i%2 == 0)
				{
					list.Add(this.Line[i]);
				}
			}

			return list.Clone() ;
		}

		public Point3DList GetEndPointsInLine()
		{
			Point3DList list = new Point3DList();
			for(int i =0;i<this.Line.Count ;i++)
			{
				if(i%2 == 1)
				{
					list.Add(this.Line[i]);
				}
			}
			return list.Clone() ;
		}
	}
}
