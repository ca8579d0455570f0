namespace 土地确权信息处理解决方案
{
    partial class Form3
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Nhjcxxb = new System.Windows.Forms.Button();
            this.button_Jtcyxxb = new System.Windows.Forms.Button();
            this.button_Cbdkxxb = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_FBFBM = new System.Windows.Forms.TextBox();
            this.txt_Nhjcxxb = new System.Windows.Forms.TextBox();
            this.txt_Jtcyxxb = new System.Windows.Forms.TextBox();
            this.txt_Cbdkxxb = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_startAddFBFBM = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Nhjcxxb
            // 
            this.button_Nhjcxxb.Location = new System.Drawing.Point(12, 50);
            this.button_Nhjcxxb.Name = "button_Nhjcxxb";
            this.button_Nhjcxxb.Size = new System.Drawing.Size(135, 23);
            this.button_Nhjcxxb.TabIndex = 0;
            this.button_Nhjcxxb.Text = "选择农户基础信息表";
            this.button_Nhjcxxb.UseVisualStyleBackColor = true;
            this.button_Nhjcxxb.Click += new System.EventHandler(this.button_Nhjcxxb_Click);
            // 
            // button_Jtcyxxb
            // 
            this.button_Jtcyxxb.Location = new System.Drawing.Point(12, 85);
            this.button_Jtcyxxb.Name = "button_Jtcyxxb";
            this.button_Jtcyxxb.Size = new System.Drawing.Size(135, 23);
            this.button_Jtcyxxb.TabIndex = 1;
            this.button_Jtcyxxb.Text = "选择家庭成员信息表";
            this.button_Jtcyxxb.UseVisualStyleBackColor = true;
            this.button_Jtcyxxb.Click += new System.EventHandler(this.button_Jtcyxxb_Click);
            // 
            // button_Cbdkxxb
            // 
            this.button_Cbdkxxb.Location = new System.Drawing.Point(12, 121);
            this.button_Cbdkxxb.Name = "button_Cbdkxxb";
            this.button_Cbdkxxb.Size = new System.Drawing.Size(135, 23);
            this.button_Cbdkxxb.TabIndex = 2;
            this.button_Cbdkxxb.Text = "选择承包地块信息表";
            this.button_Cbdkxxb.UseVisualStyleBackColor = true;
            this.button_Cbdkxxb.Click += new System.EventHandler(this.button_Cbdkxxb_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(18, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "14位发包方编码填写";
            // 
            // txt_FBFBM
            // 
            this.txt_FBFBM.Location = new System.Drawing.Point(165, 15);
            this.txt_FBFBM.Name = "txt_FBFBM";
            this.txt_FBFBM.Size = new System.Drawing.Size(297, 21);
            this.txt_FBFBM.TabIndex = 4;
            // 
            // txt_Nhjcxxb
            // 
            this.txt_Nhjcxxb.Location = new System.Drawing.Point(165, 52);
            this.txt_Nhjcxxb.Name = "txt_Nhjcxxb";
            this.txt_Nhjcxxb.Size = new System.Drawing.Size(297, 21);
            this.txt_Nhjcxxb.TabIndex = 5;
            // 
            // txt_Jtcyxxb
            // 
            this.txt_Jtcyxxb.Location = new System.Drawing.Point(165, 87);
            this.txt_Jtcyxxb.Name = "txt_Jtcyxxb";
            this.txt_Jtcyxxb.Size = new System.Drawing.Size(297, 21);
            this.txt_Jtcyxxb.TabIndex = 6;
            // 
            // txt_Cbdkxxb
            // 
            this.txt_Cbdkxxb.Location = new System.Drawing.Point(165, 123);
            this.txt_Cbdkxxb.Name = "txt_Cbdkxxb";
            this.txt_Cbdkxxb.Size = new System.Drawing.Size(297, 21);
            this.txt_Cbdkxxb.TabIndex = 7;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(88, 160);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_startAddFBFBM
            // 
            this.button_startAddFBFBM.Location = new System.Drawing.Point(303, 160);
            this.button_startAddFBFBM.Name = "button_startAddFBFBM";
            this.button_startAddFBFBM.Size = new System.Drawing.Size(75, 23);
            this.button_startAddFBFBM.TabIndex = 9;
            this.button_startAddFBFBM.Text = "确定";
            this.button_startAddFBFBM.UseVisualStyleBackColor = true;
            this.button_startAddFBFBM.Click += new System.EventHandler(this.button_startAddFBFBM_Click);
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 197);
            this.Controls.Add(this.button_startAddFBFBM);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.txt_Cbdkxxb);
            this.Controls.Add(this.txt_Jtcyxxb);
            this.Controls.Add(this.txt_Nhjcxxb);
            this.Controls.Add(this.txt_FBFBM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Cbdkxxb);
            this.Controls.Add(this.button_Jtcyxxb);
            this.Controls.Add(this.button_Nhjcxxb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动添加14位发包方编码";
            this.Load += new System.EventHandler(this.Form3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Nhjcxxb;
        private System.Windows.Forms.Button button_Jtcyxxb;
        private System.Windows.Forms.Button button_Cbdkxxb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_FBFBM;
        private System.Windows.Forms.TextBox txt_Nhjcxxb;
        private System.Windows.Forms.TextBox txt_Jtcyxxb;
        private System.Windows.Forms.TextBox txt_Cbdkxxb;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_startAddFBFBM;
    }
}
