/*
 * Fills in a birth date for each row of a chosen Excel workbook. The user picks a file, and the
 * form stores its full path in nhjcxxb. On confirm, InitExcel opens that workbook's first sheet
 * through Excel COM interop and records how many rows it uses. fillCSRQ then reads the ID number
 * in column D of each data row and writes a derived date into column F. Release closes Excel and
 * frees the COM objects, and it runs in a finally block so it runs even when the fill throws.
 */
using Microsoft.Office.Interop.Excel; 
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace 土地确权信息处理解决方案
{
    public partial class Form4 : Form
    {
        private System.Windows.Forms.Button button_Nhjcxxb;
        private System.Windows.Forms.TextBox txt_Nhjcxxb;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_startTQCSRQ;
        private System.Windows.Forms.Label label1;
        private string nhjcxxb;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_Nhjcxxb = new System.Windows.Forms.Button();
            this.txt_Nhjcxxb = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_startTQCSRQ = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Nhjcxxb
            // 
            this.button_Nhjcxxb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Nhjcxxb.Location = new System.Drawing.Point(12, 47);
            this.button_Nhjcxxb.Name = "button_Nhjcxxb";
            this.button_Nhjcxxb.Size = new System.Drawing.Size(136, 21);
            this.button_Nhjcxxb.TabIndex = 0;
            this.button_Nhjcxxb.Text = "选择农户基础信息表";
            this.button_Nhjcxxb.UseVisualStyleBackColor = true;
            this.button_Nhjcxxb.Click += new System.EventHandler(this.button_Nhjcxxb_Click);
            // 
            // txt_Nhjcxxb
            // 
            this.txt_Nhjcxxb.Location = new System.Drawing.Point(154, 47);
            this.txt_Nhjcxxb.Name = "txt_Nhjcxxb";
            this.txt_Nhjcxxb.Size = new System.Drawing.Size(293, 21);
            this.txt_Nhjcxxb.TabIndex = 1;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(82, 84);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_startTQCSRQ
            // 
            this.button_startTQCSRQ.Location = new System.Drawing.Point(288, 84);
            this.button_startTQCSRQ.Name = "button_startTQCSRQ";
            this.button_startTQCSRQ.Size = new System.Drawing.Size(75, 23);
            this.button_startTQCSRQ.TabIndex = 3;
            this.button_startTQCSRQ.Text = "确定";
            this.button_startTQCSRQ.UseVisualStyleBackColor = true;
            this.button_startTQCSRQ.Click += new System.EventHandler(this.button_startTQCSRQ_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(362, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "说明：若出生日期已是 xxxx-xx-xx 格式，则不再需要此操作";
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 122);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_startTQCSRQ);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.txt_Nhjcxxb);
            this.Controls.Add(this.button_Nhjcxxb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动填写标准格式出生日期";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form4()
        {
            InitializeComponent();
        }

        private void button_Nhjcxxb_Click(object sender, EventArgs e)
        {
            //设置OpenFileDialog的属性
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            dlg.Title = "请选择数据目录";
            //若选择
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strPath = dlg.FileName; //获取文件路径
                // nhjcxxb is the path InitExcel actually opens; the text box is only checked for
                // emptiness on confirm.
                nhjcxxb = System.IO.Path.GetFullPath(strPath);
                txt_Nhjcxxb.Text = nhjcxxb;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_startTQCSRQ_Click(object sender, EventArgs e)
        {
            string strPath_nhjcxxb = txt_Nhjcxxb.Text.Trim();
            if (strPath_nhjcxxb == "")
            {
                MessageBox.Show("没有选择农户基础信息表", "提醒", MessageBoxButtons.OK);
            }
            else
            {
                InitExcel();
                try
                {
                    // Runs only after InitExcel has set app, wbNhjcxxb, wsNhjc and nhjcCount,
                    // because fillCSRQ reads all of them.
                    fillCSRQ();
                }
                finally
                {
                    Release();
                }
                MessageBox.Show("出生日期填写完毕", "提醒", MessageBoxButtons.OK);
                this.Close();
            }
        }

        /// <summary>
        /// Shared Excel state filled by InitExcel, read by fillCSRQ and cleared by Release.
        /// </summary>
        Int32 nhjcCount = 0;
        object missing = Missing.Value;
        Microsoft.Office.Interop.Excel.Application app = null;
        Microsoft.Office.Interop.Excel.Workbook wbNhjcxxb = null;
        Microsoft.Office.Interop.Excel.Worksheet wsNhjc = null;

        ///// <summary>
        ///// 截取身份证中的出生日期
        ///// </summary>
        private void fillCSRQ()
        {
            // Row 1 is skipped as a header. The last row processed is the used-range row count.
            for (int i = 2; i <= nhjcCount; i++)
            {
                String n = "";
                String c = "";
                //18位身份证年份在第7-10位，15位只有年份后两位
                if (wsNhjc.Cells.Range["D" + i, Missing.Value].Value != null)
                    n = wsNhjc.Cells.Range["D" + i, Missing.Value].Value.ToString().Trim();
                else
                    continue;
                // For an 18-character value, digits 7–10 give the year, and month and day lose any
                // leading zero. For example, 110101199003071234 becomes 1990-3-7.
                if (n.Length == 18)
                {
                    string y = n.Substring(6, 4);
                    string m = "";
                    if (n.Substring(10, 1).Equals("0"))
                        m = n.Substring(11, 1);
                    else
                        m = n.Substring(10, 2);
                    string d = "";
                    if (n.Substring(12, 1).Equals("0"))
                        d = n.Substring(13, 1);
                    else
                        d = n.Substring(12, 2);
                    c = y + "-" + m + "-" + d;
                }
                else if (n.Length == 15)
                {
                    // A 15-character value has only a two-digit year, so the century 19 is
                    // prefixed. For example, 110101900307123 becomes 1990-3-7. Any other length
                    // leaves column F untouched.
                    string y = "19" + n.Substring(6, 2);
                    string m = "";
                    if (n.Substring(8, 1).Equals("0"))
                        m = n.Substring(9, 1);
                    else
                        m = n.Substring(8, 2);
                    string d = "";
                    if (n.Substring(10, 1).Equals("0"))
                        d = n.Substring(11, 1);
                    else
                        d = n.Substring(10, 2);
                    c = y + "-" + m + "-" + d;
                }
                else
                    continue;

                // Marking the cell as text keeps Excel from turning the string into a date serial
                // and reformatting it.
                wsNhjc.Cells.Range["F" + i, Missing.Value].NumberFormatLocal = "@";
                wsNhjc.Cells[i, 6] = c;
                // Saving after every row means dates already written stay on disk even if a later
                // row throws.
                wbNhjcxxb.Save();
            }
        }

        /// <summary>
        /// 打开Excel及所选的表格，取各表第一个工作表和已用行数
        /// </summary>
        private void InitExcel()
        {
            app = new Microsoft.Office.Interop.Excel.Application();
            wbNhjcxxb = app.Workbooks.Open(nhjcxxb, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wsNhjc = (Microsoft.Office.Interop.Excel.Worksheet)wbNhjcxxb.Worksheets[1];
            // Counts the rows in UsedRange, which bounds the loop in fillCSRQ.
            nhjcCount = wsNhjc.UsedRange.Rows.Count;
        }

        /// <summary>
        /// 操作完毕关闭Excel
        /// </summary>
        private void Release()
        {
            //保存后，释放excel进程  
            wbNhjcxxb.Close(null, null, null);
            app.Workbooks.Close();
            app.Application.Quit();
            app.Quit();
            // The worksheet is released first, then the workbook, then the application, so child
            // objects go before their owners.
            if (Marshal.IsComObject(app))
            {
                Marshal.ReleaseComObject(wsNhjc);
                Marshal.ReleaseComObject(wbNhjcxxb);
                Marshal.ReleaseComObject(app);
            }
            // Clearing the fields stops a later call from using released COM objects.
            wsNhjc = null;
            wbNhjcxxb = null;
            app = null;
        }
    }
}
