/*
 * Runs printing, print preview, print setup and multi-view printing through one shared instance.
 * That instance keeps the print dialog, the multi-print dialog and the chosen view between calls.
 * When Print is reached with the multi-print dialog open and a window pick is asked for, Print
 * sets isPickWindow and closes that dialog. MultiPrint's loop then copies the view's bound points
 * onto the print dialog and reopens the multi-print dialog.
 */
using System.Windows.Forms ;
using System.Drawing.Printing;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;

using DBMS.AppDB;

using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandPre
{
    public class PrintManage_Commands
    {
        #region Attributes
        private static PrintManage_Commands _printManage_Commands;
        private MultiPrintDlg multiDlg = null;
        private bool isMultiDlg = false;
        public MultiPrintDlg MultiDlg
        {
            get { return multiDlg; }
            set { multiDlg = value; }
        }
        /// <summary>
        /// Captured once, on the first read of INSTANCE, and not refreshed afterwards.
        /// </summary>
        private static IUIManager _UIMng;
        #endregion      
        #region Operations
        public static PrintManage_Commands INSTANCE //싱글톤 패턴
        {
            get
            {
                if (_printManage_Commands == null)
                {
                    _printManage_Commands = new PrintManage_Commands();
                    _UIMng = PreCommandMediator.INSTANCE.MenuManager.Manager;
                }
                return _printManage_Commands;
            }
        }
        private NORBEVIA.UIProcess.Base.AbstractDrawingView _selectedView;
        bool isPickWindow = false;
        /// <summary>
        /// Reused by Print, InitPrintview and PrintPreview. It is set to null only at the end of
        /// MultiPrint and PrintPreview, so a dialog left over by Print is picked up by the next
        /// call.
        /// </summary>
        private PrintDlg dlg = null;
        private PrintPreviewDlg preDlg = null;
        #region Multi Print
        public void MultiPrint( ) //멀티 프린트를 하는 메서드
        {
            if( multiDlg == null )
            {
                multiDlg = new MultiPrintDlg();
            }
            // Each pass shows the multi-print dialog modally. The loop repeats only when Print
            // closed the dialog for a window pick; a normal close ends it.
            while (true)
            {
                multiDlg.Owner = PrintManage_Commands._UIMng.MainForm;
                multiDlg.Initialize(PrintManage_Commands._UIMng.DialogMgr, multiDlg.Name, true);
                multiDlg.ShowDialog( );
               
                if (isPickWindow)
                {
                    // Index 0 is the lower-left corner and index 1 the upper-right. When
                    // GetBoundPoint returns null, the earlier corners on the print dialog stay.
                    object[] points = _selectedView.GetBoundPoint();
                    if (points != null)
                    {
                        dlg.LowerLeft = points[0];
                        dlg.UpperRight = points[1];
                    }
                   
                    // The flag is cleared first so that the next normal close ends the loop. The
                    // multi-print dialog then reopens with IsPickWindow set.
                    isPickWindow = false;
                    ParaManager.Instance.CadDefaultStyle.printerRegion = 4;
                    multiDlg.IsPickWindow = true;
                    continue;
                }
                else
                {
                    break;
                }
            }
            dlg = null;
            multiDlg = null;
        }
        #endregion
        #region Print Preview
        public void PrintPreview()
        {
            _selectedView = ( NORBEVIA.UIProcess.Base.AbstractDrawingView )PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView ;

            if (!_selectedView.IsInitPrint)
                InitPrintview(_selectedView);//프린트를 초기화

            // The print dialog is passed as it stands; InitPrintview builds it here only when the
            // view is not yet print-initialized.
            preDlg = new PrintPreviewDlg(_selectedView, dlg);

            _selectedView.OnPrintPreview(preDlg.PicPreview.Handle);
            preDlg.ShowDialog();

            if (dlg != null)
            {
                dlg.Close();
                dlg = null;
            }
        }

        /// <summary>
        /// With no multi-print dialog, the print dialog is owned by the main form and uses the
        /// given view. Otherwise it is owned by the multi-print dialog, and the given view is
        /// replaced by the first of its selection, which must hold at least one view.
        /// </summary>
        public void InitPrintview( AbstractDrawingView sView )
        {
            if (dlg == null)
            {
                dlg = new PrintDlg();
            }

            if (multiDlg == null)
            {
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                dlg.Initialize(_UIMng.DialogMgr, dlg.Name, false);
                dlg.SetSelectedView(sView);
            }
            else
            {
                dlg.Owner = multiDlg;
                dlg.Initialize(_UIMng.DialogMgr, dlg.Name, false);
                sView = multiDlg.GetSelectedViews()[0] as NORBEVIA.UIProcess.Base.AbstractDrawingView;
                dlg.SetSelectedView(sView);
                dlg.SetSelectedViews( multiDlg.GetSelectedViews() ); //선택된 뷰들을 넣어줌
            }

            dlg.SaveForPrintPreview( sView );
        }

        #endregion

        #region Print Setup
        /// <summary>
        /// The selected view must be an AbstractDrawingView for the cast. The Printer comes from
        /// its OnPrintSetting.
        /// </summary>
        public Printer PrintSetup()
        {
            this._selectedView = ( NORBEVIA.UIProcess.Base.AbstractDrawingView )PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView ;
            return _selectedView.OnPrintSetting();
        }
        #endregion

        /// <summary>
        /// Sets up the print dialog as InitPrintview does, then shows it until the user closes it
        /// without asking to pick a print window.
        /// </summary>
        public void Print( NORBEVIA.UIProcess.Base.AbstractDrawingView sView )
        {
            _selectedView = sView;
            if (dlg == null)
            {
                dlg = new PrintDlg();
            }

            if (multiDlg == null)
            {
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                dlg.Initialize( _UIMng.DialogMgr, dlg.Name, false);
                dlg.SetSelectedView(sView);
            }
            else
            {
                dlg.Owner = multiDlg;
                dlg.Initialize( _UIMng.DialogMgr, dlg.Name, false);
                sView = multiDlg.GetSelectedViews()[0] as NORBEVIA.UIProcess.Base.AbstractDrawingView;
                dlg.SetSelectedView(sView);
                dlg.SetSelectedViews( multiDlg.GetSelectedViews() ); //선택된 뷰들을 넣어줌
            }

            
            object lowerLeft = null;
            object upperRight = null;
            bool isPickWindow = false;

            while (true)
            {
                // Reset before every showing so that a close without a pick request ends the loop.
                dlg.isPicWindow = false ;

                dlg.ShowDialog() ;

                if ( !dlg.isPicWindow) break;

                if (multiDlg != null)
                {
                    this.isPickWindow = true;
                    multiDlg.Close();
                    return;
                }
                else
                {
                    // In single-view mode the user picks on the stored view. The two corners go
                    // onto the dialog, which is then shown again.
                    _selectedView.PickWindow(ref lowerLeft, ref upperRight, ref isPickWindow);
                    dlg.LowerLeft = lowerLeft;
                    dlg.UpperRight = upperRight;
                    dlg.isPicWindow = isPickWindow;
                }
            }
        }
        #endregion
    }
}
