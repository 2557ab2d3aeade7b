using System;
using System.IO;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DrawLib;
using NORBEVIA.Display;
using NORBEVIA.UIProcess.Base;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 016 drawing generators (the sheets of GENERATE) on the imported two-storey frame, drawn into the CAD engine stand-in.
    [Collection("Model")]
    public class DrawingTests
    {
        static string Sample
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(DrawingTests).Assembly.Location), "..", "tests", "NORBEVIA.Tests", "data", "two-storey-frame.mgn"); }
        }

        // The sample frame (6 x 5 m, columns at the corners, girders round each floor) imported as the program does.
        internal static DBManager Frame()
        {
            DBManager db = Model.New();
            IUIManager ui = new Moq.Mock<IUIManager>().Object;
            MgrMediator.INSTANCE.ConnectMenuManager(ui);
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            ParaManager.Instance.SetCurrentUnitLength(DBMS.AppDB.DataClass.Settings.UnitLengthEnum.MM);
            const int key = 1010202;
            var ps = ParaManager.Instance.PreferenceDevelopSplice;
            ps.StandardHooksMap[key] = new DBMS.AppDB.DataClass.Parameters.StandardHooks();
            ps.DevTensionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.DevTensionRebar();
            ps.SplTensionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.SplTensionRebar();
            ps.DevCompressionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.DevCompressionRebar();
            ps.SplCompressionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.SplCompressionRebar();
            ps.DevTensionHookMap[key] = new DBMS.AppDB.DataClass.Parameters.DevTensionHook();
            var dlg = new NORBEVIA.UIProcess.Dialog.FileImportDlg2();
            Assert.True(dlg.Import(ui, Sample, true, false), dlg.ErrorMessage);
            return db;
        }

        static double[] Pt(VCadDrawTool da, object p) { return da.GetObjectToPt(p).Select(v => Math.Round(v, 6)).ToArray(); }

        [Fact]
        public void PlanDrawingHoldsTheGirderAndItsName()
        {
            Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // As the sheet generation sets them: the floor direction at 1:100.
            ParaManager.Instance.PlanStyleInDrop.Direction = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            PlanDraw.INST(2).GenPlanDrawing(da, "2F PLAN");

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("2F PLAN", texts);
            Assert.Contains("C1", texts);
            Assert.Contains("B1", texts);
            // The 6 m girder along y = 0, 400 wide, between the 400 x 600 columns, at 1:100.
            Assert.Contains(all.OfType<vdLine>(), l => Pt(da, l.StartPoint)[1] == 2 && Pt(da, l.EndPoint)[1] == 2
                && Pt(da, l.StartPoint)[0] == 2 && Pt(da, l.EndPoint)[0] == 58);
            Assert.Contains(all.OfType<vdLine>(), l => Pt(da, l.StartPoint)[1] == -2 && Pt(da, l.EndPoint)[0] == 58);
        }

        [Fact]
        public void AxisSectionHoldsTheColumnsAndTheGirders()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            var axes = new DBMS.AppDB.DataClass.Types.T_Key_List();
            db.GetAxisAllKeys(ref axes);
            // An axis along x (6 m span).
            int axis = axes.Cast<int>().First(k => { Axis a = null; db.GetAxis(k, ref a); return Math.Abs(a.EndNode().X - a.StartNode().X) > 5500; });
            ParaManager.Instance.SectionStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            AxisSectDrawFrame.INST(axis).GenSectionDawing(da, "X1 SECTION");

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("X1 SECTION", texts);
            Assert.Contains("2F", texts);
            Assert.Contains("RF", texts);
            Func<double, double, double, double, bool> line = (x1, y1, x2, y2) => all.OfType<vdLine>().Any(l =>
                Pt(da, l.StartPoint)[0] == x1 && Pt(da, l.StartPoint)[1] == y1 && Pt(da, l.EndPoint)[0] == x2 && Pt(da, l.EndPoint)[1] == y2);
            // At 1:100: the 1F-2F column (600 deep on the axis) from level 35 to 65, and the 6 m
            // girder, 600 deep and centred on the 2F level as the sample places it, between the column faces.
            Assert.True(line(52, 35, 52, 65));
            Assert.True(line(58, 68, 112, 68) && line(58, 62, 112, 62));
        }
    }
}
