using System;
using System.Windows.Forms;

namespace DiaryApplication
{
    static class Program
    {
        // The main window, which the other windows reach through this field.
        public static frmMain frmMain;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The first argument names a diary file written by DiaryDataSet.WriteXml.
            frmMain = new frmMain(args.Length > 0 ? args[0] : null);
            Application.Run(frmMain);
        }
    }
}
