/*
 * Base class for one unit of a rebar list, holding an element ID and name; the virtual Draw does
 * nothing and returns 0 unless overridden.
 */
using DBMS.AppDB;
using DrawLib;
using VDrawI5;
namespace NORBEVIA.RebarList
{
    public partial class ListUnit
    {
        /// <summary>
        /// Static, so one value is shared by all units; the STP icon drawing uses it, with 0 giving
        /// a rectangular hoop and any other value the HV hoop style.
        /// </summary>
        protected static int MembType = 0;


        protected int    elemID; // element ID
        protected string name;
        ///////////////////////
        public ListUnit()
        {
        }

        public virtual double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0) { return 0; }

        public int ElemID{
            get { return elemID; }
            set { elemID = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }
    }
}
