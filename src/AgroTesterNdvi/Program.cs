namespace AgroTesterNdvi
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Entry point of the application, opens the main window
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
