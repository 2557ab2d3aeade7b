/*
 * Wraps an untyped ArrayList of geometry items as an ordered path, and forwards add, insert,
 * remove, clear and reverse calls straight to that list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace NORBEVIA.MathLib
{
    public class GeometryPath
    {
        private ArrayList geometries;

        public ArrayList Geometries
        {
            // The setter replaces the list object itself, so later calls act on the caller's
            // ArrayList, and a null value makes every forwarding method below throw.
            set { geometries = value; }
            get { return geometries; }
        }
        public double Count
        {
            get
            {
                // A null list can only come from the setter, and it is reported as -1 rather than
                // 0.
                if (geometries == null)
                    return -1;
                return geometries.Count;
            }

        }

        public GeometryPath()
        {
            geometries = new ArrayList();
        }
        
        public void Add(Geometry geoItem)
        {
            this.geometries.Add(geoItem);
        }
        public void Contains(Geometry geoItem)
        {
            this.geometries.Contains(geoItem);
        }
        public void Insert(int index, Geometry geoItem)
        {
            this.geometries.Insert(index, geoItem);
        }
        public void Remove(Geometry geoItem)
        {
            this.geometries.Remove(geoItem);
        }
        public void RemoveAt(int index)
        {
            this.geometries.RemoveAt(index);
        }
        public void RemoveAll()
        {
            this.geometries.Clear();
        }
        public void Reverse()
        {
            this.geometries.Reverse();
        }
    }
}
