/*
 * Excel worksheet functions subscribe cells to an RTD server whose values arrive as "!!"-separated
 * messages over a SignalR hub. ConnectData records each topic and its key, and the "BroadCastMsg"
 * handler pushes matching values into those topics. A static connection is shared by every server
 * instance, and a background loop restarts and pings it every five seconds until ServerTerminate
 * sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using ExcelDna.Integration;
using ExcelDna.Integration.Rtd;
using Microsoft.AspNet.SignalR.Client;

public class AsyncAddIn : IExcelAddIn
{
  public void AutoOpen()
  {
      // Global handler for any exceptions that might go missing.
      ExcelIntegration.RegisterUnhandledExceptionHandler(ex =>
      {
          return "!!! EXCEPTION: " + ex.ToString();
      });
  }

  public void AutoClose()
  {
      // Manual clean-up code might go here
  }
}

public static class MyFunctions
{
    public static object GetupdateData(string input)
    {
        // Both functions pass the input unchanged as the single RTD topic string, so equal inputs
        // share one topic.
        return XlCall.RTD("exchangeRtdServer.RtdServer", null, input);
    }

    public static object DWT(string input)
    {
        return XlCall.RTD("exchangeRtdServer.RtdServer", null, input);
    }

    public static object GetExcelVersion()
    {
        try
        {
            // When connection is still null, the NullReferenceException message is returned as the
            // cell value.
            return exchangeRtdServer.RtdServer.connection.State.ToString();
        }
        catch (Exception e)
        {
            return e.Message;
        }
    }

}
namespace exchangeRtdServer
{
    /// <summary>
    /// Implements Excel's RTD callbacks; values reach Excel only through Topic.UpdateValue, called
    /// from the hub handler.
    /// </summary>
    [ComVisible(true)]
    public class RtdServer : ExcelRtdServer, IDisposable
    {
        public string _logPath;
        /// <summary>
        /// Maps Excel topic ids to topics; _topicInfo maps the same ids to their match key, and the
        /// two are changed together under a lock on _topics.
        /// </summary>
        Dictionary<int, Topic> _topics;
        public Dictionary<int, string>  _topicInfo;
        /// <summary>
        /// Static, so only the first instance connects; later instances find it non-null and take
        /// the else branch.
        /// </summary>
        public static HubConnection connection;
        public IHubProxy _hub;
        public DateTime LastDataReceived;
        private Thread thread;
        private bool disposedValue;

        public RtdServer()
        {
            try
            {
                // One log file per day, such as ExcelDnaRTD05032024.log for that day.
                _logPath = @"C:\Temp\ExcelDnaRTD" + DateTime.Now.ToString("ddMMyyyy") + @".log";
                if(!Directory.Exists(@"C:\Temp"))
                {
                    Directory.CreateDirectory(@"C:\Temp");
                }
                // This add-in's logs in C:\Temp created more than five days ago are deleted; the age
                // check uses creation time in UTC.
                Directory.GetFiles(@"C:\Temp", "ExcelDnaRTD*.log")
                    .Select(f => new FileInfo(f))
                    .Where(f => (DateTime.UtcNow - f.CreationTimeUtc) > TimeSpan.FromDays(5))
                    .ToList()
                    .ForEach(f => f.Delete());
                _topics = new Dictionary<int, Topic>();
                _topicInfo = new Dictionary<int, string>();
                

                // Only the first constructed instance wires the hub, so the handler and the ping
                // loop work with that instance's dictionaries and _hub.
                if (connection == null)
                {
                    // SignalR
                    connection = new HubConnection("http://localhost:3456");
                    _hub = connection.CreateHubProxy("ExcelHub");

                    // The handler runs on a SignalR thread, while ConnectData and DisconnectData
                    // change the same dictionaries on Excel's thread; all three lock _topics.
                    _hub.On<dynamic>("BroadCastMsg", x =>
                    {
                        try
                        {
                            LastDataReceived = DateTime.Now;
                            // A message must have more than three non-empty parts. For
                            // "X!!A!!B!!1.5", parts 1 and 2 give the key "A!!B" and part 3 gives
                            // the value "1.5".
                            string[] messageParts = x.Split(new[] {"!!"},StringSplitOptions.RemoveEmptyEntries);
                            if (messageParts.Length > 3)
                            {
                                lock (_topics)
                                {
                                    // Every topic whose key equals the message key is updated, so
                                    // several cells can follow one key.
                                    var topicids = _topicInfo.Where(y => y.Value == messageParts[1]+"!!"+messageParts[2]).ToList();
                                    foreach (var topicid in topicids)
                                    {
                                        if (!string.IsNullOrEmpty(topicid.Value))
                                        {
                                            // messageParts[3] is a string, so the 0.0000 format has no
                                            // effect and the text is passed through unchanged.
                                            _topics[topicid.Key].UpdateValue(string.Format("{0:0.0000}", messageParts[3]));
                                        }
                                    }
                                }
                            }
                            GC.Collect(0);
                        }
                        finally
                        {
                            GC.SuppressFinalize(true);
                        }
                    });
                    // The handler and the check thread are set up before the first start, so a hub
                    // that is not running yet is started again by the check thread.
                    thread = new Thread(NewCheckConnection);
                    // The thread is started before Start().Wait(); if that first start throws, the
                    // catch below logs it and the loop keeps retrying.
                    thread.Start();
                    connection.Start().Wait();
                    Log("TimerServer created");
                }
                else
                {
                    if (_topics != null)
                    {
                        _topics[_topics.ElementAt(0).Key].UpdateValue("Key Authentication Fail");
                    }
                    Log("Not able to login");
                }
            }
            catch (Exception e)
            {
                Log(e.ToString());
            }
            finally
            {
                GC.SuppressFinalize(true);
            }
        }
        void NewCheckConnection()
        {
            //Loop to check the connection
            while (connection != null)
            {
                try
                {   //if Statement to check the State, Last data fetch and Min to check
                    if (connection.State != ConnectionState.Connected ||  DateTime.Now.Subtract(LastDataReceived).Seconds > 5)
                    {
                        // Whatever the time since the last data, a restart is attempted only when
                        // the state is Disconnected, not while connecting or reconnecting.
                        if (connection.State == ConnectionState.Disconnected)
                        {
                            connection.Start().Wait();
                        }
                    }      
                    
                    if (connection.State == ConnectionState.Connected)
                    {
                        // The ping is sent every cycle while connected, with its result not
                        // awaited.
                        _hub.Invoke("Ping", "Ping");
                    }
                       
                    Thread.Sleep(5000);
                }
                catch (Exception e)
                {
                    Log("Error in Connection:" + e.Message);
                    // After an error the loop waits the same five seconds before trying again.
                    Thread.Sleep(5000);                   
                }
                finally
                {
                    GC.SuppressFinalize(true);
                }
            }
        }
        void Log(string format, params object[] args)
        {
            try
            {
                // Args are inserted through string.Format, and any failure, including a format or
                // file error, is discarded so that logging never throws.
                File.AppendAllText(_logPath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") +
                                             " - " + string.Format(format, args) + "\r\n");
            }
            catch
            {
            }
        }

        protected override bool ServerStart()
        {
            Log("ServerStart");
            return true;
        }

        protected override void ServerTerminate()
        {
            connection.Stop();
            // Setting the shared connection to null is what stops the check loop.
            connection = null;
            thread.Suspend();
            Log("ServerTerminate");
        }

        protected override object ConnectData(Topic topic, IList<string> topicInfo, ref bool newValues)
        {
            try
            {
                Log("ConnectData: {0} - {{{1}}}", topic.TopicId, string.Join(", ", topicInfo));
                lock (_topics)
                {
                    // The topic is stored even when its string is too short, but then it gets no
                    // key and no broadcast can update it.
                    _topics[topic.TopicId] = topic;
                    if (topicInfo[0].Split(new string[] { "!!" }, StringSplitOptions.RemoveEmptyEntries).Length > 3)
                    {
                        // The key uses parts 0 and 1, so "A!!B!!C!!D" is stored as "A!!B" and will
                        // match a broadcast whose parts 1 and 2 are A and B.
                        _topicInfo[topic.TopicId] = topicInfo[0].Split(new string[] { "!!" }, StringSplitOptions.RemoveEmptyEntries)[0] + "!!" + topicInfo[0].Split(new string[] { "!!" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        if (connection.State == ConnectionState.Connected)
                        {
                            // The full topic string is sent so the hub can send the current value
                            // again.
                            _hub.Invoke("RequestCurrentValue", topicInfo[0]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Every new topic shows #N/A until a matching broadcast arrives, including when setup
            // fails and the exception is ignored.
            return ExcelErrorUtil.ToComError(ExcelError.ExcelErrorNA);
        }

        protected override void DisconnectData(Topic topic)
        {
            lock (_topics)
            {
                _topics.Remove(topic.TopicId);
                // Both maps are cleared under the same lock that the broadcast handler takes, so
                // it never sees a topic without its key.
                _topicInfo.Remove(topic.TopicId);
            }
            Log("DisconnectData: {0}", topic.TopicId);
        }

        int CheckDataWire()
        {
            // Returns how many processes named "DataWire" are running, zero if there are none.
            return Process.GetProcessesByName("DataWire").Length;
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal happened; no resources are released here.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
}
