/*
 * Each button opens one of four other forms as a modal dialog. Every click makes a new instance,
 * and ShowDialog keeps the handler, and this window, waiting until that form closes.
 */
using System;
using System.Windows.Forms;

namespace 土地确权信息处理解决方案
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void button_Dcxxgsb_Click(object sender, EventArgs e)
        {
            new Form2().ShowDialog();
        }

        private void button_Fbfbm_Click(object sender, EventArgs e)
        {
            new Form3().ShowDialog();
        }

        private void button_Csrq_Click(object sender, EventArgs e)
        {
            new Form4().ShowDialog();
        }

        private void button_Dkyzx_Click(object sender, EventArgs e)
        {
            new Form5().ShowDialog();
        }
    }
}
