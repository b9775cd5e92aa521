/*
 * Enables visual styles, sets the text rendering default before any window exists, then runs
 * fMain's message loop.
 */
using System;
using System.Windows.Forms;

namespace ModemTools
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fMain());
        }
    }
}
