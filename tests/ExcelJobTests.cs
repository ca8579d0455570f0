using System.IO;
using System.Linq;
using System.Reflection;
using NPOI.SS.UserModel;
using Xunit;

namespace 土地确权信息处理解决方案.Tests
{
    public class ExcelJobTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own empty folder and reused
        /// file names never clash.
        /// </summary>
        private readonly string folder = Harness.NewFolder();

        [Fact]
        public void PublicityTableGetsOneMergedBlockPerHousehold()
        {
            // Households come out in this table's order, not by code: 王五 (0003) lands between 张三
            // and 李四.
            string nhjc = Harness.Book(folder, "nhjc.xls",
                new object[] { "姓名", "承包方编码" },
                new object[] { "张三", "0001" },
                new object[] { "王五", "0003" },
                new object[] { "李四", "0002" });
            string cbdk = Harness.Book(folder, "cbdk.xlsx",
                new object[] { "地块编码" },
                Plot("D1", "张三", "0001", 1.2, 1.25, "路"),
                Plot("D2", "李四", "0002", 2, 2.5, "沟"),
                Plot("D3", "张三", "0001", 0.8, 0.75, "河"));
            // Rows 5 to 9 hold stale data in columns A and M. The fill uses rows 5 to 8, and the
            // checks on A9 and M9 show that leftovers past the last household are cleared.
            var old = new object[13];
            old[0] = "旧数据"; old[12] = "旧证号";
            string dcgs = Harness.Book(folder, "dcgs.xlsx",
                new object[] { "调查信息公示表" }, new object[] { "" }, new object[] { "" }, new object[] { "姓名" }, old, old, old, old, old);
            var form = new Form2();
            Harness.Choose(form, "nhjcxxb", "textBox_nhjcxxb", nhjc);
            Harness.Choose(form, "cbdkxxb", "textBox_cbdkxxb", cbdk);
            Harness.Choose(form, "dcmdgsb", "textBox_dcmdgsb", dcgs);

            Assert.Equal(new[] { "调查摸底公示表自动填写完成！" }, Harness.Click(form, "button_start_Click"));

            ISheet sheet = Harness.Sheet(dcgs);
            Assert.Equal(new[] { "张三", "0001", "合计：\n2块\n2.00亩", "合计：\n2块\n2.00亩", "张三", "D1", "1.20", "1.25", "路东", "路西", "路南", "路北", "" },
                Enumerable.Range(0, 13).Select(c => sheet.GetRow(4).GetCell(c).StringCellValue));
            Assert.Equal(new[] { "D3", "0.80", "0.75" }, new[] { "F6", "G6", "H6" }.Select(sheet.Text));
            // A household's later plot rows leave A blank, because the first row's cell is merged
            // down over them.
            Assert.Null(sheet.Text("A6"));
            // A household with no plots still gets one row, with a zero total and empty plot
            // columns.
            Assert.Equal(new[] { "王五", "0003", "合计：\n0块\n0.00亩", null }, new[] { "A7", "B7", "C7", "F7" }.Select(sheet.Text));
            Assert.Equal(new[] { "李四", "合计：\n1块\n2.50亩", "D2", "2.00", "2.50" }, new[] { "A8", "D8", "F8", "G8", "H8" }.Select(sheet.Text));
            Assert.Equal(new string[] { null, null }, new[] { "A9", "M9" }.Select(sheet.Text));
            // Only the two-plot household is merged; a single-row household gets no merged region.
            Assert.Equal(new[] { "A5:A6", "B5:B6", "C5:C6", "D5:D6" }, sheet.MergedRegions.Select(r => r.FormatAsString()));
            Assert.Equal(HorizontalAlignment.Center, sheet.Cell("C5").CellStyle.Alignment);
            Assert.Equal(new[] { 40f, 40f }, new[] { 6, 7 }.Select(r => sheet.GetRow(r).HeightInPoints));
        }

        [Fact]
        public void AnEmptyContractAreaEndsTheFillWithItsMessageAndKeepsTheRowsBefore()
        {
            // The second plot's contract area is blank, so the form shows its data-fix message and
            // still reports completion. 张三's row is written and 李四's name reaches A6, but nothing
            // from that plot does.
            string nhjc = Harness.Book(folder, "nhjc.xlsx", new object[] { "姓名" }, new object[] { "张三", "0001" }, new object[] { "李四", "0002" });
            var noArea = Plot("D2", "李四", "0002", 0, 1, "沟");
            noArea[22] = null;
            string cbdk = Harness.Book(folder, "cbdk.xls", new object[] { "地块编码" }, Plot("D1", "张三", "0001", 1, 1, "路"), noArea);
            string dcgs = Harness.Book(folder, "dcgs.xls", new object[] { "表" }, new object[] { "" }, new object[] { "" }, new object[] { "姓名" });
            var form = new Form2();
            Harness.Choose(form, "nhjcxxb", "textBox_nhjcxxb", nhjc);
            Harness.Choose(form, "cbdkxxb", "textBox_cbdkxxb", cbdk);
            Harness.Choose(form, "dcmdgsb", "textBox_dcmdgsb", dcgs);

            Assert.Equal(new[] { "！！将 合同面积 列数值复制至 承包二轮合同面积 列，并将空值填写为 0.00，同时将 确认面积（亩） 复制至 合同面积 列！！", "调查摸底公示表自动填写完成！" },
                Harness.Click(form, "button_start_Click"));

            ISheet sheet = Harness.Sheet(dcgs);
            Assert.Equal(new[] { "张三", "合计：\n1块\n1.00亩", "D1", "李四", null }, new[] { "A5", "C5", "F5", "A6", "F6" }.Select(sheet.Text));
        }

        [Fact]
        public void AFillThatFailsStillClosesExcel()
        {
            // The household code is a number, not text, so the fill throws. Reflection wraps the
            // exception in TargetInvocationException, and the form's app field is still null
            // afterwards.
            string nhjc = Harness.Book(folder, "nhjc.xlsx", new object[] { "姓名" }, new object[] { "张三", 1 });
            string cbdk = Harness.Book(folder, "cbdk.xlsx", new object[] { "地块编码" });
            string dcgs = Harness.Book(folder, "dcgs.xlsx", new object[] { "表" }, new object[] { "" }, new object[] { "" }, new object[] { "姓名" });
            var form = new Form2();
            Harness.Choose(form, "nhjcxxb", "textBox_nhjcxxb", nhjc);
            Harness.Choose(form, "cbdkxxb", "textBox_cbdkxxb", cbdk);
            Harness.Choose(form, "dcmdgsb", "textBox_dcmdgsb", dcgs);

            Assert.Throws<TargetInvocationException>(() => Harness.Click(form, "button_start_Click"));
            Assert.Null(Harness.Get<object>(form, "app"));
        }

        /// <summary>
        /// Builds a 23-column plot row: index 0 is the plot code, 1 the holder, 4 the household
        /// code, 6 to 9 the four boundaries, 21 the area and 22 the contract area.
        /// </summary>
        private static object[] Plot(string code, string name, string household, double contractArea, double area, string side)
        {
            var row = new object[23];
            row[0] = code; row[1] = name; row[4] = household;
            row[6] = side + "东"; row[7] = side + "西"; row[8] = side + "南"; row[9] = side + "北";
            row[21] = area; row[22] = contractArea;
            return row;
        }

        [Fact]
        public void IssuerCodeGoesInFrontOfTheCodesOfAllThreeTables()
        {
            string nhjc = Harness.Book(folder, "nhjc.xls", new object[] { "编码" }, new object[] { "0001" }, new object[] { "0002" });
            string jtcy = Harness.Book(folder, "jtcy.xlsx", new object[] { "编码" }, new object[] { "0001" });
            // The fourth row has no code in A, and it ends up holding the 14-digit code alone.
            // Codes in column F get the prefix too, with a trailing letter kept.
            string cbdk = Harness.Book(folder, "cbdk.xlsx",
                new object[] { "编码", "", "", "", "", "权证" },
                new object[] { "00010001", null, null, null, null, "0001J" },
                new object[] { "00010002" },
                new object[] { null, "空地" });
            var form = new Form3();
            Harness.Choose(form, "nhjcxxb", "txt_Nhjcxxb", nhjc);
            Harness.Choose(form, "jtcyxxb", "txt_Jtcyxxb", jtcy);
            Harness.Choose(form, "cbdkxxb", "txt_Cbdkxxb", cbdk);
            Harness.Get<System.Windows.Forms.TextBox>(form, "txt_FBFBM").Text = "41172910200001";

            Assert.Equal(new[] { "14位发包方编码添加完毕" }, Harness.Click(form, "button_startAddFBFBM_Click"));

            Assert.Equal(new[] { "411729102000010001", "411729102000010002" }, new[] { "A2", "A3" }.Select(Harness.Sheet(nhjc).Text));
            Assert.Equal("411729102000010001", Harness.Sheet(jtcy).Text("A2"));
            Assert.Equal(new[] { "4117291020000100010001", "411729102000010001J", "4117291020000100010002", "41172910200001" },
                new[] { "A2", "F2", "A3", "A4" }.Select(Harness.Sheet(cbdk).Text));
        }

        [Fact]
        public void AWrongIssuerCodeOrAMissingTableStopsBeforeAnyFileIsTouched()
        {
            string nhjc = Harness.Book(folder, "nhjc.xlsx", new object[] { "编码" }, new object[] { "0001" });
            byte[] before = File.ReadAllBytes(nhjc);
            var form = new Form3();
            Harness.Choose(form, "nhjcxxb", "txt_Nhjcxxb", nhjc);
            // The household table's path also serves as the member table, and the plot table is
            // left unset, so a valid code reaches the missing-table check.
            Harness.Choose(form, "jtcyxxb", "txt_Jtcyxxb", nhjc);
            var code = Harness.Get<System.Windows.Forms.TextBox>(form, "txt_FBFBM");

            // SelectMany is lazy, so the four clicks run when Assert.Equal enumerates messages,
            // before the file bytes are compared. The inputs are an empty code, 13 digits, a
            // 14-digit code the form rejects, and a valid code.
            var messages = new[] { "", "4117291020001", "41172910400001", "41172910200001" }.SelectMany(text =>
            {
                code.Text = text;
                return Harness.Click(form, "button_startAddFBFBM_Click");
            });

            Assert.Equal(new[] { "发包方编码未填写", "14位发包方编码填写有误", "14位发包方编码填写有误", "农户基础信息表、家庭成员信息表或承包地块信息表未选择完整" }, messages);
            Assert.Equal(before, File.ReadAllBytes(nhjc));
        }

        [Fact]
        public void BirthDatesAreTakenFromEighteenAndFifteenDigitIds()
        {
            // An 18-digit id gives 1990-3-7 from its date digits, with no zero padding. The
            // 15-digit id's 900307 gives the same date, so 19 goes in front of its two-digit year.
            // A 10-digit id leaves the old value, and a trailing X is accepted.
            string nhjc = Harness.Book(folder, "nhjc.xls",
                new object[] { "姓名", "", "", "身份证号", "", "出生日期" },
                new object[] { "甲", null, null, "110101199003070012" },
                new object[] { "乙", null, null, "110101900307001" },
                new object[] { "丙", null, null, "1101019003", null, "原值" },
                new object[] { "丁", null, null, "11010120121125001X" });
            var form = new Form4();
            Harness.Choose(form, "nhjcxxb", "txt_Nhjcxxb", nhjc);

            Assert.Equal(new[] { "出生日期填写完毕" }, Harness.Click(form, "button_startTQCSRQ_Click"));

            ISheet sheet = Harness.Sheet(nhjc);
            Assert.Equal(new[] { "1990-3-7", "1990-3-7", "原值", "2012-11-25" }, new[] { "F2", "F3", "F4", "F5" }.Select(sheet.Text));
            // The date is stored as a string, in a cell formatted as text (@).
            Assert.Equal(CellType.String, sheet.Cell("F2").CellType);
            Assert.Equal("@", sheet.Cell("F2").CellStyle.GetDataFormatString());
        }

        [Fact]
        public void EmptyPathsAreRefusedWithTheFormsOwnMessages()
        {
            // With no paths chosen, each form shows only its own message.
            Assert.Equal(new[] { "农户基础信息表、承包地块信息表或调查信息公示表未选择完整" }, Harness.Click(new Form2(), "button_start_Click"));
            Assert.Equal(new[] { "没有选择农户基础信息表" }, Harness.Click(new Form4(), "button_startTQCSRQ_Click"));
        }
    }
}
