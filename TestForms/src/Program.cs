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
        static void Main(string[] args)
        {
            // Visual styles and text rendering defaults must be set before the first window is
            // created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form's name may be given as the one argument: "Tester2" opens Tester2, and no
            // argument opens Tester3.
            if (args.Length > 0 && args[0] == "Tester2")
                Application.Run(new Tester2());
            else
                Application.Run(new Tester3());
        }
    }
}
