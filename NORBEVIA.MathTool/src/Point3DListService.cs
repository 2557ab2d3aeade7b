/*
 * Sorts Point3D items held in an ArrayList by their x, y or z coordinate with a bubble sort,
 * ascending or descending. The Point3DList overload hands its PointList to the same method, so the
 * order changes in whatever list that property returns. Direction strings other than "X", "Y" and
 * "Z" leave the order unchanged.
 */
using System;
using System.Collections;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Point3DListService 的摘要说明。
	/// </summary>
	public class Point3DListService
	{
		public Point3DListService()
		{
		}

		#region delegate
		public delegate void SortArrayListDelegate(System.Collections.ArrayList PointList,string direction,bool option);
		public delegate void SortPointListDelegate(Point3DList PointList,string direction,bool option);
		#endregion

		#region public void Sort(System.Collections.ArrayList PointList, string Direction, bool Incdirection)
		public void Sort(System.Collections.ArrayList PointList, string Direction, bool Incdirection)
		{
			bool isIncDirection = true;
			int PointCount = PointList.Count;
			Point3D Pnt1 = new Point3D();
			Point3D Pnt2 = new Point3D();
			for (int i=0;i<PointCount;i++)
			{
				// Each pass bubbles the extreme remaining point down to index i; only strict
				// comparisons swap, so points with equal coordinates keep their order.
				for (int j=PointCount-1;j>=i+1;j--)
				{
					Pnt1 = (Point3D) PointList[j];
					Pnt2 = (Point3D) PointList[j-1];
					switch (Direction)
					{
						case "X":
							// false gives descending order, swapping when the later point is
							// larger; true gives ascending order.
							if (Incdirection==false)
							{
								if (Pnt1.x>Pnt2.x)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							else if (Incdirection == isIncDirection)
							{
								if (Pnt1.x<Pnt2.x)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							// This continue moves on to the next j of the inner loop, not out of
							// the sort.
							continue;
						
						case "Y":
							if (Incdirection==false)
							{
								if (Pnt1.y>Pnt2.y)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							else if (Incdirection == isIncDirection)
							{
								if (Pnt1.y<Pnt2.y)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							continue;

						case "Z":
							if (Incdirection==false)
							{
								if (Pnt1.z>Pnt2.z)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							else if (Incdirection == isIncDirection)
							{
								if (Pnt1.z<Pnt2.z)
								{
									PointList[j-1] = Pnt1;
									PointList[j] = Pnt2;
								}
							}
							continue;
					}
				}
			}
		}
		#endregion
		#region public void Sort(Point3DList PointList, string Direction, bool Incdirection)
		public void Sort(Point3DList PointList, string Direction, bool Incdirection)
		{
			ArrayList PList = new ArrayList();
			// PList refers to the list that PointList.PointList returns, so sorting it reorders
			// that list.
			PList = PointList.PointList;
			this.Sort(PList,Direction,Incdirection);
		}
		#endregion


	}
}
