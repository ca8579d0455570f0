namespace 土地确权信息处理解决方案
{
    partial class Form1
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Dcxxgsb = new System.Windows.Forms.Button();
            this.button_Fbfbm = new System.Windows.Forms.Button();
            this.button_Csrq = new System.Windows.Forms.Button();
            this.button_Dkyzx = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Dcxxgsb
            // 
            this.button_Dcxxgsb.Location = new System.Drawing.Point(22, 22);
            this.button_Dcxxgsb.Name = "button_Dcxxgsb";
            this.button_Dcxxgsb.Size = new System.Drawing.Size(260, 23);
            this.button_Dcxxgsb.TabIndex = 0;
            this.button_Dcxxgsb.Text = "调查信息公示表自动生成";
            this.button_Dcxxgsb.UseVisualStyleBackColor = true;
            this.button_Dcxxgsb.Click += new System.EventHandler(this.button_Dcxxgsb_Click);
            // 
            // button_Fbfbm
            // 
            this.button_Fbfbm.Location = new System.Drawing.Point(22, 60);
            this.button_Fbfbm.Name = "button_Fbfbm";
            this.button_Fbfbm.Size = new System.Drawing.Size(260, 23);
            this.button_Fbfbm.TabIndex = 1;
            this.button_Fbfbm.Text = "自动添加14位发包方编码";
            this.button_Fbfbm.UseVisualStyleBackColor = true;
            this.button_Fbfbm.Click += new System.EventHandler(this.button_Fbfbm_Click);
            // 
            // button_Csrq
            // 
            this.button_Csrq.Location = new System.Drawing.Point(22, 98);
            this.button_Csrq.Name = "button_Csrq";
            this.button_Csrq.Size = new System.Drawing.Size(260, 23);
            this.button_Csrq.TabIndex = 2;
            this.button_Csrq.Text = "自动填写标准格式出生日期";
            this.button_Csrq.UseVisualStyleBackColor = true;
            this.button_Csrq.Click += new System.EventHandler(this.button_Csrq_Click);
            // 
            // button_Dkyzx
            // 
            this.button_Dkyzx.Location = new System.Drawing.Point(22, 136);
            this.button_Dkyzx.Name = "button_Dkyzx";
            this.button_Dkyzx.Size = new System.Drawing.Size(260, 23);
            this.button_Dkyzx.TabIndex = 3;
            this.button_Dkyzx.Text = "检查地块信息表与地块图属性一致性";
            this.button_Dkyzx.UseVisualStyleBackColor = true;
            this.button_Dkyzx.Click += new System.EventHandler(this.button_Dkyzx_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 181);
            this.Controls.Add(this.button_Dkyzx);
            this.Controls.Add(this.button_Csrq);
            this.Controls.Add(this.button_Fbfbm);
            this.Controls.Add(this.button_Dcxxgsb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "土地确权信息处理解决方案";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_Dcxxgsb;
        private System.Windows.Forms.Button button_Fbfbm;
        private System.Windows.Forms.Button button_Csrq;
        private System.Windows.Forms.Button button_Dkyzx;
    }
}
