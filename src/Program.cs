using System;
using System.Windows.Forms;

namespace VALREFEN
{
    static class Program
    {
        /// <summary>
        /// The service calls wait on the UI thread; under Mono their replies complete through the
        /// current synchronization context, so the UI thread keeps none.
        /// </summary>
        [STAThread]
        static void Main()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
