/*
 * Shows a dialog for picking one choice from the lock adapter's list and for showing per-option
 * counts for CAD, RC and Steel. On load it reads the adapter's current choice index, fills the
 * combo box and refreshes the option area through OnUpdateStatus with m_bInitDlg set, so that
 * first pass skips RegisterLockInfo. Changing the combo selection writes the mapped choice index
 * to the adapter at once and resets the option-init flag to 0, so the next refresh rebuilds the
 * option bitmask from the counts. Close writes back the index read at load, while OK writes the
 * selected index, a mask of 0 and an init flag of 1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DBMS.AppDB.DataClass;


namespace NORBEVIA.UIProcess.Base
{
    public partial class SelectProjectDlg : Form
    {
        /// <summary>
        /// When false, the load step only adds a placeholder item and skips filling the list.
        /// </summary>
        public bool IsConfirmed
        {
            get { return _isConfirmed; }
        }
        private bool _isConfirmed = true;

        /// <summary>
        /// Built only when the adapter returns at least one choice, e.g. indices {3, 7} map combo
        /// item 0 to 3 and item 1 to 7; the OK and selection handlers look up through it.
        /// </summary>
        private Dictionary<int, int> m_choiceListIndexDic;  // combo-index <-> lightlock-index
        /// <summary>
        /// Combo position that matched the adapter's choice when the list was filled;
        /// OnUpdateStatus compares against it to tell a user change from the initial selection.
        /// </summary>
        private int m_nSelectIndex;
        /// <summary>
        /// Choice index captured at load, so Close can undo selection changes made while the dialog
        /// was open.
        /// </summary>
        private int m_nInitIndex;
        /// <summary>
        /// True while the dialog sets its own state; OnUpdateStatus then skips RegisterLockInfo.
        /// </summary>
        private bool m_bInitDlg;

        public SelectProjectDlg()
        {
            InitializeComponent();
            TranslatedStrings();
        }

        // Do nothing
        private void TranslatedStrings() { }

        // Dialog load funtion
        private void SelectProjectDlg_Load(object sender, EventArgs e)
        {
            Int32 n = UIBaseService.INSTANCE.LockAdapter.GetChoiceIndex();
            m_nInitIndex = n;
            if (!_isConfirmed)
            {
                comboBoxSelProject.Items.Add("(-/-)");
                return;
            }

            InitCbxProductList();

            m_bInitDlg = true;
            OnUpdateStatus();
            m_bInitDlg = false;
        }

        // Dialog Buttons
        private void buttonClose_Click(object sender, EventArgs e)
        {
            UIBaseService.INSTANCE.LockAdapter.SetChoiceIndex(m_nInitIndex);
            this.Close();
            this.Dispose();
        }

        // Dialog Buttons
        private void updateBtn_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            OnUpdateStatus();
            this.Cursor = Cursors.Default;
        }

        // Dialog Buttons
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Converts the combo position back to the adapter's index; with no selection (-1) or
            // no built map the lookup throws.
            UIBaseService.INSTANCE.LockAdapter.SetChoiceIndex(m_choiceListIndexDic[comboBoxSelProject.SelectedIndex]);

            Int32 n1 = 0;

            // Commits a mask of 0 and an init flag of 1, so a later refresh keeps the mask instead
            // of rebuilding it from counts.
            UIBaseService.INSTANCE.LockAdapter.SetOption1(n1);
            UIBaseService.INSTANCE.LockAdapter.SetOptionInit(1);

            this.Close();
            this.Dispose();
        }

        private void comboBoxSelProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires when InitCbxProductList assigns SelectedIndex; the map is built before
            // that, so the lookup succeeds.
            UIBaseService.INSTANCE.LockAdapter.SetChoiceIndex(m_choiceListIndexDic[comboBoxSelProject.SelectedIndex]);
            UIBaseService.INSTANCE.LockAdapter.SetOptionInit(0);

            this.Cursor = Cursors.WaitCursor;
            OnUpdateStatus();
            this.Cursor = Cursors.Default;
        }

        // Init Dialog components functions
        private void InitCbxProductList()
        {
            comboBoxSelProject.Items.Clear();

            // ½ÇÇà Áß°Å³ª, DBManage°¡ ¿­·ÁÀÖÀ¸¸é ÇÁ·ÎÁ§Æ® ±³Ã¼ ±ÝÁö
            Boolean bIsRunDBMng = DBManager.Instance.DBExist("MGD_DB");
            // The combo is disabled while the adapter reports a running process or the named
            // database exists.
            if (UIBaseService.INSTANCE.LockAdapter.ExistRunningProcess() != 0 || bIsRunDBMng == true)
            {
                comboBoxSelProject.Enabled = false;
            }
            else
            {
                comboBoxSelProject.Enabled = true;
            }
           
            ArrayList choiceNames = new ArrayList();
            ArrayList choiceIndice = new ArrayList();
            UIBaseService.INSTANCE.LockAdapter.GetChoiceList(choiceNames, choiceIndice);

            // With no choices the map is left unbuilt and nothing is selected.
            if (choiceIndice.Count < 1) return;

            foreach (string chioceName in choiceNames)
            {
                comboBoxSelProject.Items.Add(chioceName);
            }

            m_choiceListIndexDic = new Dictionary<int, int>();
            for (int i = 0; i < choiceIndice.Count; i++)
            {
                m_choiceListIndexDic.Add(i, (int)choiceIndice[i]);
            }

            bool bValidChoice = false;
            if (comboBoxSelProject.Items.Count > 0)
            {
                // Selects the last position whose mapped index equals the adapter's current
                // choice; if none match, position 0 is selected.
                for (int i = 0; i < comboBoxSelProject.Items.Count; i++)
                {
                    if (m_choiceListIndexDic[i] == UIBaseService.INSTANCE.LockAdapter.GetChoiceIndex())
                    {
                        m_nSelectIndex = i;
                        m_bInitDlg = true;
                        comboBoxSelProject.SelectedIndex = i;
                        m_bInitDlg = false;
                        bValidChoice = true;
                    }
                }

                if (!bValidChoice)
                {
                    comboBoxSelProject.SelectedIndex = 0;
                }
            }
        }
        private void OnUpdateStatus()
        {
            if (m_bInitDlg == false)
            {
                UIBaseService.INSTANCE.LockAdapter.RegisterLockInfo();
            }

            Int32[] aLockCount = new Int32[128];
            // The returned array holds current use at positions 0 to 2 and maximums at 64 to 66,
            // for CAD, RC and Steel.
            aLockCount = UIBaseService.INSTANCE.LockAdapter.GetCurLockOptCount();

            Int32 nOptionInit = UIBaseService.INSTANCE.LockAdapter.GetOptionInit();
            // The mask is rebuilt only when the init flag is 0 and the selection has moved: bit 1
            // CAD, 2 RC, 4 Steel, each set when use is below maximum. Use {2,0,5} against maximums
            // {3,0,5} leaves only CAD with room, so the mask is 1.
            if (nOptionInit == 0 && m_nSelectIndex != comboBoxSelProject.SelectedIndex)
            {
                Int32 n2 = 0;
                if (aLockCount[0] < aLockCount[64])  // USER / MAX
                    n2 += 1;

                if (aLockCount[1] < aLockCount[65])
                    n2 += 2;        

                if (aLockCount[2] < aLockCount[66])
                    n2 += 4;        

                UIBaseService.INSTANCE.LockAdapter.SetOption1(n2);
                UIBaseService.INSTANCE.LockAdapter.SetOptionInit(1);
            }

            Int32 n = UIBaseService.INSTANCE.LockAdapter.GetOption1();

            Boolean bIsRunDBMng = DBManager.Instance.DBExist("MGD_DB");
            // With a running process or the database present, the boxes mirror the stored mask and
            // every box and field is disabled with a placeholder.
            if (UIBaseService.INSTANCE.LockAdapter.ExistRunningProcess() > 0 || bIsRunDBMng == true)
            {
                chkOptionCAD.Checked = ((n & 1) > 0);
                chkOptionRC.Checked = ((n & 2) > 0);
                chkOptionSteel.Checked = ((n & 4) > 0);

                chkOptionCAD.Enabled = false;
                chkOptionRC.Enabled = false;
                chkOptionSteel.Enabled = false;

                txtOptionCAD.Enabled = false;
                txtOptionRC.Enabled = false;
                txtOptionSteel.Enabled = false;

               
                txtOptionCAD.Text = "- / -";
                txtOptionRC.Text = "- / -";
                txtOptionSteel.Text = "- / -";
            }
            else
            {
                // --- USER / MAX --- //
                chkOptionCAD.Checked = (aLockCount[0] < aLockCount[64]) && ((n & 1) > 0);
                chkOptionRC.Checked = (aLockCount[1] < aLockCount[65]) && ((n & 2) > 0); 
                chkOptionSteel.Checked = (aLockCount[2] < aLockCount[66]) && ((n & 4) > 0);

                // Each option's box and field are enabled only while its use is below its maximum.
                chkOptionCAD.Enabled = (aLockCount[0] < aLockCount[64]);  // USER / MAX
                chkOptionRC.Enabled = (aLockCount[1] < aLockCount[65]);  
                chkOptionSteel.Enabled = (aLockCount[2] < aLockCount[66]);  

                txtOptionCAD.Enabled = (aLockCount[0] < aLockCount[64]);
                txtOptionRC.Enabled = (aLockCount[1] < aLockCount[65]);
                txtOptionSteel.Enabled = (aLockCount[2] < aLockCount[66]);

                txtOptionCAD.ReadOnly = (aLockCount[0] < aLockCount[64]);
                txtOptionRC.ReadOnly = (aLockCount[1] < aLockCount[65]);
                txtOptionSteel.ReadOnly = (aLockCount[2] < aLockCount[66]);
                
                // Fields show use over maximum, e.g. 2/3.
                txtOptionCAD.Text = aLockCount[0].ToString() + "/" + aLockCount[64].ToString();
                txtOptionRC.Text = aLockCount[1].ToString() + "/" + aLockCount[65].ToString();
                txtOptionSteel.Text = aLockCount[2].ToString() + "/" + aLockCount[66].ToString();
            }

            // --- KDS Permission Check --- //
            chkOptionCAD.Checked = true;
            // Together with the CAD line above, these run last, so all three boxes end checked
            // whatever the branch above set.
            chkOptionRC.Checked = true;
            chkOptionSteel.Checked = true;
        }
    }
}
