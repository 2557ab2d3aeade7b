/*
 * Holds an ordered list of Point3D objects that can be written with XmlSerializer or to a binary
 * stream, and builds geometry on top of it: segment extraction, conversion to 2D and 3D polylines,
 * plane fitting, polyline offsetting, plane cuts, sorting, filtering and transforms. Most queries
 * work on clones, while ChangeXValue, OffsetMe, FlipTransForm, ScaleTransform and ReversePointList
 * change this list and return it. Every add goes through one Add overload, and its flags decide
 * whether an equal point is kept, skipped or moved to the end. Plane-based work relies on
 * GetPlane, which builds a plane from the first two distinct consecutive points and the first
 * point that Line3D.CanMakePlane accepts. It also relies on CanMakeAPlane, which requires every
 * point to lie in that plane.
 */
using System;
using System.Xml.Serialization;
using System.Collections;


using System.IO;

namespace NORBEVIA.MathLib
{
	public class Point3DList{

	/// <summary>
	/// Shared tolerance of 0.000001, used for the parallelism, offset-distance, extreme-value and
	/// coordinate-filter comparisons throughout the class.
	/// </summary>
	private const double tolerance = 0.000001;
		/// <summary>
		/// Backing store of points in order; many members cast its items to Point3D, so any other
		/// item placed in it through PointList makes those casts throw InvalidCastException.
		/// </summary>
		private ArrayList pointList;
		/// <summary>
		/// XmlArrayItem makes XmlSerializer write each element as a Point3D element, and the Type
		/// lets it read them back into the untyped ArrayList.
		/// </summary>
		[XmlArrayItem("Point3D", Type=typeof(Point3D))]
		public ArrayList PointList
		{
			get{ return pointList; }
			set{ pointList = value; }
		}
		public int Count
		{
			// Returns -1 rather than 0 when the backing list has been set to null through
			// PointList, so the Count <= 0 checks below treat that case like an empty list.
			get{ if( pointList == null ) return -1;
				return pointList.Count;}
		}

		public Point3D First
		{
			// The getter returns a copy, so changing the returned point leaves the list unchanged;
			// on an empty list it returns a default Point3D, and the setter does nothing.
			get{ if( Count <= 0 ) return new Point3D();
				return ((Point3D)pointList[0]).Clone() ; }
			set{ if( Count <= 0 ) return;
				pointList[0] = value; }
		}

		public Point3D Last
		{
			get{ if( Count <= 0 ) return new Point3D();
				return ((Point3D)pointList[Count-1]).Clone() ; }
			set{ if( Count <= 0 ) return;
				pointList[Count-1] = value; }
		}

		public Point3D Next
		{
			// Second point; with fewer than two points the getter yields a default Point3D and the
			// setter is ignored.
			get{ if( Count <= 1 ) return new Point3D();
				return ((Point3D)pointList[1]).Clone() ; }
			set{ if( Count <= 1 ) return;
				pointList[1] = value; }
		}

		public Point3D BeforeLast
		{
			// Second-to-last point, for example index 3 in a five-point list, with the same
			// two-point minimum as Next.
			get{ if( Count <= 1 ) return new Point3D();
				return ((Point3D)pointList[Count-2]).Clone() ; }
			set{ if( Count <= 1 ) return;
				pointList[Count-2] = value; }
		}

		public int LastIndex
		{
			// Gives -1 for an empty list.
			get{ return Count-1; }
		}

		public Point3D Xmin
		{
			get {
				// Sort hands this list's own ArrayList to the sort service, so the extreme is
				// taken from a clone to keep this list's order; the first point in ascending X
				// order is the minimum.
				return this.Clone().Sort(XYDirection.XDirection).First;
			}
		}

		public Point3D Xmax
		{
			get {
				// Sorting in descending X order puts the maximum first; the Y and Z extremes below
				// follow the same pattern.
				return this.Clone().Sort(XYDirection.XReverseDirection).First;
			}
		}

		public Point3D Ymin
		{
			get {
				return this.Clone().Sort(XYDirection.YDirection).First;
			}
		}

		public Point3D Ymax
		{
			get {
				return this.Clone().Sort(XYDirection.YReverseDirection).First;
			}
		}

		public Point3D Zmin
		{
			get {
				return this.Clone().Sort(XYDirection.ZDirection).First;
			}
		}

		public Point3D Zmax
		{
			get {
				return this.Clone().Sort(XYDirection.ZReverseDirection).First;
			}
		}

		public string xyzList
		{
			get {
				// Appends each point's xyz text followed by a space, so the result ends in a
				// trailing space and is empty for an empty list.
				string strList = "";
				for (int i=0; i<Count; i++)
					strList = strList + this[i].xyz + " ";
				return strList;
			}
		}

		public Point2DList ToPoint2DList
		{
			get{
				Point2DList pnt2DList = new Point2DList();
				for( int i = 0; i < Count; i++ )
					pnt2DList.Add( this[i].ToPoint2D );
				return pnt2DList ;
			}
		}

		public Polyline3D ToPolyline3D
		{
			get{
				// Fewer than two points cannot form a polyline, so null is returned.
				if( Count < 2 )
					return null;
				Polyline3D polyline = null;
				try
				{
					Plane3D plane;
					// When all points lie in the plane from GetPlane, that plane is used.
					// Otherwise a plane is built through the first point, the third point and the
					// first point shifted one unit in Y; with only two points, this[2] reads a
					// default Point3D from the indexer.
					if( CanMakeAPlane() )
						plane = GetPlane();
					else
						plane = new Plane3D(	this[0], this[2], this[0].OffsetY(1)	);
					// The chosen plane goes through Plane3D.GetGeneralPosPlane before the polyline
					// is built on it, and any exception along the way yields null instead of
					// propagating.
					Plane3D gplane = Plane3D.GetGeneralPosPlane( plane );
					polyline = GetPolyline3D( gplane );
				}
				catch{ polyline = null;}
				return polyline ;
			}
		}

		public Polyline2D ToPolyline2D
		{
			get{
				if( Count < 2 )
					return null;
				Polyline2D polyline = null;
				try
				{
					Plane3D plane;
					// Uses the same plane choice and exception handling as ToPolyline3D, but
					// builds a 2D polyline.
					if( CanMakeAPlane() )
						plane = GetPlane();
					else
						plane = new Plane3D(	this[0], this[2], this[0].OffsetY(1)	);
					Plane3D gplane = Plane3D.GetGeneralPosPlane( plane );
					polyline = GetPolyline2D( gplane );
				}
				catch{ polyline = null;}
				return polyline ;
			}
		}

		public Point3DList RealOutline
		{
			get{
				// Points that are not coplanar are returned as a plain copy; otherwise the result
				// is the Outline of the 3D polyline.
				if( !CanMakeAPlane() )
					return this.Clone();

				Polyline3D polyline = ToPolyline3D;
				Point3DList outlines = polyline.Outline ;

				return outlines ;
			}
		}

		public Point3DList(){ pointList = new ArrayList(); }

		public Point3DList( ArrayList pntList )
		{
			// Each element is cast to Point3D and cloned, so the new list shares no point objects
			// with the source ArrayList.
			pointList = new ArrayList();
			for( int i = 0; i < pntList.Count; i++ )
				pointList.Add(	((Point3D)pntList[i]).Clone()	);
		}

		public Point3DList( Line3D[] lines ){
			
			// Endpoints are added with bEnforce false, so a point equal to one already collected
			// is skipped: lines A-B and B-C give A, B, C. ArrayList.Clone then makes a shallow
			// copy of the collected items for this list.
			Point3DList pntList = new Point3DList();
			for( int i = 0, length = lines.Length; i < length; i++ ){
				pntList.Add( lines[i].StartPoint, false );
				pntList.Add( lines[i].EndPoint, false );
			}
			PointList = (ArrayList)pntList.PointList.Clone();
		}
		public Point3DList( Line3D line ){
			
			// Uses the same de-duplication as the array overload, so a line whose two ends are
			// equal yields a single point.
			Point3DList pntList = new Point3DList();
			pntList.Add( line.StartPoint, false );
			pntList.Add( line.EndPoint, false );
			PointList = (ArrayList)pntList.PointList.Clone();
		}

		public Point3DList( Point3D[] pts ){
			
			// Points are added with bEnforce true, so duplicates in the array are kept in their
			// order.
			Point3DList pntList = new Point3DList();
			foreach( Point3D pt in pts )
				pntList.Add( pt, true );

			PointList = (ArrayList)pntList.pointList.Clone();
		}

		public Point3DList Move( Vector vector ){

			// Builds a new list of points moved by the vector with factor 1.0 and leaves this list
			// unchanged.
			Point3DList pntList = new Point3DList();
			for( int i = pointList.Count, j = 0; j < i; j++ )
				pntList.Add(  ((Point3D)pointList[j]).Moved( vector, 1.0 ), true );

			return pntList;
		}

		public bool IsValid()
		{
			// An empty list counts as invalid, as does any point whose own IsValid returns false.
			if( pointList.Count == 0 )
				return false;

			for( int i = 0; i < Count; i++ )
				if( !this[i].IsValid() )
					return false;

			return true;
		}

		public Point3DList ChangeXValue( double xvalue )
		{
			// Changes every point's X in place and returns this same list so calls can be chained;
			// the Y and Z versions below work the same way.
			for( int i = 0; i < Count; i++ )
				this[i] = this[i].ChangeXValue( xvalue );

			return this;
		}

		public Point3DList ChangeYValue( double yvalue )
		{
			for( int i = 0; i < Count; i++ )
				this[i] = this[i].ChangeYValue( yvalue );

			return this;
		}

		public Point3DList ChangeZValue( double zvalue )
		{
			for( int i = 0; i < Count; i++ )
				this[i] = this[i].ChangeZValue( zvalue );

			return this;
		}


		public void Add( Point3D point ){
			Add( point, true );
		}

		public void Add( Point3D point, bool bEnforce ){
			Add( point, bEnforce, false );
		}

		/// <summary>
		/// With bEnforce true the point is always appended. Otherwise ArrayList.Contains compares
		/// by Equals: a new point is appended and an existing one is left alone. When
		/// bDelPreDataIfExist is also set, the first occurrence is removed and the point is
		/// appended, so Add(A, false, true) on [A, B, C] gives [B, C, A].
		/// </summary>
		public void Add( Point3D point, bool bEnforce, bool bDelPreDataIfExist ){

			bool bExist = false;
			
			if( bEnforce ){
				pointList.Add( point );
				return;
			}

			bExist = pointList.Contains( point );
			if( !bExist ){
				pointList.Add( point );
				return;
			}
			else {
				if( bDelPreDataIfExist ){
					int index = pointList.IndexOf( point );
					pointList.RemoveAt( index );
					pointList.Add( point );	
				}
			}	
		}

		public void AddList( Point3DList pntList ){
			AddList( pntList, true );
		}

		public void AddList( Point3DList pntList, bool bEnforce ){
			AddList( pntList, bEnforce, false );
		}

		public void AddList( Point3DList pntList, bool bEnforce, bool bDelPreDataIfExist ){
			
			// An empty source returns early; otherwise each point is cloned before the Add rules
			// apply, so the two lists share no points.
			if( pntList.Count < 1 )
				return;

			for( int i = 0; i < pntList.Count; i++ )
				Add( pntList[i].Clone(), bEnforce, bDelPreDataIfExist );
		}

		public void AddList( Point3D[] pntList ){
			AddList( pntList, true );
		}

		public void AddList( Point3D[] pntList, bool bEnforce ){
			AddList( pntList, bEnforce, false );
		}

		public void AddList( Point3D[] pntList, bool bEnforce, bool bDelPreDataIfExist ){
			
			// The array is first wrapped in a list that keeps every element, so de-duplication
			// happens only in the Add calls against this list.
			Point3DList tempList = new Point3DList( pntList );			
			AddList( tempList, bEnforce, bDelPreDataIfExist );
		}

		public Point3DList RemoveDuplicatePoint(){

			// Keeps the first occurrence of each point by Equals, in original order: [A, B, A, C]
			// gives [A, B, C]. The kept points are the same objects as in this list, not copies.
			Point3DList pntList = new Point3DList();
			for( int i = 0; i < Count; i ++ )
				pntList.Add( this[i], false );

			return pntList;
		}
		
		public void Insert( int index, Point3D point ){
			pointList.Insert( index, point );
		}

		public void InsertList( int index, Point3DList pntList ){
			// Inserting from the last element backwards at the same index keeps the inserted
			// points in order: inserting [X, Y] at 1 into [A, B] gives [A, X, Y, B].
			for( int i = pntList.Count-1; i >= 0; i-- )
				pointList.Insert( index, pntList[i] );	
		}

		public void RemoveAll(){
			pointList.Clear();
		}
		
		public void Remove( Point3D point ){
			pointList.Remove( point );
		}

		public bool RemoveAt( int index ){
			// Out-of-range indexes return false instead of throwing; RemoveTail on an empty list
			// passes -1 and so returns false.
			if( index < 0 || index >= pointList.Count )
				return false;
			pointList.RemoveAt( index );
			return true;
		}

		public bool RemoveHead(){
			return RemoveAt( 0 );
		}

		public bool RemoveTail(){
			return RemoveAt( Count-1 );
		}

		public void Clear(){
			pointList.Clear();
		}

		public bool ChangePointAt( int index, double xval, double yval, double zval )
		{
			if( index < 0 || index >= pointList.Count )
				return false;

			// The stored point is replaced by the result of ChangeValue on the existing point.
			pointList[index] = ((Point3D)pointList[index]).ChangeValue( xval, yval, zval );
				
			return true;
		}

		public bool ChangePointAt( int index, Point3D pnt )
		{
			if( index < 0 || index >= pointList.Count )
				return false;

			// Only the coordinates of pnt are used; pnt itself is not stored.
			pointList[index] = ((Point3D)pointList[index]).ChangeValue( pnt.x, pnt.y, pnt.z );
				
			return true;
		}

		public Point3D this[int index]
		{
			// Out-of-range reads return a default Point3D and out-of-range writes are ignored.
			// Unlike First and Last, the getter returns the stored point itself rather than a
			// copy.
			get{ if( index < 0 || index > Count-1 )
				return new Point3D();
			return (Point3D)pointList[index];}
			set{ if( index < 0 || index > Count-1 )
				return;
			pointList[index] = value;}
		}
	
		public void OffsetMe( double xdis, double ydis, double zdis){

			// Shifts every point in place by storing back the result of each point's OffsetMe.
			Point3D pt = new Point3D( 0, 0, 0 );
			for( int i = 0; i < pointList.Count; i++ ){
				pt = (Point3D)pointList[i];
				pointList[i] = pt.OffsetMe( xdis, ydis, zdis );
			}
		}

		public Point3DList Offset( double xdis, double ydis, double zdis){

			// Builds a new shifted list and returns a clone of it, leaving this list unchanged;
			// OffsetX, OffsetY and OffsetZ below do the same along one axis.
			Point3DList temp = new Point3DList();
			for( int i = 0; i < pointList.Count; i++ ){
				Point3D pt = (Point3D)pointList[i];
				temp.Add( pt.Offset( xdis, ydis, zdis ), true );
			}

			return temp.Clone();
		}

		public Point3DList OffsetX( double xdis ){

			Point3DList temp = new Point3DList();
			for( int i = 0; i < pointList.Count; i++ ){
				Point3D pt = (Point3D)pointList[i];
				temp.Add( pt.OffsetX( xdis ), true );
			}

			return temp.Clone();
		}

		public Point3DList OffsetY( double ydis ){

			Point3DList temp = new Point3DList();
			for( int i = 0; i < pointList.Count; i++ ){
				Point3D pt = (Point3D)pointList[i];
				temp.Add( pt.OffsetY( ydis ), true );
			}

			return temp.Clone();
		}

		public Point3DList OffsetZ( double zdis ){

			Point3DList temp = new Point3DList();
			for( int i = 0; i < pointList.Count; i++ ){
				Point3D pt = (Point3D)pointList[i];
				temp.Add( pt.OffsetZ( zdis ), true );
			}

			return temp.Clone();
		}

		public Point3DList OffsetPolyLine( double dist, SideOfLine dir, bool merge, bool close, bool project ){

			// With fewer than three points a copy is returned. Otherwise the plane comes from
			// GetPlane, and if that is null the overload below returns a copy.
			if( Count < 3 )
				return Clone();

			return OffsetPolyLine( dist, dir, GetPlane(), merge, close, project );
		}

		/// <summary>
		/// Offsets the polyline within checkPlane and returns a copy of the input whenever a check
		/// fails. Points are optionally projected with GetProjectedPoint and merged where
		/// collinear. Runs of parallel segments are offset together, and the closing segment is
		/// offset when close is set. The offset segments are joined at their intersections, and the
		/// result is mapped back with GetCoordInGlobal when project is set.
		/// </summary>
		public Point3DList OffsetPolyLine( double dist, SideOfLine dir, Plane3D checkPlane, bool merge, bool close, bool project ){
			
			if( checkPlane == null )
				return Clone();
			
			Point3DList tempList = Clone();
			if( project )
				tempList = checkPlane.GetProjectedPoint( tempList );
			
			if( merge )
				tempList = tempList.MergePolyLine();
			
			if( tempList.Count < 2 )
				return Clone();

			// Exactly two points form one segment, which is offset directly and mapped through
			// GetCoordInGlobal even when project is false. This path skips the distance, side and
			// segment-length checks below.
			if( tempList.Count == 2 )
				return checkPlane.GetCoordInGlobal(new Point3DList(ExtractToLine3D( tempList.Clone() )[0].Offset( dist, checkPlane, dir )));

			// Distances below the tolerance, including every negative distance, return the points
			// unchanged, so the side is chosen only through dir.
			if( dist < tolerance )
				return Clone();

			// Only Left and Right are accepted as sides here; any other value leaves the list
			// unchanged.
			if( dir != SideOfLine.Left && dir != SideOfLine.Right )
				return Clone();

			// A zero-length segment, including the closing one when close is set, ends the offset.
			if( !CheckSegLength( tempList, close ) )
				return Clone();

			if( !CanMakeAPlane( checkPlane, tempList ) )
				return Clone();

			// count2 is the number of open segments, for example 4 segments for 5 points, and sets
			// the size of trgLines.
			int count1 = tempList.Count;
			int count2 = count1 - 1;

			// ExtractToLine3D removes duplicate points before building the segments.
			Line3D[] argLines = ExtractToLine3D( tempList, false );
			Line3D[] trgLines = new Line3D[count2];
			// The closing segment runs from the last point back to the first and is used only when
			// close is set.
			Line3D closeLine = new Line3D( tempList.Last, tempList.First );

			int i = 0, j = 0;
			j = 0;
			// Each pass takes line i, finds the next line j that is not parallel to it, and
			// offsets lines i through j together once CheckOffsetDistance accepts i and j. If
			// every remaining line is parallel to i, the whole offset is abandoned.
			while( j < count2 - 1 ){
				i = j;
				if( GetNextLineToCheck( argLines, i, ref j ) ){
					if( !OffsetLines( argLines, i, j, ref trgLines, checkPlane, dist, dir ) )
						return Clone();
				}
				else return Clone();
			}

			// After the loop, j is the last segment; the closing segment must pass the distance
			// check against it and against the first segment before it is offset.
			if( close ){
				if( CheckOffsetDistance( argLines[j], closeLine, checkPlane, dist, dir ) && CheckOffsetDistance( closeLine, argLines[0], checkPlane, dist, dir ) )
					closeLine = closeLine.Offset( dist, checkPlane, dir );
				else
					return Clone();
			}

			Line3D[] resLines = GetIntersectPoints( trgLines, closeLine, close );
			// If any joined segment's direction differs from its offset line, the whole result is
			// rejected.
			if( !CheckConsistancyOfDirections( resLines, trgLines ) )
				return Clone();

			// Building the list from lines drops any point equal to one already collected, so
			// consecutive segments share a single point.
			Point3DList resList = new Point3DList(resLines);
			if( project )
				resList = checkPlane.GetCoordInGlobal( resList );
			
			return resList;
		}

		public Point3D GetCuttingPoint( Plane3D plane )
		{
			// Walks consecutive segments and returns a copy of the intersection of the first one
			// that crosses or touches the plane. With no such segment, or fewer than two points, a
			// default Point3D is returned.
			Point3DList temp = this.Clone();
			Point3D pnt = new Point3D();
			
			for( int i = 0; i < temp.Count-1; i++ )
			{
				if( plane.GetSegmentRelation(temp[i], temp[i+1]) == PlaneAndSegment.InterSect
					|| plane.GetSegmentRelation(temp[i], temp[i+1]) == PlaneAndSegment.Contact )
				{
					pnt = plane.GetIntersectPoint(temp[i], temp[i+1]);
					break;
				}
			}
			
			return pnt.Clone();
		}

		public Point3DList GetCuttingPointList( Plane3D plane )
		{
			Point3DList tempList = this.Clone();
			Point3DList refList = new Point3DList();

			// Collects the intersection of every segment that crosses or touches the plane; an
			// intersection equal to one already collected is skipped.
			for( int i = 0; i < tempList.Count-1; i++ )
			{
				if( plane.GetSegmentRelation( tempList[i], tempList[i+1] ) == PlaneAndSegment.InterSect
					|| plane.GetSegmentRelation( tempList[i], tempList[i+1] ) == PlaneAndSegment.Contact )
				{
					refList.Add( plane.GetIntersectPoint( tempList[i], tempList[i+1] ), false );
				}
			}

			return refList.Clone();
		}
	
		/// <summary>
		/// Requires equal lengths and equal Direction values at each index.
		/// </summary>
		private bool CheckConsistancyOfDirections( Line3D[] arg, Line3D[] trg ){

			int count = arg.Length;
			if( trg.Length != count ) return false;
			
			for( int i = 0; i < count; i++ )
				if( arg[i].Direction != trg[i].Direction ) 
					return false;
			
			return true;
		}

		private Line3D[] GetIntersectPoints( Line3D[] lines, Line3D closeLine, bool close ){
			
			// The first joined vertex is the start of the first line, or its intersection with
			// closeLine when closing. The last is the end of the last line, or its intersection
			// with closeLine. Each inner vertex is where neighbouring lines intersect, except that
			// when the previous joined segment has the same Direction as the current line, the
			// current line's end point is used.
			int count = lines.Length;
			Line3D[] resLines = new Line3D[count];
			Point3D first = lines[0].StartPoint;
			Point3D second = new Point3D();
			
			if( close )
				first = closeLine.GetIntersectPoint( lines[0] );
			
			for( int i = 0; i < count - 1; i++ ){
				if( i == 0 )
					second = lines[i].GetIntersectPoint( lines[i+1] );
				else{
					if( resLines[i-1].Direction != lines[i].Direction )
						second = lines[i].GetIntersectPoint( lines[i+1] );
					else
						second = lines[i].EndPoint;
				}
				resLines[i] = new Line3D( first, second );
				first = second;
			}
			
			second = lines[count-1].EndPoint;
			if( close )
				second = lines[count-1].GetIntersectPoint( closeLine );
			resLines[count-1] = new Line3D( first, second );

			return resLines;
		}

		private bool OffsetLines( Line3D[] argLine, int iFrom, int iTo, ref Line3D[] trgLine, Plane3D plane, 
								  double dist, SideOfLine dir ){

			// Refuses when the check between lines iFrom and iTo fails; otherwise every line from
			// iFrom to iTo inclusive is offset into trgLine.
			if( !CheckOffsetDistance( argLine[iFrom], argLine[iTo], plane, dist, dir ) )
				return false;
			
			for( int i = iFrom; i < iTo+1; i++ )
				trgLine[i] = argLine[i].Offset( dist, plane, dir );
			
			return true;
		}

		private bool CheckOffsetDistance( Line3D line1, Line3D line2, Plane3D plane, double dist, SideOfLine dir ) {
			
			// Distances are checked only when the midpoint of line1's start and line2's end lies
			// on side dir of line1. The check fails if either cross distance does not exceed dist
			// by at least tolerance: with dist 2 and a distance of 1.5, 1.5 - 2 < tolerance, so it
			// returns false.
			Point3D check = ( line1.StartPoint + line2.EndPoint ) / 2;

			if( line1.GetSide( plane, check ) == dir )
				if( line1.GetDistanceToPoint( line2.EndPoint ) - dist < tolerance ||
					line2.GetDistanceToPoint( line1.StartPoint ) - dist < tolerance )
					return false;
			
			return true;
		}


		private bool GetNextLineToCheck( Line3D[] lines, int iFrom, ref int iTo ) {
			
			// Two lines count as non-parallel when the magnitude of the cross product of their
			// directions exceeds tolerance. iTo receives the first such line after iFrom, and
			// false means every later line is parallel to lines[iFrom].
			for( int i = lines.Length, j = iFrom + 1; j < i; j++ ){
				Vector v1 = lines[iFrom].Direction;
				if( v1.VectorProduct( lines[j].Direction ).AbsoluteValue > tolerance ){
					iTo = j;
					return true;
				}
			}
			return false;
		}

		public Point3D[] ExtractToPoint3DArray(){

			// Each point is cloned, so the array is independent of the list.
			Point3D[] pts = new Point3D[Count];
			
			for( int i = 0; i < Count; i++ )
				pts[i] = this[i].Clone();

			return pts;
		}

		public Line3D[] ExtractToLine3D()
		{
			return ExtractToLine3D( this, false );
		}

		public Line3D[] ExtractToLine3D( bool close )
		{
			return ExtractToLine3D( this, close );
		}

		public Line3D[] ExtractToLine3D( Point3DList pts )
		{
			return ExtractToLine3D( pts, false );
		}

		public Line3D[] ExtractToLine3D( Point3DList pts, bool close ){
			
			// Duplicate points anywhere in the list are removed first. Then n points give n - 1
			// segments, plus a closing segment from last to first when close is set, so 4 points
			// give 3 or 4 lines. Null is returned if two adjacent points, or the first and last,
			// compare equal with ==.
			pts = pts.RemoveDuplicatePoint();
			int count1 = pts.Count;
			
			int count2 = count1 - 1;
			int count3 = count2;
			if( close )
				count3 = count1;
			
			Line3D[] lines = new Line3D[count3];
			for( int i = 0; i < count2; i++ ){
				if( pts[i] == pts[i+1] )
					return null;
				lines[i] = new Line3D( pts[i], pts[i+1] );
			}
			
			if( close ){
				if( pts.Last == pts.First )
					return null;
				lines[count3-1] = new Line3D( pts.Last, pts.First );
			}

			return lines;
		}

		public Line3DList ExtractToLine3DList()
		{
			return ExtractToLine3DList( this, false );
		}

		public Line3DList ExtractToLine3DList( bool close )
		{
			return ExtractToLine3DList( this, close );
		}

		public Line3DList ExtractToLine3DList( Point3DList pts )
		{
			return ExtractToLine3DList( pts, false );
		}

		public Line3DList ExtractToLine3DList( Point3DList pts, bool close ){
			
			Line3DList lines = new Line3DList();
			Line3D[] tempLines = ExtractToLine3D( pts, close );

			// Each line is cloned into the new Line3DList.
			for( int i = 0; i < tempLines.Length; i++ )
				lines.Add( tempLines[i].Clone() );

			return lines;
		}

		private bool CheckSegLength( Point3DList pts, bool close ){
			
			// An open list checks n - 1 pairs; a closed one wraps through the modulo, so 3 points
			// check (0,1), (1,2) and (2,0).
			int count1 = pts.Count;
			int count2 = count1;
			if( !close )
				count2 --;
			
			for( int i = 0; i < count2; i++ ){
				int index1 = i % count1;
				int index2 = (i+1) % count1;
				if( pts[index1] == pts[index2] )
					return false;
			}
			
			return true;
		}

		private bool CanMakeAPlane(){
			// True only when GetPlane finds a plane and every point lies in it.
			return CanMakeAPlane( GetPlane(), this );
		}

		private bool CanMakeAPlane( Plane3D plane, Point3DList pts ){

			if( plane == null )
				return false;
			
			for( int i = pts.Count, j = 0; j < i; j++ )
				if( !plane.Contain( pts[j] ) )
					return false;
			
			return true;
		}

		Plane3D GetPlane(){

			// Builds the plane from the line GetLine returns and the first point that
			// line.CanMakePlane accepts. It returns null when no such line or point exists, for
			// example for an empty list.
			Line3D line = GetLine();
			if( line == null )
				return null;
			
			for( int i = Count, j = 0; j < i; j++ )
				if( line.CanMakePlane( this[j] ) )
					return line.GetPlane( this[j] );
			
			return null;
		}

		private Line3D GetLine(){

			// The modulo wraps the last index back to 0, so the pair (last, first) is tried too.
			for( int i = Count, j = 0; j < i; j++ ){
				int k1 = j % i;
				int k2 = (j+1) % i;
				if( this[k1] != this[k2] )
					return new Line3D( this[k1], this[k2] );
			}
			return null;
		}



		public Point3DList MergePolyLine()
		{
			// An interior point is removed when the cross product of its incoming and outgoing
			// edge vectors has magnitude below tolerance, so (0,0,0), (1,0,0), (2,0,0) loses the
			// middle point. The first and last points are never removed.
			int count = this.Count;
			Point3DList newPoints = this.Clone();

			ArrayList removeIndices = new ArrayList();
			for(int i=1; i<count-1; i++)
			{
				Vector dirPrev = new Vector(this[i-1], this[i]);
				Vector dirNext = new Vector(this[i], this[i+1]);
				if(dirPrev.VectorProduct(dirNext).AbsoluteValue<tolerance)
					removeIndices.Add(i);
			}

			int removeCount = removeIndices.Count;
			// Indexes are removed from highest to lowest, so each removal leaves the indexes still
			// to be removed unchanged.
			for(int i=removeCount; i>0; i--)
				newPoints.RemoveAt( (int)removeIndices[i-1] );

			return newPoints;
		}

		
		public Point3DList Clone(){

			// Clones every point, so the copy shares no point objects with this list.
			Point3DList newList = new Point3DList();
			for( int i = 0; i < pointList.Count; i++ )
				newList.Add( ((Point3D)pointList[i]).Clone() );
			return newList;
		}

		public override bool Equals(object o){
		
			if( o == null )
				return false;

			bool res = true;
			// Lists are equal when their counts match and the points at each index compare equal
			// with ==, so order matters.
			if( Count == ((Point3DList)o).Count ){
				for( int i = 0; i < Count; i++ ){
					if( this[i] != ((Point3DList)o)[i] ) 
						res = false;
				}
			}
			else
				res = false;

			return res;
		}

		public bool Contain( Point3D pt )
		{
			// Tests whether the point lies on any segment of the open polyline, through
			// Line3DList.Contain; Contains instead looks for an equal stored point.
			Point3DList temp = this.Clone();
			Line3DList tempLines = temp.ExtractToLine3DList();

			return tempLines.Contain( pt );
		}

		
		public bool Contains( Point3D point ){
			return pointList.Contains( point );
		}

		public bool Contains( Point3DList points )
		{
			// Both lists are de-duplicated, then each distinct point of the argument must be found
			// in this list; an empty argument gives 0 == 0 and so returns true.
			Point3DList points2 = points.Clone().CompactList() ;
			Point3DList thePoints = this.Clone().CompactList();

			int count = 0;
			foreach( Point3D p in points2.PointList )
				if( thePoints.Contains(p) )
					count++;

			return count == points2.Count;
		}

		public Point3DList CompactList()
		{
			return RemoveDuplicatePoint();
		}
		
		public override int GetHashCode(){ 
			// The hash is taken from the concatenated point text that ToString builds.
			return this.ToString().GetHashCode(); 
		}
		
		public override string ToString(){
			
			string res = "";
			for( int i = 0; i < Count; i++ )
				res += this[i].ToString();

			return res;
		}

		public string ToString( string format ){

			string res = "";
			for( int i = 0; i < Count; i++ )
				res += this[i].ToString(format);

			return res;
		}

		public static bool operator == ( Point3DList pntList1, Point3DList pntList2 ){
			// Casting the second argument to object routes the call to the (Point3DList, object)
			// overload below instead of back into this one.
			return pntList1 == (object)pntList2;
		}

		public static bool operator != ( Point3DList pntList1, Point3DList pntList2 ){
			return pntList1 != (object)pntList2;
		}
	
		public static bool operator == ( Point3DList pntList1, object obj2 ){

			// Two nulls are equal and one null is not; otherwise obj2 must be a Point3DList whose
			// points match under Equals.
			if( (object)pntList1 == null && obj2 == null )
				return true;

			if( (object)pntList1 == null || obj2 == null )
				return false;

			return ( obj2 is Point3DList && pntList1.Equals( (Point3DList)obj2 ) );
		}

		public static bool operator != ( Point3DList pntList1, object obj2 ){
			return ( !( pntList1 == obj2 ) );
		}

		public Point3DList FlipTransForm( FlipTransformType flipType ){

			// FlipHorizontal negates X and FlipVertical negates Y, calling ChangeValue on each
			// point and storing the point back. Other flip types leave the list unchanged, and
			// this list is returned.
			Point3D pt = new Point3D( 0, 0, 0 );
			int i = 0;
			switch( flipType ){
				case FlipTransformType.FlipHorizontal:
					for( i = 0; i < pointList.Count; i++ ){
						pt = (Point3D)pointList[i];
						pt.ChangeValue( -1.0 * pt.x, pt.y, pt.z );
						pointList[i] = pt;
					}
					break;
				case FlipTransformType.FlipVertical:
					for( i = 0; i < pointList.Count; i++ ){
						pt = (Point3D)pointList[i];
						pt.ChangeValue( pt.x, -1.0 * pt.y, pt.z );
						pointList[i] = pt;
					}
					break;
			}
			return this;
		}

		public Point3DList ScaleTransform( double scaleX, double scaleY ){

			// Scales X and Y only, passing 1 for Z, and changes this list in place.
			Point3D pt = new Point3D( 0, 0, 0 );
			for( int i = 0; i < pointList.Count; i++ ){
				pt = (Point3D)pointList[i];
				pt.ScaleTransform( scaleX, scaleY, 1 );
				pointList[i] = pt;
			}
			return this;
		}

		public Point3DList ScaleTransform( double scale ){

			Point3D pt = new Point3D( 0, 0, 0 );
			for( int i = 0; i < pointList.Count; i++ ){
				pt = (Point3D)pointList[i];
				pt.ScaleTransform( scale, scale, scale );
				pointList[i] = pt;
			}
			return this;
		}

		public Point3DList ReversePointList(){
			// The default passes bEnforce false, so repeated points are dropped when the reversed
			// points are added.
			return ReversePointList( false );
		}

		public Point3DList ReversePointList( bool bEnforce ){
			
			// An empty list returns a new empty list rather than this one.
			int count = Count;
			if( count == 0 )
				return new Point3DList();
			
			Point3DList newList = new Point3DList();
			for( int i = 0; i < count; i++ ){
				// New point i takes the negated bulge of original point count - i, and the first
				// new point gets 0. For bulges b0, b1, b2, the reversed points get 0, -b2, -b1.
				newList.Add( this[count-(i+1)], bEnforce );
				
				if( i == 0 ) newList.SetBulge( i, 0 );
				else newList.SetBulge( i, -this[count-i].Bulge);
			}
			
			// The reversed points replace this list's contents through AddList, which clones them.
			pointList.Clear();
			AddList( newList, bEnforce );

			return this;
		}

		public Point3DList Sort( XYDirection directionType ){

			Point3DListService service= new Point3DListService();
			Point3DListService.SortArrayListDelegate sortDelegate = service.Sort;
			
			string typeXYZ = "X";
			bool bSortType = true;

			// Maps the direction to an axis letter and an ascending flag; any other value keeps
			// the default of X ascending.
			switch( directionType ){
				case XYDirection.XDirection:
					typeXYZ="X";
					bSortType = true;
					break;
				case XYDirection.YDirection:
					typeXYZ="Y";
					bSortType = true;
					break;
				case XYDirection.ZDirection:
					typeXYZ="Z";
					bSortType = true;
					break;
				case XYDirection.XReverseDirection:
					typeXYZ="X";
					bSortType = false;
					break;
				case XYDirection.YReverseDirection:
					typeXYZ="Y";
					bSortType = false;
					break;
				case XYDirection.ZReverseDirection:
					typeXYZ="Z";
					bSortType = false;
					break;
			}

			// The service receives this list's own ArrayList, and a clone is returned afterwards.
			sortDelegate( pointList, typeXYZ, bSortType );

		

			return this.Clone();
		}
		public Point3D CenterPoint()
		{
			
			// Arithmetic mean of all coordinates; an empty list divides 0 by 0 and gives NaN
			// coordinates.
			double xVal = 0;
			double yVal = 0;
			double zVal = 0;

			for(int i=0;i<this.Count;i++)
			{
				xVal += this[i].x;
				yVal += this[i].y;
				zVal += this[i].z;
			}

			return new Point3D( xVal/this.Count, yVal/this.Count, zVal/this.Count );
		}

		public double GetAreaOfClosedPolygon()
		{
			// Shoelace formula on X and Y only, with Z ignored and the closing edge from last to
			// first added. The unit square (0,0), (1,0), (1,1), (0,1) sums 0 + 0.5 + 0.5 + 0 = 1,
			// and the absolute value removes the sign of the winding.
			double area=0;
			
			for(int i=0;i<this.Count-1;i++)
			{
				area += (this[i].x*this[i+1].y - this[i+1].x*this[i].y)/2;
			}

			area += (this.Last.x*this.First.y - this.First.x*this.Last.y)/2;

			return System.Math.Abs(area);
		}

		public double GetLength(bool closed)
		{
			// Sums the distances between consecutive points; closed adds the distance from the
			// first point to the last.
			double length = 0;
			for(int i=0; i<this.Count-1;i++)
				length +=this[i].GetDistance(this[i+1]);
			
			if(closed)
				length += this[0].GetDistance(this.Last); 

			return length;
		}

		public double GetLength()
		{
			return this.GetLength(false);
		}
	
		public int GetMaxMinIndex(bool bXmax, bool bYmax )
		{
			// Picks the points whose X lies within tolerance of the maximum X (bXmax) or minimum
			// X. Among them it takes the first whose Y lies within tolerance of their maximum Y
			// (bYmax) or minimum Y, and returns its index here. For (0,0), (2,1), (2,3) with bXmax
			// true and bYmax false the result is 1; with no match, or an empty list, it is 0.
			int index = 0;
			double errorLimit = tolerance;
			
			if( bXmax ){
				Point3DList tempList = new Point3DList();
				Point3D extPnt = this.Xmax;
				
				DoubleList indexList = new DoubleList();
				for( int i = 0; i < this.Count; i++ ){
					if( System.Math.Abs( extPnt.x - this[i].x ) < errorLimit ){
						tempList.Add( this[i] );
						indexList.Add( i );
					}
				}
				
				for( int i = 0; i < tempList.Count; i++ ){
					if( bYmax ){
						if( System.Math.Abs( tempList.Ymax.y - tempList[i].y ) < errorLimit ){
							index = (int)indexList[i];
							break;
						}
					}
					else{
						if( System.Math.Abs( tempList.Ymin.y - tempList[i].y ) < errorLimit ){
							index = (int)indexList[i];
							break;
						}
					}
				}
			}
			else{
				Point3DList tempList = new Point3DList();
				Point3D extPnt = this.Xmin;
			
				DoubleList indexList = new DoubleList();
				for( int i = 0; i < this.Count; i++ ){
					if( System.Math.Abs( extPnt.x - this[i].x ) < errorLimit ){
						tempList.Add( this[i] );
						indexList.Add( i );
					}
				}
				
				for( int i = 0; i < tempList.Count; i++ ){
					if( bYmax ){
						if( System.Math.Abs( tempList.Ymax.y - tempList[i].y ) < errorLimit ){
							index = (int)indexList[i];
							break;
						}
					}
					else{
						if( System.Math.Abs( tempList.Ymin.y - tempList[i].y ) < errorLimit ){
							index = (int)indexList[i];
							break;
						}
					}
				}
			}

			return index;
		}

		public Point3DList GetRange( int fromIndex, int toIndex )
		{
			if( Count == 0 )
				return new Point3DList();
			
			while( true )
			{
				// Negative indexes become 0 and too-large ones step down one per pass, so
				// GetRange(-2, 9) on five points becomes 0 to 4. The range is inclusive, and
				// fromIndex greater than toIndex yields an empty list.
				if( fromIndex >= 0 && toIndex >= 0 && fromIndex < Count && toIndex < Count )
					break;
				if( fromIndex < 0 ) fromIndex = 0;
				if( toIndex < 0 ) toIndex = 0;
				if( fromIndex >= Count ) fromIndex--;
				if( toIndex >= Count ) toIndex--;			
			}


			Point3DList pnts = new Point3DList();
			for( int i = 0; i < Count; i++ )
			{
				if( i >= fromIndex && i <= toIndex )
					pnts.Add(this[i]);
			}

			return pnts.Clone();
		}
		
		public Point3D GetBetweenPoint( double compareCoord, XYDirection dir ){

			// Works on a sorted copy and returns the midpoint of the first consecutive pair whose
			// coordinates enclose the value. Reverse directions sort like forward ones, and Z
			// directions or values outside the range return a default Point3D.
			Point3D retVal = new Point3D();
			Point3DList pntList = this.Clone();
			
			if( dir == XYDirection.XDirection || dir == XYDirection.XReverseDirection ){
				pntList = pntList.Sort( XYDirection.XDirection );
				for( int i = 0; i < pntList.Count - 1; i++ ){
					if( compareCoord >= pntList[i].x ){
						if( compareCoord <= pntList[i+1].x ){
							retVal = ( pntList[i] + pntList[i+1] ) / 2;
							break;
						}
					}
				}
			}
			else if( dir == XYDirection.YDirection || dir == XYDirection.YReverseDirection ){
				pntList = pntList.Sort( XYDirection.YDirection );
				for( int i = 0; i < pntList.Count - 1; i++ ){
					if( compareCoord >= pntList[i].y ){
						if( compareCoord <= pntList[i+1].y ){
							retVal = ( pntList[i] + pntList[i+1] ) / 2;
							break;
						}
					}
				}
			}

			return retVal;
			
		}

		public Point3D GetBetweenPoint( Point3D comparePnt, XYDirection dir ){
			Point3D retVal = new Point3D();

			// Only X and Y directions are handled, by passing on the matching coordinate of
			// comparePnt.
			if( dir == XYDirection.XDirection || dir == XYDirection.XReverseDirection )
				retVal = GetBetweenPoint( comparePnt.x, dir );
			else if (dir == XYDirection.YDirection || dir == XYDirection.YReverseDirection )
				retVal = GetBetweenPoint( comparePnt.y, dir );
			
			return retVal;
		}

		public Point3D GetNearestPoint( double compareCoord, XYDirection dir ){
			
			Point3D retVal = new Point3D();
			Point3DList pntList = this.Clone();
			
			if( dir == XYDirection.XDirection || dir == XYDirection.XReverseDirection ){
				pntList = pntList.Sort( XYDirection.XDirection );
				for( int i = 0; i < pntList.Count - 1; i++ ){
					if( compareCoord >= pntList[i].x ){
						if( compareCoord <= pntList[i+1].x ){
							// Returns whichever of the enclosing pair is nearer on the axis, with
							// the midpoint itself going to the lower point: for X values 0 and 4,
							// a value of 2 picks the point at 0. Values outside the range return a
							// default Point3D.
							if( compareCoord <= ( pntList[i].x + pntList[i+1].x ) / 2 ){
								retVal = pntList[i];
								break;
							}
							else{
								retVal = pntList[i+1];
								break;
							}
						}
					}
				}
			}
			else if( dir == XYDirection.YDirection || dir == XYDirection.YReverseDirection ){
				pntList = pntList.Sort( XYDirection.YDirection );
				for( int i = 0; i < pntList.Count - 1; i++ ){
					if( compareCoord >= pntList[i].y ){
						if( compareCoord <= pntList[i+1].y ){
							if( compareCoord <= ( pntList[i].y + pntList[i+1].y ) / 2 ){
								retVal = pntList[i];
								break;
							}
							else{
								retVal = pntList[i+1];
								break;
							}
						}
					}
				}
			}

			return retVal;
		}

		public Point3D GetNearestPoint( Point3D comparePnt, XYDirection dir ){
			
			Point3D retVal = new Point3D();

			if( dir == XYDirection.XDirection || dir == XYDirection.XReverseDirection ){
				retVal = GetNearestPoint( comparePnt.x, dir );
			}
			else if( dir == XYDirection.YDirection || dir == XYDirection.YReverseDirection ){
				retVal = GetNearestPoint( comparePnt.y, dir );
			}

			return retVal;
		}

		public Point3DList GetSmallerOrLargerThanXYZ( double val, int coord, bool bSmallerThan )
		{
			// coord = 0, 1, 2 (x, y, z);
			// bSmallerThan = false -> bLargerThan = true

			Point3DList retPnts = new Point3DList();
			// Comparisons are strict with a tolerance margin. For val 5 with smaller-than, x =
			// 4.9999995 plus the tolerance gives 5.0000005, which is not below 5, so the point is
			// excluded. A coord outside 0 to 2 returns an empty list.
			for( int i = 0; i < Count; i++ )
			{
				// smaller than x.
				if( coord == 0 )
					if( bSmallerThan )
						if( this[i].x + tolerance < val )
						{
							retPnts.Add( this[i] );
							continue;
						}

				// smaller than y.
				if( coord == 1 )
					if( bSmallerThan )
						if( this[i].y + tolerance < val )
						{
							retPnts.Add( this[i] );
							continue;
						}

				// smaller than z.
				if( coord == 2 )
					if( bSmallerThan )
						if( this[i].z + tolerance < val )
						{
							retPnts.Add( this[i] );
							continue;
						}

				// large than x
				if( coord == 0 )
					if( !bSmallerThan )
						if( this[i].x - tolerance > val )
						{
							retPnts.Add( this[i] );
							continue;
						}

				// larger than y
				if( coord == 1 )
					if( !bSmallerThan )
						if( this[i].y - tolerance > val )
						{
							retPnts.Add( this[i] );
							continue;
						}
						
				// larger than z
				if( coord == 2 )
					if( !bSmallerThan )
						if( this[i].z - tolerance > val )
						{
							retPnts.Add( this[i] );
							continue;
						}
			}

			return retPnts.Clone();
		}

		public Point3DList GetSmallerThanX( double xVal )
		{
			return GetSmallerOrLargerThanXYZ( xVal, 0, true ).Clone();
		}

		public Point3DList GetLargerThanX( double xVal )
		{
			return GetSmallerOrLargerThanXYZ( xVal, 0, false ).Clone();	
		}

		public Point3DList GetSmallerThanY( double yVal )
		{
			return GetSmallerOrLargerThanXYZ( yVal, 1, true ).Clone();
		}

		public Point3DList GetLargerThanY( double yVal )
		{
			return GetSmallerOrLargerThanXYZ( yVal, 1, false).Clone();
		}

		public Point3DList GetSmallerThanZ( double zVal )
		{
			return GetSmallerOrLargerThanXYZ( zVal, 2, true ).Clone();
		}

		public Point3DList GetLargerThanZ( double zVal )
		{
			return GetSmallerOrLargerThanXYZ( zVal, 2, false).Clone();
		}

		public Point3DList RotateTransformByXaxis(Point3D origin, double radian)
		{
			// Builds rotated copies without changing this list; the overloads without an origin
			// rotate about (0,0,0).
			Point3DList newPnts = new Point3DList();
			
			for( int i = 0; i < Count; i++ )
				newPnts.Add( this[i].RotateTransformByXaxis(origin, radian) );

			return newPnts.Clone();
		}

		public Point3DList RotateTransformByYaxis(Point3D origin, double radian)
		{
			Point3DList newPnts = new Point3DList();
			
			for( int i = 0; i < Count; i++ )
				newPnts.Add( this[i].RotateTransformByYaxis(origin, radian) );

			return newPnts.Clone();
		}

		public Point3DList RotateTransformByZaxis(Point3D origin, double radian)
		{
			Point3DList newPnts = new Point3DList();
			
			for( int i = 0; i < Count; i++ )
				newPnts.Add( this[i].RotateTransformByZaxis(origin, radian) );

			return newPnts.Clone();
		}

		public Point3DList RotateTransformByXaxis(double radian)
		{
			return RotateTransformByXaxis(new Point3D(0,0,0), radian);
		}

		public Point3DList RotateTransformByYaxis(double radian)
		{
			return RotateTransformByYaxis(new Point3D(0,0,0), radian);
		}

		public Point3DList RotateTransformByZaxis(double radian)
		{
			return RotateTransformByZaxis(new Point3D(0,0,0), radian);
		}



		// Static Method ---------------------------------------------------

		public static void Swap( ref Point3DList pntList1, ref Point3DList pntList2 ){

			// The caller's two references end up on new copies with swapped contents, while Clear
			// empties the two original list objects, so other references to them see empty lists.
			Point3DList temp = new Point3DList();
			temp = pntList1.Clone();
			pntList1.Clear();
			pntList1 = pntList2.Clone();
			pntList2.Clear();
			pntList2 = temp.Clone();
		}

		public static Point3DList operator+( Point3DList arg1, Point3DList arg2 ){

			Point3DList result = new Point3DList();
			// Element-wise sum; a null argument or unequal counts give an empty list, as they also
			// do for the difference below.
			if( !CheckArgType( arg1, arg2 ) ) return result;
			
			
			for( int i = arg1.Count, j = 0; j < i; j++ )
				result.Add( arg1[j] + arg2[j], true );
			
			return result;
		}

		public static Point3DList operator-( Point3DList arg1, Point3DList arg2 ){

			Point3DList result = new Point3DList();
			if( !CheckArgType( arg1, arg2 ) ) return result;
			
			
			for( int i = arg1.Count, j = 0; j < i; j++ )
				result.Add( arg1[j] - arg2[j], true );
			
			return result;
		}

		public static Point3DList operator*( double arg1, Point3DList arg2 ){

			Point3DList result = new Point3DList();
			if( !CheckArgType( arg2 ) ) return result;
			
			for( int i = arg2.Count, j = 0; j < i; j++ )
				result.Add( arg1 * arg2[j], true );
			
			return result;
		}

		public static Point3DList operator*( Point3DList arg2, double arg1 ){
			return arg1 * arg2;
		}

		public static Point3DList operator/( Point3DList arg2, double arg1 ){

			Point3DList result = new Point3DList();
			// A zero divisor returns an empty list; otherwise the points are multiplied by the
			// reciprocal.
			if( arg1 == 0 )
				return result;
			
			return ( 1.0 / arg1 ) * arg2;
		}

		public static Point3DList operator+( Point3DList pts, Vector vector ){

			Point3DList temp = new Point3DList();
			// Translates each point by the vector into a new list.
			for( int i = pts.Count, j = 0; j < i; j++ )
				temp.Add( pts[j] + vector, true );
			
			return temp;
		}

		public static Point3DList operator+( Vector vector, Point3DList pts ){
			return pts + vector;
		}

		public static Point3DList operator-( Point3DList pts, Vector vector ){

			Point3DList temp = new Point3DList();
			for( int i = pts.Count, j = 0; j < i; j++ )
				temp.Add( pts[j] - vector, true );
			
			return temp;
		}

		public DoubleList GetXValueList()
		{	
			DoubleList newDoubleList = new DoubleList();
			// Copies each X into a new DoubleList in list order; the Y and Z versions below do the
			// same.
			for( int i = 0; i < pointList.Count; i++ ){
				newDoubleList.Add(((Point3D)pointList[i]).x,true );
			}
			return newDoubleList;
		}

		public DoubleList GetYValueList()
		{	
			DoubleList newDoubleList = new DoubleList();
			for( int i = 0; i < pointList.Count; i++ ){
				newDoubleList.Add(((Point3D)pointList[i]).y,true );
			}
			return newDoubleList;

		}

		public DoubleList GetZValueList()
		{	
			DoubleList newDoubleList = new DoubleList();
			for( int i = 0; i < pointList.Count; i++ ){
				newDoubleList.Add(((Point3D)pointList[i]).z,true );
			}
			return newDoubleList;

		}

		public void SetRadius( int index, double radius ){
			
			// Needs all points in one plane. The previous point and the point at index are mapped
			// into plane coordinates, and the bulge for that radius is stored on the point at
			// index. For index 0 the previous point is the default Point3D that the indexer
			// returns for -1.
			if( !CanMakeAPlane() )
				return;
			
			Plane3D plane = GetPlane();
			double bulge = 0;
			Point3D pt = this[index-1];
			bulge = Geo2D.GetBulge( pt.GetPoint2D( plane ), this[index].GetPoint2D( plane ), radius, true );
			
			SetBulge( index, bulge );
		}

		public void SetBulge( int index, double bulge ){

			// Out-of-range indexes are ignored; otherwise the point is written back after its
			// Bulge is set.
			if( index < 0 || index >= Count )
				return;
			
			Point3D temp = (Point3D)pointList[index];
			temp.Bulge = bulge;
			pointList[index] = temp;
		}

		public Polyline2D GetPolyline2D( Plane3D plane ){
			
			// Projects along the plane's own Direction.
			return GetPolyline2D( plane, plane.Direction );
		}

		public Polyline2D GetPolyline2D( Plane3D plane, Vector projVect ){
			
			if( plane == null )
				return null;
			
			Polyline2D polyline = new Polyline2D();
			// The first vertex is added without a bulge, and each later vertex is added with its
			// own point's Bulge.
			polyline.AddVertex( plane.GetProjectedPoint( this[0].Clone(), projVect ).ToPoint2D );
			for( int i = 1; i < Count; i++ )
				polyline.AddVertex( plane.GetProjectedPoint( this[i].Clone(), projVect ).ToPoint2D, this[i].Bulge );
			
			return polyline;
		}

		public Polyline3D GetPolyline3D( Plane3D plane ){

			if( plane == null )
				return null;

			// Vertices are cloned points: the first without a bulge, and later ones with their own
			// Bulge.
			Polyline3D polyline = new Polyline3D( plane );
			polyline.AddVertex( this[0].Clone() );

			for( int i = 1; i < Count; i++ )
				polyline.AddVertex( this[i].Clone(), this[i].Bulge );
		
			return polyline;
		}

		public Point3DList GetOffsetPLine( double width, Plane3D plane ){

			// Converts the points to a Polyline3D on the plane, offsets it by width there and
			// returns its points.
			Polyline3D polyline = GetPolyline3D( plane );
			polyline = polyline.GetOffsetPLine( width );
			return polyline.ToPoint3DList;
		}

		public Point3DList GetOffsetPLine( double width ){
			
			// Without a plane from GetPlane the points are returned as a copy.
			Plane3D plane = GetPlane();
			if( plane == null )
				return this.Clone();
			return GetOffsetPLine( width, plane );
		}
		
		private static bool CheckArgType( Point3DList arg1, Point3DList arg2 ){
			
			// The binary operators need both lists non-null and of equal count.
			if( arg1 == null || arg2 == null )
				return false;
			if( arg1.Count != arg2.Count )
				return false;
			
			return true;
		}

		private static bool CheckArgType( Point3DList arg2 ){
			
			if( arg2 == null )
				return false;
			
			return true;
		}

		//File IO------
		public static Point3DList Read( System.IO.BinaryReader myBinaryReader )
		{
			// Reads the layout that Write produces: an Int32 count followed by that many Point3D
			// records. Points are added with bEnforce true, so duplicates and the count are kept.
			int count = myBinaryReader.ReadInt32();
			Point3DList p = new Point3DList();
			for (int i = 0; i < count; i++ )
			{
				p.Add( Point3D.Read( myBinaryReader ) );
			}
			return p;
		}

		public void Write( System.IO.BinaryWriter myBinaryWriter )
		{
			// The count is written first so that Read knows how many point records follow.
			myBinaryWriter.Write( Count );
			for( int i = 0; i < Count; i++ )
			{
				this[i].Write( myBinaryWriter );
			}
		}
		//------File IO
	}
}
