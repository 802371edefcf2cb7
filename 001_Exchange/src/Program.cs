using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Owin.Hosting;

namespace Exchange
{
    public static class Program
    {
        public static string UserId = "";
        public static string UserName = "";
        public static string password = "";
        public static string device_id = "";
        public static string LicenseExpireOn = "";
        public static string SoftwareName = "Exchange";
        public static string LocalUrl = "http://localhost:3456";
        public static bool IsClient;
        public static string ExcelColumnName = "";
        public static string ExcelCellValue = "";
        public static string Excel_Watchlist_Id = "";
        public static List<UpdateExcelModel> UpdateExcelModel_List = new List<UpdateExcelModel>();

        /// <summary>
        /// One linked spreadsheet cell: the watch-list cell key it shows and where it sits.
        /// </summary>
        public class UpdateExcelModel
        {
            public string gridKey;
            public string reoRow;
            public string reoColumn;
            public string watchlistId;

            public UpdateExcelModel(string gridKey, string reoRow, string reoColumn, string watchlistId)
            {
                this.gridKey = gridKey;
                this.reoRow = reoRow;
                this.reoColumn = reoColumn;
                this.watchlistId = watchlistId;
            }
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            device_id = DataClass.GetMACAddress();
            // The local hub that Excel (002) and Time & Sales (004) connect to runs for the whole
            // life of the program.
            using (WebApp.Start<Startup>(LocalUrl))
            {
                Application.Run(new LoginContext());
            }
        }
    }

    /// <summary>
    /// Runs the program from its login form. Log Out closes that form and shows a new one, so the
    /// program ends with its login form only when none of its windows is left on screen.
    /// </summary>
    class LoginContext : ApplicationContext
    {
        public LoginContext() : base(new frmServerLogin())
        {
        }

        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            Form next = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != sender && f.Visible);
            if (next == null)
            {
                base.OnMainFormClosed(sender, e);
            }
            else
            {
                MainForm = next;
            }
        }
    }

    public static class DataBase
    {
        public static string Arab_DB = "";
    }
}
