using System;
using System.Collections;

#region Polyline2D
namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Represents a 2D polyline defined by a series of <c>Vertexs</c>.
	/// </summary>
  #region Polyline2D class
	public class Polyline2D
	{
  #region member variables
    /// <summary>
    ///     폴리라인 정점 리스트
    /// </summary>
    private ArrayList     vertexList;
    /// <summary>
    ///     폴리라인 닫힘 유무
    /// </summary>
    private bool          close;
  #endregion

  #region constructor
    public Polyline2D()
    {
      vertexList = new ArrayList();
      close = false;
    }
  #endregion

  #region clone method
    public Polyline2D Clone()
    {
      Polyline2D pline2d = (Polyline2D)this.MemberwiseClone();

      // ArrayList.Clone is shallow, but Vertex is a struct, so each boxed vertex is copied; edits
      // to the clone never reach this polyline.
      pline2d.vertexList = (ArrayList)this.vertexList.Clone();

      return pline2d;
    }
  #endregion

  #region properties

    /// <summary>
    /// 정점 수
    /// </summary>
    public int VertexCount
    {
      get { return this.vertexList.Count; }
    }
    /// <summary>
    /// 호를 포함한 폴리라인 객체 수
    /// </summary>
    public int ObjCount
    {
      // An open polyline of n vertices has n - 1 segments; a closed one adds the segment from the
      // last vertex back to the first, so it has n.
      get { return this.vertexList.Count - (this.IsClosed ? 0 : 1); }
    }
    /// <summary>
    /// 정점 리스트의 마지막 Index값
    /// </summary>
    public int LastIndex
    {
      get { return this.vertexList.Count - 1; }
    }
    /// <summary>
    ///     폴리라인 닫힘 유무
    /// </summary>
    public bool IsClosed
    {
      get { return close; }
    }
    /// <summary>
    /// 폴리라인의 시작점
    /// </summary>
    public Point2D FirstPoint
    {
      // Throws if the list is empty; the same holds for EndPoint.
      get { return ((Vertex)(vertexList[0])).point; ; }
    }
    /// <summary>
    /// 폴리라인의 끝점
    /// </summary>
    public Point2D EndPoint
    {
      get { return ((Vertex)(vertexList[LastIndex])).point; }
    }
  #endregion

  #region struct Vertex
    /// <summary>
    /// Struct for storing a Polyline vertex information.
    /// </summary>
    private struct Vertex
    {
      /// <summary>
      ///     정점
      /// </summary>
      public Point2D	point;
      /// <summary>
      ///     Bulge
      /// </summary>
      public double	  bulge;
      /// <summary>
      ///     속성값
      /// </summary>
      public int      attrib;
      /// <summary>
      /// Constructs a Vertex.
      /// </summary>
      /// <param name="point">vertex position.</param>
      /// <param name="bulge">bulge.</param>
      /// <param name="attrib">attrib information.</param>
      public Vertex(Point2D point, double bulge, int attrib)
      {
        this.point = point;
        this.bulge = bulge;
        this.attrib = attrib;
      }
    }
  #endregion

  #region public methods
  #region 정점/호 추가/제거
    /// <summary>
    /// Adding a Vertex to Polyline. 
    /// Bulge is changed to zero value.
    /// </summary>
    /// <param name="point">Position of new vertex.</param>
    public void AddVertex(Point2D point)
    {
      this.AddVertex(point, 0, 0);
    }
    /// <summary>
    /// Adding a Vertex to Polyline. 
    /// Bulge is changed by radius, inside information.
    /// </summary>
    /// <param name="point">Position of new vertex.</param>
    /// <param name="radius">radius of line segment which ends at this vertex. In this case, Sign value means arc is clockwise or not(+ : Counter Clockwise, - : Clockwise).</param>
    /// <param name="inside">inside of line segment which ends at this vertex.</param>
    public void AddVertex(Point2D point, double radius, bool inside)
    {
      // The first vertex has no previous point to form an arc with, so its bulge is forced to
      // zero.
      if (this.VertexCount == 0)
      {
        this.AddVertex(point, 0, 0);
        return;
      }

      // The bulge is that of the segment ending at this vertex, so it is computed from the current
      // end point to the new point.
      double bulge = Geo2D.GetBulge(this.EndPoint, point, radius, inside);

      this.AddVertex(point, bulge, 0);
    }
    /// <summary>
    /// Adding a Vertex to Polyline. 
    /// </summary>
    /// <param name="point">Position of new vertex.</param>
    /// <param name="bulge">Bulge of line segment which ends at this vertex.</param>
    public void AddVertex(Point2D point, double bulge)
    {
      if (this.VertexCount == 0)
      {
        this.AddVertex(point, 0, 0);
        return;
      }

      AddVertex(point, bulge, 0);
    }
    /// <summary>
    /// Adding a Vertex to Polyline. 
    /// </summary>
    /// <param name="point">Position of new vertex.</param>
    /// <param name="bulge">Bulge of line segment which ends at this vertex.</param>
    /// <param name="attrib">attrib information</param>
    public void AddVertex(Point2D point, double bulge, int attrib)
    {
      vertexList.Add(new Vertex(point, bulge, attrib));
    }
    /// <summary>
    /// Insert a Vertex to Polyline. 
    /// Bulge is changed to zero value.
    /// </summary>
    /// <param name="index">index number of vertex to be inserted.</param>
    /// <param name="point">Position of new vertex.</param>
    public void InsertVertex(int index, Point2D point)
    {
      // Equality is allowed, so index == VertexCount appends at the end.
      if (index > this.VertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      this.vertexList.Insert(index, new Vertex(point, 0, 0));
    }

    public void RemoveVertex(int index)
    {
      if (index >= this.VertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      vertexList.RemoveAt(index);
    }

    public void RemoveAll()
    {
      vertexList.Clear();
    }
  #endregion
  #region 폐곡선 처리 함수
    public void Close()
    {
      Close(0);
    }
    /// <summary>
    /// 폐곡선 처리
    /// </summary>
    /// <param name="radius">마지막 Vertex부터 첫 Vertex까지 선분의 radius. 이 값은 Sign을 이용하여, 호의 시계여부 정보를 포함한다.(+ : 반시계, - : 시계)</param>
    /// <param name="inside">마지막 Vertex부터 첫 Vertex까지 선분의 내외부 정보</param>
    public void Close(double radius, bool inside)
    {
      if (VertexCount < 2)
      {
        throw new Exception("Error : Vertex수가 너무 적습니다.");
      }

      double bulge = Geo2D.GetBulge(GetPoint(LastIndex), GetPoint(0), radius, inside);
      Close(bulge);
    }
    /// <summary>
    /// 폐곡선 처리
    /// </summary>
    /// <param name="bulge">마지막 Vertex부터 첫 Vertex까지 선분의 Bulge</param>
    public void Close(double bulge)
    {
      if (VertexCount < 2)
      {
        throw new Exception("Error : Vertex수가 너무 적습니다.");
      }

      // Vertex 0's bulge describes the closing segment from the last vertex back to the first,
      // which is why an open polyline keeps it at zero.
      this.SetBulge(0, bulge);

      close = true;
    }
  #endregion

  #region 속성 및 값 설정 및 반환 함수
    public void SetPoint(int index, Point2D point)
    {
      if (index >= this.VertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      Vertex vertex = (Vertex)this.vertexList[index];
      vertex.point = point;
      this.vertexList[index] = vertex;
    }

    public void SetRadius(int index, double radius, bool inside)
    {
      double bulge = Geo2D.GetBulge(GetPoint(index - 1), GetPoint(index), radius, inside);
      SetBulge(index, bulge);
    }

    public void SetBulge(int index, double bulge)
    {
      if (index >= this.VertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      Vertex vertex = (Vertex)this.vertexList[index];
      vertex.bulge = bulge;
      this.vertexList[index] = vertex;
    }

    public void SetAttrib(int index, int attrib)
    {
      if (index >= this.VertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      Vertex vertex = (Vertex)this.vertexList[index];
      vertex.attrib = attrib;
      this.vertexList[index] = vertex;
    }

    public void SetClose()
    {
      // Only acts when the last point repeats the first within EPSILON2; that duplicate is dropped
      // and its bulge moves onto the closing segment.
      if (FirstPoint.Equals(EndPoint, M.EPSILON2) == false)
      {
        return;
      }

      // The bulge must be read before RemoveVertex, or it is lost with the vertex.
      double bulge = GetBulge(LastIndex);
      RemoveVertex(LastIndex);

      Close(bulge);
    }
  #endregion

  #region 속성 및 값 반환 함수
    /// <summary>
    /// On a closed polyline any index wraps, so -1 means the last vertex and VertexCount means
    /// vertex 0. On an open one an out-of-range index throws.
    /// </summary>
    private int GetLoopIndex(int index)
    {
      int vertexCount = this.VertexCount;
      if (close && vertexCount > 0)
      {
        // This single wrap only handles indices from -VertexCount up; a smaller index stays
        // negative and throws below.
        index = (index + vertexCount) % vertexCount;
      }

      if (index < 0 || index >= vertexCount)
      {
        throw new Exception("Error : Index가 범위를 초과했습니다.");
      }

      return index;
    }

    public Point2D GetPoint(int index)
    {
      index = GetLoopIndex(index);
      return ((Vertex)vertexList[index]).point;
    }

    public double GetBulge(int index)
    {
      index = GetLoopIndex(index);
      return ((Vertex)vertexList[index]).bulge;
    }

    public double GetRadius(int index)
    {
      Arc2D arc = this.GetArc(index);
      // The result is signed: positive for a counter-clockwise sweep and negative for clockwise. A
      // straight segment yields 0 from the empty arc.
      return arc.Radius * Math.Sign(arc.SweepAng);
    }

    public int GetAttrib(int index)
    {
      index = GetLoopIndex(index);
      return ((Vertex)vertexList[index]).attrib;
    }

    public bool IsLine(int index)
    {
      return Constants.EqualsZero(GetBulge(index));
    }

    public bool IsArc(int index)
    {
      return Constants.NotEqualsZero(GetBulge(index));
    }

    public Arc2D GetArc(int index)
    {
      if (!IsArc(index))
      {
        // A straight segment gives a zero arc here, not an exception, so callers must check IsArc
        // themselves.
        return new Arc2D(new Point2D(0, 0), 0, 0, 0);
      }

      return new Arc2D(GetPoint(index - 1), GetPoint(index), GetBulge(index));
    }

    public Line2D GetLine(int index)
    {
      // On an open polyline, segment 0 does not exist, so it gets the same zero line as an arc
      // segment.
      if (!IsClosed && index == 0 || IsArc(index))
      {
        return new Line2D(new Vector2D(0, 0), 0);
      }

      return new Line2D(GetPoint(index - 1), GetPoint(index));
    }

    public Vector2D GetDir(int index, bool isForward)
    {
      if (!IsClosed)
      {
        if (isForward && index == LastIndex || !isForward && index == 0)
        {
          return new Vector2D(0, 0);
        }
      }

      // Segment i ends at vertex i, so the direction leaving vertex i forward lies on segment i +
      // 1.
      int lineIndex = index + (isForward ? 1 : 0);

      Vector2D dir;

      if (IsLine(lineIndex))
      {
        dir = this.GetLine(lineIndex).GetDir;
      }
      else
      {
        Point2D center = this.GetArc(lineIndex).Center;

        Vector2D dirCand = this.GetPoint(index) - center;
        // For an arc, the tangent is perpendicular to the radius at the vertex; the bulge sign
        // picks the rotation sense.
        dir = dirCand.Normalize.RotateL90 * Math.Sign(this.GetBulge(lineIndex));
      }

      return dir * (isForward ? 1 : -1);
    }

    public Vector2D GetVertexDir(int index, bool isForward)
    {
      if (!IsClosed)
      {
        if (isForward && index == LastIndex || !isForward && index == 0)
        {
          return new Vector2D(0, 0);
        }
      }

      Point2D begPnt = GetPoint(index);
      Point2D endPnt = GetPoint(index + (isForward ? 1 : -1));

      return (endPnt - begPnt).Normalize;
    }

    public Rect2D GetBoundRect
    {
      get
      {
        int vertexCount = this.VertexCount;

        if (vertexCount == 0)
        {
          return new Rect2D();
        }

        Rect2D rect = new Rect2D(this.FirstPoint, this.FirstPoint);

        // Segments are 1 .. n-1 for an open polyline, plus segment n (wrapping to 0) when closed.
        for (int i = 1; i <= vertexCount; i++)
        {
          if (!this.close && i == vertexCount)
          {
            break;
          }

          if (this.IsLine(i))
          {
            rect |= this.GetPoint(i);
          }
          else
          {
            rect |= this.GetArc(i).GetBoundRect;
          }
        }

        return rect;
      }
    }
  #endregion

  #region 폴리라인 수정/추가/제거
    /// <summary>
    /// Polyline 정보를 추가함.
    /// </summary>
    /// <param name="pline">추가할 Polyline</param>
    /// <param name="isDelFirstPos">추가할 폴리라인의 첫 정점의 제거 여부</param>
    public void AddPLine(Polyline2D pline, bool isDelFirstPos)
    {
      if (IsClosed || pline.IsClosed)
      {
        return;
      }

      for (int i = 0; i < pline.VertexCount; i++)
      {
        // Only the joint vertex is checked: it is skipped when asked, or when it repeats this
        // polyline's end point.
        if (i == 0 && this.VertexCount > 0)
        {
          if (isDelFirstPos)
          {
            continue;
          }
          else
          {
            if (this.GetPoint(LastIndex).Equals(pline.GetPoint(0)))
            {
              continue;
            }
          }
        }

        // Vertices are copied with their bulge, so the incoming first segment keeps its shape
        // relative to the previous end point.
        vertexList.Add(pline.vertexList[i]);
      }
    }

    /// <summary>
    /// 정점 인덱스로부터 n개의 Vertex를 갖는 Polyline을 얻음
    /// </summary>
    /// <param name="sttVtxIdx">정점 인덱스</param>
    /// <param name="vtxCount">추가할 Vertex 개수</param>
    /// <returns>정점 인덱스로부터 n개의 Vertex를 갖는 Polyline을 얻음</returns>
    public Polyline2D SubPLine(int sttVtxIdx, int vtxCount)
    {
      Polyline2D pline2d = new Polyline2D();

      for (int i = sttVtxIdx; i < sttVtxIdx + vtxCount; i++)
      {
        if (!IsClosed && i >= VertexCount)
        {
          break;
        }

        // The first vertex of the sub-polyline must have zero bulge, since it has no previous
        // vertex in the result.
        double bulge = pline2d.VertexCount == 0 ? 0 : GetBulge(i);
        pline2d.AddVertex(GetPoint(i), bulge, GetAttrib(i));
      }

      return pline2d;
    }

    /// <summary>
    /// 폴리라인 정보를 임의로 Vertex 이후에 삽입함.
    /// 되돌릴 수 없는 함수이므로 외부에서 사용함
    /// </summary>
    /// <param name="insPLine">삽입할 폴리라인</param>
    public void InsertPLine(Polyline2D insPLine, int insIndex)
    {
      vertexList.InsertRange(insIndex, insPLine.vertexList);
    }

    /// <summary>
    /// 폴리라인을 구성하는 선분 및 호의 길이를 반환합니다.
    /// </summary>
    public double GetLength(int index)
    {
      if (IsLine(index))
      {
        // The ~ operator is used here as a vector length.
        return (~(GetPoint(index) - GetPoint(index - 1)));
      }
      else
      {
        Arc2D arc = GetArc(index);
        double sweepAng = arc.SweepAng;
        double radius = Math.Abs(arc.Radius);

        return Math.Abs(sweepAng) * radius;
      }
    }

    /// <summary>
    /// 폴리라인의 길이를 반환합니다.
    /// </summary>
    public double GetLength()
    {
      double length = 0;

      for (int i = 1; i <= VertexCount; i++)
      {
        if (!close && i == this.VertexCount)
        {
          break;
        }

        length += GetLength(i);
      }

      return length;
    }

    /// <summary>
    /// 폴리라인을 Move함
    /// </summary>
    public void Move(Vector2D move)
    {
      for (int i = 0; i < VertexCount; i++)
      {
        SetPoint(i, GetPoint(i) + move);
      }
    }

    /// <summary>
    /// 폴리라인을 Rotate함
    /// </summary>
    /// <param name="pivot">Rotate의 Pivot</param>
    /// <param name="ang">Rotate각</param>
    public void Rotate(Point2D pivot, Vector2D ang)
    {
      for (int i = 0; i < VertexCount; i++)
      {
        SetPoint(i, GetPoint(i).Rotate(pivot, ang));
      }
    }

    /// <summary>
    /// Polyline을 Scale함.
    /// </summary>
    /// <param name="scale">스케일 비율.</param>
    public void Scale(double scale)
    {
      for (int i = 0; i < VertexCount; i++)
      {
        SetPoint(i, GetPoint(i) * scale);
        // Bulge here is the arc height above the chord (Geo2D.GetBulge), a length, so it scales
        // with the points.
        SetBulge(i, GetBulge(i) * scale); // 크기 비율은 Bulge와 같음. 
      }
    }

    /// <summary>
    /// Polyline을 Mirror함.
    /// </summary>
    /// <param name="mrLine">미러링 대칭축.</param>
    public void Mirror(Line2D mrLine)
    {
      for (int i = 0; i < this.VertexCount; i++)
      {
        SetPoint(i, GetPoint(i).GetMirror(mrLine));
        // A reflection reverses the arc direction, so only the sign of the bulge flips.
        SetBulge(i, -GetBulge(i)); // 거울 반사 효과는 Bulge와 반대.
      }
    }
    /// <summary>
    /// 중복된 점을 없앰.
    /// </summary>
    /// <param name="isLinearRemove">직선처리 여부</param>
    public void Normalize(bool isLinearRemove)
    {
      for (int i = 0; i < this.VertexCount; i++)
      {
        if (!this.IsClosed && i == 0)
        {
          continue;
        }

        // When a duplicate is removed, i is stepped back so that the vertex shifted into slot i is
        // also compared.
        if (this.GetPoint(i).Equals(this.GetPoint(i - 1), M.EPSILON2))
        {
          RemoveVertex(i);
          i--;
          continue;
        }
      }
    }

    public void Reverse()
    {
      Polyline2D reversePLine = new Polyline2D();

      for (int i = VertexCount - 1; i >= 0; i--)
      {
        // Reversing shifts each bulge one vertex, since a segment's bulge is stored on its end
        // vertex. Its sign flips because the sweep runs the other way.
        int index = (i + 1) % VertexCount;

        Point2D	point	 =  GetPoint(i);
        double	bulge	 = -GetBulge(index);
        int	    attrib = GetAttrib(index);

        reversePLine.AddVertex(point, bulge, attrib);
      }

      this.vertexList = reversePLine.vertexList;
    }
  #endregion

  #region 상태값 및 Interseptions 반환

    public int GetRotateDir()
    {
      if (!this.IsClosed || this.VertexCount < 2)
      {
        return 0;
      }
      else if (this.VertexCount == 2)
      {
        // With two vertices the polyline is closed, so index 2 wraps to 0; the bulges of both
        // segments then decide the direction.
        double bulgeSum = this.GetBulge(1) + this.GetBulge(2);

        if (Math.Abs(bulgeSum) < M.EPSILON2)
        {
          return 0;
        }

        /// 1. BulgeSum의 값은 이미 0~PI값의 합의 형태로 나타나고 있으므로.. 다시 -PI~PI의 형태로 바꿀 필요는 없다.
        return Math.Sign(bulgeSum);
      }

      double dirSum = 0;
      // Starts from the direction last -> first, so the first turn is measured at vertex 0.
      Vector2D fromDir = (this.FirstPoint - this.GetPoint(-1)).Normalize;

      for (int i = 0; i < this.VertexCount; i++)
      {
        Vector2D toDir = this.GetDir(i, true);
        // The signed turn angle at each vertex lies in -PI..PI. Their sum is about ±2PI for a
        // simple loop, and its sign gives the direction.
        double dif = fromDir.GetIncludeAng(toDir, true).GetRadSignPI;
        dirSum += dif;

        fromDir = toDir;
      }

      if (Math.Abs(dirSum) < M.EPSILON1)
      {
        return 0;
      }

      return Math.Sign(dirSum);
    }

    /// <summary>
    /// 폴리라인의 내부인지 판단함.
    /// </summary>
    /// <param name="pos">위치</param>
    /// <returns>-1:외부, 0:폴리라인 위, 1:내부</returns>
    public int IsInsidePolygon(Point2D pos)
    {
      if (!this.IsClosed || this.VertexCount < 2)
      {
        // -2 means the test is not applicable, which is separate from the -1/0/1 results.
        return -2;
      }

      double angSum = 0;

      Vector2D fromDir = (this.GetPoint(-1) - pos);

      if (fromDir.IsNull(M.EPSILON2))
      {
        return 0;
      }

      fromDir = fromDir.Normalize;

      for (int i = 0; i < this.VertexCount; i++)
      {
        Vector2D toDir = this.GetPoint(i) - pos;

        if (toDir.IsNull(M.EPSILON2))
        {
          return 0;
        }

        toDir = toDir.Normalize;

        // This is a winding-angle test. The angles swept by pos->vertex over the loop sum to about
        // ±2PI when pos is inside, and to about 0 when it is outside.
        double dif = fromDir.GetIncludeAng(toDir, true).GetRadSignPI;

        // A turn of ±PI means pos lies on a straight edge between two vertices, so it counts as on
        // the line.
        if (Math.Abs(Math.Abs(dif) - Math.PI) < M.EPSILON1)
        {
          return 0;
        }

        angSum += dif;

        fromDir = toDir;
      }

      if (Math.Abs(angSum) < Math.PI)
      {
        return -1;
      }

      return 1;
    }

    /// <summary>
    /// 폴리라인의 Left(시작점-끝점 방향에서 왼쪽)인지 판단함.
    /// </summary>
    /// <param name="pos">위치</param>
    /// <returns>-1: Right, 0:폴리라인 위, 1: Left</returns>
    public int IsLeftPolygon(Point2D pos)
    {
      if (this.IsClosed || this.VertexCount < 2)
      {
        return -2;
      }

      double angSum = 0;

      Vector2D v1 = (this.EndPoint - this.FirstPoint).Normalize;
      // The polyline is closed virtually along the chord from its end back to its start, then
      // winding is summed like a polygon.
      Vector2D fromDir = -v1;

      for (int i = 0; i <= this.VertexCount; i++)
      {
        Vector2D toDir;
        if (i < this.VertexCount)
        {
          toDir = (this.GetPoint(i) - pos);
        }
        else
        {
          toDir = v1;
        }

        if (toDir.IsNull(M.EPSILON2))
        {
          return 0;
        }

        toDir = toDir.Normalize;

        double dif = fromDir.GetIncludeAng(toDir, true).GetRadSignPI;

        if (Math.Abs(Math.Abs(dif) - Math.PI) < M.EPSILON1)
        {
          return 0;
        }

        angSum += dif;

        fromDir = toDir;
      }

      if (angSum > 0)
      {
        return 1;
      }

      return -1;
    }
    public int IsInsidePolyline(Point2D pos)
    {
      int rotateDir = this.GetRotateDir();
      int isInsidePolygon = this.IsInsidePolygon(pos);

      if (rotateDir == 0 || isInsidePolygon == -2)
      {
        return -2;
      }

      // Arc segments bulge past the polygon of their chords. A point between an arc and its chord
      // is reclassified using the arc's bound test.
      for (int i = 1; i <= this.VertexCount; i++)
      {
        if (this.IsLine(i))
        {
          continue;
        }

        /// tips. CCW 는 9로 시작해서 바운딩의 반원박스내에 있는지만 보면 되고
        /// CW는 1로 시작하는데 9로 끝나는 양 극단에 있는 케이스가 하나 추가된다.
        /// 엄밀하게 한다면 CW의 경우는 가상의 호 2개를 짤라서 2개의 호에 한해 처리해야하지만
        /// 보통의 경우가 여기까지 오지는 않으므로 이상을 간추려 처리함
        double bulge = this.GetBulge(i);
        // bDir is true when the arc bulges outward from the loop. An outward arc can only add
        // area, so a point already inside needs no recheck. An inward arc can only remove area, so
        // a point already outside needs none either.
        bool bDir = rotateDir * bulge > 0;

        if (bDir && isInsidePolygon == 1 || !bDir && isInsidePolygon == -1)
        {
          continue;
        }

        int ret = this.GetArc(i).IsInBoundPos(pos, true);

        if (ret != -1)
        {
          if (ret == 1)
          {
            if (bDir)
            {
              return 1;
            }
            return -1;
          }

          return 0;
        }
      }

      return isInsidePolygon;
    }

    public int IsLeftPolyline(Point2D pos)
    {
      /// Left Right를 결정해 준다 
      int ret = this.IsLeftPolygon(pos);

      if (ret == -2)
      {
        return -2;
      }
      for (int i = 1; i < this.VertexCount; i++)
      {
        if (this.IsLine(i))
        {
          continue;
        }

        double bulge = this.GetBulge(i);
        bool bRight = bulge < 0;

        if (!bRight && ret == -1 || bRight && ret == 1)
        {
          continue;
        }

        int tmp = this.GetArc(i).IsInBoundPos(pos, true);

        if (tmp != -1)
        {
          if (tmp == 1)
          {
            if (!bRight)
            {
              return 1;
            }
            return -1;
          }
          return 0;
        }
      }

      return ret;
    }

  #endregion
  #region Offset
    private bool GetOffsetVertex(int vtxIdx, double width, out Point2D offsetVtx)
    {
      offsetVtx = new Point2D(0, 0);

      /// 시작정점에서 폴리라인을 구성한 순서에 대한 offset 벡터 결정
      Point2D vtxPnt = this.GetPoint(vtxIdx);
      if (!this.IsClosed)
      {
        if (vtxIdx == 0 || vtxIdx == this.LastIndex)
        {
          // At the open ends only one segment exists, so the vertex is offset along the normal of
          // that segment.
          Vector2D dir = this.GetDir(vtxIdx, vtxIdx == 0) * (vtxIdx == 0 ? 1 : -1);
          offsetVtx = vtxPnt + dir.RotateL90 * width;
          return true;
        }
      }

      if (this.IsLine(vtxIdx) && this.IsLine(vtxIdx + 1))
      {
        Line2D tempLine1 = this.GetLine(vtxIdx);
        Vector2D tempDir1 = tempLine1.GetDir;
        Vector2D dir1 = tempDir1.RotateL90;
        Line2D tempLine2 = this.GetLine(vtxIdx + 1);
        Vector2D tempDir2 = tempLine2.GetDir;
        Vector2D dir2 = tempDir2.RotateL90;

        Vector2D includeAng = dir1.GetIncludeAng(dir2, true);

        // Line이 뒤집혀져 있는 경우임. 즉 Vertex 때문에 offset이 안되는 경우
        if (includeAng.x == -1)
        {
          return false;
        }

        // The miter length is width / cos(half angle). If the normals differ by 90°, x = 0 and the
        // term is width*sqrt(2) ≈ 1.414*width.
        double term = width * Math.Sqrt(2.0 / (1.0 + includeAng.x));
        Vector2D dirSum = (dir1 + dir2).Normalize;
        offsetVtx = vtxPnt + dirSum * term;
        return true;
      }

      Arc2D arc1 = this.GetArc(vtxIdx);
      Arc2D arc2 = this.GetArc(vtxIdx + 1);
      // An offset to the left shrinks a counter-clockwise arc's radius and grows a clockwise
      // one's, matching RotateL90 on lines.
      arc1.Radius -= width * Math.Sign(arc1.SweepAng);
      arc2.Radius -= width * Math.Sign(arc2.SweepAng);

      Point2D cross1;
      Point2D cross2;

      if (this.IsArc(vtxIdx) && this.IsArc(vtxIdx + 1))
      {
        if (arc1.Center.Equals(arc2.Center, M.EPSILON2))
        {
          // Two arcs with the same centre meet tangentially, so the end of the offset first arc is
          // the joint.
          offsetVtx = arc1.EndPoint;
          return true;
        }

        if (Geo2D.GetCircleCircleCross(arc1.Center, arc1.Radius, arc2.Center, arc2.Radius, out cross1, out cross2) == 0)
        {
          return false;
        }
      }
      else if (this.IsArc(vtxIdx) && this.IsLine(vtxIdx + 1))
      {
        Line2D line2 = this.GetLine(vtxIdx + 1);
        Line2D offsetLine2 = line2.GetOffset(width);

        if (Geo2D.GetLineCircleCross(offsetLine2, arc1.Center, arc1.Radius, out cross1, out cross2) == 0)
        {
          return false;
        }
      }
      else
      {
        Line2D offsetLine1 = this.GetLine(vtxIdx).GetOffset(width);

        if (Geo2D.GetLineCircleCross(offsetLine1, arc2.Center, arc2.Radius, out cross1, out cross2) == 0)
        {
          return false;
        }
      }

      // Of the two intersections, the one nearer the original vertex is taken as the offset joint.
      offsetVtx = ~(vtxPnt - cross1) < ~(vtxPnt - cross2) ? cross1 : cross2;
      return true;
    }

    public Polyline2D GetOffsetPLine(double width)
    {
      Polyline2D retPLine = new Polyline2D();

      for (int i = 0; i < this.VertexCount; i++)
      {
        Point2D offsetVtx;
        if (!this.GetOffsetVertex(i, width, out offsetVtx))
        {
          retPLine.RemoveAll();
          return retPLine;
        }

        // Vertices are added first with zero bulge; arc bulges are set in a second pass, because
        // each needs both offset end points.
        retPLine.AddVertex(offsetVtx);
      }
      retPLine.close = this.close;

      for (int i = 0; i < this.VertexCount; i++)
      {
        if (!this.IsLine(i))
        {
          Arc2D thisArc = this.GetArc(i);
          // Each offset arc keeps the original centre and direction; its bulge is rebuilt from the
          // new end points.
          double alphaAng = Geo2D.GetBulge(retPLine.GetPoint(i - 1), retPLine.GetPoint(i), thisArc.Center, thisArc.SweepAng > 0);
          retPLine.SetBulge(i, alphaAng);
        }
      }

      return retPLine;
    }
  #endregion

  #region GetPolyline3D
    public Polyline3D GetPolyline3D(Plane3D plane)
    {
      Polyline3D polyline3D = new Polyline3D(plane);

      for (int i = 0; i < VertexCount; i++)
      {
        Point2D point = GetPoint(i);

        polyline3D.AddVertex(plane.GetCoordInGlobal(point.ToPoint3D), GetBulge(i));
      }

      if (close)
      {
        polyline3D.Close();
      }

      return polyline3D;
    }
    public Point3DList GetPoint3DList(Plane3D plane)
    {
      return GetPolyline3D(plane).ToPoint3DList;
    }
  #endregion
  #endregion
  }
  #endregion
}
#endregion
