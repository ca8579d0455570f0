namespace 土地确权信息处理解决方案
{
    partial class Form2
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
            this.button_nhjcxxb = new System.Windows.Forms.Button();
            this.button_cbdkxxb = new System.Windows.Forms.Button();
            this.button_dcmdxxb = new System.Windows.Forms.Button();
            this.textBox_nhjcxxb = new System.Windows.Forms.TextBox();
            this.textBox_cbdkxxb = new System.Windows.Forms.TextBox();
            this.textBox_dcmdgsb = new System.Windows.Forms.TextBox();
            this.button_start = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_nhjcxxb
            // 
            this.button_nhjcxxb.Location = new System.Drawing.Point(22, 22);
            this.button_nhjcxxb.Name = "button_nhjcxxb";
            this.button_nhjcxxb.Size = new System.Drawing.Size(133, 23);
            this.button_nhjcxxb.TabIndex = 0;
            this.button_nhjcxxb.Text = "选择农户基础信息表";
            this.button_nhjcxxb.UseVisualStyleBackColor = true;
            this.button_nhjcxxb.Click += new System.EventHandler(this.button_nhjcxxb_Click);
            // 
            // button_cbdkxxb
            // 
            this.button_cbdkxxb.Location = new System.Drawing.Point(22, 66);
            this.button_cbdkxxb.Name = "button_cbdkxxb";
            this.button_cbdkxxb.Size = new System.Drawing.Size(133, 23);
            this.button_cbdkxxb.TabIndex = 1;
            this.button_cbdkxxb.Text = "选择承包地块信息表";
            this.button_cbdkxxb.UseVisualStyleBackColor = true;
            this.button_cbdkxxb.Click += new System.EventHandler(this.button_cbdkxxb_Click);
            // 
            // button_dcmdxxb
            // 
            this.button_dcmdxxb.Location = new System.Drawing.Point(22, 108);
            this.button_dcmdxxb.Name = "button_dcmdxxb";
            this.button_dcmdxxb.Size = new System.Drawing.Size(133, 23);
            this.button_dcmdxxb.TabIndex = 2;
            this.button_dcmdxxb.Text = "选择调查信息公示表";
            this.button_dcmdxxb.UseVisualStyleBackColor = true;
            this.button_dcmdxxb.Click += new System.EventHandler(this.button_dcmdxxb_Click);
            // 
            // textBox_nhjcxxb
            // 
            this.textBox_nhjcxxb.Location = new System.Drawing.Point(172, 24);
            this.textBox_nhjcxxb.Name = "textBox_nhjcxxb";
            this.textBox_nhjcxxb.Size = new System.Drawing.Size(246, 21);
            this.textBox_nhjcxxb.TabIndex = 3;
            // 
            // textBox_cbdkxxb
            // 
            this.textBox_cbdkxxb.Location = new System.Drawing.Point(172, 68);
            this.textBox_cbdkxxb.Name = "textBox_cbdkxxb";
            this.textBox_cbdkxxb.Size = new System.Drawing.Size(246, 21);
            this.textBox_cbdkxxb.TabIndex = 4;
            // 
            // textBox_dcmdgsb
            // 
            this.textBox_dcmdgsb.Location = new System.Drawing.Point(172, 110);
            this.textBox_dcmdgsb.Name = "textBox_dcmdgsb";
            this.textBox_dcmdgsb.Size = new System.Drawing.Size(246, 21);
            this.textBox_dcmdgsb.TabIndex = 5;
            // 
            // button_start
            // 
            this.button_start.Location = new System.Drawing.Point(116, 152);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(75, 23);
            this.button_start.TabIndex = 6;
            this.button_start.Text = "开始";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(253, 152);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 7;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 195);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.textBox_dcmdgsb);
            this.Controls.Add(this.textBox_cbdkxxb);
            this.Controls.Add(this.textBox_nhjcxxb);
            this.Controls.Add(this.button_dcmdxxb);
            this.Controls.Add(this.button_cbdkxxb);
            this.Controls.Add(this.button_nhjcxxb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调查信息公示表自动生成";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_nhjcxxb;
        private System.Windows.Forms.Button button_cbdkxxb;
        private System.Windows.Forms.Button button_dcmdxxb;
        private System.Windows.Forms.TextBox textBox_nhjcxxb;
        private System.Windows.Forms.TextBox textBox_cbdkxxb;
        private System.Windows.Forms.TextBox textBox_dcmdgsb;
        private System.Windows.Forms.Button button_start;
        private System.Windows.Forms.Button button_cancel;
    }
}
