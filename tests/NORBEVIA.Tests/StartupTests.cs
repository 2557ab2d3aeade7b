using System;
using System.Threading;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using Xunit;

namespace NORBEVIA.Tests
{
    // 001/019/021: the program's main window, the licence gate of File > New, the three kinds of view, and a
    // CAD menu command run by key in the drawing view.
    [Collection("MainWindow")]
    public class StartupTests
    {
        readonly MainForm3 form;
        public StartupTests(MainWindow window) { form = window.Form; }

        static void Pump(int n) { for (int i = 0; i < n; i++) { Application.DoEvents(); Thread.Sleep(20); } }

        [Fact]
        public void MainFormStartsBehindTheLicenceGateAndOpensTheViews()
        {
            UIManager ui = UIManager.INSTANCE;
            try
            {
                Assert.NotNull(ui.MenuMgr);
                // The lock stand-in refuses: File > New opens no view.
                ui.MenuMgr.RunCommand("NewProject");
                Pump(10);
                Assert.Null(ui.ViewMgr.SelectedView);

                // Behind the gate: what NewProject does after UIBaseService.INSTANCE.Check().
                DBManager db = DBManager.Instance;
                db.RemoveAllDB();
                db.CreateDB("MGD_DB");
                ParaManager.Instance.Init_Preference();
                ParaManager.Instance.Initialize();
                db.BeginTransaction("Build model");
                db.AddFloor(1, new Floor("1F", 3500, 0));
                int n1 = db.GetNodeID(1), n2 = db.GetNodeID(2);
                db.AddNode(n1, new Node(0, 0, 1));
                db.AddNode(n2, new Node(6000, 0, 2));
                db.CommitTransaction();
                ((MenuManager)ui.MenuMgr).VisibleCommands(true);
                ui.VisiblePanel(true);

                IView model = ui.CreateView(0, "MODEL_VIEW", true, DISPLAYTYPE._PREMODEL, null);
                Pump(10);
                Assert.IsType<PreModelViewEx>(model);
                IView floor = ui.CreateView(1, "1F", true, DISPLAYTYPE._PREFLOOR, 1);
                Pump(10);
                Assert.IsType<PreFloorView>(floor);
                ui.SetUsedDrwsFolderDefault();
                IView cad = ui.CreateView(1, "Drawing1", false, DISPLAYTYPE._CADDRAW_, null);
                Pump(10);
                Assert.IsType<CadDrawingView>(cad);
                Assert.Same(cad, ui.ViewMgr.SelectedView);

                // 021/019: the CIRCLE menu command by key, answered at the command's prompts as typed input.
                var view = (CadDrawingView)cad;
                var typed = new System.Collections.Generic.Queue<string>(new[] { "50,50", "25" });
                var typing = CadCommandTests.Typing(form, view.MiviTroObj, () =>
                {
                    if (typed.Count > 0 && view.CurEntity != null) view.CurEntity.PosCommandString(typed.Dequeue());
                });
                try { ui.MenuMgr.RunCommand("cadDrwCircle"); Pump(20); }
                finally { typing.Dispose(); }
                VDrawI5.vdEntities entities = view.MiviTroObj.ActiveDocument.Entities;
                VDrawI5.vdCircle circle = null;
                for (int i = 0; i < entities.Count; i++) circle = entities[i] as VDrawI5.vdCircle ?? circle;
                Assert.NotNull(circle);
                Assert.Equal(25, circle.Radius, 6);
                Assert.Equal(new double[] { 50, 50 }, new[] { ((double[])circle.CenterPoint)[0], ((double[])circle.CenterPoint)[1] });

                // 010 TEXT typed at the command line: the text typed at its TEXT: prompt is stored as typed.
                var vm = (ViewManager)ui.ViewMgr;
                typed = new System.Collections.Generic.Queue<string>(new[] { "10,10", "5", "0", "Hello CAD" });
                typing = CadCommandTests.Typing(form, view.MiviTroObj, () => { if (typed.Count > 0) vm.RunCadCommand(typed.Dequeue()); });
                try { vm.RunCadCommand("TEXT"); Pump(20); }
                finally { typing.Dispose(); }
                VDrawI5.vdText text = null;
                for (int i = 0; i < entities.Count; i++) text = entities[i] as VDrawI5.vdText ?? text;
                Assert.Equal("Hello CAD", text?.TextString);

                // ERASE typed at the command line (which has the focus) erases what is picked at its prompt.
                form.Activate();
                ui.PanelMgr.GetCadCommandLine().Focus();
                Pump(5);
                typed = new System.Collections.Generic.Queue<string>(new[] { "ALL", "" });
                typing = CadCommandTests.Typing(form, view.MiviTroObj, () => { if (typed.Count > 0) vm.RunCadCommand(typed.Dequeue()); });
                try { vm.RunCadCommand("ERASE"); Pump(20); }
                finally { typing.Dispose(); }
                Assert.True(text.Deleted && circle.Deleted);

                // 023 and the drawing view: each kind of generated drawing dragged into a drawing view.
                DragDropTests.EachKindOfGeneratedDrawingIsPlacedByDragAndDrop(ui, form);
            }
            finally
            {
                // The window stays for the other tests; its views close.
                ui.ClearUIAll_IncludeModelView();
                Pump(5);
            }
        }

        // 001: started with a project file as its argument, CreateApp takes its long name (kernel32, under Mono
        // the native stand-in) before OpenProject, and the name comes back whole.
        [Fact]
        public void TheStartArgumentKeepsItsPathName()
        {
            string path = System.IO.Path.Combine(Model.Dir, "some project.mgd");
            Assert.Equal(path, UIManager.ToLongPathName(path));
        }
    }
}
