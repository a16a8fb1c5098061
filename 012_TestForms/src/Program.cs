using System;
using System.Windows.Forms;

namespace TestForms
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering defaults must be set before the first window is
            // created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only Tester3 is started; Tester2 is never shown from here.
            Application.Run(new Tester3());
        }
    }
}
