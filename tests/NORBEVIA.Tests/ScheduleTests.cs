using System;
using System.Linq;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.RebarList;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 020 rebar schedules: the generation pages the members (RetrieveData), then each page is drawn (ListDrawer).
    [Collection("Model")]
    public class ScheduleTests
    {
        [Fact]
        public void ColumnScheduleShowsTheColumnAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // The bars the column design gives: 4 corner bars and one middle bar on each face.
            var keys = new T_Key_List();
            db.GetColumnAllKeys(ref keys);
            db.BeginTransaction("column rebar");
            foreach (int key in keys)
            {
                var rebar = new ColumnRebar("SB");
                var bars = (ColSecRebarRec)rebar.SecBar;
                bars.CornerBar.Dia = "P20"; bars.CornerBar.Num = 4;
                bars.MiddleBar_B.Dia = "P20"; bars.MiddleBar_B.Num = 1;
                bars.MiddleBar_H.Dia = "P20"; bars.MiddleBar_H.Num = 1;
                db.AddColumnRebar(key, rebar);
            }
            db.CommitTransaction();

            var map = new T_DwgItemStruc_Map();
            RetrieveData.Instance.PageAllCols(ref map);
            Assert.Equal(1, map.Count);
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            foreach (DwgItemStruc item in map.Values)
                Assert.True(ListDrawer.Instance.DrawPage(da, item.ID1, item.ID2, item.NameInTree, item.NameInTree, 0, 0, 30, 30));

            var texts = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("C1", texts);
            Assert.Contains("400x600", texts);
            Assert.Contains("8-P20", texts);
        }

        [Fact]
        public void GeneralNotesListTheMaterialsOfEachFloor()
        {
            DrawingTests.Frame();
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            GeneralNote.Instance.Draw(da, "GENERAL NOTES", 0.01, 0.01, 0, 0, 1.0);

            var texts = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdText>().ToList();
            Assert.Contains(texts, t => t.TextString == "GENERAL NOTES");
            // One material row per floor: floor, concrete grade, main and sub bar grades.
            double y = da.GetObjectToPt(texts.First(t => t.TextString == "2F").InsertionPoint)[1];
            var row = texts.Where(t => da.GetObjectToPt(t.InsertionPoint)[1] == y).Select(t => t.TextString).ToList();
            Assert.Contains("C25/30", row);
            Assert.Equal(2, row.Count(t => t == "B450C"));
        }
    }
}
