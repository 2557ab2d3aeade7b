/*
 * Builds the message strings used in design output, one public static field per message. Each
 * value comes from passing a key to TC._K and appending "\n", so messages joined one after another
 * each end on their own line. The private constructor means the fields are reached only through
 * the class name. Static initializers run once, in textual order, before the class is first used.
 */
using NORBEVIA.Resource;

namespace NORBEVIA.DesgnRebar
{
    public class ConstString
    {
        /// <summary>
        /// No instance can be created from outside, and every member is static, so none is needed.
        /// </summary>
        private ConstString() { }

        #region OutputString

        /// <summary>
        /// Every field follows this pattern: its key is the field name prefixed with "DGN_MSG_", so
        /// "UNKONWNINFOMATION" is looked up as "DGN_MSG_UNKONWNINFOMATION".
        /// </summary>
        public static string UNKONWNINFOMATION = TC._K("DGN_MSG_UNKONWNINFOMATION") + "\n";

        public static string UNDESIGNEDBARSECTION = TC._K("DGN_MSG_UNDESIGNEDBARSECTION") + "\n";

        public static string MAINBARASISMODIFYEDBYMINIMUMRATIO = TC._K("DGN_MSG_MAINBARASISMODIFYEDBYMINIMUMRATIO") + "\n";

        public static string MAINBARASISMODIFYEDBYMAXIMUMRATIO = TC._K("DGN_MSG_MAINBARASISMODIFYEDBYMAXIMUMRATIO") + "\n";

        public static string MAINBARSPACELIMITATION = TC._K("DGN_MSG_MAINBARSPACELIMITATION") + "\n";

        /// <summary>
        /// This has its own key, separate from the one above, so the two messages can have
        /// different text.
        /// </summary>
        public static string MAINBARSPACELIMITATION_MIN = TC._K("DGN_MSG_MAINBARSPACELIMITATION_MIN") + "\n";

        public static string STIRRUPASISMODIFYEDBYMINIMUMRATIO = TC._K("DGN_MSG_STIRRUPASISMODIFYEDBYMINIMUMRATIO") + "\n";

        public static string STIRRUPASISMODIFYEDBYMAXIMUMRATIO = TC._K("DGN_MSG_STIRRUPASISMODIFYEDBYMAXIMUMRATIO") + "\n";

        public static string STIRRUPLEGSEXCEEDING = TC._K("DGN_MSG_STIRRUPLEGSEXCEEDING") + "\n";

        public static string HORIZONTALBARASISMODIFYEDBYMINIMUMRATIO = TC._K("DGN_MSG_HORIZONTALBARASISMODIFYEDBYMINIMUMRATIO") + "\n";

        public static string HORIZONTALBARASISMODIFYEDBYMAXIMUMRATIO = TC._K("DGN_MSG_HORIZONTALBARASISMODIFYEDBYMAXIMUMRATIO") + "\n";

        public static string VERTICALBARASISMODIFYEDBYMINIMUMRATIO = TC._K("DGN_MSG_VERTICALBARASISMODIFYEDBYMINIMUMRATIO") + "\n";

        public static string VERTICALBARASISMODIFYEDBYMAXIMUMRATIO = TC._K("DGN_MSG_VERTICALBARASISMODIFYEDBYMAXIMUMRATIO") + "\n";

        public static string HORIZONTALREBAREXCEEDING = TC._K("DGN_MSG_HORIZONTALREBAREXCEEDING") + "\n";

        public static string VERTICALREBAREXCEEDING = TC._K("DGN_MSG_VERTICALREBAREXCEEDING") + "\n";

        public static string HORIZONTALREBARSPACEMORETHANLIMITATION = TC._K("DGN_MSG_HORIZONTALREBARSPACEMORETHANLIMITATION") + "\n";

        public static string VERTICALREBARSPACEMORETHANLIMITATION = TC._K("DGN_MSG_VERTICALREBARSPACEMORETHANLIMITATION") + "\n";

        /// <summary>
        /// This field and the next form a pair for the same quantity, one for each side of the
        /// limit, each with its own key.
        /// </summary>
        public static string VERTICALREBARRATIOMORETHANLIMITATION = TC._K("DGN_MSG_VERTICALREBARRATIOMORETHANLIMITATION") + "\n";

        public static string VERTICALREBARRATIOLESSTHANLIMITATION = TC._K("DGN_MSG_VERTICALREBARRATIOLESSTHANLIMITATION") + "\n";

        public static string HORIZONTALREBARRATIOMORETHANLIMITATION = TC._K("DGN_MSG_HORIZONTALREBARRATIOMORETHANLIMITATION") + "\n";

        /// <summary>
        /// Each value is fixed when the class initializes, so anything TC._K would return later is
        /// not reflected here unless a field is reassigned.
        /// </summary>
        public static string HORIZONTALREBARRATIOLESSTHANLIMITATION = TC._K("DGN_MSG_HORIZONTALREBARRATIOLESSTHANLIMITATION") + "\n";
        #endregion OutputString
    }
}
