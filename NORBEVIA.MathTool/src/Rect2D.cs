/*
 * Holds an axis-aligned rectangle as four edge coordinates with y growing upward, so Top is the
 * larger y and Bottom the smaller. The constructors and SetValue end in Normalize to keep Left <=
 * Right and Bottom <= Top. The property setters, Move and the | operators do not reorder the
 * edges, so they rely on that order already holding.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Summary description for Rect2D.
	/// </summary>
	public struct Rect2D
	{
		#region member variables
		private double left;
		private double top;
		private double right; 
		private double bottom;
		#endregion
		public double Left
		{
			get{return left;}
			set{left=value;}
		}
		
		public double Top
		{
			get{return top;}
			set{top=value;}
		}

		public double Right
		{
			get{return right;}
			set{right=value;}
		}

		public double Bottom
		{
			get{return bottom;}
			set{bottom=value;}
		}

		public double Height
		{
			get{return System.Math.Abs(Top - Bottom);}
		}

		public double Width
		{
			get{return System.Math.Abs(right-left);}
		}

			#region constructors
		public Rect2D(double left, double top, double right, double bottom)
		{
            
            this.left=left;
			this.top=top;
			this.right=right;
			this.bottom=bottom;
			// Example: (5, 1, 2, 4) becomes Left 2, Top 4, Right 5, Bottom 1.
			Normalize();
		}

		public Rect2D(Point2D point1, Point2D point2) : this(point1.x,point1.y,point2.x,point2.y)
		{
            
		}

		#endregion

		public void SetValue(double left, double top, double right, double bottom)
		{
			this.left=left;
			this.top=top;
			this.right=right;
			this.bottom=bottom;
			Normalize();
		}

		public void Move(Vector2D move)
		{
			left=left+move.x;
			top=top+move.y;
			right=right+move.x;
			bottom=bottom+move.y;
		}
		public Rect2D GetMove(Vector2D move)
		{
			// Copying the struct leaves this rectangle where it is.
			Rect2D res=this;
			res.Move(move);
			return res;
		}

		public Rect2D GetOffset(double offset)
		{
			// A positive offset widens each side. The result passes through Normalize, so edges 0
			// and 2 with offset -3 become -1 and 3, a width of 4.
			return new Rect2D(left - offset, top + offset, right + offset, bottom - offset);
		}

		public Rect2D GetOffset(double offsetX, double offsetY)
		{
			return new Rect2D(left - offsetX, top + offsetY, right + offsetX, bottom - offsetY);
		}

		public Point2D GetCenter()
		{
			return new Point2D( (Left + Right) / 2.0, (Top + Bottom) / 2.0);
		}

		public void Normalize()
		{
			// Works on a copy because the properties write the fields directly: setting Left first
			// would let the Max for Right read the new value.
			Rect2D res=this;
			res.Left=System.Math.Min(Left,Right);
			res.Top=System.Math.Max(Top, Bottom);
			res.Right=System.Math.Max(Left,Right);
			res.Bottom=System.Math.Min(Top, Bottom);
			this = res;
		}

		public static Rect2D operator | (Rect2D rect, Point2D pt)
		{
			// rect is a copy, so the caller's rectangle is unchanged; the result is the smallest
			// box holding both.
			rect.Left=System.Math.Min(rect.Left, pt.x);
			rect.Top=System.Math.Max(rect.Top, pt.y);
			rect.Right=System.Math.Max(rect.Right, pt.x);
			rect.Bottom=System.Math.Min(rect.Bottom, pt.y);
			return rect;
		}

		public static Rect2D operator | (Rect2D rect1, Rect2D rect2)
		{    
           
			rect1.Left=System.Math.Min(rect1.Left, rect2.Left);
			rect1.Top=System.Math.Max(rect1.Top, rect2.Top);
			rect1.Right=System.Math.Max(rect1.Right, rect2.Right);
			rect1.Bottom=System.Math.Min(rect1.Bottom, rect2.Bottom);
			return rect1;
		}

		public Point2D[] GetRectVertex()
		{
			Point2D[] res=new Point2D[4];
			
			// Corners run top-left, top-right, bottom-right, bottom-left.
			res[0].SetValue(Left, Top);
			res[1].SetValue(Right, Top);
			res[2].SetValue(Right, Bottom);
			res[3].SetValue(Left, Bottom);
			return res;          
		}

		public Polyline2D GetPolyline()
		{
			Polyline2D res = new Polyline2D();
			// Vertices go bottom-left, bottom-right, top-right, top-left, counter-clockwise with y
			// upward, before Close.
			res.AddVertex(new Point2D(Left, Bottom));
			res.AddVertex(new Point2D(Right, Bottom));
			res.AddVertex(new Point2D(Right, Top));
			res.AddVertex(new Point2D(Left, Top));
			res.Close();
			return res;
		}
	}
}
