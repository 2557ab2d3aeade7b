/*
 * Declares the contract for a manager that tracks dialogs by name. It registers, removes, finds,
 * shows and raises them, reads data, and passes on rebar and member-text update notices. It also
 * exposes an IUIManager.
 */
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    ///<summary>다이얼로그 Manager 인터페이스 클래스 </summary>
    public interface IDialogManager
    {
        IUIManager Manager { get; }

        void Initialize();
        void Read(object data);
        void Remove(string dlgName);
        void SetDialog(AbstractDialog dlg);
        void VisibleDialog(bool isPreMode);
        void TopMostDlg(string dlgName, bool isPreMode);
        bool isExistDlg(string dlgNam);
        bool GetExistingDlg(string dlgName, ref AbstractDialog extDlg);

        #region Rebar UIOption

        void NotifyUpdateRebar(object sender);
        #endregion Rebar UIOption

        #region 멤버 텍스트 캡션 UIOption

        void NotifyUpdateMembText(int membKind);
        #endregion 멤버 텍스트 캡션 UIOption        
    }
}
