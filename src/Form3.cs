/*
 * Prefixes the 14-character code typed into txt_FBFBM onto the code cells of three Excel workbooks
 * chosen through file dialogs. The three pick buttons only store each file's full path in a field
 * and show it in a text box. The confirm handler checks the code and the paths, then runs
 * InitExcel, the three per-workbook passes in a fixed order, and Release. InitExcel fills the
 * shared Excel, workbook, worksheet and row-count fields that the passes read, and Release closes
 * and clears them, so the passes may only run between those two calls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Reflection;

namespace 土地确权信息处理解决方案
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Missing.Value is passed for every optional argument of Workbooks.Open, so Excel uses its
        /// own defaults.
        /// </summary>
        object missing = Missing.Value;
        /// <summary>
        /// These are the last rows the three passes visit. InitExcel sets them from the used-range
        /// row count of each first worksheet; until then they stay 0.
        /// </summary>
        int nhjcCount = 0;
        int jtcyCount = 0;
        int cbdkCount = 0;

        /// <summary>
        /// These COM objects are shared by the whole form: InitExcel creates them, the three passes
        /// read and write through them, and Release closes them, releases them and sets them back
        /// to null.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application app = null;
        Workbook wbNhjcxxb = null;
        Workbook wbJtcyxxb = null;
        Workbook wbCbdkxxb = null;
        Worksheet wsNhjc = null;
        Worksheet wsJtcy = null;
        Worksheet wsCbdk = null;

        /// <summary>
        /// These hold the full paths picked in the dialogs. InitExcel opens these paths, while the
        /// text boxes are only checked for being non-empty.
        /// </summary>
        private string nhjcxxb;
        private string jtcyxxb;
        private string cbdkxxb;
        private string fbfbm;

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void button_startAddFBFBM_Click(object sender, EventArgs e)
        {
            bool isOldCodeOfGTCB2 = false;
            fbfbm = this.txt_FBFBM.Text.Trim();
            string nhjc = this.txt_Nhjcxxb.Text.Trim();
            string jtcy = this.txt_Jtcyxxb.Text.Trim();
            string cbdk = this.txt_Cbdkxxb.Text.Trim();
            if (fbfbm == "")
            {
                MessageBox.Show("发包方编码未填写", "提醒", MessageBoxButtons.OK);
            }
            else
            {
                // xian is the first nine characters of the code, or the whole code when it is
                // shorter. Only the three listed prefixes clear isOldCodeOfGTCB2. Together with
                // the length check, a 14-character code starting with 411729103 passes, while a
                // 13-character code or any other prefix shows the error and ends the click.
                string xian = fbfbm.Length >= 9 ? fbfbm.Substring(0, 9) : fbfbm;
                if (xian == "411729102" || xian == "411729103" || xian == "411729111")
                {
                    isOldCodeOfGTCB2 = false;
                }
                else
                {
                    isOldCodeOfGTCB2 = true;
                }
                if (fbfbm.Length != 14 || isOldCodeOfGTCB2)
                {
                    MessageBox.Show("14位发包方编码填写有误", "提醒", MessageBoxButtons.OK);
                }
                else
                {
                    if (nhjc == "" || jtcy == "" || cbdk == "")
                    {
                        MessageBox.Show("农户基础信息表、家庭成员信息表或承包地块信息表未选择完整", "提醒", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Excel has to be opened before the three passes, and released after all
                        // three have saved or one of them has failed.
                        InitExcel();
                        try
                        {
                            processNhjcxxb();
                            processJtcyxxb();
                            processCbdkxxb();
                        }
                        finally
                        {
                            Release();
                        }

                        // This is reached only when no pass threw. An exception still runs
                        // Release, then propagates past the message and the Close.
                        MessageBox.Show("14位发包方编码添加完毕", "提醒", MessageBoxButtons.OK);
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Walks column A from row 2 to nhjcCount, leaving row 1 as it is, and replaces each value
        /// with fbfbm followed by that value. A value that converts to null gets fbfbm alone. The
        /// first value that is already 18 characters long ends the walk, and that row and every row
        /// below it stay unchanged. For example, with a 14-character fbfbm, a 4-character value
        /// becomes 18 characters, so a second run stops at the first such row. The workbook is then
        /// saved in place.
        /// </summary>
        private void processNhjcxxb()
        {
            for (int i = 2; i <= nhjcCount; i++)
            {
                String code = Convert.ToString(wsNhjc.Range["A" + i].Value);
                if (code != null && code.Length==18)
                {
                    break;
                }
                String fbfCode = fbfbm + code;
                wsNhjc.Cells[i, 1] = fbfCode;
            }

            wbNhjcxxb.Save();
        }

        /// <summary>
        /// Uses the same walk, stop rule and in-place save as processNhjcxxb, here over column A of
        /// the second workbook up to jtcyCount.
        /// </summary>
        private void processJtcyxxb()
        {
            for (int i = 2; i <= jtcyCount; i++)
            {
                String code = Convert.ToString(wsJtcy.Range["A" + i].Value);
                if (code != null && code.Length == 18)
                {
                    break;
                }
                String fbfCode = fbfbm + code;
                wsJtcy.Cells[i, 1] = fbfCode;
            }

            wbJtcyxxb.Save();
        }

        /// <summary>
        /// Walks rows 2 to cbdkCount, reading column A and column F. A null A value gets fbfbm
        /// alone. A present A value with a null F value gets only A prefixed. When both are
        /// present, A and F are both prefixed: for example, A "123" and F "456" become fbfbm+"123"
        /// and fbfbm+"456". The exception is an 18-character F with a 19-character A, which ends
        /// the walk and leaves that row and all later rows unchanged. The workbook is saved in
        /// place afterwards.
        /// </summary>
        private void processCbdkxxb()
        {
            //承包地块信息表可能包括农家户代码无的情况，也有可能没有权证代码（空地需要添加）
            for (int i = 2; i <= cbdkCount; i++)
            {
                String code = Convert.ToString(wsCbdk.Range["A" + i].Value);//农户代码
                String qzCode = Convert.ToString(wsCbdk.Range["F" + i].Value);//权证代码
                if (code == null)//农家户代码无，权证代码不管
                {
                    String fbfCode = fbfbm+code;
                    wsCbdk.Cells[i, 1] = fbfCode;
                }
                else//农家户代码有
                {
                    if (qzCode == null)//权证代码无，是空地
                    {
                        String fbfCode = fbfbm + code;
                        wsCbdk.Cells[i, 1] = fbfCode;
                    }
                    else//权证代码不为空
                    {
                        if (qzCode.Length == 18 && code.Length == 19)//权证代码18不为空，则农户代码一定19，但是需要给代码加1比较
                        {
                            break;
                        }
                        else//权证代码和农户代码正常
                        {
                            String fbfCode = fbfbm + code;
                            String qzFbfCode = fbfbm + qzCode;
                            wsCbdk.Cells[i, 1] = fbfCode;
                            wsCbdk.Cells[i, 6] = qzFbfCode;
                        }
                    }
                }
                
            }

            wbCbdkxxb.Save();
        }

        /// <summary>
        /// Stores the chosen file's full path in nhjcxxb and shows it in the text box. Cancelling
        /// the dialog leaves both unchanged. The other two pick handlers do the same for their own
        /// field and text box.
        /// </summary>
        private void button_Nhjcxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            dialog.Title = "请选择数据目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path=dialog.FileName;
                nhjcxxb = Path.GetFullPath(path);
                this.txt_Nhjcxxb.Text = nhjcxxb;
            }
        }

        private void button_Jtcyxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            dialog.Title = "请选择数据目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                jtcyxxb = Path.GetFullPath(path);
                this.txt_Jtcyxxb.Text = jtcyxxb;
            }
        }

        private void button_Cbdkxxb_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            dialog.Title = "请选择数据目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                cbdkxxb = Path.GetFullPath(path);
                this.txt_Cbdkxxb.Text = cbdkxxb;
            }
        }
        
        /// <summary>
        /// 加载后焦点在发包方编码输入框上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form3_Load(object sender, EventArgs e)
        {
            txt_FBFBM.TabIndex = 0;
        }

        /// <summary>
        /// 打开Excel及所选的表格，取各表第一个工作表和已用行数
        /// </summary>
        private void InitExcel()
        {
            // Each call starts a new Excel instance and opens the three stored paths.
            // Worksheets[1] is the first sheet, because Excel collections are 1-based. The row
            // counts cover each sheet's used range, which the passes then walk from row 2.
            app = new Microsoft.Office.Interop.Excel.Application();
            wbNhjcxxb = app.Workbooks.Open(nhjcxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wbJtcyxxb = app.Workbooks.Open(jtcyxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wbCbdkxxb = app.Workbooks.Open(cbdkxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wsNhjc = (Worksheet)wbNhjcxxb.Worksheets[1];
            wsJtcy = (Worksheet)wbJtcyxxb.Worksheets[1];
            wsCbdk = (Worksheet)wbCbdkxxb.Worksheets[1];
            nhjcCount = wsNhjc.UsedRange.Rows.Count;
            jtcyCount = wsJtcy.UsedRange.Rows.Count;
            cbdkCount = wsCbdk.UsedRange.Rows.Count;
        }

        private void Release()
        {
            // Each workbook is closed before the collection is closed and Excel quits. Only after
            // that are the COM wrappers released.
            wbNhjcxxb.Close(null, null, null);
            wbJtcyxxb.Close(null, null, null);
            wbCbdkxxb.Close(null, null, null);

            app.Workbooks.Close();
            app.Application.Quit();
            app.Quit();

            // Releasing the sheets, then the workbooks, then the application drops the runtime's
            // COM references, so the Excel process is not kept alive by this form.
            if (Marshal.IsComObject(app))
            {
                Marshal.ReleaseComObject(wsNhjc);
                Marshal.ReleaseComObject(wsJtcy);
                Marshal.ReleaseComObject(wsCbdk);
                Marshal.ReleaseComObject(wbNhjcxxb);
                Marshal.ReleaseComObject(wbJtcyxxb);
                Marshal.ReleaseComObject(wbCbdkxxb);
                Marshal.ReleaseComObject(app);
            }
            // Clearing the fields leaves no released wrapper in use. The next confirm click gets
            // fresh objects from InitExcel.
            wsNhjc = null;
            wsJtcy = null;
            wsCbdk = null;
            wbNhjcxxb = null;
            wbJtcyxxb = null;
            wbCbdkxxb = null;
            app = null;
        }
    }
}
