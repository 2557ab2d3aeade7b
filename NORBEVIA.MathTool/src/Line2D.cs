/*
 * Stores a 2D line as a direction and a signed value dis, and measures points against it with the
 * ^ product of a point's position vector and that direction. GetDisSign is zero for a point on the
 * line and signed for a point off it; the offset and move methods change only dis.
 */
using System;


namespace NORBEVIA.MathLib
{
	public struct Line2D  //直线 恒正表示左侧
	{
		/// <summary>  
		/// 单位向量
		/// </summary>
		private Vector2D dir;

		/// <summary>
		/// 距离，内侧 为正
		/// </summary>
		private double dis;
		#region 构造
		public Line2D(Vector2D dir, double dis)
		{
			this.dir = dir;
			this.dis = dis;
		}

		public Line2D(Point2D pos,Vector2D dir)
		{
			this.dir = dir;
			this.dis = pos.ToVector^dir;
		}
		
		public Line2D(Point2D pos1,Point2D pos2)
		{
			if(!pos1.Equals(pos2))
			{
				this.dir = (pos2 - pos1).Normalize;
			}
			else
			{//相同点
				// Two equal points give no direction, so the x axis is used and the line runs
				// through pos1 along it.
				this.dir = new Vector2D(1,0);
			}	
			
			this.dis = pos1.ToVector ^ this.dir ;
				
		}
		#endregion 构造

		#region 属性
		public Vector2D GetDir
		{
			get
			{
				return this.dir;
			}
		}

		public Point2D GetOnePos
		{
			get
			{
				return (this.dir.RotateR90*this.dis).ToPoint2D;//顺时针旋转90度
			}
		}
		#endregion 属性

		#region 操作

		public void ReverseDir()//反向
		{
			this.dir = -this.dir ;
			this.dis = -this.dis ;
		}

		public double GetDistance(Point2D pos)
		{
			return Math.Abs(GetDisSign(pos));//必须为正值
		}

		public double GetDisSign(Point2D pos)
		{
			return this.dis - (pos.ToVector^this.dir) ; //内侧为正值
		}
		
		
		public Point2D GetNormalPos(Point2D pos)//根据直线参数，对pos进行规整
		{
			// Shifts pos along the right-hand normal of dir by its signed distance.
			return pos + this.dir.RotateR90 * GetDisSign(pos);
		}

		public Line2D GetOffset(double offset)//内侧为正
		{
			return new Line2D(this.dir,this.dis - offset);
		}
		public void SetOffset(double offset)//内侧为正
		{
			this.dis -= offset;
		}

		public Line2D GetMove(Vector2D move)
		{
			// A move changes only dis, by the ^ product of the direction and the move vector, so
			// the direction is kept.
			return new Line2D(dir,dis - (dir^move));
		}

		#endregion 操作

	}
}
