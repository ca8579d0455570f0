/*
 * Writes a shapefile and an .xls plot table, points Form5's private path fields at them, then runs
 * the check by invoking its start handler and inspects the fonts, fills and text left in the
 * workbook.
 */
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Xunit;

namespace 土地确权信息处理解决方案.Tests
{
    /// <summary>Form5 is created but never shown, so its licence control never runs: the check is tried behind it.</summary>
    public class PlotCheckTests
    {
        private readonly string folder = Harness.NewFolder();

        /// <summary>
        /// Builds a map feature on a closed four-point ring; only code, name, area and remark vary,
        /// while the other attributes are fixed so the table row can match or mismatch them.
        /// </summary>
        private static Feature Parcel(string code, string name, double area, string remark)
        {
            var square = new GeometryFactory().CreatePolygon(new[] { new Coordinate(0, 0), new Coordinate(0, 1), new Coordinate(1, 1), new Coordinate(0, 0) });
            return new Feature(square, new AttributesTable
            {
                { "DKBM", code }, { "DKMC", name }, { "QLR", "张三" }, { "SCMJ", area }, { "SCMJM", 1.5 },
                { "DKDZ", "路" }, { "DKNZ", "沟" }, { "DKXZ", "河" }, { "DKBZ", "林" }, { "DLDJ", "1" }, { "DKBZXX", remark },
            });
        }

        [Fact]
        public void DifferencesAreMarkedAndExtraMapParcelsListed()
        {
            string shp = Path.Combine(folder, "dkt.shp");
            Shapefile.WriteAllFeatures(new[] { Parcel("P1", "东地", 1.23, "水浇地"), Parcel("P9", "西地", 2, "") }, shp);
            // Columns A to V by index: B holds 南地 against 东地, U holds 1.25 against 1.23, and V and
            // S stay empty against 1.5 and 水浇地, while E and P match and must stay plain.
            var row = new object[22];
            row[0] = "P1"; row[1] = "南地"; row[4] = "张三"; row[6] = "路"; row[7] = "沟"; row[8] = "河"; row[9] = "林";
            row[15] = 1; row[20] = 1.25;
            // The sheet holds a header, the P1 row and a P2 row with no map parcel, so A3 stays
            // unbolded and the extra P9 is written to A5 after an empty A4.
            string table = Harness.Book(folder, "cbdk.xls", new object[] { "地块编码" }, row, new object[] { "P2" });
            var form = new Form5();
            Harness.Set(form, "dktPath", shp);
            Harness.Set(form, "dktFolder", folder);
            Harness.Set(form, "dktName", "dkt.shp");
            Harness.Set(form, "dkbPath", table);

            Assert.Equal(new[] { "检查已完成，共有 4 处不一致，请查看地块信息表核实！" }, Harness.Click(form, "button_StartProcess_Click"));

            ISheet sheet = Harness.Sheet(table);
            Assert.Equal(new[] { true, true, true, true, false, false, true }, new[] { "A2", "B2", "U2", "V2", "E2", "P2", "A5" }.Select(a => sheet.Font(a).IsBold));
            Assert.Equal(new[] { HSSFColor.Red.Index, HSSFColor.Red.Index, HSSFColor.Red.Index, HSSFColor.Red.Index, HSSFColor.Red.Index }, new[] { "B2", "U2", "V2", "S2", "A5" }.Select(a => sheet.Font(a).Color));
            Assert.Equal(HSSFColor.Yellow.Index, sheet.Cell("S2").CellStyle.FillForegroundColor);
            Assert.False(sheet.Font("A3").IsBold);
            Assert.Equal("图中多出DKBM：P9", sheet.Text("A5"));
            Assert.Null(sheet.Text("A4"));
        }

        [Fact]
        public void NothingRunsUntilBothPathsAreChosen()
        {
            // A fresh form has neither path set, so this message is the only one shown.
            Assert.Equal(new[] { "没有选择地块信息表或地块图数据" }, Harness.Click(new Form5(), "button_StartProcess_Click"));
        }
    }
}
