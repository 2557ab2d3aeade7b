/*
 * Runs the form-edit command: it echoes the command, preloads settings from the drawing, shows the
 * new-drawing dialog modally and then applies the dialog's result to the selected drawing view.
 * SetDefaultData, unless a modify is already under way, finds the first VDINSERT figure with an
 * extended property whose name contains FORMEDIT and loads the shared FormEditStyleInCad settings
 * from it. OnRunCommand then either leaves modify mode, or removes the figure being modified and
 * inserts forms after attaching NewDrawingData to the view.
 */
using System;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;
using VDrawI5;
using MiviTro.Geometry;

namespace NORBEVIA.CAD.Entities
{
    public class FormEdit : CADCommand
    {
        public FormEdit(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            // An empty command string is replaced with FORMEDIT, so the history line always shows
            // a command name.
            if (strCmd.Length == 0) strCmd = "FORMEDIT";

            cmdEdit.AppendText("\n" + label.Text + strCmd);
            label.Text = STR_COMMAND;
            cmdLine.Text = "";

            // This runs before the dialog is created, so any stored form-edit settings are already
            // in FormEditStyleInCad while the dialog is open.
            SetDefaultData();

            NewDrawingDlg dlg = new NewDrawingDlg();
            dlg.Owner = _UIMgr.MainForm;
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

            dlg.ShowDialog(_UIMgr);

            OnRunCommand(dlg);

            // Close comes only after OnRunCommand, because that method still reads IsExistManager
            // and Command from the dialog.
            dlg.Close();

            label.Text = STR_COMMAND;
            cmdLine.Text = "";
            return 0;
        }

        private void OnRunCommand(NewDrawingDlg dlg)
        {
            // If the dialog returned nothing, highlighting is set to mode 0, modify mode is
            // cleared and the cursor restored, so the next run searches the drawing again.
            if (!dlg.IsExistManager && dlg.Command.Length == 0)
            {
                SetHighLightOfModifyEntities(0);
                ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode = false;
                DrawArea.SetDefaultCursor();
                return;
            }

            // Outside modify mode nothing is removed or inserted, even if the dialog returned a
            // command.
            if (!ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode) return;

            // The cast yields null when the selected view is not an AbstractDrawingView, and the
            // edit then ends before the old form is removed.
            AbstractDrawingView drawingView = _UIMgr.ViewMgr.SelectedView as AbstractDrawingView;
            if (drawingView == null) return;

            if (ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode)
            {
                string modifyName = ParaManager.Instance.FormEditStyleInCad.CurrentModifyName;
                // The figure being modified is removed by its stored name before the new forms go
                // in, so the old and new versions do not both remain.
                DrawArea.RemoveFigure(modifyName);
                ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode = false;
            }

            drawingView.SetAttachedData(ParaManager.Instance.FormEditStyleInCad.NewDrawingData);
            drawingView.InsertDWGForms();
        }

        private void SetDefaultData()
        {
            // While a modify is under way, the settings already held are kept and the drawing is
            // not searched.
            if (ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode) return;

            string xPropNamePrefix = string.Empty;
            vdSelection select = DrawArea.MakeSelectionALL();
            vdFigure tmp = select.Start;

            while (tmp != null)
            {
                if (tmp.Type.CompareTo("VDINSERT") == 0)
                {
                    StringList xPropNames = DrawArea.GetXPropertyNames(tmp);
                    for (int i = 0; i < xPropNames.Count; i++)
                    {
                        string xPropName = xPropNames[i];
                        // A property matches if FORMEDIT appears anywhere in its name, and the
                        // whole name is what LoadData receives.
                        if (xPropName.IndexOf("FORMEDIT") >= 0)
                        {
                            xPropNamePrefix = xPropName;
                            // Setting the selection to null marks the match so the outer loop also
                            // stops, which means only the first matching insert is used.
                            select = null;
                            break;
                        }
                    }
                }

                if (select == null) break;
                tmp = select.Next;
            }

            if (xPropNamePrefix.Length != 0)
            {
                ParaManager.Instance.FormEditStyleInCad.LoadData(xPropNamePrefix);
            }
        }

        private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode)
        {
            ICadDrawingStyle formEditStyle = ParaManager.Instance.FormEditStyleInCad;
            SetHighLightOfModifyEntities(highLightMode, formEditStyle);
        }

        private void SetHighLight(string xpropName)
        {
            // A null or empty name leaves highlighting unchanged.
            if (xpropName == null || xpropName == string.Empty) return;

            vdSelection sel = DrawArea.MakeSelection(xpropName);
            DrawArea.SelectionHighLightSetting(sel, true);
            DrawArea.SelectionGripSetting(sel, false);
        }
    }
}
