using System;
using System.Windows.Forms;

namespace TimeSell
{
    static class Program
    {
        /// <summary>
        /// TimeSell.exe &lt;symbolId&gt; &lt;connection string with ## for spaces&gt; &lt;server ip&gt;
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmTimeSales(args));
        }
    }
}
