/*
 * Builds a survey summary sheet from two source workbooks through Excel automation. The user picks
 * three files, then the start button opens them in one Excel instance, clears the target sheet
 * from row 5 down, and writes one block of rows per household with its matched plots and totals.
 * Finally it merges and centres each household's cells. Households and plots are joined by exact
 * equality of household column B with plot column E. The application, workbooks and first
 * worksheets live in fields shared by every step, set by InitExcel and cleared by Release, so the
 * steps only work between those two calls.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace 土地确权信息处理解决方案
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Full paths chosen through the three pick buttons; InitExcel opens these fields, not the
        /// text box contents.
        /// </summary>
        private string nhjcxxb = null;
        private string cbdkxxb = null;
        private string dcmdgsb = null;
        /// <summary>
        /// Used-row counts of the household and plot sheets, set by InitExcel; nhCount is the last
        /// household row read.
        /// </summary>
        private int nhCount = 0, dkCount = 0;
        /// <summary>
        /// Passed for each optional parameter of Workbooks.Open so Excel applies its defaults.
        /// </summary>
        private object missing = Missing.Value;
        private Microsoft.Office.Interop.Excel.Application app = null;
        private Workbook wbNhjcxxb = null;
        private Workbook wbCbdkxxb = null;
        private Workbook wbDcxxgsb = null;
        private Worksheet wsNhjc = null;
        private Worksheet wsCbdk = null;
        private Worksheet wsDcgs = null;

        public Form2()
        {
            InitializeComponent();
        }

        private void button_nhjcxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            fileDialog.Title = "请选择数据目录";
            // Cancelling the dialog leaves the earlier path and text box unchanged.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string localFilePath = fileDialog.FileName;
                nhjcxxb = Path.GetFullPath(localFilePath);
                textBox_nhjcxxb.Text = nhjcxxb;
            }
        }

        private void button_cbdkxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            fileDialog.Title = "请选择数据目录";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string localFilePath = fileDialog.FileName;
                cbdkxxb = Path.GetFullPath(localFilePath);
                textBox_cbdkxxb.Text = cbdkxxb;
            }
        }

        private void button_dcmdxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            fileDialog.Title = "请选择数据目录";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string localFilePath = fileDialog.FileName;
                dcmdgsb = Path.GetFullPath(localFilePath);
                textBox_dcmdgsb.Text = dcmdgsb;
            }
        }

        private void button_start_Click(object sender, EventArgs e)
        {
            // Trimmed so that a box holding only spaces counts as unselected below.
            string nhjc = textBox_nhjcxxb.Text.Trim();
            string cbdk = textBox_cbdkxxb.Text.Trim();
            string dcmd = textBox_dcmdgsb.Text.Trim();
            if (nhjc == "" || dcmd == "" || cbdk == "")
            {
                MessageBox.Show("农户基础信息表、承包地块信息表或调查信息公示表未选择完整", "提醒", MessageBoxButtons.OK);
            }
            else
            {
                // Clearing, filling and merging run in this order: merging finds household blocks
                // by the names in column A, so it must come after the fill.
                // Excel is released even when a step fails.
                InitExcel();
                try
                {
                    clearAllContent();
                    FillDcmdgsb();
                    mergeCellsAndCenter();
                }
                finally
                {
                    Release();
                }
                MessageBox.Show("调查摸底公示表自动填写完成！", "提示", MessageBoxButtons.OK);
                // The form closes once the completion message is dismissed.
                this.Close();
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定取消吗?", "提醒", MessageBoxButtons.YesNo) == DialogResult.Yes)
                this.Close();
        }

        /// <summary>
        /// Writing null to Value2 clears only the values of columns A to M from row 5 to the
        /// used-row count, keeping the header rows above, and the workbook is saved at once.
        /// </summary>
        private void clearAllContent()
        {
            //清空之前的数据
            wsDcgs.Cells.Range["A5", "M" + wsDcgs.UsedRange.Rows.Count].Value2 = null;
            wbDcxxgsb.Save();
        }

        /// <summary>
        /// Walks household rows 2 to nhCount. For each named household it writes name and code at
        /// the current output row, then scans the plot sheet from row 2 and writes one output row
        /// per plot whose column E equals that code, filling columns E to M. indexXd advances once
        /// per written plot.
        /// </summary>
        private void FillDcmdgsb()
        {
            int indexXd = 5;    //调查信息公式表行数
            for (int nhIndex = 2; nhIndex <= nhCount; nhIndex++)    //遍历农户基础信息表
            {
                // Per-household plot count, reset for each household.
                int dkCount = 0;    //记录农户承包地块总数
                double zhdMj = 0, jcMj = 0; //总合同面积 、调查面积
                // First output row of this household; its totals go here in columns C and D.
                int tmpIndexXd = indexXd;
                // Columns A and B of the household sheet and B, A, E, G to J and S of the plot
                // sheet are read into strings, so they must hold text; a numeric cell there cannot
                // be assigned to string.
                string nhName = wsNhjc.Range["A" + nhIndex].Value;
                // A row with an empty name writes nothing and takes no output row.
                if (nhName != null)
                {
                    string cardNumber = wsNhjc.Range["B" + nhIndex].Value;
                    wsDcgs.Cells[indexXd, 1] = nhName;
                    wsDcgs.Cells[indexXd, 2] = cardNumber;
                    wbDcxxgsb.Save();
                    // No upper bound: the scan ends only at the first row whose column E is empty,
                    // so a gap in that column hides every plot below it from every household.
                    for (int dkIndex = 2; ; dkIndex++)
                    {
                        string cardNumberDk = wsCbdk.Range["E" + dkIndex].Value;
                        if (cardNumberDk != null)
                        {
                            if (isEqual(cardNumber, cardNumberDk))    //如果农户承包方编码与承包地块农户承包方编码相同
                            {
                                string cbfName = wsCbdk.Range["B" + dkIndex].Value; //地块的承包方姓名
                                string cbdkbm = wsCbdk.Range["A" + dkIndex].Value; //承包地块编码
                                double zhtmj = 0;
                                //如果承包二轮合同面积 为空，提示后退出，否则取该值
                                if (wsCbdk.Range["W" + dkIndex].Value == null)
                                {
                                    // Returning leaves FillDcmdgsb entirely, so later plots and
                                    // households are not written; the caller still goes on to
                                    // merge and to show the completion message.
                                    MessageBox.Show("！！将 合同面积 列数值复制至 承包二轮合同面积 列，并将空值填写为 0.00，同时将 确认面积（亩） 复制至 合同面积 列！！");
                                    return;
                                }
                                if (wsCbdk.Range["W" + dkIndex].Value != null)
                                    zhtmj = wsCbdk.Range["W" + dkIndex].Value;
                                // Survey area from column V, also read as a number and counted as
                                // 0 when empty.
                                double jcmj = 0;
                                //如果调查地块面积 为空，记为 0
                                if (wsCbdk.Range["V" + dkIndex].Value != null)
                                    jcmj = wsCbdk.Range["V" + dkIndex].Value;
                                //获取东至、西至、南至、北至信息
                                string landEast = wsCbdk.Range["G" + dkIndex].Value;
                                string landWest = wsCbdk.Range["H" + dkIndex].Value;
                                string landSouth = wsCbdk.Range["I" + dkIndex].Value;
                                string landNorth = wsCbdk.Range["J" + dkIndex].Value;
                                // Column M gets an empty string when column S is empty.
                                string cbbzh = "";
                                //如果已填写证号
                                if (wsCbdk.Range["S" + dkIndex].Value != null)
                                    cbbzh = wsCbdk.Range["S" + dkIndex].Value;

                                wsDcgs.Cells[indexXd, 5] = cbfName;
                                wsDcgs.Cells[indexXd, 6] = cbdkbm;
                                // Areas are written as text with two decimals, e.g. 1.5 becomes
                                // "1.50".
                                wsDcgs.Cells[indexXd, 7] = zhtmj.ToString("0.00");
                                wsDcgs.Cells[indexXd, 8] = jcmj.ToString("0.00");
                                wsDcgs.Cells[indexXd, 9] = landEast;
                                wsDcgs.Cells[indexXd, 10] = landWest;
                                wsDcgs.Cells[indexXd, 11] = landSouth;
                                wsDcgs.Cells[indexXd, 12] = landNorth;
                                wsDcgs.Cells[indexXd, 13] = cbbzh;
                                wbDcxxgsb.Save();
                                dkCount++;
                                zhdMj += zhtmj;
                                jcMj += jcmj;
                                indexXd++;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Reached at the end of the plot scan. For example two matched plots
                            // with column W areas 1.5 and 2.25 give "合计：\n2块\n3.75亩" in column C;
                            // column D sums column V the same way.
                            wsDcgs.Cells[tmpIndexXd, 3] = "合计：\n" + dkCount + "块\n" + zhdMj.ToString("0.00") + "亩";
                            wsDcgs.Cells[tmpIndexXd, 4] = "合计：\n" + dkCount + "块\n" + jcMj.ToString("0.00") + "亩";
                            // Such a household keeps its own row, so the next one starts below it.
                            if (dkCount == 0)
                                indexXd++;
                            wbDcxxgsb.Save();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the household blocks from the filled sheet. Each row from 5 up to the used-row
        /// count with a value in column A starts a block ending just before the next such row.
        /// Blocks of more than one row have columns A to D merged and centred with row height 20,
        /// while one-row blocks get row height 40.
        /// </summary>
        private void mergeCellsAndCenter()
        {
            List<int> rownums = new List<int>();
            // Read after filling, so the rows written by FillDcmdgsb are counted.
            int usedRowCount = wsDcgs.UsedRange.Rows.Count;
            //将已填写内容的行号以list的格式放入到rownums里
            for (int row = 5; row <= usedRowCount; row++)
            {
                if (wsDcgs.Range["A" + row].Value != null)
                {
                    rownums.Add(row);
                }
            }
            int sum = rownums.Count;
            //设置合并单元格
            for (int i = 0; i < sum; i++)
            {
                int start = rownums[i];
                int end;
                // The last block runs to its last plot row, the last one with a contract area in
                // column G, so emptied rows left below it by a longer earlier run stay out. For
                // example, names in rows 5, 8 and 9 with areas down to row 10 give blocks 5–7, 8
                // and 9–10.
                if (i == sum - 1)
                {
                    end = usedRowCount;
                    while (end > start && wsDcgs.Range["G" + end].Value == null)
                        end--;
                }
                else
                {
                    end = rownums[i + 1] - 1;
                }
                if (end > start)
                {
                    Microsoft.Office.Interop.Excel.Range rngA = wsDcgs.Cells.Range["A" + start, "A" + end];
                    Microsoft.Office.Interop.Excel.Range rngB = wsDcgs.Cells.Range["B" + start, "B" + end];
                    Microsoft.Office.Interop.Excel.Range rngC = wsDcgs.Cells.Range["C" + start, "C" + end];
                    Microsoft.Office.Interop.Excel.Range rngD = wsDcgs.Cells.Range["D" + start, "D" + end];
                    //合并单元格
                    rngA.MergeCells = true;
                    //设置对齐格式
                    rngA.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//水平居中
                    rngA.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//垂直居中
                    // Setting RowHeight on a multi-row range sets it for each row of the block.
                    rngA.RowHeight = 20;//行高
                    rngB.MergeCells = true;
                    rngB.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//水平居中
                    rngB.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//垂直居中
                    rngB.RowHeight = 20;//行高
                    rngC.MergeCells = true;
                    rngC.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//水平居中
                    rngC.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//垂直居中
                    rngC.RowHeight = 20;//行高
                    rngD.MergeCells = true;
                    rngD.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//水平居中
                    rngD.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;//垂直居中
                    wbDcxxgsb.Save();
                }
                else
                {
                    int row = rownums[i];
                    //设置行高
                    wsDcgs.Cells.Range["A" + row].RowHeight = 40;
                    wbDcxxgsb.Save();
                    continue;
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison. A null household code never matches, so such a
        /// household gets only its totals row.
        /// </summary>
        private bool isEqual(string cardNumber, string cardNumberDk) //农户基础信息表身份证号和地块农户承包方编码
        {
            if (cardNumber != null)
            {
                if (cardNumber.Equals(cardNumberDk))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// 打开Excel及所选的表格，取各表第一个工作表和已用行数
        /// </summary>
        private void InitExcel()
        {
            // A single Excel instance serves all three workbooks.
            app = new Microsoft.Office.Interop.Excel.Application();
            wbNhjcxxb = app.Workbooks.Open(nhjcxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wbCbdkxxb = app.Workbooks.Open(cbdkxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wbDcxxgsb = app.Workbooks.Open(dcmdgsb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wsNhjc = (Worksheet)wbNhjcxxb.Worksheets[1];
            wsCbdk = (Worksheet)wbCbdkxxb.Worksheets[1];
            wsDcgs = (Worksheet)wbDcxxgsb.Worksheets[1];
            // UsedRange.Rows.Count is taken as the last data row, which holds when the used range
            // starts at row 1.
            nhCount = wsNhjc.UsedRange.Rows.Count;
            dkCount = wsCbdk.UsedRange.Rows.Count;
        }

        /// <summary>
        /// Closes the three workbooks and the application, then releases the worksheet, workbook
        /// and application COM references and clears the fields, so a later InitExcel starts
        /// afresh. Every field is used without a null check, so InitExcel must have completed
        /// first.
        /// </summary>
        private void Release()
        {
            wbNhjcxxb.Close(null, null, null);
            wbCbdkxxb.Close(null, null, null);
            wbDcxxgsb.Close(null, null, null);
            app.Workbooks.Close();
            //关闭Excel
            app.Application.Quit();
            app.Quit();
            if (Marshal.IsComObject(app))
            {
                //释放sheet表
                Marshal.ReleaseComObject(wsNhjc);
                Marshal.ReleaseComObject(wsCbdk);
                Marshal.ReleaseComObject(wsDcgs);
                //释放workbook 表
                Marshal.ReleaseComObject(wbNhjcxxb);
                Marshal.ReleaseComObject(wbCbdkxxb);
                Marshal.ReleaseComObject(wbDcxxgsb);
                //释放app
                Marshal.ReleaseComObject(app);
            }
            //赋空值
            wsNhjc = null;
            wsCbdk = null;
            wsDcgs = null;
            wbNhjcxxb = null;
            wbCbdkxxb = null;
            wbDcxxgsb = null;
            app = null;
        }
    }
}
