namespace 土地确权信息处理解决方案
{
    partial class Form5
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form5));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_DKTPath = new System.Windows.Forms.TextBox();
            this.txt_DKBPath = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_StartProcess = new System.Windows.Forms.Button();
            this.axLicenseControl1 = new ESRI.ArcGIS.Controls.AxLicenseControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.axLicenseControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(176, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "选择Shapefile格式地块数据";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 56);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(176, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "选择承包地块信息表数据";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txt_DKTPath
            // 
            this.txt_DKTPath.Location = new System.Drawing.Point(194, 16);
            this.txt_DKTPath.Name = "txt_DKTPath";
            this.txt_DKTPath.Size = new System.Drawing.Size(400, 21);
            this.txt_DKTPath.TabIndex = 2;
            // 
            // txt_DKBPath
            // 
            this.txt_DKBPath.Location = new System.Drawing.Point(194, 58);
            this.txt_DKBPath.Name = "txt_DKBPath";
            this.txt_DKBPath.Size = new System.Drawing.Size(400, 21);
            this.txt_DKBPath.TabIndex = 3;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(148, 199);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_StartProcess
            // 
            this.button_StartProcess.Location = new System.Drawing.Point(362, 199);
            this.button_StartProcess.Name = "button_StartProcess";
            this.button_StartProcess.Size = new System.Drawing.Size(75, 23);
            this.button_StartProcess.TabIndex = 5;
            this.button_StartProcess.Text = "确定";
            this.button_StartProcess.UseVisualStyleBackColor = true;
            this.button_StartProcess.Click += new System.EventHandler(this.button_StartProcess_Click);
            // 
            // axLicenseControl1
            // 
            this.axLicenseControl1.Enabled = true;
            this.axLicenseControl1.Location = new System.Drawing.Point(34, 195);
            this.axLicenseControl1.Name = "axLicenseControl1";
            this.axLicenseControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLicenseControl1.OcxState")));
            this.axLicenseControl1.Size = new System.Drawing.Size(32, 32);
            this.axLicenseControl1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(599, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "说明：1. 检查承包地块信息表与地块图属性数据的一致性，若地块编码相同，而地块名称、权利人、实测面积、";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(62, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(497, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "实测面积亩、四至、地力等级、地块备注等不同，则将地块表中不同的值加粗且用红色标出；";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(407, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "2. 将地块图中存在，而地块表中不存在的地块编码写在后面，加粗并标红；";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(45, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(419, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "3. 将地块图和表中都存在的地块编码加粗，若没有加粗则在地块图中不存在；";
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 235);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.axLicenseControl1);
            this.Controls.Add(this.button_StartProcess);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.txt_DKBPath);
            this.Controls.Add(this.txt_DKTPath);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form5";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检查地块信息表与地块图属性一致性";
            this.Load += new System.EventHandler(this.Form5_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axLicenseControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txt_DKTPath;
        private System.Windows.Forms.TextBox txt_DKBPath;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_StartProcess;
        private ESRI.ArcGIS.Controls.AxLicenseControl axLicenseControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
