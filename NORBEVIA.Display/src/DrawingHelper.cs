/*
 * Defines value types that carry a drawing's bounds and its three scales, and a helper that wraps
 * drawing work in an extended-property group on a VCadDrawTool. LayerHelper calls come in pairs:
 * BeginUniqueXPropInDrawArea records the active layer and opens a uniquely named group, and
 * EndCurrentXPropInDrawArea closes that group and reactivates the recorded layer.
 */
using NORBEVIA;

using DBMS;
using DBMS.AppDB.DataClass;
using DrawLib;

namespace NORBEVIA.Display
{
    public struct DrawingBounds
    {
        public double m_UL_X;
        public double m_UL_Y;

        public double m_BR_X;
        public double m_BR_Y;

        public double m_Origin_X;
        public double m_Origin_Y;

        public double m_ModelToOriginDist_X;
        public double m_ModelToOriginDist_Y;

        public double m_InsertPt_X;
        public double m_InsertPt_Y;

        public double dBFLelevation;
        public double dRFLelevation;
        /// <summary>
        /// XOrigin and YOrigin read and write the same storage as m_Origin_X and m_Origin_Y, so
        /// setting either name changes that one value.
        /// </summary>
        public double XOrigin
        {
            get { return m_Origin_X; }
            set { m_Origin_X = value; }
        }
        public double YOrigin
        {
            get { return m_Origin_Y; }
            set { m_Origin_Y = value; }
        }
    };

    // Calculated scale values for Detail, Form and Section cut lines
    public struct DrawingScale
    {
        private double m_dScale_Detail;
        private double m_dScale_Form;
        private double m_dScale_Cross;


        public DrawingScale(double dScale_Detail, double dScale_Form, double dScale_Cross)
        {
            m_dScale_Detail = dScale_Detail;
            m_dScale_Form = dScale_Form;
            m_dScale_Cross = dScale_Cross;
        }

        public double Scale_Detail
        {
            get { return m_dScale_Detail; }
            set { m_dScale_Detail = value; }
        }

        public double Scale_Form
        {
            get { return m_dScale_Form; }
            set { m_dScale_Form = value; }
        }

        public double Scale_Cross
        {
            get { return m_dScale_Cross; }
            set { m_dScale_Cross = value; }
        }
    }

    /// <summary>
    /// Keeps the draw area and the two names between a Begin call and its End call. One instance
    /// tracks one group at a time, because a second Begin overwrites the saved layer name.
    /// </summary>
    class LayerHelper
    {
        VCadDrawTool m_DrawArea;
        string m_sUniqueGroupName;
        string m_sOldLayerName;

        public LayerHelper(ref VCadDrawTool DrawArea)
        {
            m_DrawArea = DrawArea;
        }
        public string UniqueGroupName
        {
            get { return m_sUniqueGroupName; }
        }

        public string OldLayerName
        {
            get { return m_sOldLayerName; }
        }
        public void BeginUniqueXPropInDrawArea()
        {
            // The previous active layer is saved first, for the end of the group to make it active
            // again.
            m_sOldLayerName = m_DrawArea.GetActiveLayer();
            // The proposed name comes from the shared drop style settings, and GetUniqueXPropName
            // can replace it through ref. The name after that call is the one stored back as the
            // current group name and used to open the group.
            m_sUniqueGroupName = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
            m_DrawArea.GetUniqueXPropName(ref m_sUniqueGroupName);
            ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(m_sUniqueGroupName);

            m_DrawArea.ClearXProp_MembKind();
            m_DrawArea.BeginXProp_MembKind(m_sUniqueGroupName);
        }

        /// <summary>
        /// m_sOldLayerName is set only in BeginUniqueXPropInDrawArea, so calling this first passes
        /// a null layer name.
        /// </summary>
        public void EndCurrentXPropInDrawArea()
        {
            m_DrawArea.EndXProp_MembKind();
            // After the group ends, the layer that was active at its beginning is active again.
            m_DrawArea.SetActiveLayer(m_sOldLayerName);
        }
    }
}
