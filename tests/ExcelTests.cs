using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Owin.Hosting;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    /// <summary>
    /// The Excel link with the stand-in: GOLD (symbol 1) sits in the METALS list at 2331.40.
    /// </summary>
    [Collection("stand-in")]
    public class ExcelTests
    {
        private readonly StandIn standIn;

        public ExcelTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// A click on GOLD's Last cell, as the user makes it; gives back the formula it copies.
        /// </summary>
        private static string ClickGoldLast(MainForm main)
        {
            frmWatchList metals = main.MdiChildren.OfType<frmWatchList>().Single(f => f.MYFormName.ToUpper() == "METALS");
            metals.gridWatchList.Items["Row1"].Selected = true;
            // The click lands 5 pixels inside the cell's left edge at half its height, so the
            // point falls within Row1_Last.
            System.Drawing.Rectangle cell = metals.gridWatchList.FindCell("Row1_Last").Bounds;
            Raise(metals, "gridWatchList_MouseClick", metals.gridWatchList, new MouseEventArgs(MouseButtons.Left, 1, cell.Left + 5, cell.Top + cell.Height / 2, 0));
            // The handler leaves its formula on the clipboard, as text starting
            // =DWT("1!!Last!!2331.40!!, which the RtdExample test checks.
            return Clipboard.GetText();
        }

        [Fact]
        public void Calc_PlacesAWatchListValueThatFollowsTicksUntilDeleted()
        {
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                try
                {
                    Click(main, "btnExportToExcel_Click");
                    frmExcel excel = main.MdiChildren.OfType<frmExcel>().Single();
                    Assert.Same(main, excel.objMainForm);
                    var sheet = Field<DataGridView>(excel, "GridExcel");
                    Action place = () =>
                    {
                        ClickGoldLast(main);
                        // DataGridView indexes by column and then row, so this is column 1 of row
                        // 2; the click on the sheet places the copied link there.
                        sheet.CurrentCell = sheet[1, 2];
                        Raise(excel, "GridExcel_MouseClick", sheet, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    };
                    place();
                    // The placed cell starts with GOLD's current Last value.
                    Assert.Equal("2331.40", sheet[1, 2].Value);

                    standIn.Send("1,Last,2400.10");
                    Pump(5000, () => "2400.10".Equals(sheet[1, 2].Value));
                    Assert.Equal("2400.10", sheet[1, 2].Value);

                    // Delete on the placed cell ends its link, so the 2410.20 tick leaves 2400.10
                    // in place.
                    Raise(excel, "frmExcel_KeyDown", excel, new KeyEventArgs(Keys.Delete));
                    standIn.Send("1,Last,2410.20");
                    Pump(3000);
                    Assert.Equal("2400.10", sheet[1, 2].Value);

                    // Closed without saving, the next window links again.
                    Answer(() => excel.Close(), "No");
                    // After the window is closed with No to its save question, a new Excel window
                    // opens and the same placement links again.
                    Click(main, "btnExportToExcel_Click");
                    excel = main.MdiChildren.OfType<frmExcel>().Single();
                    sheet = Field<DataGridView>(excel, "GridExcel");
                    place();
                    standIn.Send("1,Last,2420.30");
                    Pump(5000, () => "2420.30".Equals(sheet[1, 2].Value));
                    Assert.Equal("2420.30", sheet[1, 2].Value);
                    Answer(() => excel.Close(), "No");
                }
                finally
                {
                    Stop(main.connection);
                    standIn.Send("1,Last,2331.40");
                }
            }
        }

        [Fact]
        public void RtdExample_ShowsTheCopiedFormulaAndEachTick()
        {
            // A file of the user's in the add-in's log folder, older than its five days of logs.
            string temp = Path.Combine(Root, "bin", "C:\\Temp");
            // Path.Combine keeps bin in front only when "C:\\Temp" is not a rooted path, as on
            // Unix, where backslash is not a separator.
            Directory.CreateDirectory(temp);
            string notes = Path.Combine(temp, "notes.txt");
            File.WriteAllText(notes, "notes");
            // The file is ten days old, past the add-in's five days of logs, and the test later
            // checks that it is still there.
            File.SetLastWriteTime(notes, DateTime.Now.AddDays(-10));
            // An Excel opened before the hub runs: its cell follows the ticks once the hub is up.
            var earlyLines = new BlockingCollection<string>();
            // The process prints each cell as a line made of the cell name, a tab and the value.
            var early = Process.Start(new ProcessStartInfo("mono", "RtdExample.exe \"=DWT(\\\"1!!Last!!0!!0\\\")\"")
            {
                WorkingDirectory = Path.Combine(Root, "bin"),
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            early.OutputDataReceived += (s, e) => earlyLines.Add(e.Data);
            early.BeginOutputReadLine();
            // Its first value shows once the add-in's server has tried the hub.
            Pump(10000, () => earlyLines.Contains("A1\t#N/A"));
            // Hosts the local hub that the add-in and the main window's Selfconnection connect to.
            using (WebApp.Start<Startup>(Program.LocalUrl))
            using (var login = new frmServerLogin())
            using (MainForm main = WatchListTests.OpenConnected(login))
            {
                // Waits for the main window's own connection to the local hub before copying the
                // formula.
                Pump(10000, () => main.Selfconnection != null && main.Selfconnection.State == ConnectionState.Connected);
                string formula = ClickGoldLast(main);
                Assert.StartsWith("=DWT(\"1!!Last!!2331.40!!", formula);
                var lines = new BlockingCollection<string>();
                // Quotes in the formula are escaped for the command line. The second argument
                // places =GetExcelVersion() in A2, which shows "Connected".
                var excel = Process.Start(new ProcessStartInfo("mono", "RtdExample.exe \"" + formula.Replace("\"", "\\\"") + "\" =GetExcelVersion()")
                {
                    WorkingDirectory = Path.Combine(Root, "bin"),
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                excel.OutputDataReceived += (s, e) => lines.Add(e.Data);
                excel.BeginOutputReadLine();
                try
                {
                    Pump(20000, () => lines.Contains("A1\t2331.40") && lines.Contains("A2\tConnected"));
                    Assert.Contains("A1\t2331.40", lines);
                    Assert.Contains("A2\tConnected", lines);

                    standIn.Send("1,Last,2401.50");
                    // Both processes, the one started before the hub and the new one, must show
                    // the 2401.50 tick in A1.
                    Pump(5000, () => lines.Contains("A1\t2401.50") && earlyLines.Contains("A1\t2401.50"));
                    Assert.Contains("A1\t2401.50", lines);
                    Assert.Contains("A1\t2401.50", earlyLines);
                    // The old file that is not a log stays in the log folder.
                    Assert.True(File.Exists(notes));
                }
                finally
                {
                    excel.Kill();
                    early.Kill();
                    File.Delete(notes);
                    Stop(main.connection);
                    standIn.Send("1,Last,2331.40");
                }
            }
        }
    }
}
