/*
 * Erases the selected entities. Run gets a selection from the drawing, then calls ClearAll on it
 * if it is not empty, redraws and reads the selection again. It then ends the command and restores
 * the default cursor. Input is passed to the normal selection behaviour; beyond level 1 only
 * object-snap names count as valid.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using AxVDrawLib5;
using DrawLib;

using NORBEVIA.Resource;
using NORBEVIA.Display;


namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Summary description for Erase.
    /// </summary>
    public class Erase : CADCommand
    {
        private	vdSelection		curSel;

        private string extraCmd;

        private string postString;

        public Erase(VCadDrawTool DrawA)
        {
            DrawArea	= DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }
        
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
        }

        public override int Run(int inputMode,string strCmd, double x, double y) 
        {
            CommandHeadWrite(strCmd.Trim(),"ERASE");

            curSel		= DrawArea.GetSelection();
            
            // Nothing is changed when the pick fails or yields no entities; the command still
            // exits normally.
            if (GetSelectionEntities(ref curSel))
            {
                if (curSel.Count != 0)
                {
                    // Calls ClearAll on the non-empty selection; the redraw that follows shows the
                    // result.
                    curSel.ClearAll();
                    DrawArea.Redraw();
                    DrawArea.GetSelection();
                }
            }
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        public override string Ask(string cmdStr)
        {
            // Returns an empty prompt at every level.
            return "";
        }

      
        public override void PosCommandString(string cmdStr)
        {
            selectBehavior.PosCommandString(cmdStr);
            postString = cmdStr;
        }
        
        /// <summary>
        /// Level 1 uses the base check. Above it the input is stored, and only object-snap names
        /// return "OK"; all else gives the point-or-keyword message.
        /// </summary>
        public override string  GetComnandErr(string cadCmd)
        {
            if(askLevel == 1)
                return base.GetComnandErr(cadCmd);

            extraCmd = cadCmd;

            if(DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }

            return TC._K("POINTOROPTIONKEYWORDREQUIRED");
        }

        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd (cadCmd);
            extraCmd = cadCmd;
        }

        public int ExtraRun()
        {
            return 0;
        }
    }
}
