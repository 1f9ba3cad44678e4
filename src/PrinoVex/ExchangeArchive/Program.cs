using System;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    static class Program
    {
        /// <summary>
        /// The main entry point: sets up logging from the program's .config and runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
