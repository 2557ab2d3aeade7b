/*
 * Stores a planar polyline as ordered vertices, each holding a 3D point, a bulge that shapes the
 * segment arriving from the previous vertex, and an integer attribute. Arc geometry is computed in
 * Plane's 2D coordinates and mapped back to global coordinates. Once closed, indexing wraps, so
 * vertex 0's bulge describes the closing segment from the last vertex. The segment walks (Outline,
 * GetLength, the extractions) therefore run i from 1 to VertexCount, reaching that closing segment
 * only when closed. Vertices are boxed structs, so every setter unboxes, edits and writes back.
 */
using System;
using System.Collections;

namespace NORBEVIA.MathLib
{
	public class Polyline3D : Geometry
	{
		private ArrayList vertexList;
		private bool close;

		public Int32 VertexCount { get { return vertexList.Count; } }

		public Int32 LastIndex { get { return VertexCount - 1; } }

		public bool IsClosed { get { return close; }  }

		/// <summary>
		/// A value type stored boxed in vertexList; changing a field means unboxing a copy and
		/// assigning it back.
		/// </summary>
		private struct Vertex3D
		{
			public Point3D point;
			public double bulge;
			public Int32 attrib;
			public Vertex3D(Point3D point, double bulge, Int32 attrib)
			{
				this.point = point;
				this.bulge = bulge;
				this.attrib = attrib;
			}
		}

		public void AddVertex(Point3D point)
		{
			AddVertex(point,0.0,0);
		}

		/// <summary>
		/// Starts at vertex 0, then for each segment i (vertex i-1 to i) adds the end point of a
		/// straight segment or an arc's GetOutline(1.0) points. When closed, i == VertexCount wraps
		/// to 0 and adds the closing segment. An empty polyline throws at GetPoint(0).
		/// </summary>
		public override Point3DList Outline
		{
			get 
			{
				Point3DList point3DList = new Point3DList();
				point3DList.Add(GetPoint(0).Clone());
				for( int i = 1; i <= VertexCount; ++i )
				{
					if( !this.close && i == VertexCount )
						break;
					
					if( IsLine(i) )
						point3DList.Add(GetPoint(i).Clone());
					else
						point3DList.AddList(GetArc(i).GetOutline(1.0));
				}
				return point3DList;
			}
		}

		/// <summary>
		/// Same walk as Outline, but arc segments add nothing, so their end points are missing too.
		/// </summary>
		public Point3DList OnlyLines
		{
			get
			{
				Point3DList point3DList = new Point3DList();
				point3DList.Add(GetPoint(0).Clone());

				for( int i = 1; i <= VertexCount; ++i )
				{
					if( !this.close && i == VertexCount )
						break;
					
					if( IsLine(i) )
						point3DList.Add(GetPoint(i).Clone());
				}
				return point3DList;
			}
		}

		public Point3DList ToPoint3DList
		{
			get
			{
				Point3DList point3DList = new Point3DList();
				// When closed, the extra pass at i == VertexCount repeats vertex 0 with its bulge
				// at the end; for example, 3 closed vertices give 4 points.
				for( int i = 0; i <= VertexCount; ++i )
				{
					if( !this.close && i == VertexCount )
						break;
					
					point3DList.Add(GetPoint(i).Clone());
					point3DList.SetBulge(i, GetBulge(i));
				}
				return point3DList;
			}
		}

		public Polyline2D ToPolyline2D
		{
			get
			{
				Polyline2D pl = new Polyline2D();
				for( int i=0 ; i<VertexCount ; i++ )
				{
					// Each point is projected onto Plane before conversion to 2D; bulges are
					// copied unchanged.
					pl.AddVertex(Plane.GetProjectedPoint(GetPoint(i)).ToPoint2D,GetBulge(i));
				}

				if( this.close )
				{
					pl.Close();
				}
				return pl;
			}
		}

		/// <summary>
		/// Plane is cloned; null gives a default Plane3D.
		/// </summary>
		public Polyline3D(Plane3D plane)
		{
			if( plane != null ) Plane = plane.Clone();
			else Plane = new Plane3D();

			vertexList = new ArrayList();
			close = false;
		}

		public Polyline3D(Plane3D plane, ArrayList vertexList, bool close)
		{
			if(plane != null) Plane = plane.Clone();
			else Plane = new Plane3D();

			this.vertexList = new ArrayList();
			for(int i=0;vertexList != null && i<vertexList.Count;++i)
				this.vertexList.Add(vertexList[i]);

			this.close = close;
		}

		public Polyline3D Clone()
		{
			// The constructor clones Plane and copies the vertex entries; setters replace entries
			// rather than editing them, so setter edits on one copy don't show in the other.
			return new Polyline3D(Plane, vertexList, close);
		}

		/// <summary>
		/// The first vertex always gets bulge 0; later ones get the bulge Geo2D.GetBulge derives
		/// from the previous point to this one, in Plane's 2D coordinates.
		/// </summary>
		public void AddVertex(Point3D point, double radius, bool inside)
		{
			if( VertexCount == 0 )
			{
				AddVertex(point, 0.0, 0);
				return;
			}
			double bulge = Geo2D.GetBulge(GetPoint(LastIndex).GetPoint2D(Plane), point.GetPoint2D(Plane), radius, inside);
			AddVertex(point, bulge, 0);
		}

		public void AddVertex(Point3D point, double bulge)
		{
			if( VertexCount == 0 )
			{
				AddVertex(point, 0.0, 0);
				return;
			}
			AddVertex(point, bulge, 0);
		}

		/// <summary>
		/// Stores the bulge as given, even for the first vertex.
		/// </summary>
		public void AddVertex(Point3D point, double bulge, Int32 attrib)
		{
			vertexList.Add(new Vertex3D(point, bulge, attrib));
		}

		public void InsertVertex(Int32 index, Point3D point)
		{
			// index == VertexCount appends. The new vertex has bulge 0, so the segment into it is
			// straight, while the following vertex's bulge now applies from the inserted point.
			if( index > VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");

			vertexList.Insert(index, new Vertex3D(point, 0, 0));
		}

		public void RemoveVertex(Int32 index)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");

			vertexList.RemoveAt(index);
		}

		public void RemoveAll()
		{
			vertexList.Clear();
		}

		public void Close()
		{
			Close(0.0);
		}

		public void Close(double radius, bool inside)
		{
			if( VertexCount < 2 )
				throw new Exception("Error : Vertex수가 너무 적습니다.");

			Point3D pt = GetPoint(LastIndex);

			double d;
			// Bulge for the closing segment from the last vertex back to vertex 0.
			d = Geo2D.GetBulge(pt.GetPoint2D(Plane), GetPoint(0).GetPoint2D(Plane), radius, inside);

			Close(d);
		}

		/// <summary>
		/// The closing bulge is stored on vertex 0, because GetLoopIndex maps index -1 to the last
		/// vertex; needs at least 2 vertices.
		/// </summary>
		public void Close(double bulge)
		{
			if( VertexCount < 2 )
				throw new Exception("Error : Vertex수가 너무 적습니다.");

			SetBulge(0, bulge);
			close = true;
		}

		public void SetPoint(Int32 index, Point3D point)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");

			// Editing only the unboxed copy would leave the stored vertex unchanged, hence the
			// write-back.
			Vertex3D vertex = (Vertex3D)vertexList[index];
			vertex.point = point;
			vertexList[index] = vertex;
		}

		public void SetRadius(Int32 index, double radius, bool inside)
		{
			double bulge;
			// For index 0 this is the last vertex when closed and an exception when open.
			Point3D prevPoint = GetPoint(index - 1);
			bulge = Geo2D.GetBulge(prevPoint.GetPoint2D(Plane), GetPoint(index).GetPoint2D(Plane), radius, inside);
			SetBulge(index, bulge);
		}

		public void SetBulge(Int32 index, double bulge)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");

			Vertex3D vertex = (Vertex3D)vertexList[index];
			vertex.bulge = bulge;
			vertexList[index] = vertex;
		}
		public void SetAttrib(Int32 index, Int32 attrib)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			

			Vertex3D vertex = (Vertex3D)vertexList[index];
			vertex.attrib = attrib;
			vertexList[index] = vertex;
		}

		/// <summary>
		/// With 4 closed vertices, -1 maps to 3 and 4 maps to 0, but -5 becomes -1 and throws. Open
		/// polylines accept only 0..VertexCount-1.
		/// </summary>
		private int GetLoopIndex(int index)
		{
			Int32 vcnt = VertexCount;
			if ( close && vcnt > 0 )
			{
				index = (index + vcnt) % vcnt;
			}
			if( index < 0 || index >= vcnt )
				throw new Exception("Error : Index가 범위를 초과했습니다.");

			return index;
		}
		
		public Point3D GetPoint(Int32 index)
		{
			index = GetLoopIndex(index);
			return ((Vertex3D)vertexList[index]).point;
		}

		public double GetBulge(Int32 index)
		{
			index = GetLoopIndex(index);
			return ((Vertex3D)vertexList[index]).bulge;
		}

		public double GetRadius(Int32 index)
		{
			Arc3D arc = GetArc(index);
			return arc.Radius;
		}

		public Int32 GetAttrib(Int32 index)
		{
			index = GetLoopIndex(index);
			return ((Vertex3D)vertexList[index]).attrib;
		}

		/// <summary>
		/// A segment is straight when Constants.Equals reports its bulge equal to 0.0.
		/// </summary>
		public bool IsLine(Int32 index)
		{
			return Constants.Equals(GetBulge(index), 0.0);
		}

		public bool IsArc(Int32 index)
		{
			return !IsLine(index);
		}

		public Arc3D GetArc(Int32 index)
		{
			// Builds the arc from the previous vertex in Plane's 2D coordinates. When Arc2D's
			// Radius is not positive, start and end are swapped before the center and points are
			// mapped to global coordinates.
			if( IsArc(index) )
			{
				Point3D pt1, pt2;
				Point3D prevPoint = GetPoint(index - 1);
				Arc2D arc = new Arc2D(prevPoint.GetPoint2D(Plane), GetPoint(index).GetPoint2D(Plane), GetBulge(index));
				pt1 = arc.Radius>0?arc.SttPoint.ToPoint3D:arc.EndPoint.ToPoint3D;
				pt2 = arc.Radius>0?arc.EndPoint.ToPoint3D:arc.SttPoint.ToPoint3D;
				return new Arc3D(Plane.GetCoordInGlobal(arc.Center.ToPoint3D), Plane.GetCoordInGlobal(pt1), Plane.GetCoordInGlobal(pt2));
			}
			else
				throw new Exception("Error : 직선구간입니다.");
		}

		public void AddPLine(Polyline3D pline, bool isDelFirstPos)
		{
			// Only two open polylines are joined; otherwise nothing changes.
			if( IsClosed || pline.IsClosed )
				return;

			for( int i=0 ; i<pline.VertexCount ; i++ )
			{
				
				// The incoming first vertex is skipped when asked or when Equals matches it to the
				// current last point; if kept, its stored bulge shapes the joining segment.
				if( i == 0 && VertexCount > 0 )
				{
					if( isDelFirstPos )
						continue;

					if( GetPoint(LastIndex).Equals(pline.GetPoint(0)) )
						continue;
				}
				vertexList.Add( pline.vertexList[i] );
			}
		}

		public double GetLength()
		{
			double length = 0;
			// Straight segments add ~ of the point difference; arcs add the absolute value of
			// Radius times M.RAD(BetweenAngle).
			for(int i = 1; i <= VertexCount; ++i)
			{
				if( !this.close && i == VertexCount )
					break;
					
				if( IsLine(i) )
					length += (~(GetPoint(i)-GetPoint(i-1)));
				else
				{
					Arc3D arc = GetArc(i);
					length += Math.Abs(arc.Radius * M.RAD(arc.BetweenAngle));
				}
			}
			return length;
		}

		public Line3DList ExtractToLine3DList()
		{
			Line3DList list = new Line3DList();
			for(int i = 1; i <= VertexCount; ++i)
			{
				if( !this.close && i == VertexCount )
					break;
					
				if( IsLine(i) )
					list.Add( new Line3D(GetPoint(i-1), GetPoint(i)) );
				else
					list.AddList( GetArc(i).GetOutline(1.0).ExtractToLine3DList() );
			}
			return list;
		}
		
		public Line3DList ExtractToLine3DListExceptArc()
		{
			Line3DList list = new Line3DList();
			for(int i = 1; i <= VertexCount; ++i)
			{
				if( !this.close && i == VertexCount )
					break;
					
				// Arc segments are skipped, leaving gaps between the lines.
				if( IsLine(i) )
					list.Add( new Line3D(GetPoint(i-1), GetPoint(i)) );
			}
			return list;
		}

		public void Move(Vector move)
		{
			for(int i = 0; i < VertexCount; ++i)
				SetPoint(i, GetPoint(i) + move );
		}


		public void Scale(double scale)
		{
			for(int i = 0; i < VertexCount; ++i)
			{
				SetPoint(i, GetPoint(i) * scale );
				SetBulge(i, GetBulge(i) * scale );
			}
		}


		public Polyline3D GetOffsetPLine(double width)
		{
			// Offsets the projected 2D polyline, then places the result back on Plane.
			Polyline2D pline2D = ToPolyline2D.GetOffsetPLine(width);
			return pline2D.GetPolyline3D(Plane);
		}
	}
}
