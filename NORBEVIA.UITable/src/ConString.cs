/*
 * Constant pressure-unit suffix strings for appending to displayed text.
 */
namespace NORBEVIA.UITable
{
    public class ConString
    {
        /// <summary>
        /// Only this suffix starts with a space.
        /// </summary>
        public const string KG_CM2 = " (kg/cm²)";
        public const string N_MM2 = "(N/mm²)";
        public const string LBF_INCH2 = "(lbf/in²)";
    }
}
