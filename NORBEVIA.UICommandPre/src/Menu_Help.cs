/*
 * Menu commands for a help menu and for test tools, each overriding Run from AbstractMenuCommand.
 * Most of them open a file under doc\help or Samples, one folder above the application's startup
 * folder, through the shell. Some check that the file exists first, and some go through
 * RunProcessStart, which also chooses the player and shows a warning when a launch fails. Other
 * commands open web pages, show the about dialog, start the input log player, cycle a timed splash
 * screen or open a regression test window. MakeDrawingsForTest reads a target folder from a file,
 * regenerates the drawing list and saves general note, plan, section and list drawings there as
 * DWG files, raising progress events as it goes. The commands read and set shared state through
 * singletons such as PreCommandMediator.INSTANCE and ParaManager.Instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Text;
using System.Runtime.InteropServices;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.CommonTool;
using DBMS.AppDB.File;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.BugTrackingMail;
using System.Threading;
using NORBEVIA.Display;
using NORBEVIA.RebarList;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Search Command
    /// </summary>
    public class HelpSearchCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens the compiled help file through its shell file association. Unlike the tutorial
        /// commands below, it does not check that the file exists first, so an exception from
        /// Process.Start reaches the caller.
        /// </summary>
        public override bool Run()
        {
            string filePath = Application.StartupPath + @"\..\doc\help\norbevia_DrawingShop.chm";
            System.Diagnostics.Process.Start(filePath);
            return true;
        }
       
    }
    /// <summary>
    /// Tutorial Command
    /// </summary>
    public class HelpTutorialCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            // Only the bare file name is passed; RunProcessStart.Run adds the doc\help folder and
            // returns false if the file is absent there.
            string filePath2 = "NORBEVIA_DrawingShop_BasicTutorial.pdf";
            return RunProcessStart.Run(filePath2);
        }
    }

    /// <summary>
    /// Opens the first basic tutorial PDF from the Samples folder.
    /// </summary>
    public class BasicTutorial1Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            // Path is relative to the startup folder: from a startup folder such as C:\App\bin it
            // resolves to C:\App\Samples\Basic Tutorial(Case1)\BasicTutorial(Case1).pdf.
            string fileName = Application.StartupPath + @"\..\Samples\Basic Tutorial(Case1)\BasicTutorial(Case1).pdf";
            // A missing file is a silent no-op, and Run still returns true, so the menu reports
            // success either way.
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }

    /// <summary>
    /// Same pattern as BasicTutorial1Command, for the second tutorial case.
    /// </summary>
    public class BasicTutorial2Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = Application.StartupPath + @"\..\Samples\Basic Tutorial(Case2)\BasicTutorial(Case2).pdf";
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }

    /// <summary>
    /// Same pattern, for the advanced tutorial PDF in the Samples\RC+S folder.
    /// </summary>
    public class AdvencedTutorialCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = Application.StartupPath + @"\..\Samples\RC+S\AdvancedTutorial(RC+S).pdf";
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    /// <summary>
    /// The TutorialMovieNN commands differ only in the key passed to TC._K. Each builds
    /// doc\help\&lt;returned string&gt;.avi and opens it through the shell association, not through
    /// the mp.exe launcher that RunProcessStart uses.
    /// </summary>
    public class TutorialMovie01Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            // The file name comes from TC._K("MOVIE01") with ".avi" appended. If that string
            // changes, the file on disk must be renamed to match or nothing opens.
            string fileName =string.Format(@"{0}\..\doc\help\{1}.avi",Application.StartupPath,TC._K("MOVIE01"));
            // A missing movie is skipped silently and Run still returns true.
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie02Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE02"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie03Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE03"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie04Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE04"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie05Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE05"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie06Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE06"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie07Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE07"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie08Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE08"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie09Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE09"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie10Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE10"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie11Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE11"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie12Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE12"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie13Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE13"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie14Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE14"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie15Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE15"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie16Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE16"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie17Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE17"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie18Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE18"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    public class TutorialMovie19Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            string fileName = string.Format(@"{0}\..\doc\help\{1}.avi", Application.StartupPath, TC._K("MOVIE19"));
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }
    /// <summary>
    /// The HelpOnlineLectureN commands pass fixed .avi names to RunProcessStart.Run and return its
    /// result, so they return false only when the file is missing from doc\help.
    /// </summary>
    public class HelpOnlineLecture0Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("00_AllOfMovies.avi");
        }
    }

    public class HelpOnlineLecture1Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("01_Export Gen Design Results.avi");
        }
    }

    public class HelpOnlineLecture2Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("02_New Project&Import Gen Design Results.avi");
        }
    }

    public class HelpOnlineLecture3Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("03_Edit Grid Line.avi");
        }
    }

    public class HelpOnlineLecture4Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("04_Define Design Parameters.avi");
        }
    }

    public class HelpOnlineLecture5Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("05_Distribute rebars automatically.avi");
        }
    }

    public class HelpOnlineLecture6Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("06_Member Grouping & Editing.avi");
        }
    }

    public class HelpOnlineLecture7Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("07_Modify Eccentricities.avi");
        }
    }

    public class HelpOnlineLecture8Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("08_Edit steel connection.avi");
        }
    }

    public class HelpOnlineLecture9Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("09_Drawing Style Setting.avi");
        }
    }

    public class HelpOnlineLecture10Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("10_New Drawing.avi");
        }
    }

    public class HelpOnlineLecture11Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("11_Generate Drawings.avi");
        }
    }
    public class HelpOnlineLecture12Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("12_Draw Stair.avi");
        }
    }
    public class HelpOnlineLecture13Command : AbstractMenuCommand
    {
        public override bool Run()
        {
            return RunProcessStart.Run("13_BOM.avi");
        }
    }

    /// <summary>
    /// Shared launcher for help files in doc\help, used by the tutorial and lecture commands.
    /// </summary>
    public class RunProcessStart
    {
        /// <summary>
        /// Returns false only when the file does not exist. It returns true both when the launch
        /// succeeds and when it throws, because the catch block shows a warning and then falls
        /// through to the final return.
        /// </summary>
        public static bool Run(string fileName)
        {
            // For fileName "13_BOM.avi" and startup folder C:\App\bin this gives
            // C:\App\bin\..\doc\help\13_BOM.avi.
            string helpPath = string.Format(@"{0}\..\doc\help\{1}", Application.StartupPath, fileName);
            // The extension is lowercased so that ".AVI" and ".avi" pick the same branch below and
            // the same warning in the catch block.
            string ext = Path.GetExtension(helpPath).ToLower();

            try
            {
                if (File.Exists(helpPath))
                {
                    // Movies are not opened through the shell association. They are passed as the
                    // argument to mp.exe, which lives in the same help folder.
                    if (ext == ".avi")
                    {
                        string mediaPlayer = string.Format(@"{0}\..\doc\help\mp.exe", Application.StartupPath);
                        System.Diagnostics.Process.Start(mediaPlayer, helpPath);
                    }
                    else
                    {
                        // Anything other than .avi, such as a PDF, opens with whatever the shell
                        // associates with its extension.
                        System.Diagnostics.Process.Start(helpPath);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any launch exception lands here. The warning names the missing viewer only for
                // .pdf and .avi; other extensions fail without a message.
                switch (ext)
                {
                    case ".pdf":
                        MessageBoxEx.ShowWarning(TC._K("MSG_INSTALLADOBEREADER"));
                        break;
                    case ".avi":
                        MessageBoxEx.ShowWarning(TC._K("MSG_INSTALLMEDIAPLAYER"));
                        break;
                    default:
                        break;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// About Command
    /// </summary>
    public class AboutDrawingShop : AbstractMenuCommand
    {
        /// <summary>
        /// Shows the about dialog modally with the application name and build number taken from the
        /// manager.
        /// </summary>
        public override bool Run()
        {
            int buildNumber = PreCommandMediator.INSTANCE.Manager.BuildNumber;
            string appName = PreCommandMediator.INSTANCE.Manager.AppName;
            AboutDlg dlg = new AboutDlg(appName,buildNumber);
            // Setting Owner before ShowDialog keeps the dialog above the main form and centred on
            // it as its parent.
            dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            dlg.ShowDialog();
            return true;
        }
    }

    /// <summary>
    /// Opens the support login page in the default browser through the shell; no result is checked.
    /// </summary>
    public class GotoBugReport : AbstractMenuCommand
    {
        public override bool Run()
        {
            System.Diagnostics.Process.Start("http://en.vendor-home.example/membership/login.asp?redirect=%2Fsupport%2Fqna%2Easp%3F");
            return true;
        }
    }
    /// <summary>
    /// Opens the vendor home page in the browser, the same address that GotoNorbeviaHome uses.
    /// </summary>
    public class PlayTutorialMovie : AbstractMenuCommand
    {
        public override bool Run()
        {
            System.Diagnostics.Process.Start("http://www.vendor-home.example");

            return true;
        }
    }
    /// <summary>
    /// Opens the vendor home page in the default browser.
    /// </summary>
    public class GotoNorbeviaHome : AbstractMenuCommand
    {
        public override bool Run()
        {
            System.Diagnostics.Process.Start("http://www.vendor-home.example");
            return true;
        }
    }


    #region InputLogPlayerCommand
    /// <summary>
    /// Opens the InputLogPlayer singleton as a modeless window bound to the main form and the menu
    /// bar's command manager.
    /// </summary>
    public class InputLogPlayerCommand : AbstractMenuCommand
    {
        private delegate void MyDelegate();
        public override bool Run()
        {
            // The same main form is used as the player's main form and as its Owner, so the player
            // window stays above it.
            Form mainForm = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            // This flag on the manager is set before the player is shown, so other code that reads
            // it sees the player as started.
            PreCommandMediator.INSTANCE.MenuManager.Manager.IsInputLogPlayerExecuted = true;
            InputLogPlayer.INSTANCE.SetMainForm(mainForm);
            InputLogPlayer.INSTANCE.Owner = mainForm;
            // The player receives the menu bar's command manager.
            InputLogPlayer.INSTANCE.SetCommandManager(PreCommandMediator.INSTANCE.MenuManager.MenuBar.CommandManager);
            InputLogPlayer.INSTANCE.Show();
            return true;
        }

        /// <summary>
        /// Queues RunLogPlayer onto the main form's UI thread with BeginInvoke, so it can be called
        /// from a worker thread without blocking. Any exception from looking up the form or queuing
        /// is swallowed.
        /// </summary>
        public void ThreadProc()
        {
            try
            {
                MethodInvoker invoker = new MethodInvoker(RunLogPlayer);
                Form mainForm = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                mainForm.BeginInvoke(invoker);
            }
            catch (Exception )
            {
                
            }
            

        }
        /// <summary>
        /// Synchronous form of ThreadProc: Invoke blocks the calling thread until RunLogPlayer has
        /// run on the main form's thread.
        /// </summary>
        private void AnotherProc()
        {
            Form mainForm = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            mainForm.Invoke(new MyDelegate(RunLogPlayer));
        }
        /// <summary>
        /// Sets up and shows the player in the same way as Run, but first shows a message box and
        /// does not set Owner or the executed flag.
        /// </summary>
        private void RunLogPlayer()
        {
            MessageBoxEx.Show("runLogPlayer");
            Form mainForm = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            InputLogPlayer.INSTANCE.SetMainForm(mainForm);
            InputLogPlayer.INSTANCE.SetCommandManager(PreCommandMediator.INSTANCE.MenuManager.MenuBar.CommandManager);
            InputLogPlayer.INSTANCE.Show();
        }
    }
    #endregion
    #region RegressionTest
    /// <summary>
    /// Runs the splash sequence with a four-second interval per image.
    /// </summary>
    public class TestSplashscreens : AbstractMenuCommand
    {
        public override bool Run()
        {
            SplashScreenForm splash = new SplashScreenForm();
            // need to input how many seconds
            splash.StartSplash(4);
            return true;
        }
    }


    /// <summary>
    /// Borderless, centred form that shows splash bitmaps from the GenDrawIcons resources of the
    /// NORBEVIA.Resource assembly and resizes itself to each one.
    /// </summary>
    public class SplashScreenForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created once in the constructor and reused by screen() for every later image lookup.
        /// </summary>
        private ResourceManager _resources = null;
        public SplashScreenForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;

            // This loads a new instance of the whole resource manager, 
            // which is perfectly fine, since it's just resources.
            System.Reflection.Assembly resourceAssembly = System.Reflection.Assembly.Load("NORBEVIA.Resource");
            // The base name must match the embedded resource's full name, otherwise GetObject
            // fails when the first image is looked up.
            _resources = new ResourceManager("NORBEVIA.Resource.GenDrawIcons", resourceAssembly);

            // Assumes the images people will see are at resource 'Splash_1'.
            Bitmap _bitmap = (Bitmap)_resources.GetObject("Splash_1");

            // Setup the form to be the size of the bitmap...
            this.Size = _bitmap.Size;

            // ...and let's the background of the form draw our splash screen image.
            this.BackgroundImage = _bitmap;

            // Lastly, add a transparency key, just in case you change
            // the bitmap to be odd shaped.
            TransparencyKey = Color.FromArgb(0, 0, 0);
        }
        /// <summary>
        /// Designer-style setup; the constructor does not call it, so the Load handler is not
        /// attached by the code shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "SplashScreenForm";
            this.Load += new System.EventHandler(this.SplashScreenForm_Load);

        }
        private void SplashScreenForm_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Shows Splash_1, then switches through Splash_2 to Splash_6, waiting sec seconds before
        /// each switch and once more before closing. That is six waits, so sec = 4 gives about 24
        /// seconds. The waits use Thread.Sleep on the calling thread, so the call blocks until the
        /// form is closed.
        /// </summary>
        public void StartSplash(int sec)
        {
            this.Show();
            screen("Splash_2", sec);
            screen("Splash_3", sec);
            screen("Splash_4", sec);
            screen("Splash_5", sec);
            screen("Splash_6", sec);
            // This final wait gives the last image, Splash_6, the same display time as the others
            // before Close.
            System.Threading.Thread.Sleep(1000 * sec);
            Close();

        }
        /// <summary>
        /// Waits first and then swaps, so the image shown before the call stays up for sec seconds.
        /// The form is resized to the new bitmap before it becomes the background, so images of
        /// different sizes are not cropped.
        /// </summary>
        private void screen(string bitmapName, int sec)
        {
            System.Threading.Thread.Sleep(1000 * sec);

            // The cast assumes every name from Splash_2 to Splash_6 exists in the resources as a
            // bitmap.
            Bitmap _bitmap = (Bitmap)_resources.GetObject(bitmapName);

            this.Size = _bitmap.Size;

            this.BackgroundImage = _bitmap;

            this.UpdateStyles();
        }
    }
    

    /// <summary>
    /// Opens the RegressionTest window modelessly as a top-level window, passing it the shared
    /// manager.
    /// </summary>
    public class GoToCADModule : AbstractMenuCommand
    {
        public override bool Run()
        {
            RegressionTest test = new RegressionTest(PreCommandMediator.INSTANCE.Manager);
            test.TopLevel = true;
            test.Show();
            return true;
        }
    }

    /// <summary>
    /// Placeholder command that does nothing and reports success.
    /// </summary>
    public class Test : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }


    /// <summary>
    /// 배근그림 만들기
    /// </summary>
    public class MakeDrawingsForTest : AbstractMenuCommand
    {
        #region Event
        /// <summary>
        /// About progress update
        /// </summary>        
        public event UpdateMDManager.UpdateProgressEventHandler UpdateProgress;

        /// <summary>
        /// progress status update
        /// </summary>
        public virtual void NotifyUpdateProgress(string outFileName, int percent)
        {
            // With no subscriber attached, progress updates are dropped instead of raising a null
            // call.
            if (UpdateProgress != null)
            {
                UpdateProgress(outFileName, percent);
            }
        }
        #endregion
        /// <summary>
        /// Reads the output folder from the first line of the file named by the manager's
        /// VerifyTest, then generates the drawings into it.
        /// </summary>
        public override bool Run()
        {
            string strSaveFolder = string.Empty;

            string filePath = PreCommandMediator.INSTANCE.Manager.VerifyTest;
            // The reader's encoding defaults to ISO-8859-1. The four cultures below switch to
            // their own legacy code pages, so a folder path written in those scripts decodes
            // correctly.
            Encoding utf8 = Encoding.GetEncoding("iso-8859-1");
            switch (Application.CurrentCulture.Name)
            {
                case "ja-JP":
                    utf8 = Encoding.GetEncoding("shift-jis");
                    break;
                case "zh-TW":
                    utf8 = Encoding.GetEncoding("big5");
                    break;
                case "ko-KR":
                    utf8 = Encoding.GetEncoding("euc-kr");
                    break;
                case "zh-CN":
                    utf8 = Encoding.GetEncoding("gb2312");
                    break;
            }

            // With an empty VerifyTest path no file is read, strSaveFolder stays empty, and the
            // files are saved under a path that starts with a backslash.
            if (filePath.Length > 0)
            {
                StreamReader reader = new StreamReader(filePath,utf8);
                // Only the first line is used, and the reader is closed right after; later lines
                // are ignored.
                strSaveFolder = reader.ReadLine();
                reader.Close();                

                // An empty or missing first line is rejected here with an error, so Run(string)
                // never gets an empty folder from a file that was read.
                if (string.IsNullOrEmpty(strSaveFolder))
                {
                    MessageBoxEx.ShowError(string.Format("The save folder name does not exist in {0}.",filePath));
                    return false;
                }
            }
            
            return Run(strSaveFolder);
        }
        /// <summary> 
        /// 선택한 도면을 작성한다.
        /// </summary>
        public override bool Run(string saveFolder)
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
            {
                return false;
            }

            // Rebuilds ParaManager.Instance.GeneratedDwgs, which the three loops below read
            // through Dwgs_Auto.
            GenerateCommand.GenerateDrawingList();

            // The form is kept hidden and used only for its DrawArea canvas, which is cleared,
            // drawn, zoomed and saved once per output file.
            AutoDrawingForm drawToPdf = new AutoDrawingForm(PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr);
            drawToPdf.Hide();

            DrawLib.VCadDrawTool dwgVCad = drawToPdf.DrawArea;
            double dDrawScale = 0.01;
            double dScale = 0.01;

            ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = true;
            string saveFileName = string.Empty;
            string outFileName = string.Empty;
            // Holds the common prefix saveFolder\<current file name>, to which each stage appends
            // its suffix and the drawing's tree name.
            StringBuilder saveFilePath = new StringBuilder();

            //0.Generale note res bar,
            //1.Plan rebar,
            //2.(Section,Understory,Overstory)rebar,
            //3.List(Beam(bar,sec),Slab(U,D,Sh),Pile(vrt))
            //Title ==> %s_PL, %s_ST all sht/ beam list all sht, pile list all sht, engineering coometer
            //01. Generale note res bar
            DBMS.AppDB.DataClass.Parameters.GeneratedDwgs generateDwg = ParaManager.Instance.GeneratedDwgs;
            int nTotalDwgCnt = 0;
            // Progress budget: 5 for the general note, 25 for plans, 25 for sections and 45 for
            // lists, so a full run adds up to 100.
            nTotalDwgCnt = 5;
            // The first update goes out before anything is drawn, with an empty file name and a
            // value of 5.
            NotifyUpdateProgress(saveFileName, nTotalDwgCnt);

            string strSubfix = "_GN";
            dwgVCad.RemoveAll();
            // The canvas is cleared before each drawing, here and in every loop, so content from
            // the previous file is never saved into the next.
            GeneralNote.Instance.Draw(dwgVCad, TC._K("GENERALNOTE_SCALE"), dDrawScale, dScale, 0.0, 0.0, 1.0);

            saveFilePath.Append(saveFolder);
            saveFilePath.Append("\\");
            saveFilePath.Append(MGDFileMgr.INST.CrrentFileName);

            // The general note is saved as <prefix>_<string from TC._K("GENERALNOTE_SCALE")>.dwg.
            saveFileName = saveFilePath.ToString() + "_" + TC._K("GENERALNOTE_SCALE");
            dwgVCad.SaveAs(saveFileName + ".dwg");

            //2.Plan rebar
            int nIdx = 1;
            // Each plan drawing advances progress by an equal share of 25. With 4 plans dStep is
            // 6.25, the reported values are 11, 17, 23 and 30 after truncation, and nTotalDwgCnt
            // ends at 30. With zero plans the division gives infinity but the loop never runs, so
            // dPos stays 0.
            double dStep = 25.0 / generateDwg.Dwgs_Auto[nIdx].Values.Count;
            double dPos = 0;
            strSubfix = "_PL_";
            saveFileName = saveFilePath.ToString() + strSubfix;

            // Plan drawings use the floor direction from the plan style and a 1:100 scale, which
            // matches the "S = 1 / 100" text in each title.
            ParaManager.Instance.PlanStyleInDrop.Direction = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            foreach (DwgItemStruc dwgItem in generateDwg.Dwgs_Auto[nIdx].Values)
            {                
                outFileName = saveFileName + dwgItem.NameInTree;
                dPos = dPos + dStep;
                NotifyUpdateProgress(outFileName, nTotalDwgCnt + (int)dPos);

                dwgVCad.RemoveAll();
                // For plan entries ID1 is passed to PlanDraw.INST as the floor ID.
                int nFloorID = dwgItem.ID1;
                string strTitle = string.Format( "{0}     S = 1 / {1}",dwgItem.NameInTree, 100 );
                ParaManager.Instance.PlanStyleInDrop.DrawingTitle = strTitle;
                PlanDraw.INST(nFloorID).GenPlanDrawing(dwgVCad, strTitle);
                dwgVCad.ZoomAll();
                dwgVCad.SaveAs(outFileName + ".dwg");
            }
            // The truncated position is added so that the section stage continues from where the
            // plan stage ended.
            nTotalDwgCnt = nTotalDwgCnt + (int)dPos;

            //3.(Section,Understory,Overstory)rebar
            nIdx = 2;
            // Sections get the same 25-point share, split evenly over the section entries in
            // Dwgs_Auto[2].
            dStep = 25.0 / generateDwg.Dwgs_Auto[nIdx].Values.Count;
            dPos = 0;
            ParaManager.Instance.SectionStyleInDrop.PlanScale = dDrawScale;
            strSubfix = "_ST_";
            saveFileName = saveFilePath.ToString() + strSubfix;
            foreach (DwgItemStruc dwgItem in generateDwg.Dwgs_Auto[nIdx].Values)
            {
                outFileName = saveFileName + dwgItem.NameInTree;
                dPos = dPos + dStep;
                NotifyUpdateProgress(outFileName, nTotalDwgCnt + (int)dPos);

                dwgVCad.RemoveAll();
                // For section entries ID1 is passed to AxisSectDrawFrame.INST as the axis ID.
                int nAxisID = dwgItem.ID1;
                string strTitle = string.Format("{0}     S = 1 / {1}", dwgItem.NameInTree, 100);
                ParaManager.Instance.PlanStyleInDrop.DrawingTitle = strTitle;
                AxisSectDrawFrame.INST(nAxisID).GenSectionDawing(dwgVCad, strTitle);
                dwgVCad.ZoomAll();
                dwgVCad.SaveAs(outFileName + ".dwg");

            }
            nTotalDwgCnt = nTotalDwgCnt + (int)dPos;

            //4.Beam Rebar List
            //5.Beam Sec List
            //6.Upper Slab Rebar List
            //7.Upper Section Slab Rebar List
            //8.Lower Slab Rebar List
            //9.Lower Section Slab Rebar List
            //10.Shear Slab Rebar List
            //11.Shear Section Slab Rebar List
            //12.Pile Setting List
            //13.Pile Vertical Rebar List
            //14.Pile Hoop Rebar List
            nIdx = 3;
            // The list pages share the remaining 45 points; for example 9 pages give a step of 5
            // each.
            dStep = 45.0 / generateDwg.Dwgs_Auto[nIdx].Values.Count;
            dPos = 0;
            strSubfix = "_LT_";
            saveFileName = saveFilePath.ToString() + strSubfix;

            foreach (DwgItemStruc dwgItem in generateDwg.Dwgs_Auto[nIdx].Values)
            {
                outFileName = saveFileName + dwgItem.NameInTree;
                dPos = dPos + dStep;
                NotifyUpdateProgress(outFileName, nTotalDwgCnt + (int)dPos);
                dwgVCad.RemoveAll();                

                // The title drops the trailing "(...)" part of the tree name: "B1 Beam List(3)"
                // becomes "B1 Beam List". The name must contain '(', because LastIndexOf returns
                // -1 otherwise and Substring throws.
                int n = dwgItem.NameInTree.LastIndexOf('(');
                string strTmp = dwgItem.NameInTree.Substring(0, n);
                // List pages default to 1:30. Girder, beam and footing-girder pages, detected by
                // GetDrawCase from the title, use the beam list style's member scale instead, but
                // their title still shows 30 because it was built earlier.
                uint nScale = 30;
                string strTitle = string.Format("{0}     S = 1 / {1}", strTmp, nScale);
                ListDrawer.DrawCase nCase = ListDrawer.GetDrawCase(strTitle);
                if (nCase == ListDrawer.DrawCase.Girder ||
                    nCase == ListDrawer.DrawCase.Beam ||
                    nCase == ListDrawer.DrawCase.FootingGirder )
                    nScale = ParaManager.Instance.BeamListStyle.MemberScale;


                // A page is saved only when DrawPage returns true; otherwise it is skipped and the
                // loop still advances progress.
                if( ListDrawer.Instance.DrawPage(dwgVCad, dwgItem.ID1, dwgItem.ID2, dwgItem.NameInTree, strTitle, 0, 0, nScale, nScale) )
                {
                    dwgVCad.ZoomAll();
                    dwgVCad.SaveAs(string.Format("{0}{1}{2}",saveFileName,dwgItem.NameInTree,".dwg"));    
                }
                
            }

            nTotalDwgCnt = nTotalDwgCnt + (int)dPos;
            // The hidden form is closed once every stage has saved, which releases the canvas used
            // by all three loops.
            drawToPdf.Close();

            return true;
        }

    }

    #endregion

}
