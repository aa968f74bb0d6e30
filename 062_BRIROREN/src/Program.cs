using System;
using System.Windows.Forms;

namespace BRIROREN
{
    static class Program
    {
        /// <summary>PJMC.exe の開始点</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmBRIRORENMain());
        }
    }
}
