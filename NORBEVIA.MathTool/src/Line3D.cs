using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Line
	/// </summary> 
	public class Line3D : Geometry 
	{
		private Point3D startPoint;
		private Point3D endPoint;
		private Vector xAxis;

		/// <summary>
		/// 선의 외곽을 나타낸다
		/// </summary> 
		public override Point3DList Outline
		{
			get
			{
				Point3DList retPts = new Point3DList();
				retPts.Add(startPoint);
				retPts.Add(endPoint);

				return retPts;
			}
		}

		#region Generate
		// Default LHS
		public Line3D():this(new Point3D(0.0, 0.0, 0.0), new Point3D(1.0, 0.0, 0.0)){}
		// Default LHS
		public Line3D(Point3D pt1, Point3D pt2)
		{
			SetAxes(pt1, pt2);
		}

		// Default LHS
		public Line3D(Point3D pt, Vector vec1)
		{
			SetAxes(pt, pt + vec1);
		}

		// Copy Generation
		public Line3D(Line3D line):this(line.StartPoint, line.EndPoint)
		{
		}
		#endregion Generate

		#region public Properties

		/// <summary>
		/// 선의 방향벡터
		/// </summary>
		public Vector Direction
		{
			get
			{
				return this.xAxis;
			}
			set
			{
				this.SetAxes(this.startPoint, this.startPoint + value); 
			}
		}

		/// <summary>
		/// 선의 시작점
		/// </summary>
		public Point3D StartPoint
		{
			get
			{
				return this.startPoint;
			}
			set
			{
				this.SetAxes(value, this.endPoint);
			}
		}

		/// <summary>
		/// 선의 끝점
		/// </summary>
		public Point3D EndPoint
		{
			get
			{
				return this.endPoint;
			}
			set
			{
				this.SetAxes(this.startPoint, value); 
			}
		}

		/// <summary>
		/// 선의 길이
		/// </summary>
		public double Length
		{
			get
			{
				return StartPoint.GetDistance(EndPoint);
			}
		}

		/// <summary>
		/// 선의 유효성을 판단한다
		/// </summary>
		public bool IsValid()
		{
			if(StartPoint.IsValid())
			{
				return EndPoint.IsValid();
			}

			return false;
		}

		/// <summary>
		/// 선의 중심점
		/// </summary> 
		public Point3D CenterPoint
		{
			get
			{
				return (StartPoint + EndPoint) / 2.0;
			}
		}
		#endregion public Properties
    
		#region public Methods
		/// <summary>
		/// 선의 방향코싸인 (index 0:x, 1:y, 2:z)
		/// </summary>
		public double GetDirectionCosine(int index)
		{
			switch(index)
			{
				case 0:
					// xAxis is already a unit vector, so its components are the direction cosines.
					return this.xAxis.Normalize.x;
				case 1:
					return this.xAxis.Normalize.y;
				case 2:
					return this.xAxis.Normalize.z;
				default:
					throw new Exception("Inedx out of range error in GetDirectionCosine!");
			}
		}

		public double GetOrigine(int index)
		{
			switch(index)
			{
				case 0:
					return this.startPoint.x;
				case 1:
					return this.startPoint.y;
				case 2:
					return this.startPoint.z;
				default:
					throw new Exception("Inedx out of range error in GetOrigine!");
			}
		}

		/// <summary>
		/// 선 설정, 선좌표축 설정
		/// </summary>
		public void SetAxes(Point3D pt1, Point3D pt2)
		{
			this.startPoint = pt1;
			Vector vec = new Vector(pt1, pt2);
			// Points closer than tolerance cannot define a direction, so this throws. The
			// constructors, the three setters and Move all pass through here, so a live instance
			// always has a nonzero direction.
			if(Math.Abs(vec.AbsoluteValue) < tolerance)
				throw new Exception("Cannot define a line with zero vector or same points!");
			else
				this.xAxis = vec.Normalize;
			this.endPoint = pt2;
		}

		/// <summary>
		/// 시작점, 끝점을 이용해 선좌표축 설정
		/// </summary>
		private void SetAxes()
		{
			SetAxes(this.startPoint, this.endPoint);
		}

		/// <summary>
		/// 교차점 유무 판단
		/// </summary>
		public bool IsInterSect(Line3D line)
		{
			return IsInterSect(line.StartPoint, line.EndPoint);
		}

		/// <summary>
		/// 교차점 유무 판단
		/// </summary>
		public bool IsInterSect(Point3D pt1, Vector vec)
		{
			return IsInterSect(pt1, pt1 + vec);
		}

		/// <summary>
		/// 교차점 유무 판단
		/// </summary>
		public bool IsInterSect(Point3D pt1, Point3D pt2)
		{
			// pt1, pt2 가 선상에 있는지 판별
			Vector compareVec1 = new Vector(pt1, pt2);
			// For unit vectors, the cross product's length is the sine of the angle between them.
			// Near zero means the lines are parallel or collinear, and that case is reported as
			// not intersecting.
			double crossP = this.xAxis.VectorProduct(compareVec1.Normalize).AbsoluteValue;

			if(crossP < tolerance)
				return false;
			else
			{
				// This may swap pt1 and pt2 so that pt1 lies off this line's extension. If both
				// points lie on it, no plane can be formed.
				if(CanMakePlane(ref pt1, ref pt2))
				{
					Plane3D plane = GetPlane(pt1);

					// The test is coplanarity of the two infinite lines, not overlap of the
					// segments.
					if(plane.GetDistanceToPoint(pt2) < tolerance)
						return true;
				}
				return false;
			}

		}

		/// <summary>
		/// pt1 and pt2 are passed by ref because on success pt1 must be the point that lies off
		/// this line.
		/// </summary>
		public bool CanMakePlane(ref Point3D pt1, ref Point3D pt2)
		{
			if(CanMakePlane(pt1))
				return true;

			Point3D tmpPt;
			if(CanMakePlane(pt2))
			{
				tmpPt = pt1;
				pt1 = pt2;
				pt2 = tmpPt;
				return true;
			}

			return false;
		}

		/// <summary>
		/// 교차점 계산
		/// </summary> 
		public Point3D GetIntersectPoint(Line3D line)
		{
			return GetIntersectPoint(line.StartPoint, line.EndPoint);
		}

		/// <summary>
		/// 교차점 계산
		/// </summary> 
		public Point3D GetIntersectPoint(Point3D pt1, Vector vec)
		{
			return GetIntersectPoint(pt1, pt1 + vec);
		}

		/// <summary>
		/// 교차점 계산 
		/// </summary> 
		public Point3D GetIntersectPoint(Point3D pt1, Point3D pt2)
		{
			if(!CanMakePlane(ref pt1, ref pt2) || !IsInterSect(pt1, pt2))
				return new Point3D(1 / 0.0, 1 / 0.0, 1 / 0.0);

			Plane3D inter_plane = GetPlane(pt1);
			Point3D thisStart = inter_plane.GetCoord(this.startPoint);
			Point3D thisEnd = inter_plane.GetCoord(this.endPoint);
			Point3D comStart = inter_plane.GetCoord(pt1);
			Point3D comEnd = inter_plane.GetCoord(pt2);
                        

			// Both segments are expressed in the local 2D frame of their shared plane, intersected
			// there, and the result is mapped back to global coordinates.
			return inter_plane.GetCoordInGlobal(Line3D.GetInterSectPointIn2D(thisStart, thisEnd, comStart, comEnd));

		}

		public static Point3D GetInterSectPointIn2D(Point3D pt1, Point3D pt2, Point3D pt3, Point3D pt4)
		{
			Line3D line = new Line3D(pt1, pt2);

			if(!line.CanMakePlane(ref pt3, ref pt4) || !line.IsInterSect(pt3, pt4))
				return new Point3D(1 / 0.0, 1 / 0.0, 1 / 0.0);

			double slope1 = Line3D.CalcSlope(pt1, pt2);
			double slope2 = Line3D.CalcSlope(pt3, pt4);

			double newX, newY;

			// CalcSlope reports a vertical line as 1e16, and any slope of 1e6 or more is treated
			// as vertical. The answer's x is then taken from that line's end point.
			if(Math.Abs(slope1) >= 1e6)
			{
				newX = pt2.x;
				newY = slope2 * (newX - pt3.x) + pt3.y;
			}
			else if(Math.Abs(slope2) >= 1e6)
			{
				newX = pt4.x;
				newY = slope1 * (newX - pt1.x) + pt1.y;
			}
			else
			{
				// Solves s1(x-x1)+y1 = s2(x-x3)+y3. With pt1 (0,0), pt2 (2,2), pt3 (0,2) and pt4
				// (2,0): x = (2-0-(0-0))/(1+1) = 1 and y = -1*(1-0)+2 = 1. Parallel inputs are
				// rejected earlier, so s1-s2 is not zero here.
				newX = (pt3.y - pt1.y - (slope2 * pt3.x - slope1 * pt1.x)) / (slope1 - slope2);
				newY = slope2 * (newX - pt3.x) + pt3.y;
			}

			return new Point3D(newX, newY, 0.0);
		}

		/// <summary>
		/// 선의 길이 방향으로 점에서 수직선을 그어 만나는 점을 계산
		/// </summary>
		public Point3D GetIntersectPoint(Point3D pt)
		{
			if(this.ExtendContain(pt))
				return new Point3D(pt);
			
			Plane3D plane = this.GetPlane(pt);
			// GetCoord's local y is used as the distance from the line, so zeroing it gives the
			// foot of the perpendicular.
			return new Point3D(plane.GetCoordInGlobal(this.GetCoord(pt).ChangeYValue(0.0)));
		}


		public static double CalcSlope(Point3D pt1, Point3D pt2)
		{
			if(Math.Abs(pt2.x - pt1.x) == 0)
				return 1e16;
			else
				return (pt2.y - pt1.y) / (pt2.x - pt1.x);
		}

        
		/// <summary>
		/// 선과 점으로 만들 수 있는 면(XZ)을 반환
		/// </summary>
		public Plane3D GetPlane(Point3D pt)
		{
			if(this.ExtendContain(pt))
				return new Plane3D();
			
			return new Plane3D(this.startPoint, this.endPoint, pt);
		}
		

		/// <summary>
		/// 선을 기준으로 한 점의 국부좌표계 반환
		/// </summary>
		public Point3D GetCoord(Point3D pt) 
		{
			Point3D retPt = new Point3D();

			if(this.CanMakePlane(pt))
			{
				Plane3D plane = new Plane3D(this.startPoint, this.endPoint, pt);
				retPt = plane.GetCoord(pt);
			}
			else
				retPt = new Point3D(this.startPoint.GetDistance(pt), 0.0, 0.0);
			return retPt;
		}

		
		/// <summary>
		/// 상대좌표계 반환
		/// </summary> 
		public double GetRelativeCoord(Point3D pt) 
		{
			Point3D newPt = new Point3D();

			if(!this.CanMakePlane(pt))
				newPt = pt;
			else
			{
				Plane3D plane = new Plane3D(this.startPoint, this.endPoint, pt);
				newPt = plane.GetCoordInGlobal(plane.GetCoord(pt));
			}

			// The result is an unsigned ratio of lengths: 0 at the start and 1 at the end.
			return this.startPoint.GetDistance(newPt) / this.startPoint.GetDistance(this.endPoint);
		}

		/// <summary>
		/// 선을 이동시킨다
		/// </summary>
		public void Move(Point3D point) 
		{
			Vector move = new Vector(this.startPoint, point);
			Move(move);
		}

		/// <summary>
		/// 선을 이동시킨다
		/// </summary>
		public void Move(Vector vector)
		{
			Move(vector,1);
		}

		/// <summary>
		/// 선을 이동시킨다
		/// </summary>
		public void Move(Vector vector, double dist)
		{
			// Both ends shift by dist*vector, so length and direction stay the same.
			this.startPoint += dist * vector;
			this.endPoint += dist * vector;
			this.SetAxes();
		}

        /// <summary>
        /// X축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByXaxis(Point3D origin, double radian)
        {
            // A new default line receives the rotated points, so this line is left unchanged.
            Line3D line = new Line3D();

            line.StartPoint = this.StartPoint.RotateTransformByXaxis(origin, radian);
            line.EndPoint = this.EndPoint.RotateTransformByXaxis(origin, radian);

            return line;
        }

        /// <summary>
        /// Y축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByYaxis(Point3D origin, double radian)
        {
            Line3D line = new Line3D();

            line.StartPoint = this.StartPoint.RotateTransformByYaxis(origin, radian);
            line.EndPoint = this.EndPoint.RotateTransformByYaxis(origin, radian);

            return line;
        }

        /// <summary>
        /// Z축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByZaxis(Point3D origin, double radian)
        {
            Line3D line = new Line3D();

            line.StartPoint = this.StartPoint.RotateTransformByZaxis(origin, radian);
            line.EndPoint = this.EndPoint.RotateTransformByZaxis(origin, radian);

            return line;
        }

        /// <summary>
        /// X축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByXaxis(double radian)
        {
            return RotateTransformByXaxis(new Point3D(0, 0,0), radian);
        }

        /// <summary>
        /// Y축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByYaxis(double radian)
        {
            return RotateTransformByYaxis(new Point3D(0, 0, 0), radian);
        }

        /// <summary>
        /// Z축 기준의 회전변환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns>회전변환된 Line</returns>
        public Line3D RotateTransformByZaxis(double radian)
        {
            return RotateTransformByZaxis(new Point3D(0, 0, 0), radian);
        }

		/// <summary>
		/// 지정된 점들과의 거리를 합하여 반환한다
		/// </summary>
		public double Norm(Point3DList pts)
		{
			double dist = 0.0;

			for(int i = 0, count = pts.Count; i < count; i++)
				dist += GetDistanceToPoint(pts[i]);

			return dist;
		}

		/// <summary>
		/// 지정된 점들과의 거리를 합하여 반환한다
		/// </summary>
		public double Norm(Point3D[] pts)
		{
			double dist = 0.0;

			for(int i = 0, count = pts.Length; i < count; i++)
				dist += GetDistanceToPoint(pts[i]);

			return dist;
		}

		/// <summary>
		/// 지정된 점들과의 거리가 가장 먼 점을 반환한다
		/// </summary>
		public Point3D GetNearestPoint(Point3D[] pts)
		{
			// Only a strictly larger distance replaces the current pick, so the earliest of
			// equally distant points is kept. An empty array fails at pts[index].
			double nowDist = 0.0;
			double maxDist = 0.0;
			int index = 0;

			for(int i = 0, psCount = pts.Length; i < psCount; i++)
			{
				nowDist = GetDistanceToPoint(pts[i]);

				if(maxDist < nowDist)
				{
					maxDist = nowDist;
					index = i;
				}
			}
			return pts[index].Clone();
		}

		public double GetDistanceToPoint(Point3D point)
		{
			// Norm adds these values over all points in the list.
			return GetCoord(point).y;
		}

		public bool CanMakePlane(Point3D pt)
		{
			return !ExtendContain(pt);
		}

		/// <summary>
		/// 선분 안에 있는 점인 지 판단
		/// </summary>
		public bool Contain(Point3D pt)
		{
			if(!ExtendContain(pt))
				return false;

			Vector v1 = new Vector(pt, this.StartPoint);
			Vector v2 = new Vector(pt, this.EndPoint);

			// A point that coincides with either end counts as contained.
			if(Math.Abs(v1.AbsoluteValue) < tolerance || Math.Abs(v2.AbsoluteValue) < tolerance)
				return true; // 안에 포함.
			else
				return (v1.Normalize) != (v2.Normalize);
		}

		/// <summary>
		/// ZAxis의 영향을 받지 않는 void 포함 여부 판단
		/// </summary> 
		public bool ExtendContain(Point3D pt)
		{
			// Exact equality with an end point is checked first, so a zero-length vector is never
			// normalized below.
			if(pt == this.startPoint || pt == this.endPoint)
				return true;

			Vector v1 = new Vector(this.startPoint, pt);

			if(this.xAxis.VectorProduct(v1.Normalize).AbsoluteValue < tolerance)
				return true; // VectorProduct가 0이면 평행
			
			return false;
		}


		/// <summary>
		/// 면에 대해 점이 어느 방향에 있는지 계산
		/// </summary>
		public SideOfLine GetSide(Plane3D plane, Point3D pt)
		{
			return this.GetSide(plane.ZAxis, pt);
		}

		/// <summary>
		/// 면에 대해 점이 어느 방향에 있는지 계산
		/// </summary>
		public SideOfLine GetSide(Vector zAxis, Point3D pt)
		{
			// zAxis가 0일 경우 Invalid
			if(zAxis.AbsoluteValue < tolerance)
				return SideOfLine.InValidZAxis;

			// pt가 Line의 연장선상에 있는 경우
			if(ExtendContain(pt))
				return SideOfLine.OnTheLine;

			Vector xAxis;
			Vector yAxis;

			// xAxis가 zAxis와 평행의 경우 Invalid
			xAxis = this.xAxis.VectorProduct(zAxis.Normalize);
			// A zAxis parallel to the line cannot separate the two sides.
			if(xAxis.AbsoluteValue < tolerance)
				return SideOfLine.InValidZAxis;

			Plane3D plane = GetPlane(pt);

			// yAxis가 xAxis와 평행의 경우 Invalid
			yAxis = plane.YAxis.VectorProduct(this.xAxis);
			if(yAxis.AbsoluteValue < tolerance)
				return SideOfLine.InValidZAxis;

			// 벡터가 같은 방향인 경우 Right
			if(yAxis.Normalize == zAxis.Normalize)
				return SideOfLine.Right;

			return SideOfLine.Left;
		}

		/// <summary>
		/// zointVector 방향으로 offset 만큼 평행이동한다
		/// </summary> 
		public Line3D Offset(double offset, Vector zVector, SideOfLine side)
		{
			Point3D point = this.startPoint + zVector;
			return Offset(offset, point, side);
		}

		/// <summary>
		/// zPoint 방향으로 offset 만큼 평행이동한다
		/// </summary> 
		public Line3D Offset(double offset, Point3D zPoint, SideOfLine side)
		{
			// point이 선 상에 있는 경우 복제를 반환
			if(this.ExtendContain(zPoint))
				return this.Clone();

			// This vector runs from the foot of the perpendicular to zPoint. Crossing it with the
			// line's direction gives the offset plane's third point.
			Vector vec = new Vector(this.GetIntersectPoint(zPoint), zPoint);

			// point와 선의 거리로 만들어진 vector와 선분에 수직인 vector를 외적하여 
			// 선분을 offset만큼 밀어 줄 수 있는 새로운 zVector를 만든다
			// 만들어진 zVector로 다시 계산하여 offset 만큼 평행이동
			vec = vec.VectorProduct(this.xAxis);

			return Offset(offset, GetPlane(this.startPoint + vec), side);
		}
        
		/// <summary>
		/// plane의 xz평면으로 offset 만큼 평행이동한다
		/// </summary> 
		public Line3D Offset(double offset, Plane3D plane, SideOfLine side)
		{
			// Only lines that GetLineRelation reports as Parallel to the plane are offset. Any
			// other line comes back as an unchanged copy.
			if(plane.GetLineRelation(this.startPoint, this.endPoint) != PlaneAndLine.Parallel)
				return this.Clone();

			// 선과 zAxis로 이동시 필요한 이동 면을 생성
			Vector xAxis = plane.ZAxis.VectorProduct(this.xAxis);
			Plane3D tmpPlane = new Plane3D(this.startPoint, this.xAxis, xAxis);

			// tmpPlane에서 시작점과 끝점을 구함
			Point3D thisStart = tmpPlane.GetCoord(this.startPoint);
			Point3D thisEnd = tmpPlane.GetCoord(this.endPoint);

			// 이동 방향 설정
			Vector transPos;

			// In tmpPlane's frame, Right moves toward -y and Left toward +y. Any other side value
			// returns an unchanged copy.
			if(side == SideOfLine.Right)
				transPos = new Vector(0, -1, 0);
			else if(side == SideOfLine.Left)
				transPos = new Vector(0, 1, 0);
			else
				return this.Clone();

			// thisStart와 thisEnd를 이동방향으로 offset만큼 이동후, 다시 globalCoord로 전환
			thisStart = tmpPlane.GetCoordInGlobal(thisStart.Moved(transPos, offset));
			thisEnd = tmpPlane.GetCoordInGlobal(thisEnd.Moved(transPos, offset));

			return new Line3D(thisStart, thisEnd);
		}

		/// <summary>
		/// 복제
		/// </summary>
		public Line3D Clone()
		{
			return new Line3D(this);
		}

		/// <summary>
		/// 선을 breakPnt에서 자른다
		/// </summary>
		public Line3DList Break(Point3D breakPnt)
		{
			Line3DList retLines = new Line3DList();

			if(!this.Contain(breakPnt))
				retLines.Add(Clone());
			else
			{
				// Skipping a piece when the break point equals an end avoids building a
				// zero-length line, which SetAxes would reject.
				if(this.StartPoint != breakPnt)
					retLines.Add(new Line3D(this.StartPoint, breakPnt));
				
				if(this.EndPoint != breakPnt)
					retLines.Add(new Line3D(breakPnt, this.EndPoint));
			}
			return retLines;
		}

		public Line3DList Break(Point3D breakPnt1, Point3D breakPnt2)
		{
			bool cont1 = this.Contain(breakPnt1);
			bool cont2 = this.Contain(breakPnt2);
			Line3DList retLines = new Line3DList();
						
			if(cont1 && cont2)
			{
				Point3D minPnt, maxPnt;
				// Pieces are ordered by distance from the start. The part between the two break
				// points is dropped, so at most two lines come back. If both points are equally
				// far from the start, both variables hold breakPnt2.
				minPnt = this.StartPoint.GetDistance(breakPnt1) < this.StartPoint.GetDistance(breakPnt2) ? breakPnt1 : breakPnt2;
				maxPnt = this.StartPoint.GetDistance(breakPnt1) > this.StartPoint.GetDistance(breakPnt2) ? breakPnt1 : breakPnt2;

				if(this.StartPoint != minPnt)
					retLines.Add(new Line3D(this.StartPoint, minPnt));
				
				if(this.EndPoint != maxPnt)
					retLines.Add(new Line3D(maxPnt, this.EndPoint));
				
			}
			else if(cont1)
			{
				retLines.AddList(this.Break(breakPnt1));
			}
			else if(cont2)
			{
				retLines.AddList(this.Break(breakPnt2));
			}
			else
				retLines.Add(Clone());
			
			return retLines;
		}

		public static bool operator ==(Line3D line1, object obj2)
		{
			object obj1 = line1;

			// The operands are compared as objects, so this null check uses reference equality and
			// does not re-enter this operator.
			if(obj1 == null && obj2 == null)
				return true;

			if(obj1 == null || obj2 == null)
				return false;

			if((obj2 is Line3D))
				return (line1.Equals((Line3D)obj2));
			else
				return false;
		}

		public static bool operator !=(Line3D line1, object obj2)
		{
			return !(line1 == obj2);
		}

		public static bool operator ==(Line3D line1, Line3D line2)
		{
			// Casting to object routes the call to the object overload above.
			return line1 == (object)line2;
		}

		public static bool operator !=(Line3D line1, Line3D line2)
		{
			return line1 != (object)line2;
		} 

		/// <summary>
		/// ~line is shorthand for Length.
		/// </summary>
		public static double operator ~(Line3D line)
		{
			return line.Length;
		}

		public override bool Equals(object o)
		{
			if(o == null) return false;
			if(!(o is Line3D)) return false;

			Line3D line = (Line3D)o;

			if(this.startPoint == line.StartPoint
				&& this.xAxis.Normalize == line.Direction.Normalize
				&& this.endPoint == line.EndPoint)
			return true;

			return false;
		}

		public override int GetHashCode()
		{
			// The hash is derived from the text of the start, direction and end.
			return this.ToString().GetHashCode();
		}

		public override string ToString()
		{
			return "StartPoint : " + this.startPoint.ToString() + ", Direction Vector : " + this.xAxis.ToString() + ", EndPoint : " + this.endPoint.ToString();
		}
		#endregion public Methods
	}
}
