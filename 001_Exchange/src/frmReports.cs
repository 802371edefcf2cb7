namespace Exchange
{
    /// <summary>
    /// A trade report window of frmTradeReports (summary, group and symbol layouts): the same
    /// grid of the report's rows as frmTradeReportView, titled with the layout key.
    /// </summary>
    public class frmReports : frmTradeReportView
    {
        public frmReports(string selectSql, string reportName) : base(selectSql, reportName)
        {
            this.Name = "frmReports";
        }
    }
}
