/*
 * Runs the layer command: Run logs the heading, clears any gripped selection, shows a modal
 * LayerPropertiesDlg owned by the main form, then resets the prompt and returns 0.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using VDrawI5;
using DrawLib;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Summary description for Layer.
    /// </summary>
    public class Layer : CADCommand
    {
        /// <summary>
        /// A new dialog is created on each Run.
        /// </summary>
        private LayerPropertiesDlg dlg = null;
        private string extraCmd;
        // 생성자
        public Layer(VCadDrawTool DrawA)
        {
            // Sets the base class's DrawArea, which Run and the inherited helpers need.
            DrawArea = DrawA;
        }
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "LAYER");
            RemoveGripSelSet();
            dlg = new LayerPropertiesDlg(DrawArea);
            dlg.Owner = _UIMgr.MainForm;
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
            dlg.ShowDialog(_UIMgr);
            ExitCommandString();
            return 0;
        }
        /// <summary>
        /// Level 1 asks for an annotation object; any other level returns the idle prompt.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            int aLevel = askLevel;
            
            switch (aLevel)
            {
                case 1:
                    return TC._K("SELECTANANNOTATIONOBJECT");
                default:
                    return STR_COMMAND;
            }
        }
        /// <summary>
        /// Keeps the input in extraCmd and returns empty text for any input.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            return "";
        }
        public override void PosCommandString(string cmdStr)
        {
            // Because GetComnandErr here returns empty text, a level-1 input never equals "OK", so
            // ErrorCommandOut echoes it and logs an empty message.
            if (askLevel == 1)
            {
                string errType = GetComnandErr(cmdStr);
                if (errType == "OK")
                    return;
                ErrorCommandOut(errType);
            }
        }
    }
}
