/*
 * Keeps one shared, process-wide list of PartialContRebarBeamDrawPage objects, created on first
 * read of Instance.
 */
using System.Collections.Generic;
using MiviTro.Geometry;
using MiviTro.Professional.vdFigures;
using MiviTro.Actions;
using MiviTro.Professional.vdObjects;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public class PartialContRebarBeamDrawPageManager : List<PartialContRebarBeamDrawPage>
    {
        #region singleton
        private static PartialContRebarBeamDrawPageManager _instance;
        public static PartialContRebarBeamDrawPageManager Instance
        {
            get
            {
                // Every later read returns the same object, so pages added through one caller are
                // visible to all callers.
                if (_instance == null)
                {
                    _instance = new PartialContRebarBeamDrawPageManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to get a manager.
        /// </summary>
        private PartialContRebarBeamDrawPageManager()
        {
        }
        #endregion
    }
}
