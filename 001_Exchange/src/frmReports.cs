namespace Exchange
{
    /// <summary>
    /// A trade report window of frmTradeReports (summary, group and symbol layouts): the same
    /// grid of the report's rows as Form1, titled with the layout key.
    /// </summary>
    public class frmReports : Form1
    {
        public frmReports(string selectSql, string reportName) : base(selectSql, reportName)
        {
            this.Name = "frmReports";
        }
    }
}
