using Talrenix.Utilities;
using System;
using System.Windows.Forms;

namespace AdvancedLpaTools
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Starts without a model, so every command reports NoConnection.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(null));
        }
    }
}
