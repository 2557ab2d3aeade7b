/*
 * Tests the UI base layer in isolation, with no main window. They cover update broadcasts from
 * UpdateMDManager reaching AbstractView subclasses, and command events and window-pick corner
 * ordering in AbstractDrawingView. They also cover DesignMessageBox results, clicked directly and
 * through Show, the licence gate with no lock, and an IOExcel workbook read back from disk with
 * ClosedXML. UpdateMDManager.INSTANCE and UIBaseService are singletons, so their state carries
 * over between tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Excel;
using Xunit;

namespace NORBEVIA.Tests
{
    // 024: the UI framework: the update hub reaching views, the design message box results, the
    // licence gate, the CAD command path of a drawing view and the Excel writer.
    public class UIProcessBaseTests
    {
        /// <summary>
        /// Records the status of the last update it received and how many it has received, so a
        /// test can tell whether the hub still calls it.
        /// </summary>
        private class CountingView : AbstractView
        {
            public D_UIUPDATE Last = D_UIUPDATE._DEFAULT;
            public int Count;
            protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
            {
                Last = args._updateStatus;
                Count++;
            }
        }

        [Fact]
        public void UpdateNotificationReachesEveryOpenViewUntilItIsDisposed()
        {
            // Neither view is subscribed explicitly; both are expected to hear the hub just by
            // being constructed.
            var first = new CountingView();
            var second = new CountingView();
            try
            {
                UpdateMDManager.INSTANCE.NotifyUpdateMD(this, new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGEACTIVATEVIEW, "", null));
                Assert.Equal(D_UIUPDATE._CHANGEACTIVATEVIEW, first.Last);
                Assert.Equal(1, second.Count);

                // After the dispose, second keeps its count of 1 while first sees the next
                // broadcast, so disposal detaches only that one view.
                second.Dispose();
                UpdateMDManager.INSTANCE.NotifyUpdateMD(this, new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._REMOVEDUIALL, "", null));
                Assert.Equal(D_UIUPDATE._REMOVEDUIALL, first.Last);
                Assert.Equal(1, second.Count);
            }
            finally { first.Dispose(); second.Dispose(); }
        }

        [Fact]
        public void DrawingViewPassesCadCommandsWithTheirCategory()
        {
            var view = new AbstractDrawingView();
            try
            {
                CadCmdEventArgs received = null;
                view.CadCmdEvent += (s, e) => received = e;
                view.OnCadCommand(new CadCmdEventArgs("SLAB", 1));
                Assert.Equal("SLAB", received.Command);
                Assert.Equal(1, received.Category);
                // A command built without a category gets one outside 0..2, so any value below 0
                // or above 2 passes.
                view.OnCadCommand(new CadCmdEventArgs("STAIR"));
                Assert.True(received.Category < 0 || received.Category > 2);

                object ll = null, ur = null;
                // The picks come in mixed order: (5,1) and (2,8) become lower-left (2,1) and
                // upper-right (5,8), each coordinate taking the min or the max of the two.
                view.SelectWindowPick(new double[] { 5, 1, 0 }, new double[] { 2, 8, 0 }, ref ll, ref ur);
                Assert.Equal(new double[] { 2, 1, 0 }, (double[])ll);
                Assert.Equal(new double[] { 5, 8, 0 }, (double[])ur);
            }
            finally { view.Dispose(); }
        }

        [Theory]
        [InlineData("button_YesAll", DesignMessageBoxResult.YESALL)]
        [InlineData("button_Cancel", DesignMessageBoxResult.CANCEL)]
        public void DesignMessageBoxButtonGivesItsResult(string button, DesignMessageBoxResult expected)
        {
            // The true argument lets a non-public parameterless constructor be used.
            var box = (Form)Activator.CreateInstance(typeof(DesignMessageBox), true);
            try
            {
                // The handler is found by the button name plus "_Click" and invoked as if clicked;
                // the result is then read from the field named DesignMessageBoxResult.
                MethodInfo click = typeof(DesignMessageBox).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(box, new object[] { box, EventArgs.Empty });
                FieldInfo result = typeof(DesignMessageBox).GetField("DesignMessageBoxResult", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                Assert.Equal(expected, (DesignMessageBoxResult)result.GetValue(box));
            }
            finally { box.Dispose(); }

            // Through Show, answered by the same button: the closed box no longer hears the update hub.
            var timer = new Timer { Interval = 50 };
            // Show runs a modal loop on this thread, so this WinForms timer ticks inside it every
            // 50 ms, clicks the first visible box it finds and returns.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is DesignMessageBox && f.Visible) { typeof(DesignMessageBox).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty }); return; }
            };
            timer.Start();
            try { Assert.Equal(expected, DesignMessageBox.Show("text", "caption")); }
            finally { timer.Dispose(); }
            // Reads the hub's non-public delegate field f; null means no handlers and is treated
            // as an empty list.
            var hub = (Delegate)typeof(UpdateMDManager).GetField("f", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UpdateMDManager.INSTANCE);
            Assert.DoesNotContain(hub == null ? new Delegate[0] : hub.GetInvocationList(), d => d.Target is DesignMessageBox);
        }

        [Fact]
        public void LicenceGateRefusesWithoutALock()
        {
            UIBaseService.CreateInstance(IntPtr.Zero);
            Assert.True(UIBaseService.ExistInstance());
            Assert.False(UIBaseService.INSTANCE.Check());
            // With no lock the option word is 0 and all 128 option counts are zero.
            Assert.Equal(0, UIBaseService.INSTANCE.LockAdapter.GetLockInfo().nOption);
            Assert.Equal(new int[128], UIBaseService.INSTANCE.LockAdapter.GetCurLockOptCount());
        }

        [Fact]
        public void ExcelWriterSavesSheetsValuesFormulasAndMerges()
        {
            // A fresh GUID name keeps runs apart; the file is deleted in the finally block even
            // when an assertion fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var excel = new IOExcel();
            try
            {
                excel.CreateWorkBook(new[] { "Summary", "SteelShapes" });
                excel.SetWorkSheet("Summary");
                excel.SetVaule("Title", 1, 1);
                excel.SetVaule(2.5, 4, 3);
                excel.SetVaule(4.0, 5, 3);
                // The 6.5 checked later is 2.5 + 4.0 from C4:C5, and row 6 is why UsedRangeRowsCnt
                // returns 6.
                excel.SetFormula("=SUM(C4:C5)", 6, 3);
                // Spans A1:D1, which the check on cell (1,3) relies on.
                excel.Merge(1, 1, 1, 4);
                excel.AddStyle("HeaderStyle");
                excel.SetActiveStyle("HeaderStyle");
                excel.SetStyle("HeaderStyle", true, 9, 1);
                excel.SetCellStyle("HeaderStyle", "A1", "D1");
                excel.UsedRangeAutofitColumns();
                excel.RangeWrapText(2, 3, true);
                excel.SetCellRowHeight("A1", "", 19.5);
                // The column index here counts from zero, since the read-back checks ClosedXML
                // column 1.
                excel.SetSingleColumnWidth(0, 26.22);
                Assert.Equal(6, excel.UsedRangeRowsCnt());
                Assert.True(excel.SaveAs(path));
                excel.Close();
                excel.engineThrowNotSavedOnDestroy(false);
                excel.engineDispose();

                // The workbook is reopened from disk, so the checks see what was saved rather than
                // the writer's memory.
                using (var wb = new XLWorkbook(path))
                {
                    var ws = wb.Worksheet("Summary");
                    Assert.Equal("Title", ws.Cell(1, 1).GetString());
                    Assert.Equal(6.5, ws.Cell(6, 3).GetDouble());
                    Assert.True(ws.Cell(1, 3).IsMerged());
                    Assert.True(ws.Cell(1, 2).Style.Font.Bold);
                    Assert.Equal(26.22, ws.Column(1).Width, 2);
                    Assert.NotNull(wb.Worksheet("SteelShapes"));
                }
            }
            finally { File.Delete(path); }
        }
    }
}
