using System;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.UIProcess.Dialog;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 023 drag-and-drop placement dialogs: OK draws the dropped generated drawing at the drop point.
    [Collection("Model")]
    public class DragDropTests
    {
        class PlanDlg : DragDropPlanDrawingDlg
        {
            public PlanDlg(string name, VCadDrawTool da, double[] pt) : base(name, da, pt) { }
            public void Ok() { uiButtonOk_Click(this, EventArgs.Empty); }
        }

        [Fact]
        public void PlanDialogOkDrawsTheFloorPlanAtTheDropPoint()
        {
            DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // The generated list as GENERATE makes it: the general-note folder, then the floors by tree name.
            GeneratedDwgs dwgs = ParaManager.Instance.GeneratedDwgs;
            dwgs.Dwgs_Auto.Clear();
            dwgs.Dwgs_Auto.Add(new T_DwgItemStruc_Map());
            T_DwgItemStruc_Map floors = new T_DwgItemStruc_Map();
            floors.Add("2F", new DwgItemStruc { ID1 = 2, NameInTree = "2F" });
            dwgs.Dwgs_Auto.Add(floors);
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);

            using (var dlg = new PlanDlg("2F", da, new double[] { 1000, 500, 0 }))
                dlg.Ok();

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            Assert.Contains("2F", all.OfType<vdText>().Select(t => t.TextString));
            Func<object, double[]> pt = p => da.GetObjectToPt(p).Select(v => Math.Round(v, 6)).ToArray();
            // The girder along y = 0 (x 2..58, y 2 at 1:100, as in DrawingTests) moved by the drop point.
            Assert.Contains(all.OfType<vdLine>(), l => pt(l.StartPoint)[1] == 502 && pt(l.EndPoint)[1] == 502
                && pt(l.StartPoint)[0] == 1002 && pt(l.EndPoint)[0] == 1058);
            Assert.True(ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint);
            ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = false;
        }
    }
}
