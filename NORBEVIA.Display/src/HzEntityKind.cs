/*
 * Holds string constants naming kinds of structural entity; each constant's value is exactly its
 * own name.
 */
using System.Windows.Forms;

namespace NORBEVIA.Display
{
    public class HzEntityKind
    {
        /// <summary>
        /// Being const, these values are compiled into any code that references them.
        /// </summary>
        public const string AXIS         = "AXIS";
        public const string BEMELE       = "BEMELE";
        public const string BEMSPAN      = "BEMSPAN";
        public const string WALL         = "WALL";
        public const string BRACE        = "BRACE";
        public const string COLUMN       = "COLUMN";
        public const string ISOFOOTING   = "ISOFOOTING";
    }
}
