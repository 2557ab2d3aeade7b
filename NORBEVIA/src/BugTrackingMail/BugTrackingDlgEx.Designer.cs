using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

namespace NORBEVIA.BugTrackingMail
{
	public partial class BugTrackingDlgEx : System.Windows.Forms.Form
	{
        private NORBEVIA.UIProcess.Base.BugReport _report;
        private string _dpPath = string.Empty;
        private string _prefix = string.Empty;
        private bool _btnClick = false;
        private string _reportType = "ALL";

        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("gdi32.dll", EntryPoint = "GetCurrentObject")]
        static internal extern IntPtr GetCurrentObject(IntPtr hdc, ushort objectType);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        static internal extern void ReleaseDC(IntPtr hdc);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, int rop);

        public static IntPtr hw_srvmsg1;

        public Bitmap btm_cputure;

        public BugTrackingDlgEx()
        {
            InitializeComponent();

            this.TranslateResource();
        }

        private void TranslateResource()
        {
            // 중국어인 경우, 글자에 플래그(&?&?)가 섞여서 보임 - 콤보, 라벨에서 지원 안하는 폰트인데도 불구하고~~
            // Dialog 에서 폰트 설정를 같이 수행
            this.label1.Text = TC._K("ERROR_REPORTING_OCCUR").Replace("\\n", "\n");
            this.label2.Text = TC._K("ERROR_REPORTING_TEXT").Replace("\\n", "\n");
            this.linkLabel1.Text = TC._K("EXPLAIN_MIDASMODELER_ERROR_REPORTIN_SYSTEM").Replace("\\n", "\n");
            this.buttonSend.Text = TC._K("TRANSMIT_ERROR");
            
            this.Font = TC.Font;
            label1.Font = TC.Font;
            label2.Font = TC.Font;
            linkLabel1.Font = TC.Font;
            buttonSend.Font = TC.Font;
            listView1.Font = TC.Font;
            Text = "norbevia Drawing Error Reporting";

            if (TC.CurrentLanguage == "it-IT")
            {
                linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(47, 18);
            }    
        }

        #region BugReport 저장~
        public BugTrackingDlgEx(System.Threading.ThreadExceptionEventArgs e)
            : this()
        {
            // 문제 정보
            this._report = new BugReport();
            DateTime now = System.DateTime.Now;
            this._prefix = string.Format("{0}{1}{2}_{3}{4}", now.Year, now.Month, now.Day, now.Hour, now.Minute);
            this._report.Date = string.Format("{0}.{1}.{2}, {3}:{4}", now.Year, now.Month, now.Day, now.Hour, now.Minute);

            // Data 폴더
            this._dpPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\NORBEVIA\\DShop\\userData\\";
            DirectoryInfo dInfo = new DirectoryInfo(this._dpPath);
            if (dInfo.Exists == false)
            {
                dInfo.Create();
            }

            // 리포트 저장
            SaveData_BugTracking(e);

            // 사용자 정보
            string userID = UIManager.INSTANCE.UserID;
            string userCompany = String.Empty;
            string userTelephone = String.Empty;
            string userEMail = String.Empty;            

            UserInfomation.LoadData(ref userID, ref userCompany, ref userTelephone, ref userEMail);

            try
            {
                string strUserName = "";
                string strPassword = "";
                UIBaseService.INSTANCE.LockAdapter.GetAuthUserPW(ref strUserName, ref strPassword);

                this._report.UserInfomation.User = strUserName;
            }
            catch
            {
                this._report.UserInfomation.User = "unknown";
            }

            this._report.UserInfomation.Company = userCompany;
            this._report.UserInfomation.Telephone = userTelephone;
            this._report.UserInfomation.Email = userEMail;                  
        }

        private void SaveData_BugTracking(System.Threading.ThreadExceptionEventArgs e)
        {            
            this._report.ExceptionMessage = e.Exception.Message;

            this._report.ExceptionSource = e.Exception.Source;

            this._report.ExceptionTrace = e.Exception.StackTrace;
        }
        #endregion

        private void BugTrackingDlgEx_Load(object sender, System.EventArgs e)
        {
            this.GetSystemInfo();

            // 손상된 화면 Capture 저장
            SaveData_CaptureScreen();

            // 사용자 로그 저장
            SaveData_UserLog();
            
            // Bug Report Infomation 저장
            SaveData_BugReportInfomation();
                        
            // 파일 사이즈를 보여줌
            InitializeListView();
        }

        private void InitializeListView()
        {
            long fileSize1 = 0;
            long fileSize2 = 0;

            DirectoryInfo dInfo = new DirectoryInfo(this._dpPath);
            foreach (FileInfo fItem in dInfo.GetFiles())
            {
                if (fItem.Name.Contains(this._prefix) == true)
                    fileSize1 += fItem.Length;
            }

            DirectoryInfo tempInfo = new DirectoryInfo(this._dpPath + "..\\tempFiles");
            if (tempInfo.Exists)
            {
                foreach (FileInfo fItem in tempInfo.GetFiles())
                    fileSize2 += fItem.Length;
            }

            double fileSize1_real = (double)fileSize1 / 1024 / 1024;
            double fileSize2_real = (double)fileSize2 / 1024 / 1024;

            columnHeaderFileAttach.Text = TC._K("ATTACH_FILE");// "파일 첨부";
            columnHeaderName.Text = TC._K("FILE_NAME1");// "이름";
            columnHeaderFileSize.Text = TC._K("FINE_SIZE");// "파일 크기";
            
            this.listView1.Items.Clear();

            ListViewItem item1 = new ListViewItem(new string[] { "", TC._K("WALKING_FILE"), fileSize2_real.ToString("0.00") + " MB" }, -1);
            ListViewItem item2 = new ListViewItem(new string[] { "", TC._K("ERROR_INFORMATION"), fileSize1_real.ToString("0.00") + " MB" }, -1);
            item1.Checked = true;
            item2.Checked = true;
            
            this.listView1.Items.AddRange(new ListViewItem[] { item1, item2 });
            this.listView1.ItemChecked += new ItemCheckedEventHandler(listView1_ItemChecked);
        }

        #region 에러 정보 저장
        private void SaveData_BugReportInfomation()
        {
            string outFile = this._dpPath + this._prefix + "_UserInfo.bts";
            MemoryStream outStream = new MemoryStream();
            FileStream fStream = new FileStream(outFile, FileMode.Create);
            try
            {
                System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(BugReport));
                formatter.Serialize(outStream, this._report);

                outStream.Seek(0, SeekOrigin.Begin);
                outStream.WriteTo(fStream);
            }
            catch (Exception e)
            {
                MessageBoxEx2.Show(string.Format("Save Error\n {0}\n\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                fStream.Close();
                outStream.Close();
            }
        }

        private void SaveData_UserLog()
        {
            LogManager.Instance.SaveRecord(this._dpPath + this._prefix + "_UserLog.log");
        }

        private void SaveData_CaptureScreen()
        {
            IntPtr ptrMDI = hw_srvmsg1;
            IntPtr dc1 = GetDC(ptrMDI);

            //// Copy the DC contents into a BITMAP
            Rectangle rc;
            using (Graphics gSrc = Graphics.FromHdc(dc1))
            {
                rc = Rectangle.Round(gSrc.VisibleClipBounds);
            }
            btm_cputure = new Bitmap(rc.Width, rc.Height);
            using (Graphics gDst = Graphics.FromImage(btm_cputure))
            {
                IntPtr hdcDst = gDst.GetHdc();
                BitBlt(hdcDst, 0, 0, rc.Width, rc.Height, dc1, rc.X, rc.Y, 0x00CC0020/*SRCCOPY*/);
                gDst.ReleaseHdc(hdcDst);
            }

            if (btm_cputure != null)
            {
                // Save To file
                btm_cputure.Save(this._dpPath + this._prefix + "_bugCapture.jpg");
            }

            ReleaseDC(ptrMDI, dc1);
        }
        #endregion

        #region 사용자 정보 파악
        private void GetSystemInfo()
        {
            string strHostName = "localhost";

            ConnectionOptions co = new ConnectionOptions();
            ManagementScope ms = new ManagementScope(@"\\" + strHostName + @"\root\cimv2", co);

            try
            {
                // OS 정보 가져오기
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(ms, query);
                ManagementObjectCollection queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    this._report.SystemInfomation.OS = m["Caption"] + ", " + m["Version"];
                }

                // CPU 이름 가져오기
                query = new ObjectQuery("SELECT * FROM Win32_processor");
                searcher = new ManagementObjectSearcher(ms, query);
                queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    this._report.SystemInfomation.CPU = m["Name"].ToString().Trim();
                }

                // VGA 이름 가져오기
                query = new ObjectQuery("SELECT * FROM Win32_VideoController");
                searcher = new ManagementObjectSearcher(ms, query);
                queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    string strAdapterRAM = string.Empty;
                    if (m["AdapterRAM"] == null)
                    {
                        strAdapterRAM = string.Empty;
                    }
                    else
                    {
                        strAdapterRAM = formatSize(long.Parse(m["AdapterRAM"].ToString()), false);
                    }

                    this._report.SystemInfomation.VGA = m["Name"] + ", " + strAdapterRAM;
                }

                // Memory 정보 가져오기
                query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                searcher = new ManagementObjectSearcher(ms, query);
                queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    this._report.SystemInfomation.RAM = formatSize(long.Parse(m["TotalVisibleMemorySize"].ToString()), true) + ", "
                                                        + formatSize(long.Parse(m["TotalVirtualMemorySize"].ToString()), true);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx2.Show("WMI Error: " + ex);
            }
        }

        private static String formatSize(long lSize, bool booleanFormatOnly)
        {
            string Retval = "";

            System.Globalization.NumberFormatInfo myNumber = new System.Globalization.NumberFormatInfo();

            long llSize = 0;

            if (lSize < 1024)
            {
                if (lSize == 0) Retval = "0";
                else Retval = "1";
            }
            else
            {
                if (!booleanFormatOnly) llSize = lSize / 1024;
                else llSize = lSize;
                Retval = llSize.ToString("n", myNumber);
                Retval = Retval.Replace(".00", "");
            }

            return Retval + " KB";
        }
        #endregion

        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            if(this._reportType.Equals("CANCEL"))
            {
                // 일체 전송을 하지 않는 것으로 간주하고 종료(파일 다 지우고)
                DeleteDataFIles();
            }
            else
            {
                // 실행
                RunBugRepoter();
            }

            this._btnClick = true;
            this.Close();
        }

        private void RunBugRepoter()
        {
            string strVersion = "IT";

            string version = string.Format("\"Drawing{0} V{1} R{2}\"", strVersion, UIManager.INSTANCE.Version, 
                                           UIManager.INSTANCE.BuildNumber);
            string param = version + " " + this._reportType + " \"" + this._dpPath + this._prefix + "\"";

            FileInfo rFile = new FileInfo(Application.StartupPath + "\\" + "Report.exe");
            if (rFile.Exists)
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\" + "Report.exe", param);
            }
            else
            {
                MessageBoxEx2.Show("Can not find Report.exe.", "NorbeviaIT");
            }
        }

        private void listView1_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            this.buttonSend.Text = "오류 전송";
            if (this.listView1.Items[0].Checked == true && this.listView1.Items[1].Checked == true)
            {                
                this._reportType = "ALL";                
            }
            else if (this.listView1.Items[0].Checked == true)
            {
                this._reportType = "FILE";                
            }
            else if (this.listView1.Items[1].Checked == true)
            {
                this._reportType = "REPORT";                
            }
            else
            {
                this._reportType = "CANCEL";
                this.buttonSend.Text = "전송 취소";
            }
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;

            if (TC.CurrentLanguage == "ko-KR")
            {
                url = "http://kor.vendorsupport.example/building/consulting/qna.asp?sCate=1";
            }
            else if (TC.CurrentLanguage == "it-IT")
            {
                url = "http://en.vendorsupport.example/support/qna.asp";
            }
            else
            {
                url = "http://www.vendorsupport.example/";
            }

            Process.Start(url);
        }

        private void DeleteDataFIles()
        {
            try
            {
                DirectoryInfo info = new DirectoryInfo(this._dpPath);
                if (info.Exists == true)
                    info.Delete(true);
            }
            catch { }
        }

        private void BugTrackingDlgEx_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this._btnClick == false)
            {
                DeleteDataFIles();
            }
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {

        }

        private void pictureBox1_DoubleClick(object sender, System.EventArgs e)
        {
            string strVersion = "IT";

            string version = string.Format("\"Drawing{0} V{1} R{2}\"", strVersion, UIManager.INSTANCE.Version,
                                           UIManager.INSTANCE.BuildNumber);
            string param = version + " " + this._reportType + " \"" + this._dpPath + this._prefix + "\"";

            FileInfo rFile = new FileInfo(Application.StartupPath + "\\" + "Report.exe");
            if (rFile.Exists)
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\" + "Report.exe", param);
            }
            else
            {
                MessageBoxEx2.Show("Can not find Report.exe.", "NorbeviaIT");
            }
        }
    }
}
