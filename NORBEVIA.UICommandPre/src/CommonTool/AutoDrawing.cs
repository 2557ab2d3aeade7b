using System;
using System.IO;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.CommonTool
{
    /// <summary>The drawing area of an AutoDrawingForm: a CAD drawing tool on the form's own CAD control.</summary>
    public class AutoDrawingArea : DrawLib.VCadDrawTool
    {
        public AutoDrawingArea(AxVDrawLib5.AxVDraw vDraw, IViewManager viewMgr) : base(vDraw, viewMgr) {}
    }

    /// <summary>
    /// Hidden form that owns a CAD control, so drawings can be generated and saved without a view.
    /// </summary>
    public class AutoDrawingForm : Form
    {
        private readonly AxVDrawLib5.AxVDraw _vDraw = new AxVDrawLib5.AxVDraw();
        private readonly AutoDrawingArea _drawArea;

        public AutoDrawingForm(IViewManager viewMgr)
        {
            ShowInTaskbar = false;
            _vDraw.Dock = DockStyle.Fill;
            Controls.Add(_vDraw);
            _drawArea = new AutoDrawingArea(_vDraw, viewMgr);
        }

        public AutoDrawingArea DrawArea
        {
            get { return _drawArea; }
        }
    }
}

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Runs the drawing generation of the open project into a folder and lists the files it
    /// wrote, so two runs can be compared.
    /// </summary>
    public class RegressionTest : Form
    {
        private readonly IUIManager _manager;
        private readonly TextBox _folder = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox _files = new ListBox { Dock = DockStyle.Fill };

        public RegressionTest(IUIManager manager)
        {
            _manager = manager;
            Name = "RegressionTest";
            Text = "Regression test";
            Width = 520;
            Height = 400;
            _folder.Text = Path.Combine(Path.GetTempPath(), "RegressionTest");
            Button run = new Button { Text = "Generate drawings", Dock = DockStyle.Bottom };
            run.Click += (s, e) => Run();
            Controls.Add(_files);
            Controls.Add(_folder);
            Controls.Add(run);
        }

        /// <summary>Opens the project file and generates its drawings into the folder at once.</summary>
        public RegressionTest(IUIManager manager, string projectFile, string folder) : this(manager)
        {
            _folder.Text = folder;
            if (manager.OpenProjectFromRecentlyFile(projectFile)) Run();
        }

        /// <summary>Sets the folder the drawings are written to.</summary>
        public void SetDrawingInfo(string folder)
        {
            _folder.Text = folder;
        }

        public bool Run()
        {
            Directory.CreateDirectory(_folder.Text);
            bool done = new NORBEVIA.UICommandPre.MakeDrawingsForTest().Run(_folder.Text);
            _files.Items.Clear();
            foreach (string f in Directory.GetFiles(_folder.Text)) _files.Items.Add(Path.GetFileName(f));
            return done;
        }
    }
}
