/*
 * Represents a circular arc by center, radius, start angle and signed sweep, and derives its end
 * points, bulge, length and bounding rectangle from those four values. The constructors build it
 * from explicit angles, from two end points plus a bulge, from three points, or from a center and
 * two end points. Normalize turns a negative sweep into the same arc traced with a positive sweep.
 * Mirror and GetBoundRect call Normalize, so they can change the stored start angle and sweep.
 * IsInBoundDir and IsInBoundPos test a direction or a point against the arc's angular range and
 * its radius.
 */
using System;

namespace NORBEVIA.MathLib
{
	public struct Arc2D
	{
		private Point2D center;
		
		private double radius;
		/// <summary>
		/// Angles are in radians; sweepAng is signed, and a positive sweep ends at a larger angle
		/// than it starts, since EndAng is startAng plus sweepAng.
		/// </summary>
		private double startAng;
		private double sweepAng;

		public Point2D Center
		{
			get
			{
				return center;
			}
			set
			{
				center = value;
			}
		}
		public double Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}
		public double StartAng
		{
			get
			{
				return startAng;
			}
			set
			{
				startAng = value;
			}
		}
		public double EndAng
		{
			get
			{
				return startAng+sweepAng;
			}
		}
		public double SweepAng
		{
			get
			{
				return sweepAng;
			}
			set
			{
				sweepAng = value;
			}
		}
		public bool IsCircle
		{
			get
			{
				// The tolerance lets a sweep just under a full turn, within M.EPSILON1, count as a
				// circle; a negative sweep is judged by its magnitude.
				return (Math.Abs(sweepAng) + M.EPSILON1) >  2.0 * Math.PI;
			}
		}
		public Point2D SttPoint
		{
			get
			{
				return Center + Vector2D.GetVector(StartAng) * Radius;
			}
		}
		public Point2D EndPoint
		{
			get
			{
				return Center + Vector2D.GetVector(EndAng) * Radius;
			}
		}
		public double Bulge
		{
			get
			{
				// The midpoint lies at half the sweep from the start, so it falls on the arc's own
				// side of the chord whatever the sweep's sign.
				Point2D midPos = Center + Vector2D.GetVector(StartAng + SweepAng/2.0) *Radius;
				double bulge = -(EndPoint - SttPoint).Normalize^(midPos - SttPoint);
				return bulge;
			}
		}
		public double Length
		{
			get
			{
				// The absolute value keeps negative sweeps positive in length: radius 2 and sweep
				// −π/2 give π.
				return Math.Abs(sweepAng * radius  );
			}
		}

		public Arc2D(Point2D cen,double r,double sttAng,double swpAng) 
		{
			center = cen;
			radius = r;
			startAng = sttAng;
			sweepAng = swpAng;
		}

		public Arc2D(Point2D sttPoint,Point2D endPoint,double bulge)
		{
			center = Geo2D.GetCenter(sttPoint,endPoint,bulge);
			Vector2D dirStt = sttPoint - center;
			Vector2D dirEnd = endPoint - center;
			radius = ~dirStt;//模
			startAng = dirStt.GetRad2PI;
			// The bulge sign chooses which way the included angle is measured and also signs the
			// sweep, so a negative bulge gives a negative sweep and a zero bulge gives a zero
			// sweep.
			sweepAng = dirStt.Normalize.GetIncludeAng(dirEnd.Normalize,bulge>0).GetRad2PI * Math.Sign(bulge);
		}

		public Arc2D(Point2D sttPoint,Point2D midPoint,Point2D endPoint)
		{
			Geo2D.GetCenterCircle(sttPoint, midPoint, endPoint, out center);
			
			Vector2D dirStt = sttPoint - center;
			Vector2D dirEnd = endPoint - center;

			radius = ~dirStt;//模

			startAng = dirStt.GetRad2PI;

			// The sign of the ^ product of the chord and the start-to-middle vector shows which
			// side of the chord midPoint is on; a negative product gives a positive sweep,
			// otherwise the angle is measured the other way and the sweep is negative.
			bool isCCW = (endPoint-sttPoint ^ midPoint - sttPoint) < 0.0 ? true : false;
			sweepAng = dirStt.Normalize.GetIncludeAng(dirEnd.Normalize,isCCW).GetRad2PI 
					   * (isCCW?+1:-1);
		}

		public Arc2D(double centerX, double centerY, Point2D startPt, Point2D endPt)
		{
			center = new Point2D(centerX, centerY);

			// The radius comes from startPt alone; endPt only sets the end angle.
			radius = center.GetDistance(startPt);

			startAng = (startPt - center).GetRad2PI;
			// The sweep is the plain difference of the two direction angles, so it is negative
			// when the end angle is smaller: start 5.0 and end 1.0 give −4.0.
			sweepAng =  (endPt - center).GetRad2PI - startAng;
		}

		public void ModifyArc(Point2D startPt, Point2D endPt)
		{
			// Center and radius stay as they are; only the angles follow the new points, using the
			// same sign rule as the constructor above.
			startAng = (startPt - center).GetRad2PI;
			sweepAng =  (endPt - center).GetRad2PI - startAng;
		}
		public void Normalize()//规整 起始角度
		{
			// A negative sweep is replaced by the same arc traced from its other end: start 1.0
			// and sweep −0.5 become start InAngle(0.5) and sweep 0.5. A zero or positive sweep is
			// left alone.
			if(this.SweepAng<0)
			{
				this.StartAng = M.InAngle((StartAng + SweepAng),true);
				this.SweepAng = -SweepAng ;
			}
		}
		public void Mirror(Line2D mrLine)
		{
			this.Center = this.Center.GetMirror(mrLine);
			// Reflection reverses the turning direction, so the sweep is negated; Normalize then
			// moves the start to the other end so the sweep is non-negative again.
			this.StartAng = Vector2D.GetVector(this.StartAng).GetMirror(mrLine).GetRad2PI;
			this.SweepAng = -this.SweepAng;//方向相反

			this.Normalize();
		}

		public Arc3D ToArc3D(Plane3D plane)
		{
			Point3D Center = plane.GetCoordInGlobal(this.Center.ToPoint3D);
			Point3D SttPt  = plane.GetCoordInGlobal(this.SttPoint.ToPoint3D);
			Point3D EndPt  = plane.GetCoordInGlobal(this.EndPoint.ToPoint3D);
			Arc3D arc = new Arc3D(Center,SttPt,EndPt);
			return arc;
		}

		public Rect2D GetBoundRect
		{
			get
			{
				this.Normalize() ;
				// After Normalize the sweep is not negative, so the end angle is at or above the
				// start and the loop can step upward.
				double absEndAng = this.StartAng + this.SweepAng;
				//sweepang>0
				Rect2D rect = new Rect2D(this.SttPoint,this.EndPoint);
				// Runs from the quarter-turn at or below the start angle up to the end angle; every
				// quarter-turn axis point inside the sweep widens the rectangle.
				for(double ang=Math.Floor(StartAng/(Math.PI/2))*(Math.PI/2); ang<=absEndAng;ang+=Math.PI/2)
				{
					// For start 0.3 and sweep 2.0 the loop tries 0 and π/2, then stops at π. Only
					// π/2 lies in [0.3, 2.3], so only that quarter-turn point widens the rectangle
					// spanned by the end points.
					if(StartAng<=ang && ang<=absEndAng)
					{
						Point2D cpnt = this.Center + Vector2D.GetVector(ang) *this.Radius;
						rect |= cpnt;//扩大
					}
				}
				return rect;
			}
		}


		/// <summary>
		/// 弧形包容给定 dir 方向 ，是圆弧完整的
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		public bool IsInBoundDir(Vector2D dir)
		{
			double inAng;
			Vector2D vstt = Vector2D.GetVector(startAng);
			// The included angle from the start direction to dir is measured in the sweep's own
			// turning direction, so a direction inside the sweep gives a value between 0 and
			// |sweep|.
			inAng =vstt.GetIncludeAng(dir, sweepAng>0).GetRad2PI;
			// An included angle within M.EPSILON1 of a full turn returns true without looking at
			// the sweep.
			if( inAng+ M.EPSILON1> 2.0 * Math.PI)
			{
				return true; //对完整圆乃至大于圆情形
			}
			return Math.Abs(sweepAng) + M.EPSILON1>inAng;
		}


		/// <summary>
		/// 判断pos 与圆弧的关系
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="isChord">圆弧与弦是否形成完整封闭区域</param>
		/// <returns></returns>
		public int IsInBoundPos(Point2D pos,bool isChord)//Pos 与Arc位置关系
		{
			// Returns 1 inside, 0 on the arc and −1 outside; r is the point's distance from the
			// center, taken with ~ and compared with radius below.
			double r = ~(pos-center);
			if(isChord)	//弦
			{
				Line2D line = new Line2D(this.SttPoint ,this.EndPoint);
				// Multiplying by the sweep's sign lets one test reject points past the chord
				// whichever way the arc turns.
				double dis = line.GetDisSign(pos) * Math.Sign(sweepAng);
				if( dis > M.EPSILON2)
				{
					return -1;//弦外
				}
			}
			else
			{
				// In the open case the end points count as on the arc and the center counts as
				// inside, before the angular test, since the center has no direction.
				if(pos.Equals(this.SttPoint,M.EPSILON2) || pos.Equals(this.EndPoint ,M.EPSILON2))
				{
					return 0;//弧上
				}
				if(r < M.EPSILON2)
				{
					return 1;//弧心
				}
				if(!IsInBoundDir((pos-center).Normalize))
				{
					return -1;//弧外
				}
			}
			// Both cases end with the radius test: within M.EPSILON2 of the radius is on the arc,
			// nearer the center is inside, farther out is outside.
			if(Math.Abs(r-radius)<M.EPSILON2)
			{
				return 0;//弧上
			}
			return Math.Sign(radius-r);//内侧为1 外侧为-1
		}

	}
}
