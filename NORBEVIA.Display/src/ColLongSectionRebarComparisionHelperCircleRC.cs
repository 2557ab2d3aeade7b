
/*
 * Restricts the circular comparison helper to RC circle sections, passing both sections unchanged
 * to the base constructor.
 */
namespace NORBEVIA.Display
{
    internal class ColLongSectionRebarComparisionHelperCircleRC : ColLongSectionRebarComparisionHelperCircle
    {
        /// <summary>
        /// The typed parameters stop other section kinds from being passed in here.
        /// </summary>
        public ColLongSectionRebarComparisionHelperCircleRC(ColSecRebarSectionCircleRC colSecRebarFirst, ColSecRebarSectionCircleRC colSecRebarSecond) :
            base(colSecRebarFirst, colSecRebarSecond)
        {
        }
    }
}
