/*
 * Starts the WinForms app on an STA thread, enables visual styles, turns off GDI+ compatible text
 * rendering, and runs Form1's message loop.
 */
using System;
using System.Windows.Forms;

namespace MultiPlayer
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
