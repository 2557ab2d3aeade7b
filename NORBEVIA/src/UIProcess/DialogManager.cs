/*
 * Tracks open dialogs by name in two tables, one for pre-mode dialogs and one for CAD-mode
 * dialogs, and reacts to model update events. Dialogs register themselves through SetDialog, are
 * found by name through isExistDlg or GetExistingDlg, and are dropped through Remove. The
 * constructor subscribes to the UpdateMDManager singleton. A drag-drop onto the CAD view opens a
 * modal dialog chosen by the dropped tree node's drawing type, and a new project closes and
 * forgets every registered dialog. The two Notify methods build update event arguments and pass
 * them on through the UIManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base;

using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// 다이얼로그의 생성과 파괴를 담당하는 Class
    /// </summary>
    public class DialogManager : IDialogManager
	{
		private UIManager _manager;
		
		// hashTable로 만들어서 dlg를 저장하고 있다.
		private Hashtable _preDialogList;
		/// <summary>
		/// Both tables map a dialog's Name string to its AbstractDialog; lookups in this class
		/// check the pre-mode table first.
		/// </summary>
		private Hashtable _cadDialogList;

		#region Constructor Area
		public DialogManager(UIManager mgr)
		{
			_manager = mgr;
			//form들간의 reference
			_preDialogList = new Hashtable();
			_cadDialogList = new Hashtable();
			// Each DialogManager instance attaches its own handler, so every instance reacts to
			// every update event the singleton raises.
			UpdateMDManager.INSTANCE.OnUpdateMD  += 
				new UpdateMDManager.UpdateMDEventHandler(INSTANCE_OnUpdateMD);
		}
        #endregion //Constructor Area

		#region Public Methods Area
		public void VisibleDialog(bool isPreMode)
		{
		}
		public void TopMostDlg(string dlgName, bool isPreMode)
		{
			if (isPreMode)
			{
				if (_preDialogList.Contains(dlgName))
				{
					AbstractDialog dlg = (AbstractDialog)_preDialogList[dlgName];
				}
			}
			else
			{
				if (_cadDialogList.Contains(dlgName))
				{
					AbstractDialog dlg = (AbstractDialog)_cadDialogList[dlgName];
				}
			}
		}
#endregion //Public Methods Area



        #region Public Properties Area
        /// <summary>
        /// manager property
        /// </summary>
        public IUIManager Manager { get { return _manager; } }
		#endregion //Public Properties Area


        #region IUIManagerHelper
		public void Initialize()
		{
		}

		public void Read(object data)
		{
		}
        #endregion //IUIManagerHelper


        #region IDialogHelper
		/// <summary>
		/// Hashtable.Remove ignores a missing key, so the name may be in either table, both or
		/// neither.
		/// </summary>
		public void Remove(string dlgName)
		{
			_preDialogList.Remove(dlgName);
			_cadDialogList.Remove(dlgName);
		}

        // 다이얼로그의 포인터를 hashTable에 등록해 놓는다.
		public void SetDialog(AbstractDialog dlg)
		{
            // A name already present in the chosen table is not added again, so the first dialog
            // registered under a name is kept. The event trace below is still attached on every
            // call.
            if (dlg.IsPreMode && _preDialogList.Contains(dlg.Name) == false)
            {
                _preDialogList.Add(dlg.Name, dlg);
            }
            else if (_cadDialogList.Contains(dlg.Name) == false)
            {
                _cadDialogList.Add(dlg.Name, dlg);
            }

			InputLogManager.INSTANCE.SetAddEventTrace(dlg);
		}

        //다이얼로그 체크 (이미 생성되어 있는지 체크)
		public bool isExistDlg(string dlgName)
		{
            if (_preDialogList.Contains(dlgName) == true || _cadDialogList.Contains(dlgName) == true)
                return true;
            return false;
		}

        /// <summary>
        /// 기존 생성된 다이얼로그 체크
        /// </summary>
        /// <param name="dlgName"></param>
        /// <param name="extDlg"></param>
        /// <returns></returns>
		public bool GetExistingDlg(string dlgName, ref  AbstractDialog extDlg)
		{
			// extDlg is reset first so callers see null whenever false is returned; if a name sits
			// in both tables, the pre-mode dialog wins.
			bool bDFind = false;
			extDlg = null;
            if (_preDialogList.Contains(dlgName) == true)
            {
                extDlg = (AbstractDialog)_preDialogList[dlgName];
                bDFind = true;
            }
            else if (_cadDialogList.Contains(dlgName) == true)
            {
                extDlg = (AbstractDialog)_cadDialogList[dlgName];
                bDFind = true;
            }
			return bDFind;
		}

        //UpdateMD 이벤트 핸들러
		private void INSTANCE_OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			if (args._updateStatus == D_UIUPDATE.DRAGDROPCADVIEW)
			{
				// Drag And Drop 처리
				if (args._message == "DragDropCadView" && args._data != null && args._data.GetType() == typeof(ArrayList))
				{
					ArrayList dList = args._data as ArrayList;
					TreeNode tNode = dList[0] as TreeNode;					
					TreeNodeTag tTag = tNode.Tag as TreeNodeTag;
					VCadDrawTool vcadDView = (VCadDrawTool)dList[1];
					double[] dcoor = (double[])dList[2];

					// Drops of the VDF drawing type open no dialog.
					if (tTag.dwgType == DWGTYPE._VDF)
					{
						return;
					}

					AbstractDialog dTmpDlg = null;


					// Each branch sets the shared current drawing setting type on ParaManager
					// before its dialog is built, pairing the setting with the drop type.
					if (tTag.dwgType == DWGTYPE._PLAN)	// 평면도
					{
						
						ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_PLAN;
						dTmpDlg = new DragDropPlanDrawingDlg(tNode.Text, vcadDView, dcoor);
					}
					else if (tTag.dwgType == DWGTYPE._SECTION)	// 단면도
					{
						ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_SECTION;
						dTmpDlg = new DragDropSectDrawingDlg(tNode.Text, vcadDView, dcoor);						
					}
					else if (tTag.dwgType == DWGTYPE._LIST)		// 부재리스트
					{
						ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_LIST;
						dTmpDlg = new DragDropListDlg(tNode.Text, vcadDView, dcoor);						
					}
					else if (tTag.dwgType == DWGTYPE._GENERAL)		// 일반
					{
						ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_GENERAL;
						dTmpDlg = new DragDropGeneralDlg(tNode.Text, vcadDView, dcoor);						
					}
                    else if (tTag.dwgType == DWGTYPE._COLLONGSECT)		// 기둥 장기
                    {
                        ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_COLLONGSECT;
						dTmpDlg = new DragDropColLongSectDlg(tNode.Text, vcadDView, dcoor);						
                    }
                    else if (tTag.dwgType == DWGTYPE._SLABREBAR)		// 슬래브 배근도
                    {
                        ParaManager.Instance.CurrentDWGType = DBMS.AppDB.DataClass.Settings.DWGSETTINGTYPE.k_SLABREBAR;
						dTmpDlg = new DrawDropSlabRebarDlg(tNode.Text, vcadDView, dcoor);						
                    }

                    // The dialog is initialized with this manager, owned by the main form and
                    // shown modally, so the handler waits here until it closes.
                    dTmpDlg.Initialize(this, "Plan Drawing Style", false);
                    dTmpDlg.Owner = Manager.MainForm;
					dTmpDlg.ShowDialog(Manager);
				}
			}		
			// Checked separately from the drag-drop block; a new project discards all tracked
			// dialogs.
			if (args._updateStatus == D_UIUPDATE.NEW_PROJECT)
			{
				RemoveAllDialog();
			}
		}

		
        /// <summary>
        /// 열려 있는 모든 다이얼로그 종료
        /// </summary>
		private void RemoveAllDialog()
		{
			AbstractDialog dlg = null;
			object[] akeys;
			// Keys are copied to an array so the loop does not enumerate the Hashtable's live key
			// collection while dialogs are closed.
			akeys = new object[_preDialogList.Keys.Count];
            _preDialogList.Keys.CopyTo(akeys, 0);
			foreach (object o in akeys)
			{
				dlg = (AbstractDialog)_preDialogList[o];
				if (dlg != null)
				{
					// A dialog named "FileImportDlg" stays open, but Clear below still drops it
					// from the table, so it is no longer tracked.
					if (dlg.Name != "FileImportDlg")
					{
						dlg.Close();
					}
				}
			}
            _preDialogList.Clear();

			akeys = new object[_cadDialogList.Keys.Count];
            _cadDialogList.Keys.CopyTo(akeys, 0);
			foreach (object o in akeys)
			{
				dlg = (AbstractDialog)_cadDialogList[o];
				if (dlg != null)
				{
					dlg.Close();
				}
			}
            _cadDialogList.Clear();
		}

        /// <summary>
        /// UD철근 UpDate
        /// </summary>
        /// <param name="sender"></param>
		public void NotifyUpdateRebar(object sender)
		{
			// Status _MODIFYREBAR with message "ALL" is raised through the manager, passing on the
			// caller's sender.
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._MODIFYREBAR, "ALL", 999);
			_manager.NotifyUpdateMD(sender, args);
		}

        /// <summary>
        /// 부재텍스트 UpDate
        /// </summary>
        /// <param name="membKind"></param>
		public void NotifyUpdateMembText(int membKind)
		{
			// membKind travels as the event's data value; this call uses the NotifyUpdateMD
			// overload without a sender.
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._UPDATEVIEW_MEMBERTEXT
				, "UpdateViewMemberText", membKind);
			_manager.NotifyUpdateMD(args);
		}
#endregion //IDialogHelper
	}
}
