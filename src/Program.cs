/*
 * Starts the Windows Forms application with visual styles enabled and Form1 as its main window,
 * running on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace 土地确权信息处理解决方案
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
