/*
 * Holds 2D hatch data in two list types. HPointList keeps lists of HPoint coordinates, each tagged
 * with a bool. HEndPointList keeps HatchEndPoint records, each pairing a figure-type string and an
 * integer id with two points. Every Add overload builds the wrapper object from its arguments and
 * appends it through the base List Add. The object overloads read a double array, taking x from
 * index 0 and y from index 1 and ignoring any later elements.
 */
using System.Collections.Generic;

namespace NORBEVIA.MathLib
{
    public class HPointList : List<HatchPointList>
    {

        /// <summary>
        /// Each call appends a new HatchPointList, so duplicates are kept. The caller's pList is
        /// stored as the same reference rather than a copy, so later edits to it show up in the
        /// hatch.
        /// </summary>
        public void Add(bool type, List<HPoint> pList)
        {
            HatchPointList HatchPoint = new HatchPointList();

            HatchPoint.PType = type;
            HatchPoint.PntList = pList;

            base.Add(HatchPoint);
        }
    }

    public class HatchPointList
    {
        private bool pType;
        private List<HPoint> pntList;

        public bool PType
        {
            get { return pType; }
            set { pType = value; }
        }

        public List<HPoint> PntList
        {
            get { return pntList; }
            set { pntList = value; }
        }


    }

    public class HPoint
    {
        double x;
        double y;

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

        public HPoint(double dx, double dy)
        {
            this.x = dx;
            this.y = dy;
        }
    }

    public class HEndPointList : List<HatchEndPoint>
    {

        public void Add(string type, HPoint ep, HPoint ip, int iid)
        {
            HatchEndPoint HatchEndPnt = new HatchEndPoint(type, ep, ip, iid);

            base.Add(HatchEndPnt);
        }


        /// <summary>
        /// ep and ip must be double arrays of length two or more. Another type throws
        /// InvalidCastException, null throws NullReferenceException at the index, and a shorter
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public void Add(string type, object ep, object ip, int iid)
        {

            // For example, ep = {3.0, 4.0, 7.0} gives HPoint(3, 4), and the third value is
            // dropped.
            double[] ep_array = (double[])ep;
            HPoint e_pnt = new HPoint(ep_array[0], ep_array[1]);

            double[] ip_array = (double[])ip;
            HPoint i_pnt = new HPoint(ip_array[0], ip_array[1]);

            HatchEndPoint HatchEndPnt = new HatchEndPoint(type, e_pnt, i_pnt, iid);

            base.Add(HatchEndPnt);
        }
    }

    public class HatchEndPoint
    {
        string figureType;
        HPoint ePnt;
        HPoint iPnt;
        int id;

        public string FigureType
        {
            get { return figureType; }
            set { figureType = value; }
        }
        public HPoint EPnt
        {
            get { return ePnt; }
            set { ePnt = value; }
        }
        public HPoint IPnt
        {
            get { return iPnt; }
            set { iPnt = value; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public HatchEndPoint(string type, HPoint ep, HPoint ip, int iid)
        {
            this.figureType = type;
            this.ePnt = ep;
            this.IPnt = ip;
            this.id = iid;
        }

        /// <summary>
        /// Uses the same array rules as the object Add overload, so the same exceptions follow from
        /// bad input.
        /// </summary>
        public HatchEndPoint(string type, object ep, object ip, int iid)
        {

            double[] ep_array = (double[])ep;
            HPoint e_pnt = new HPoint(ep_array[0], ep_array[1]);

            double[] ip_array = (double[])ip;
            HPoint i_pnt = new HPoint(ip_array[0], ip_array[1]);

            this.figureType = type;
            this.ePnt = e_pnt;
            this.IPnt = i_pnt;
            this.id = iid;
        }



    }
}
