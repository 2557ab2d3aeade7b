/*
 * Keeps an ordered list of Line3D segments in an ArrayList and offers positional access, bulk add
 * and insert, rotation, point containment and breaking at points. Rotation and Break collect their
 * results into a new Line3DList instead of editing this one's list. Reads go through Count and the
 * indexer, which answer -1 and null instead of throwing when the list is null or an index is out
 * of range. AddList, the ArrayList constructor and the indexer setter store clones, while Add,
 * Insert and InsertList store the given references.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// Line3D를 그룹화되게 하는 라인클래스 리스트
    /// </summary>
    public class Line3DList : Geometry
    {
        /// <summary>
        /// Public and assignable, so it may be null; Count then returns -1, and First, Last, Next
        /// and BeforeLast return null.
        /// </summary>
        public ArrayList lineList;

        //Properties
        public int Count
        {
            get
            {
                if (lineList == null)
                    return -1;

                return lineList.Count;
            }
        }
        public Line3D First
        {
            get
            {
                if (this.Count <= 0)
                    return null;

                return (Line3D)lineList[0];
            }
        }
        /// <summary>
        /// Returns the second element, not an iterator step, and null when there are fewer than two
        /// lines.
        /// </summary>
        public Line3D Next
        {
            get
            {
                if (this.Count <= 1)
                    return null;

                return (Line3D)lineList[1];
            }
        }
        public Line3D Last
        {
            get
            {
                if (this.Count <= 0)
                    return null;

                return (Line3D)lineList[this.Count - 1];
            }
        }
        public Line3D BeforeLast
        {
            get
            {
                if (this.Count <= 1)
                    return null;

                return (Line3D)lineList[this.Count - 2];
            }
        }
        public int LastIndex
        {
            get
            {
                // Gives -1 for an empty list and -2 when lineList is null, because it is simply
                // Count - 1.
                return this.Count - 1;
            }
        }

        public override Point3DList Outline
        {
            get
            {
                Point3DList pts = new Point3DList();
                for (int i = 0; i < this.Count; i++)
                {
                    // Each line's outline points are cloned and appended in list order, so the
                    // segments follow one another in the combined Point3DList.
                    pts.AddList(this[i].Outline.Clone(), true);
                }
                return pts;
            }
        }
        //Constructors
        public Line3DList()
        {
            lineList = new ArrayList();
        }

        public Line3DList(Line3D line)
        {
            lineList = new ArrayList();
            this.lineList.Add(line);
        }

        public Line3DList(ArrayList list)
        {
            lineList = new ArrayList();
            // Each element is cast to Line3D and cloned; a non-Line3D element throws
            // InvalidCastException, and a null list or null element throws NullReferenceException.
            for (int i = 0; i < list.Count; i++)
                this.lineList.Add(((Line3D)list[i]).Clone());
        }

        //Member functions
        public Line3DList Clone()
        {
            // ArrayList.Clone is shallow, but the constructor calls Clone on each line, so the
            // copy holds those clones rather than this list's references.
            return new Line3DList((System.Collections.ArrayList)this.lineList.Clone());
        }

        public bool IsValid()
        {
            // An empty list is invalid; otherwise every line must pass its own IsValid check.
            if (this.lineList.Count == 0)
                return false;

            for (int i = 0; i < this.Count; i++)
            {
                if (!this[i].IsValid())
                    return false;
            }
            return true;
        }

        public void Add(Line3D line)
        {
            // Null lines are ignored, and other lines are stored by reference, unlike in AddList,
            // which clones them.
            if (line == null)
                return;

            this.lineList.Add(line);
        }
        public void AddList(Line3DList list)
        {
            if (list == null || list.Count == 0)
                return;

            for (int i = 0; i < list.Count; i++)
                this.lineList.Add(list[i].Clone());
        }

        public void Insert(int index, Line3D line)
        {
            this.lineList.Insert(index, line);
        }
        public void InsertList(int index, Line3DList lines)
        {
            // Walking backwards and inserting each line at the same index keeps their order:
            // inserting [a, b] at 1 into [x, y] gives [x, b, y], then [x, a, b, y].
            for (int i = lines.Count - 1; i >= 0; i--)
                this.lineList.Insert(index, lines[i]);
        }

        public void Remove(Line3D line)
        {
            this.lineList.Remove(line);
        }
        public void RemoveAt(int index)
        {
            this.lineList.RemoveAt(index);
        }
        public void RemoveAll()
        {
            this.lineList.Clear();
        }

        public Line3DList RotateTransformByXaxis(Point3D origin, double radian)
        {
            // Results go through Add, so a null result from a line's rotation is dropped.
            Line3DList newLines = new Line3DList();
            for (int i = 0; i < this.Count; i++)
                newLines.Add(this[i].RotateTransformByXaxis(origin, radian));
            return newLines;
        }

        public Line3DList RotateTransformByYaxis(Point3D origin, double radian)
        {
            Line3DList newLines = new Line3DList();
            for (int i = 0; i < this.Count; i++)
                newLines.Add(this[i].RotateTransformByYaxis(origin, radian));
            return newLines;
        }

        public Line3DList RotateTransformByZaxis(Point3D origin, double radian)
        {
            Line3DList newLines = new Line3DList();
            for (int i = 0; i < this.Count; i++)
                newLines.Add(this[i].RotateTransformByZaxis(origin, radian));
            return newLines;
        }

        public Line3DList RotateTransformByXaxis(double radian)
        {
            // These overloads rotate about the origin (0, 0, 0).
            return RotateTransformByXaxis(new Point3D(0, 0, 0), radian);
        }

        public Line3DList RotateTransformByYaxis(double radian)
        {
            return RotateTransformByYaxis(new Point3D(0, 0, 0), radian);
        }

        public Line3DList RotateTransformByZaxis(double radian)
        {
            return RotateTransformByZaxis(new Point3D(0, 0, 0), radian);
        }

        public bool Contain(Point3D pt)
        {
            for (int i = 0; i < this.Count; i++)
                if (this[i].Contain(pt))
                    return true;
            return false;
        }

        public Line3DList Break(Point3D breakPnt)
        {
            Line3DList newLines = new Line3DList();
            for (int i = 0; i < this.Count; i++)
            {
                // Break runs on a clone of each line, and the resulting pieces are appended in
                // order through AddList, which clones them again.
                Line3D line = this[i].Clone();
                newLines.AddList(line.Break(breakPnt));
            }
            return newLines;
        }

        public Line3DList Break(Point3D breakPnt1, Point3D breakPnt2)
        {
            Line3DList newLines = new Line3DList();
            for (int i = 0; i < this.Count; i++)
            {
                Line3D line = this[i].Clone();
                newLines.AddList(line.Break(breakPnt1, breakPnt2));
            }
            return newLines;
        }
        //Indexers
        public Line3D this[int index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing; the setter ignores them
                // and otherwise stores a clone, so assigning null throws.
                if (index < 0 || index > this.Count - 1)
                    return null;

                return (Line3D)this.lineList[index];
            }

            set
            {
                if (index < 0 || index > this.Count - 1)
                    return;

                this.lineList[index] = value.Clone();
            }
        }
    }
}
