/*
 * Starts the application. It first checks that each listed companion library next to the
 * executable has the expected version. It then routes unhandled UI-thread exceptions to a handler,
 * shows the splash screen and builds the main form through UIManager. The version check takes the
 * name/version pairs from GetAssemblyDictionary and passes each pair to CompareAssemblyVersion.
 * The first mismatch aborts start-up with an error message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;

using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Render;

namespace NORBEVIA.GenDraw
{
	/// <summary>
	///	main class
	/// </summary>
	public class MainController
	{
		#region Constructor
		public MainController()
		{
		}
		#endregion
		#region Static Method
		/// <summary>
		/// application start point
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            try
            {
                // This runs before the exception handler and splash screen exist, so a mismatch is
                // reported in a plain error box and Main returns without creating any form.
                CheckAssemblyVersion();
            }
            catch (System.Exception error)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.ShowError(error.Message);
                return;
            }

			// From here on, exceptions raised on the UI thread go to OnThreadException rather than
			// to the default Windows Forms error dialog.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);

            UIProcess.UIManager.INSTANCE.SplashScreen = new DrawingShopSplash.SplashForm();
            UIProcess.UIManager.INSTANCE.SplashScreen.Show();
            // With "/r" as the first argument, the app is created but Application.Run is not
            // called, so no message loop is started here; any other arguments go through the
            // normal run.
            if (args.Length > 0 && args[0].Equals("/r"))
            {
                UIProcess.UIManager.INSTANCE.CreateApp(args);
            }
            else
            {
                Application.Run(UIProcess.UIManager.INSTANCE.CreateApp(args));
            }
		}

        //모든 쓰레드에서 생긴 에러를 받는 EventHandler
        private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                // No cancellation or report happens while the main form is closing.
                if (!UIManager.INSTANCE.IsClosingMainForm)
                {
                    if (UIManager.INSTANCE.ViewMgr.SelectedView != null)
                    {
                        AbstractDrawingView pDrwView = UIManager.INSTANCE.ViewMgr.SelectedView as AbstractDrawingView;
                        // Only a CAD drawing view that is not in pre mode has its current
                        // operation cancelled; other views are left untouched.
                        if (pDrwView != null && !pDrwView.IsPreMode && pDrwView.ViewType == DISPLAYTYPE._CADDRAW_)
                        {
                            CadDrawingView pView = (CadDrawingView)pDrwView;
                            pView.ExceptionCancel();
                        }
                    }

                    // The report dialog is modal and owned by the main form, so the progress
                    // display is closed only after the user dismisses it.
                    NORBEVIA.BugTrackingMail.BugTrackingDlgEx bugTracking = new BugTrackingMail.BugTrackingDlgEx(e);
                    bugTracking.Owner = UIManager.INSTANCE.MainForm;
                    bugTracking.ShowDialog();

                    Progresser.Close();
                }
            }
            catch
            {
                // If handling the error throws, the finally block still closes the main form.
                try
                {
                }
                finally
                {
                    UIManager.INSTANCE.MainForm.Close();
                }
            }
        }

        //check assembly version
        private static void CheckAssemblyVersion()
        {
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly(); 
            System.Version myVersion = thisExe.GetName().Version;

            // Each entry pairs a library name with the version it must carry; a mismatch throws
            // out of this loop back to Main.
            var versionDict = GetAssemblyDictionary();
            foreach (var item in versionDict)
            {
                myVersion = new Version(item.Value);
                CompareAssemblyVersion(myVersion, item.Key);
            }
        }

        private static void CompareAssemblyVersion(Version myVersion, string assemName)
        {
            // Libraries are looked up in the executable's startup folder, and a missing file is
            // skipped rather than treated as a failure.
            string assemFile = string.Format("{0}\\{1}.dll", Application.StartupPath, assemName);
            if (!System.IO.File.Exists(assemFile)) return;

            System.Reflection.Assembly refAssembly = System.Reflection.Assembly.LoadFile(assemFile);
            System.Version refVersion = refAssembly.GetName().Version;

            if (!refVersion.Equals(myVersion))
            {
                throw new Exception(string.Format("Assembly version check failed.[{0}]\nPlease reinstall!", assemName));
            }
        }

        private static System.Collections.Generic.Dictionary<string, string> GetAssemblyDictionary()
        {
            var dict = new System.Collections.Generic.Dictionary<string, string>();
            // Every listed library shares this single expected version.
            var meta = "1.0.0004.0";

            dict.Add("DataConverter", meta);
            dict.Add("DrawLib", meta);
            dict.Add("NORBEVIA.CAD", meta);
            dict.Add("NORBEVIA.Code", meta);
            dict.Add("NORBEVIA.CommonTool", meta);
            dict.Add("NORBEVIA.DBMS", meta);
            dict.Add("NORBEVIA.DesignRebar", meta);
            dict.Add("NORBEVIA.Display", meta);
            dict.Add("NORBEVIA.Grouping", meta);
            dict.Add("NORBEVIA.MathTool", meta);
            dict.Add("NORBEVIA.Menu", meta);
            dict.Add("NORBEVIA.RebarList", meta);
            dict.Add("NORBEVIA.Resource", meta);
            dict.Add("NORBEVIA.UICommandCad", meta);
            dict.Add("NORBEVIA.UICommandPre", meta);
            dict.Add("NORBEVIA.UIDialogCad", meta);
            dict.Add("NORBEVIA.UIDialogPre", meta);
            dict.Add("NORBEVIA.UIPanel", meta);
            dict.Add("NORBEVIA.UIProcessBase", meta);
            dict.Add("NORBEVIA.UITable", meta);

            //Base
            dict.Add("NORBEVIA.UIDialogCadBase", meta);
            dict.Add("NORBEVIA.CADBase", meta);
            dict.Add("NORBEVIA.DBMSBase", meta);

            return dict;
        }

        #endregion
    }
}
