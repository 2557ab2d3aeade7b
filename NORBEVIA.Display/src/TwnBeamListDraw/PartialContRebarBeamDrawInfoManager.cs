/*
 * Keeps one shared list of PartialContRebarBeamDrawInfo items, reached through Instance, which
 * builds it on first access.
 */
using System.Collections.Generic;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public class PartialContRebarBeamDrawInfoManager : List<PartialContRebarBeamDrawInfo>
    {
        #region Singleton
        private static PartialContRebarBeamDrawInfoManager _instance;
        public static PartialContRebarBeamDrawInfoManager Instance
        {
            get
            {
                // The first read creates the empty list, and every later read returns that same
                // object.
                if (_instance == null)
                {
                    _instance = new PartialContRebarBeamDrawInfoManager();
                }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Being private, it leaves Instance as the only way to obtain the list.
        /// </summary>
        private PartialContRebarBeamDrawInfoManager() { }
    }
}
