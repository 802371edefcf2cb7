// Stands in for the Excel-DNA runtime's XlCall.RTD. Excel would start the COM RTD server named by
// progId and keep the cell linked to the topic; here the server class is found in the loaded
// assemblies (by its ProgId attribute, else its full name), created once and started, and each
// new topic list is connected once. The call returns the topic's current value. RtdUpdated is
// Excel's side of the link (IRTDUpdateEvent.UpdateNotify): the host hears of each topic update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ExcelDna.Integration.Rtd;

namespace ExcelDna.Integration
{
    public static class XlCall
    {
        private static readonly Dictionary<string, ExcelRtdServer> servers = new Dictionary<string, ExcelRtdServer>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Raised after a topic's UpdateValue; the host then calculates its RTD cells again.</summary>
        public static event EventHandler RtdUpdated;

        internal static void UpdateNotify()
        {
            RtdUpdated?.Invoke(null, EventArgs.Empty);
        }

        public static object RTD(string progId, string server, params string[] topics)
        {
            lock (servers)
            {
                ExcelRtdServer rtdServer;
                if (!servers.TryGetValue(progId, out rtdServer))
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies()
                        .SelectMany(LoadableTypes)
                        .FirstOrDefault(t => t.IsSubclassOf(typeof(ExcelRtdServer)) && !t.IsAbstract
                            && string.Equals(t.GetCustomAttribute<ProgIdAttribute>()?.Value ?? t.FullName, progId, StringComparison.OrdinalIgnoreCase));
                    if (type == null)
                    {
                        throw new ArgumentException("No RTD server with ProgId " + progId, nameof(progId));
                    }
                    rtdServer = (ExcelRtdServer)Activator.CreateInstance(type);
                    rtdServer.Start();
                    servers[progId] = rtdServer;
                }
                return rtdServer.GetValue(topics);
            }
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }
}
