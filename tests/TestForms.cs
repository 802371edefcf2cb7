using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exchange.Tests
{
    /// <summary>
    /// Reaches a form's private controls and handlers as the designer wires them.
    /// </summary>
    public static class TestForms
    {
        static TestForms()
        {
            // Without a handler, an exception in an event handler (Mono's own MDI code throws a
            // few) ends Mono's message loop through Application.Exit, whose save prompt no test
            // answers. The program's error dialog would offer Continue: the tests go on.
            Application.ThreadException += (s, e) => Console.Error.WriteLine(e.Exception);
            // Each test's main window has hub connections whose handlers wait for the UI thread; a
            // test host opens many. Threads for the hubs start at once rather than one by one.
            System.Threading.ThreadPool.SetMinThreads(100, 100);
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            Raise(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs a form's event handler as the control that raised the event would.
        /// </summary>
        public static void Raise(object form, string handler, object sender, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { sender, e });
        }

        /// <summary>
        /// Runs the action and answers the first message box it shows with the given button;
        /// gives back the box's text, or null when none was shown.
        /// </summary>
        public static string Answer(Action action, string button = null)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                {
                    return;
                }
                timer.Stop();
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button);
                // The box may run on a hub thread: close it on its own thread.
                box.BeginInvoke(new Action(() => { if (b != null) b.PerformClick(); else box.Close(); }));
            };
            timer.Start();
            try { action(); Pump(5000, () => text != null); } finally { timer.Stop(); }
            return text;
        }

        /// <summary>
        /// Stops a hub connection as the main window's exit does, in the background: a state
        /// change in progress holds the connection while it waits for the UI thread.
        /// </summary>
        public static void Stop(Microsoft.AspNet.SignalR.Client.Connection connection)
        {
            System.Threading.Tasks.Task stop = System.Threading.Tasks.Task.Run(() => connection.Stop());
            Pump(60000, () => stop.IsCompleted);
        }

        /// <summary>
        /// Lets the message loop run for a while, so windows load and timers fire.
        /// </summary>
        public static void Pump(int milliseconds, Func<bool> until = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds && (until == null || !until()))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static string Root
        {
            get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TestForms).Assembly.CodeBase).LocalPath), "..", "..", "..", "..", "..")); }
        }
    }
}

namespace Exchange.Tests
{
    /// <summary>
    /// The exchange-server stand-in (bin/ExchangeServer.exe), started for the tests that need it
    /// with a fresh database.
    /// </summary>
    public class StandIn : IDisposable
    {
        private Process process;

        public StandIn()
        {
            Start();
        }

        public void Start()
        {
            // Pooled connections to an earlier run of the stand-in are dead.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            process = Process.Start(new ProcessStartInfo("mono", "ExchangeServer.exe")
            {
                WorkingDirectory = Path.Combine(TestForms.Root, "bin"),
                UseShellExecute = false,
                RedirectStandardInput = true
            });
            // The hub (port 80) is the last of its listeners to start.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", 80)) return; } catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// A line for the stand-in's console: a tick, or logout/close for a user.
        /// </summary>
        public void Send(string line)
        {
            process.StandardInput.WriteLine(line);
        }

        public void Dispose()
        {
            try { process.Kill(); process.WaitForExit(); } catch (InvalidOperationException) { }
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
