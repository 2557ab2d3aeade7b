/*
 * Declares the two behaviours a CAD command can hand input to: IGetBehavior prompts for and reads
 * points or option values, and ISelectBehavior collects entities into a vdSelection. Both declare
 * the same members for the UI-manager hookup, command posting, error lookup and cancellation.
 */
using AxVDrawLib5;
using NORBEVIA.UIProcess.Base;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    public interface IGetBehavior
    {
        void SetAskLevel(int askLevel, string questionString, string checkType, string[] option, string[] errMessage);
        bool GetValue(ref object Pnt, ref string OptionValue);
        void SetStartPoint(object sPnt);
        void SetIsContinue(bool isCon);
        string GetContinueOption();
        void SetUIManager(IUIManager _UIManager);
        void PosCommandString(string cmdStr);
        string GetCommandErr(string cadCmd);
        void CancelCmd(string cadCmd);
    }

    public interface ISelectBehavior
    {
        bool GetSelectionEntities(ref vdSelection curSel);
        void SetUIManager(IUIManager _UIManager);
        void PosCommandString(string cmdStr);
        string GetCommandErr(string cadCmd);
        void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e);
        void SetMouseClick(bool MouseClick);
        void CancelCmd(string cadCmd);
        void SetJobKeyDown(bool jobKeyShift);
        bool GetIsSelecting();
        void SetSourceObj(vdFigure source);
        void GetSelectWin(ref object window1, ref object window2);
        void NewCommandActionDraw(object sender, object action);
    }
}
