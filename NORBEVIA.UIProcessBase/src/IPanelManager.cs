/*
 * Panel side of the UI contract: it points back to its IUIManager, adds panels and controls by
 * PANELTYPE, shows or hides them, hands out the CAD command line controls and saves or loads the
 * dock layout to a stream.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Panel Manager Interface </summary>
    public interface IPanelManager
    {
        IUIManager Manager { get; }
        bool DoesAxisControlExist { get; }

        void Initialize();
        void SaveLayoutFile(Stream stream);
        void LoadLayoutFile(Stream stream);
        void AddPanel(PANELTYPE type, UIPanel panel);
        void AddControlInPanel(PANELTYPE type, System.Windows.Forms.Control control);
        void VisiblePanel(PANELTYPE type, bool visible);
        TextBoxBase GetCadCommandLine();
        RichTextBox GetlstCommandEdit();
        Label GetCadCmdLabel();
        void ShowInitPanel();
        /// <summary>
        /// These four members work on one TreeNode: test for it, read it, clear it and set it.
        /// </summary>
        bool IsExistDragGenerateNode();
        TreeNode GetCurrentDragNode();
        void ClearDragGenerateNode();
        void SetCurrentDragedNode(TreeNode trNode);
        void DecoratePanelTree(PANELTYPE pType);
        void DecoratePreMenuPanel(System.Windows.Forms.Control ctrl, string caption);
        void DecoratePreRebarTablePanel(System.Windows.Forms.Control ctrl, string caption);
        bool ExistControlInMenuPanel(Type controlType);
        void SelecteNodeOfActivateView(AbstractView actView);
        void ModifyPanelTree_AxisSection();
        void UpdateMenuPanel();
    }
}
