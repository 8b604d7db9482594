using System;
using System.Windows.Forms;

namespace SpingDar
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: the radar window, or with the argument "plot" the Plot window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 && args[0] == "plot" ? (Form)new Plot() : new SpingDar());
        }
    }
}
