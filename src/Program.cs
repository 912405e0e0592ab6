using System;
using System.Windows.Forms;

namespace pdf_to_excel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Each Run blocks until its form closes, so the notice must be dismissed before the
            // main window appears, however it is closed.
            Application.Run(new OpenMessage());
            Application.Run(new Extraction_UI());
        }
    }
}
