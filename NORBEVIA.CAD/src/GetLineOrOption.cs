/*
 * Implements one IGetBehavior step that asks for a point by dragging a line from a start point,
 * while also accepting typed options. The caller configures it with SetAskLevel, SetStartPoint and
 * SetIsContinue. It must call SetUIManager before GetValue or PosCommandString, because both use
 * the label and command-line controls it fetches. GetValue blocks in DrawArea.GetLine. Meanwhile
 * PosCommandString and CancelCmd, fed from the command line, store an osnap name, an option text,
 * or ENTER/CANCEL in fields. GetValue reads those fields when no point comes back.
 */
using System;


using AxVDrawLib5;
using VDrawI5;
using DrawLib;

using NORBEVIA.CAD;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// 타입 클래스
    /// </summary>
    public class GetLineOrOption : IGetBehavior
    {
        VCadDrawTool DrawArea;
        IUIManager _UIMgr;
        System.Windows.Forms.TextBoxBase cmdLine;
        System.Windows.Forms.RichTextBox cmdEdit;
        System.Windows.Forms.Label label;

        int _askLevel;
        string _questionString;
        string _checkType;
        string[] _option;
        string[] _errMessage;

        /// <summary>
        /// Anchor of the rubber-band line, passed unchanged to GetLine.
        /// </summary>
        object startPnt;
        /// <summary>
        /// When false, coordinate-style input also posts an empty command to end the current wait.
        /// </summary>
        bool isContinue;

        /// <summary>
        /// Last osnap keyword, echoed through TextOutOsnapCheck when the picked point fails
        /// CheckOsnap.
        /// </summary>
        string osnapStr = "";
        /// <summary>
        /// Option or coordinate text set by PosCommandString and handed back by GetValue.
        /// </summary>
        string optValue = "";
        /// <summary>
        /// Last text from CancelCmd; only "ENTER" and "CANCEL" are tested.
        /// </summary>
        string exCmd = "";

        CADCommand haviorBase;
        public GetLineOrOption(VCadDrawTool DrawA, CADCommand HaviorBase)
        {
            DrawArea = DrawA;
            haviorBase = HaviorBase;
        }

        public void SetStartPoint(object sPnt)
        {
            startPnt = sPnt;
        }

        public void SetIsContinue(bool isCon)
        {
            isContinue=isCon;
        }

        public string GetContinueOption()
        {
            return optValue;
        }

        public void SetAskLevel(int askLevel, string questionString, string checkType, string[] option, string[] errMessage)
        {
            _askLevel = askLevel;
            _questionString = questionString;
            _checkType = checkType;
            _option = option;
            _errMessage = errMessage;
        }

        public void SetUIManager(IUIManager _UIManager)
        {
            this._UIMgr = _UIManager;
            cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
            cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
            label = _UIMgr.PanelMgr.GetCadCmdLabel();
        }

        /// <summary>
        /// Returns true on every path, so callers tell the outcomes apart by whether Pnt is null
        /// and by OptionValue. With no point and no option text, a pending ENTER or CANCEL is
        /// returned as the option. Only CANCEL is not echoed to the history.
        /// </summary>
        public bool GetValue(ref object Pnt, ref string OptionValue)
        {
            label.Text = _questionString;
            if (cmdLine.Text.Trim() != "") cmdLine.Text = "";
            Pnt = DrawArea.GetLine(startPnt);
            object tmpPnt = null;
            if (!DrawArea.CheckOsnap(Pnt, ref tmpPnt))
                haviorBase.TextOutOsnapCheck(osnapStr);

            if (Pnt != null)
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                return true;
            }
            if (optValue.Length == 0 && exCmd.CompareTo("ENTER") == 0)
            {
                OptionValue = exCmd;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            }
            else if (optValue.Length == 0 && exCmd.CompareTo("CANCEL") == 0)
            {
                OptionValue = exCmd;
            }
            else
            {
                OptionValue = optValue;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            }

            return true;
        }

        /// <summary>
        /// After an ENTER, empty input is replaced by the document's last point as "x,y"; for
        /// example, last point (3,4) becomes "3,4". The text is then run through CommaParsing.
        /// Comma input keeps the raw text, or CANCEL when the text is empty and a cancel is
        /// pending, and posts an empty command unless isContinue is set. Any other input posts the
        /// parsed option to the drawing control.
        /// </summary>
        public void PosCommandString(string cmdStr)
        {
            bool iscomma = false;

            if (DrawArea.ApplyOsnap(cmdStr))
            {
                osnapStr = cmdStr;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                label.Text = "of";
                cmdLine.Text = "";
            }
            else
            {
                if (cmdStr.Length == 0 && exCmd.CompareTo("ENTER") == 0)
                {
                    object tempObj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
                    double[] point = DrawArea.GetObjectToPt(tempObj);
                    cmdStr = point[0].ToString() + "," + point[1].ToString();
                }

                optValue = haviorBase.CommaParsing(cmdStr, ref iscomma);
                if (iscomma)
                {
                    if (cmdStr.Length == 0)
                    {
                        if (exCmd.CompareTo("CANCEL") == 0)
                        {
                            optValue = exCmd;
                        }
                        else
                        {
                            optValue = cmdStr;
                        }
                    }
                    else
                    {
                        optValue = cmdStr;
                    }
                    if (isContinue == false)
                        DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    DrawArea.VirtualVdraw.PostCommandString(optValue);
                }
            }
        }

        /// <summary>
        /// Option names are compared after trimming both sides, so " C " matches option "C". A null
        /// option list skips straight to the regex check for _checkType.
        /// </summary>
        public string GetCommandErr(string cadCmd)
        {
            string resultStr;

            if (_option != null)
            {
                foreach (string opStr in _option)
                {
                    if (opStr.Trim() == cadCmd.Trim())
                    {
                        resultStr = "OK";
                        return resultStr;
                    }
                }
            }

            return CADCommand.CheckRegEx(cadCmd, _checkType);
        }

        public void CancelCmd(string cadCmd)
        {
            exCmd = cadCmd;
        }
    }
}
