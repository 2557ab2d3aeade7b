/*
 * Keeps one shared, lazily created list of PartialContRebarBeamDrawDim entries, reached through
 * Instance; callers add, read or clear entries with the inherited List methods.
 */
using NORBEVIA.Code;
using System.Collections.Generic;
using System.Windows.Forms;
using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public class PartialContRebarBeamDrawDimManager : List<PartialContRebarBeamDrawDim>
    {
        private static PartialContRebarBeamDrawDimManager _instance;
        public static PartialContRebarBeamDrawDimManager Instance
        {
            get
            {
                // Built on first access, so every later call returns the same list and its
                // contents.
                if (_instance == null)
                {
                    _instance = new PartialContRebarBeamDrawDimManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get a manager.
        /// </summary>
        private PartialContRebarBeamDrawDimManager() { }
    }
}
