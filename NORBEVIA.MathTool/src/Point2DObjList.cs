/*
 * Two list classes keep ordered pairs in an ArrayList: Point2DObjList pairs a Point2D with an
 * object, and DoubleObjList pairs a double with an object. Each pair is a private struct that sits
 * boxed in the list, so every setter unboxes a copy, changes it and stores it back. Clone copies
 * the list, so a clone and its source can add, remove or replace pairs without affecting each
 * other. Positional access throws when an index is out of range, and an empty list makes the First
 * and End properties throw. DoubleObjList adds sorting, deduplication, difference conversion and
 * index searches by value.
 */
using System;
using System.Collections;

namespace NORBEVIA.MathLib
{
  #region Point2DObjList

  #region class Point2DObjList
  public class Point2DObjList
  {
    #region member variables    
    /// <summary>
    ///     Point2D Object 리스트
    /// </summary>
    private ArrayList         objList;
    #endregion

    #region constructor
    public Point2DObjList()
    {
      objList = new ArrayList();
    }
    #endregion

    #region clone method
    public Point2DObjList Clone()
    {
      // MemberwiseClone alone would leave both instances sharing one ArrayList, so the next line
      // gives the copy its own list.
      Point2DObjList pList = (Point2DObjList)this.MemberwiseClone();
      pList.objList = (ArrayList)this.objList.Clone();
      return pList;
    } 
    #endregion

    #region properties
    public int Count
    {
      get{return objList.Count;}
    }

    public int LastIndex
    {
      // Returns -1 on an empty list, so EndPoint2D and EndObject throw there.
      get { return this.objList.Count - 1; }
    }

    public Point2D FirstPoint2D
    {
      get { return ((Point2DObj)objList[0]).pointValue; }
    }

    public Point2D EndPoint2D
    {
      get { return ((Point2DObj)objList[LastIndex]).pointValue; }
    }

    public object FirstObject
    {
      get { return ((Point2DObj)objList[0]).objectValue; }
    }

    public object EndObject
    {
      get { return ((Point2DObj)objList[LastIndex]).objectValue; }
    }
    #endregion

    #region Add-Insert-Remove-Set Functions
    public void AddPoint2D(Point2D point)
    {
      Add(point, null);
    }

    public void AddObject(object obj)
    {
      // Pairs the object with the point (0, 0).
      Add(new Point2D(0, 0), obj);
    }

    public void Add(Point2D point, object obj)
    {
      objList.Add(new Point2DObj(point, obj));
    }

    public void Insert(int index, Point2D point, object obj)
    {
      objList.Insert(index, new Point2DObj(point, obj));
    }

    public void RemoveAt(int index)
    {
      objList.RemoveAt(index);
    }

    public void RemoveAll()
    {
      objList.Clear();
    }
    #endregion

    #region Set Functions
    public void SetPoint2D(int index, Point2D point)
    {
      // Unboxing gives a copy of the struct; without the write-back two lines down, the change
      // would be lost.
      Point2DObj pair = (Point2DObj)objList[index];
      pair.pointValue = point;
      objList[index] = pair;
    }

    public void SetObject(int index, object obj)
    {
      Point2DObj pair = (Point2DObj)objList[index];
      pair.objectValue = obj;
      objList[index] = pair;
    }
    #endregion

    #region GetData Functions
    public Point2D GetPoint2D(int index)
    {
      return ((Point2DObj)objList[index]).pointValue;
    }

    public object GetObject(int index)
    {
      return ((Point2DObj)objList[index]).objectValue;
    }
    #endregion

    #region GetObiPointer Functions
    public int GetObjInt(int index)
    {
      // The unboxing cast needs a boxed int: any other stored type throws InvalidCastException,
      // and a null object throws NullReferenceException.
      return (int)((Point2DObj)objList[index]).objectValue;
    }
    #endregion

    #region other functions
    /// <summary>
    /// Drops each point that Equals, within epsilon, the point kept before it; later duplicates are
    /// compared against that kept point. For example, with A, A', B where A' matches A, A' is
    /// removed and B is then compared with A.
    /// </summary>
    public void Optimize(double epsilon)
    {
      for (int i = 1; i < Count; i++)
      {
        if (GetPoint2D(i).Equals(GetPoint2D(i - 1), epsilon))
        {
          RemoveAt(i);
          // Step back so the element that shifted into slot i is tested against the same
          // predecessor.
          i--;
          continue;
        }
      }
    }

    /// <summary>
    /// Sorts the pairs in place by the scalar key ToVector * dir of each point. It uses insertion
    /// sort and keeps a parallel key list in step, so each key always sits at the same index as its
    /// pair.
    /// </summary>
    public void SortDir(Vector2D dir)
    {
      DoubleList distList = new DoubleList();

      foreach (Point2DObj point in objList)
      {
        distList.Add(point.pointValue.ToVector * dir);
      }

      for (int i = 1; i < objList.Count; i++)
      {
        double        distData = distList[i];
        Point2DObj point = (Point2DObj)objList[i];

        int j = i;
        // The strict > leaves pairs with equal keys in their original order.
        while (j > 0 && distList[j - 1] > distData)
        {
          distList[j] = distList[j - 1];
          objList[j] = ((Point2DObj)objList[j - 1]);
          j--;
        }
        distList[j] = distData;
        objList[j] = point;
      }
    }
    #endregion

    #region struct Point2DObj
    /// <summary>
    /// Point2D 값과 오브젝트를 담는 구조체
    /// </summary>
    private struct Point2DObj
    {
      /// <summary>
      ///     점 값
      /// </summary>
      public Point2D pointValue;
      /// <summary>
      ///     오브젝트 포인터
      /// </summary>
      public object objectValue;

      /// <summary>
      /// Point2D/Object Point2DObj 생성자, Point2D/Object 페어를 생성함
      /// </summary>
      /// <param name="point">Point2D</param>
      /// <param name="obj">Object</param>
      public Point2DObj(Point2D point, object obj)
      {
        pointValue = point;
        objectValue = obj;
      }
    }
    #endregion
  }
    #endregion
  #endregion

  #region DoubleObjList

    #region class DoubleObjList
    /// <summary>
    /// Double 자료와 Object Pointer를 짝으로 묶은 리스트입니다.
    /// </summary>
    public class DoubleObjList
    {
      #region member variables
      /// <summary>
      ///     더블 아이템 리스트
      /// </summary>
      private ArrayList      objList;
      #endregion

      #region constructor
      /// <summary>
      /// Constructor 
      /// </summary>
      public DoubleObjList()
      {
        objList = new ArrayList();
      }
      #endregion

      #region clone method
      public DoubleObjList Clone()
      {
        DoubleObjList dList = (DoubleObjList)this.MemberwiseClone();

        dList.objList = (ArrayList)this.objList.Clone();

        return dList;
      }
      #endregion

      #region properties

      /// <summary>
      /// 아이템 개수 반환
      /// </summary>
      public int Count
      {
        get { return objList.Count; }
      }

      public int LastIndex
      {
        get { return this.objList.Count - 1; }
      }

      public double FirstDouble
      {
        get { return ((DoubleObj)objList[0]).doubleValue; }
      }

      public double EndDouble
      {
        get { return ((DoubleObj)objList[LastIndex]).doubleValue; }
      }

      public object FirstObject
      {
        get { return ((DoubleObj)objList[0]).objectValue; }
      }

      public object EndObject
      {
        get { return ((DoubleObj)objList[LastIndex]).objectValue; }
      }

      #endregion

      #region Add-Insert-Remove-Set Functions

      /// <summary>
      /// Double값을 추가합니다.
      /// </summary>
      /// <param name="data">더블</param>
      public void AddDouble(double data)
      {
        // Pairs the value with a null object.
        Add(data, null);
      }
      /// <summary>
      /// 오브젝트를 추가합니다.
      /// </summary>
      /// <param name="obj">Object pointer</param>
      public void AddObject(object obj)
      {
        // Pairs the object with the value 0.
        Add(0, obj);
      }
      /// <summary>
      /// 자료를 추가합니다.
      /// </summary>
      /// <param name="data">Double 자료</param>
      /// <param name="obj">Object 자료</param>
      public void Add(double data, object obj)
      {
        objList.Add(new DoubleObj(data, obj));
      }
      public void Insert(int index, double data, object obj)
      {
        objList.Insert(index, new DoubleObj(data, obj));
      }

      public void RemoveAt(int index)
      {
        objList.RemoveAt(index);
      }

      public void RemoveAll()
      {
        objList.Clear();
      }
      #endregion

      #region Set Functions
      /// <summary>
      ///	Index에 해당하는 Double값을 설정합니다.
      /// </summary>
      /// <param name="index">설정할 인덱스</param>
      /// <param name="data">더블</param>
      public void SetDouble(int index, double data)
      {
        // Same copy-and-store-back step as in Point2DObjList, because the struct is boxed.
        DoubleObj tmp = (DoubleObj)objList[index];
        tmp.doubleValue = data;
        objList[index] = tmp;
      }

      /// <summary>
      /// 오브젝트의 포인터값을 설정합니다.
      /// </summary>
      /// <param name="obj">오브젝트 포인터</param>
      public void SetObject(int index, object obj)
      {
        DoubleObj tmp = (DoubleObj)objList[index];
        tmp.objectValue = obj;
        objList[index] = tmp;
      }
      #endregion

      #region GetData Functions

      /// <summary>
      /// 실수값을 반환합니다.
      /// </summary>
      /// <param name="index">더블 Index</param>
      /// <returns>실수값</returns>
      public double GetDouble(int index)
      {
        return ((DoubleObj)objList[index]).doubleValue;
      }
      /// <summary>
      /// 오브젝트 포인터를 반환합니다.
      /// </summary>
      /// <param name="index">포인터 Index</param>
      /// <returns>오브젝트 포인터</returns>
      public object GetObject(int index)
      {
        return ((DoubleObj)objList[index]).objectValue;
      } 
      #endregion

      #region GetObiPointer Functions
      /// <summary>
      /// 오브젝트 포인터를 사용하여 저장된 Point값을 반환합니다.
      /// </summary>
      /// <param name="index">포인터Index</param>
      /// <returns>오브젝트 포인터에 저장된 Point값</returns>
      public Point2D GetObjPoint2D(int index)
      {
        return (Point2D)((DoubleObj)objList[index]).objectValue;
      }

      /// <summary>
      /// 오브젝트 포인터를 사용하여 저장된 Double값을 반환합니다.
      /// </summary>
      /// <param name="index">포인터Index</param>
      /// <returns>오브젝트 포인터에 저장된 Double값</returns>
      public double GetObjDouble(int index)
      {
        // The unboxing cast needs a boxed double exactly; a boxed int or float throws
        // InvalidCastException.
        return (double)((DoubleObj)objList[index]).objectValue;
      }

      /// <summary>
      /// 오브젝트 포인터를 사용하여 저장된 Integer값을 반환합니다.
      /// </summary>
      /// <param name="index">포인터Index</param>
      /// <returns>오브젝트 포인터에 저장된 Int값</returns>
      public int GetObjInt(int index)
      {
        return (int)((DoubleObj)objList[index]).objectValue;
      }
      #endregion

      #region other functions

      /// <summary>
      /// 오름차순 정렬
      /// </summary>
      public void Sort()
      {
        // Stable ascending insertion sort on the double values; each object moves with its value.
        for (int i = 1; i < Count; i++)
        {
          DoubleObj tmp = (DoubleObj)objList[i];

          int j = i;
          while (j > 0 && GetDouble(j - 1) > tmp.doubleValue)
          {
            objList[j] = ((DoubleObj)objList[j - 1]);
            j--;
          }
          objList[j] = tmp;
        }
      }

      /// <summary>
      /// 내림차순 정렬
      /// </summary>
      public void SortReverse()
      {
        for (int i = 1; i < Count; i++)
        {
          DoubleObj tmp = (DoubleObj)objList[i];

          int j = i;
          // Uses < so larger values move forward, giving descending order; equal values keep their
          // order.
          while (j > 0 && GetDouble(j - 1) < tmp.doubleValue)
          {
            objList[j] = ((DoubleObj)objList[j - 1]);
            j--;
          }
          objList[j] = tmp;
        }
      }

      /// <summary>
      /// Removes each value whose difference from the value kept before it is below epsilon, so the
      /// result is only fully free of near-duplicates if the list is sorted first.
      /// </summary>
      public void Optimize(double epsilon)
      {
        for (int i = 1; i < Count; i++)
        {
          if (Math.Abs(GetDouble(i) - GetDouble(i - 1)) < epsilon)
          {
            RemoveAt(i);
            i--;
            continue;
          }
        }
      }

      /// <summary>
      /// 리스트의 데이터를 인접한 다음 데이터와의 차분값으로 변환함
      /// </summary>
      /// <param name="isSetNext">true : 인접 다음 데이터의 차분, false : 인접 이전 데이터의 차분</param>
      public void ConvertValue2Delta(bool isSetNext)
      {
        if (isSetNext)
        {
          // Runs backward so each difference uses the original value at i - 1. For example, [1, 4,
          // 9] becomes [1, 4, 5], then [1, 3, 5], and removing slot 0 leaves [3, 5] with the
          // objects of slots 1 and 2.
          for (int i = LastIndex; i > 0; i--)
          {
            double data = GetDouble(i) - GetDouble(i - 1);
            SetDouble(i, data);
          }
          if (Count > 0) { RemoveAt(0); }
        }
        else
        {
          // Runs forward so each difference uses the original value at i + 1. For example, [1, 4,
          // 9] becomes [3, 5, 9], and removing the last slot leaves [3, 5] with the objects of
          // slots 0 and 1.
          for (int i = 0; i < LastIndex; i++)
          {
            double data = GetDouble(i + 1) - GetDouble(i);
            SetDouble(i, data);
          }
          // On an empty list LastIndex is -1, so neither loop runs and the Count check avoids a
          // RemoveAt.
          if (Count > 0) { RemoveAt(LastIndex); }
        }
      }

      /// <summary>
      /// 데이터가 epsilon 이내로 포함되어 있는 첫 객체 반환, 없으면 -1을 반환
      /// </summary>
      /// <param name="doubleValue">찾을 위치</param>
      /// <param name="epsilon">Tolerance</param>
      /// <returns>데이터가 epsilon 이내로 포함되어 있는 첫 객체</returns>
      public int IndexOf(double doubleValue, double epsilon)
      {
        for (int i = 0; i < objList.Count; i++)
        {
          if (Math.Abs(GetDouble(i) - doubleValue) < epsilon)
          {
            return i;
          }
        }
        return -1;
      }
      /// <summary>
      /// Linear scan for the smallest absolute difference; a tie keeps the earlier index. An empty
      /// list returns 0, not -1.
      /// </summary>
      public int IndexOfNear(double doubleValue)
      {
        int retIndex = 0;
        double retDif = 0;

        for (int i = 0; i < objList.Count; i++)
        {
          double dif = Math.Abs(GetDouble(i) - doubleValue);
          if (i == 0 || dif < retDif)
          {
            retDif = dif;
            retIndex = i;
          }
        }
        return retIndex;
      }

      /// <summary>
      /// Scans from the end and returns the last index whose value is at most doubleValue plus
      /// M.EPSILON2; on an ascending list, such as the one Sort leaves, that is the floor position.
      /// Returns -1 when every value is larger.
      /// </summary>
      public int IndexOfFloor(double doubleValue)
      {
        double epsilon = M.EPSILON2;

        for (int i = objList.Count - 1; i >= 0; i--)
        {
          if (GetDouble(i) <= doubleValue + epsilon)
          {
            return i;
          }
        }
        return -1;
      }
      /// <summary>
      /// Mirror of IndexOfFloor: returns the first index whose value is at least doubleValue minus
      /// M.EPSILON2, or -1.
      /// </summary>
      public int IndexOfCeiling(double doubleValue)
      {
        double epsilon = M.EPSILON2;

        for (int i = 0; i < objList.Count; i++)
        {
          if (GetDouble(i) >= doubleValue - epsilon)
          {
            return i;
          }
        }
        return -1;
      }

      /// <summary>
      /// Shifts every value by dist; the objects are left unchanged.
      /// </summary>
      public void Offset(double dist)
      {
        for (int i = 0; i < this.objList.Count; i++)
        {
          this.SetDouble(i, this.GetDouble(i) + dist);
        }
      }
      #endregion

      #region struct DoubleObj
      /// <summary>
      /// 더블값과 오브젝트를 담는 구조체(Pair로 담기에 값 형태가 아단)
      /// </summary>
      private struct DoubleObj
      {
        /// <summary>
        ///     실수값
        /// </summary>
        public double doubleValue;
        /// <summary>
        ///     오브젝트 포인터
        /// </summary>
        public object objectValue;

        /// <summary>
        /// Double/Object DoubleObj 생성자, Double/Object 페어를 생성함
        /// </summary>
        /// <param name="data">Double</param>
        /// <param name="obj">Object</param>
        public DoubleObj(double data, object obj)
        {
          doubleValue = data;
          objectValue = obj;
        }
      }
      #endregion
    }
    #endregion
  #endregion
}
