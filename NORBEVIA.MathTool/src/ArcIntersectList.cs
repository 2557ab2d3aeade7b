/*
 * Keeps an ordered, growable list of ArcIntersect values in a private ArrayList and casts each
 * item back when it is read. Index reads, writes and replacements check bounds first. Move builds
 * a new list from each element's own Move result.
 */
using System;
using System.Collections;

namespace NORBEVIA.MathLib
{
  /// <summary>
  /// This is the Temp Round class for member temp shape.
  /// </summary>
  public class ArcIntersectList
  {
    private ArrayList roundList;
    public int Count
    {
      get
      {
        return roundList.Count;
      }
    } 
    public ArcIntersectList()
    {
      roundList = new ArrayList();
    }

    public void Add(ArcIntersect arg)
    {
      roundList.Add(arg);
    }
    
    public void AddList(ArcIntersectList arg)
    {
      // n is read once, so passing this same list appends each original item once instead of
      // looping over the items it adds.
      for(int i=0, n=arg.Count; i<n; i++)
      {
        roundList.Add(arg[i]);
      }
    }

    public ArcIntersectList Move(Vector vector)
    {
      ArcIntersectList tList = new ArcIntersectList();
      for(int i=0; i< roundList.Count; i++)
      {
        // Fills a fresh list; roundList itself keeps its items.
        tList.Add(((ArcIntersect)roundList[i]).Move(vector));
      }
      return tList;
    }

    public bool RemoveAt(int index)
    {
      if(index < 0 || index >= roundList.Count) return false;
      roundList.RemoveAt(index);
      return true;
    }

    public void Clear()
    {
      roundList.Clear();
    }

    public void Insert(int index, ArcIntersect arg)
    {
      roundList.Insert(index, arg);
    }

    public bool IsValid()
    {
      if(roundList.Capacity > 0) return true;
      return false;
    }

    public ArcIntersect this[int index]
    {
      get
      {
        if(index >= roundList.Count) throw new Exception("Out of range");
        return ((ArcIntersect)roundList[index]);
      }
      set
      {
        if(index >= roundList.Count) throw new Exception("Out of range");
        roundList[index] = value;
      }                      
    }
    public bool ChangeAt(int index, ArcIntersect pnt)
    {
      if(index < 0 || index >= roundList.Count) return false;
      // Removing then inserting at the same index keeps the item's position. An out-of-range index
      // returns false instead of throwing as the indexer does.
      roundList.RemoveAt(index);
      roundList.Insert(index, pnt);
      return true;
    }
  }
}
