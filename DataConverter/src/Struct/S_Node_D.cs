/*
 * Node data holding a name, X/Y/Z coordinates and a floor key, with conversion of the coordinates
 * to a Point3D.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using NORBEVIA.MathLib;

namespace DataConverter.Struct
{
    public struct S_Node_D
    {
        private string name;
        private double x;
        private double y;
        private double z;

        public S_Floor_K FloorKey;

        public string Name
        {
            // A null backing name, as in a default struct, reads as an empty string, so this
            // getter never returns null.
            get
            {
                if( name == null )
                    return "";
                return name;
            }
            set { name = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// Writes the backing fields directly; FloorKey is left unchanged.
        /// </summary>
        public void SetData( string na, double dx, double dy, double dz )
        {
            name = na;
            x = dx;
            y = dy;
            z = dz;
        }

        /// <summary>
        /// Returns a new point built from the current coordinates, so later changes to this struct
        /// do not affect it.
        /// </summary>
        public NORBEVIA.MathLib.Point3D ToPoint3D()
        {
            return new NORBEVIA.MathLib.Point3D( x, y, z );
        }
    }
}
