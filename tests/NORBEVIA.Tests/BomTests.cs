using System;
using System.IO;
using ClosedXML.Excel;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UITable;
using Xunit;

namespace NORBEVIA.Tests
{
    // 025 bill of materials: the take-off of the model written to an Excel workbook.
    [Collection("Model")]
    public class BomTests
    {
        [Fact]
        public void BomWorkbookHoldsTheBeamConcrete()
        {
            DBManager db = DrawingTests.Frame();
            // The section area the analysis program writes with the section (the sample leaves it out).
            BarSection sec = null;
            Assert.True(db.GetBarSection(1, ref sec));
            sec.SectI.Stiffness.Area = 400 * 600;
            string path = Path.Combine(Model.Dir, "bom.xlsx");
            File.Delete(path);
            Assert.True(new BOMOuter(new Moq.Mock<IUIManager>().Object).RunBOM(path, false));

            using (var wb = new XLWorkbook(path))
            {
                IXLWorksheet ws = wb.Worksheet(1);
                // Floors from the top: RF on rows 4-8, beams first; concrete in column C (m³).
                Assert.Equal("RF", ws.Cell(4, 1).GetString());
                // Girders 400 x 600 round the 6 x 5 m frame: 0.24 m² x 22 m.
                Assert.Equal(5.28, ws.Cell(4, 3).GetDouble(), 6);
                Assert.Equal(5.28, ws.Cell(9, 3).GetDouble(), 6);
                Assert.Equal(0, ws.Cell(14, 3).GetDouble(), 6);
            }
        }
    }
}
