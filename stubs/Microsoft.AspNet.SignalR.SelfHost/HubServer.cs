// Stands in for the server side of the SignalR 2 wire protocol (Microsoft.AspNet.SignalR.Core):
// negotiate, the serverSentEvents and longPolling transports (connect, reconnect, poll, start,
// send, ping, abort), message cursors, keep-alives, hub calls, groups and disconnect detection.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.AspNet.SignalR
{
    internal static class HubServer
    {
        /// <summary>
        /// One client connection: the hubs it subscribed to, its groups ("hub.group"), and the
        /// messages kept for it, each with a process-wide increasing id that serves as cursor.
        /// </summary>
        private sealed class Conn
        {
            public string Id;
            public HashSet<string> Hubs;
            public HubConfiguration Config;
            public NameValueCollection Headers, Query;
            public readonly HashSet<string> Groups = new HashSet<string>();
            public readonly List<KeyValuePair<long, string>> Buffer = new List<KeyValuePair<long, string>>();
            public TaskCompletionSource<bool> Wake = NewWake();
            public int Active, Gen;
            public DateTime LastSeen = DateTime.UtcNow;
            public bool Gone;
        }

        private static readonly Dictionary<string, Conn> conns = new Dictionary<string, Conn>();
        private static readonly Dictionary<string, Type> hubTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static readonly JsonSerializer serializer = JsonSerializer.CreateDefault();
        private static readonly string[] operations = { "connect", "reconnect", "poll", "start", "send", "abort" };
        private static readonly Timer sweeper = new Timer(Sweep, null, 1000, 1000);
        private static long lastId;

        private static IConfigurationManager Config => GlobalHost.Configuration;

        internal static async Task Handle(HttpListenerContext ctx, string path, HubConfiguration config, string basePath)
        {
            var req = ctx.Request;
            var query = req.QueryString;
            var form = req.HttpMethod == "POST" ? await ReadForm(req) : new NameValueCollection();
            string op = path.Trim('/').ToLowerInvariant();
            string transport = query["transport"], token = query["connectionToken"];
            if (op == "negotiate")
            {
                foreach (string name in HubNames(query["connectionData"]))
                {
                    if (FindHub(name) == null)
                    {
                        await Respond(ctx, "'" + name + "' Hub could not be resolved.", 400);
                        return;
                    }
                }
                // Unlike SignalR, which sends a protected token that wraps the connection id, this
                // stub uses the bare connection id as the ConnectionToken.
                string id = Guid.NewGuid().ToString();
                // TryWebSockets is always false here, and no WebSocket transport is served.
                await Respond(ctx, JsonConvert.SerializeObject(new
                {
                    Url = basePath,
                    ConnectionToken = id,
                    ConnectionId = id,
                    KeepAliveTimeout = Config.KeepAlive?.TotalSeconds * 2,
                    DisconnectTimeout = Config.DisconnectTimeout.TotalSeconds,
                    ConnectionTimeout = Config.ConnectionTimeout.TotalSeconds,
                    TryWebSockets = false,
                    ProtocolVersion = query["clientProtocol"] ?? "1.5",
                    TransportConnectTimeout = Config.TransportConnectTimeout.TotalSeconds,
                    LongPollDelay = 0.0
                }));
                return;
            }
            if (op == "ping")
            {
                await Respond(ctx, "{\"Response\":\"pong\"}");
                return;
            }
            // Only serverSentEvents and longPolling are accepted in this stub. The foreverFrame
            // and webSockets transports, which SignalR also serves, get a 400 reply.
            if (string.IsNullOrEmpty(token) || Array.IndexOf(operations, op) < 0
                || (transport != "serverSentEvents" && transport != "longPolling"))
            {
                await Respond(ctx, "Unknown transport or request.", 400);
                return;
            }
            Conn c;
            bool created = false;
            lock (conns)
            {
                if (!conns.TryGetValue(token, out c) && op != "abort")
                {
                    // Tokens are not kept past a disconnect, so a client that comes back after one
                    // is taken in again as the same connection, with the groups its token names.
                    c = conns[token] = new Conn { Id = token, Config = config };
                    c.Hubs = new HashSet<string>(HubNames(query["connectionData"]).Select(n => n.ToLowerInvariant()));
                    // This stub reads groupsToken as a plain JSON array of "hub.group" names.
                    // SignalR protects that token and ties it to the connection id.
                    c.Groups.UnionWith(ReadGroupsToken(form["groupsToken"] ?? query["groupsToken"]));
                    created = true;
                }
            }
            if (op == "abort")
            {
                await Respond(ctx, "");
                if (c != null)
                {
                    Drop(c, true);
                }
                return;
            }
            lock (c)
            {
                c.LastSeen = DateTime.UtcNow;
                c.Headers = req.Headers;
                c.Query = query;
            }
            if (created || op == "reconnect")
            {
                await Raise(c, op == "connect" ? (Func<Hub, Task>)(h => h.OnConnected()) : h => h.OnReconnected());
            }
            switch (op)
            {
                case "start":
                    await Respond(ctx, "{\"Response\":\"started\"}");
                    break;
                case "send":
                    await Respond(ctx, await Invoke(c, req, form["data"], config));
                    break;
                default:
                    long.TryParse(form["messageId"] ?? query["messageId"], out long cursor);
                    if (cursor > Interlocked.Read(ref lastId))
                    {
                        cursor = 0; // a cursor from an earlier run of the server: send all kept
                    }
                    await Transport(ctx, c, op, transport == "serverSentEvents", cursor);
                    break;
            }
        }

        /// <summary>
        /// Serves one transport request: a serverSentEvents stream that lasts until the client
        /// goes or a newer request replaces it, or one long poll that returns with the first
        /// messages or after ConnectionTimeout.
        /// </summary>
        private static async Task Transport(HttpListenerContext ctx, Conn c, string op, bool sse, long cursor)
        {
            var res = ctx.Response;
            int gen;
            lock (c)
            {
                gen = ++c.Gen;
                c.Active++;
                c.Buffer.RemoveAll(m => m.Key <= cursor);
                WakeUp(c);
            }
            // A client is known alive up to the write before the one that found it gone: a write
            // to a dead peer can still succeed once, and only the next one fails.
            DateTime prevOk = DateTime.UtcNow, lastOk = prevOk;
            bool failed = false;
            try
            {
                if (sse)
                {
                    res.ContentType = "text/event-stream";
                    res.SendChunked = true;
                    res.AddHeader("Cache-Control", "no-cache");
                    await Write(res, "data: initialized\n\n");
                }
                if (op == "connect")
                {
                    string init = "{\"C\":\"" + cursor + "\",\"S\":1,\"M\":[]}";
                    if (!sse)
                    {
                        await Respond(ctx, init);
                        return;
                    }
                    await Write(res, "data: " + init + "\n\n");
                }
                DateTime pollEnd = DateTime.UtcNow + Config.ConnectionTimeout;
                while (true)
                {
                    var messages = new List<string>();
                    Task wake;
                    string groups;
                    lock (c)
                    {
                        if (c.Gone || c.Gen != gen)
                        {
                            break;
                        }
                        foreach (var m in c.Buffer.Where(m => m.Key > cursor))
                        {
                            messages.Add(m.Value);
                            cursor = m.Key;
                        }
                        wake = c.Wake.Task;
                        groups = JsonConvert.SerializeObject(c.Groups);
                    }
                    if (messages.Count > 0 || (!sse && DateTime.UtcNow >= pollEnd))
                    {
                        string payload = "{\"C\":\"" + cursor + "\",\"G\":" + JsonConvert.ToString(groups)
                            + ",\"M\":[" + string.Join(",", messages) + "]}";
                        if (!sse)
                        {
                            await Respond(ctx, payload);
                            return;
                        }
                        await Write(res, "data: " + payload + "\n\n");
                        prevOk = lastOk;
                        lastOk = DateTime.UtcNow;
                        continue;
                    }
                    TimeSpan wait = sse ? Config.KeepAlive ?? Timeout.InfiniteTimeSpan
                        : TimeSpan.FromTicks(Math.Max(0, (pollEnd - DateTime.UtcNow).Ticks));
                    if (await Task.WhenAny(wake, Task.Delay(wait)) != wake && sse)
                    {
                        await Write(res, "data: {}\n\n");
                        prevOk = lastOk;
                        lastOk = DateTime.UtcNow;
                    }
                }
                if (!sse)
                {
                    await Respond(ctx, "{\"C\":\"" + cursor + "\",\"M\":[]}");
                }
            }
            catch (Exception)
            {
                failed = true;
            }
            finally
            {
                lock (c)
                {
                    c.Active--;
                    c.LastSeen = failed ? prevOk : DateTime.UtcNow;
                }
                try
                {
                    res.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs one hub call {"H","M","A","I"} and returns its reply {"I","R"} or {"I","E"}.
        /// </summary>
        private static async Task<string> Invoke(Conn c, HttpListenerRequest req, string data, HubConfiguration config)
        {
            var call = JObject.Parse(data);
            string hubName = (string)call["H"], method = (string)call["M"];
            var args = call["A"] as JArray ?? new JArray();
            // Unlike SignalR, this stub neither reads nor returns the hub state that the client
            // sends in "S", so Clients.Caller state does not round-trip.
            var reply = new JObject { ["I"] = call["I"] };
            try
            {
                Type type = FindHub(hubName) ?? throw new InvalidOperationException("'" + hubName + "' Hub could not be resolved.");
                // This stub matches hub methods only by their CLR name, ignoring case, and takes
                // the first public overload whose parameter count equals the argument count.
                // HubMethodNameAttribute renames, which SignalR honours, are not looked at.
                MethodInfo mi = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                    !m.IsSpecialName && !m.IsGenericMethodDefinition
                    && m.GetBaseDefinition().DeclaringType.IsSubclassOf(typeof(Hub))
                    && m.Name.Equals(method, StringComparison.OrdinalIgnoreCase)
                    && m.GetParameters().Length == args.Count)
                    ?? throw new InvalidOperationException("'" + method + "' method could not be resolved on hub '"
                        + hubName + "' with " + args.Count + " argument(s).");
                var parameters = mi.GetParameters();
                var values = new object[parameters.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = args[i].ToObject(parameters[i].ParameterType, serializer);
                }
                bool hasResult = mi.ReturnType != typeof(void) && mi.ReturnType != typeof(Task);
                object result = await Call(c, type, req.Headers, req.QueryString, config, h => mi.Invoke(h, values), hasResult);
                if (hasResult)
                {
                    reply["R"] = result == null ? JValue.CreateNull() : JToken.FromObject(result, serializer);
                }
            }
            catch (Exception ex)
            {
                while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                reply["E"] = config.EnableDetailedErrors ? ex.Message
                    : "There was an error invoking Hub method '" + hubName + "." + method + "'.";
            }
            return reply.ToString(Formatting.None);
        }

        /// <summary>
        /// Creates a hub for one call, runs body on it and awaits the Task it returns, if any.
        /// The call starts under a context that keeps a failing async void method from taking
        /// the process down.
        /// </summary>
        private static async Task<object> Call(Conn c, Type type, NameValueCollection headers, NameValueCollection query,
            HubConfiguration config, Func<Hub, object> body, bool hasResult)
        {
            using (var hub = (Hub)(config.Resolver?.GetService(type) ?? Activator.CreateInstance(type)))
            {
                string name = Name(type);
                hub.Context = new HubCallerContext(c.Id, headers, query);
                hub.Clients = new ClientsContext(name, c.Id);
                hub.Groups = new GroupManager(name);
                object result;
                var outer = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(Guard.Instance);
                try
                {
                    result = body(hub);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(outer);
                }
                if (result is Task task)
                {
                    await task.ConfigureAwait(false);
                    result = hasResult ? task.GetType().GetProperty("Result").GetValue(task) : null;
                }
                return result;
            }
        }

        private static async Task Raise(Conn c, Func<Hub, Task> evt)
        {
            foreach (string hubName in c.Hubs)
            {
                Type type = FindHub(hubName);
                if (type == null)
                {
                    continue;
                }
                try
                {
                    await Call(c, type, c.Headers, c.Query, c.Config, evt, false);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("SignalR: connection event of hub {0} failed: {1}", hubName, ex);
                }
            }
        }

        private static void Drop(Conn c, bool stopCalled)
        {
            lock (conns)
            {
                if (!conns.Remove(c.Id))
                {
                    return;
                }
            }
            lock (c)
            {
                c.Gone = true;
                WakeUp(c);
            }
            Raise(c, h => h.OnDisconnected(stopCalled));
        }

        /// <summary>
        /// Disconnects every connection that has had no transport for DisconnectTimeout.
        /// </summary>
        private static void Sweep(object state)
        {
            Conn[] all;
            lock (conns)
            {
                all = conns.Values.ToArray();
            }
            foreach (var c in all)
            {
                bool dead;
                lock (c)
                {
                    dead = c.Active == 0 && DateTime.UtcNow - c.LastSeen > Config.DisconnectTimeout;
                }
                if (dead)
                {
                    Drop(c, false);
                }
            }
        }

        private static void Send(Func<Conn, bool> target, string message)
        {
            Conn[] all;
            lock (conns)
            {
                all = conns.Values.ToArray();
            }
            foreach (var c in all)
            {
                lock (c)
                {
                    if (!c.Gone && target(c))
                    {
                        c.Buffer.Add(new KeyValuePair<long, string>(Interlocked.Increment(ref lastId), message));
                        if (c.Buffer.Count > Math.Max(1, Config.DefaultMessageBufferSize))
                        {
                            c.Buffer.RemoveAt(0);
                        }
                        WakeUp(c);
                    }
                }
            }
        }

        private static Task ChangeGroup(string connectionId, string group, bool add)
        {
            Conn c;
            lock (conns)
            {
                conns.TryGetValue(connectionId ?? "", out c);
            }
            if (c != null)
            {
                lock (c)
                {
                    if (add)
                    {
                        c.Groups.Add(group);
                    }
                    else
                    {
                        c.Groups.Remove(group);
                    }
                }
            }
            // In this stub, adding to or removing from a group completes at once, and an unknown
            // connection id is ignored without error. In SignalR the returned task waits for the
            // change to be acknowledged.
            return Task.FromResult(0);
        }

        private static TaskCompletionSource<bool> NewWake()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private static void WakeUp(Conn c)
        {
            var wake = c.Wake;
            c.Wake = NewWake();
            wake.TrySetResult(true);
        }

        private static Type FindHub(string name)
        {
            lock (hubTypes)
            {
                if (!hubTypes.TryGetValue(name ?? "", out Type type))
                {
                    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                    {
                        Type[] types;
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException ex)
                        {
                            types = ex.Types;
                        }
                        foreach (var t in types.Where(t => t != null && !t.IsAbstract && t.IsSubclassOf(typeof(Hub))))
                        {
                            hubTypes[Name(t)] = t;
                        }
                    }
                    hubTypes.TryGetValue(name ?? "", out type);
                }
                return type;
            }
        }

        private static string Name(Type hubType)
        {
            return hubType.GetCustomAttribute<HubNameAttribute>()?.HubName ?? hubType.Name;
        }

        private static IEnumerable<string> HubNames(string connectionData)
        {
            if (string.IsNullOrEmpty(connectionData))
            {
                return new string[0];
            }
            return JArray.Parse(connectionData).OfType<JObject>()
                .Select(o => (string)o.GetValue("name", StringComparison.OrdinalIgnoreCase)).Where(n => n != null);
        }

        private static IEnumerable<string> ReadGroupsToken(string token)
        {
            try
            {
                return JsonConvert.DeserializeObject<string[]>(token ?? "") ?? new string[0];
            }
            catch (JsonException)
            {
                return new string[0];
            }
        }

        private static async Task<NameValueCollection> ReadForm(HttpListenerRequest req)
        {
            var form = new NameValueCollection();
            string body;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
            {
                body = await reader.ReadToEndAsync();
            }
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            return form;
        }

        private static async Task Respond(HttpListenerContext ctx, string body, int status = 200)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = status == 200 ? "application/json; charset=UTF-8" : "text/plain; charset=UTF-8";
            ctx.Response.ContentLength64 = bytes.Length;
            await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static async Task Write(HttpListenerResponse res, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            await res.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            await res.OutputStream.FlushAsync();
        }

        /// <summary>
        /// Runs the continuations of async hub methods on the thread pool and keeps an exception
        /// thrown from an async void method from ending the process.
        /// </summary>
        private sealed class Guard : SynchronizationContext
        {
            public static readonly Guard Instance = new Guard();

            public override void Post(SendOrPostCallback d, object state)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    SetSynchronizationContext(this);
                    try
                    {
                        d(state);
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("SignalR: hub method failed: {0}", ex);
                    }
                    finally
                    {
                        SetSynchronizationContext(null);
                    }
                });
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// A set of clients; calling any method on it sends {"H","M","A"} to each of them.
        /// </summary>
        private sealed class Proxy : DynamicObject
        {
            private readonly string hub;
            private readonly Func<Conn, bool> target;

            public Proxy(string hub, Func<Conn, bool> target)
            {
                this.hub = hub;
                this.target = target;
            }

            public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
            {
                Send(target, JsonConvert.SerializeObject(new { H = hub, M = binder.Name, A = args }));
                result = Task.FromResult(0);
                return true;
            }
        }

        private sealed class ClientsContext : IHubCallerConnectionContext<object>
        {
            private readonly string hub, key, caller;

            public ClientsContext(string hub, string caller)
            {
                this.hub = hub;
                this.caller = caller;
                key = hub.ToLowerInvariant();
            }

            public object All => new Proxy(hub, c => c.Hubs.Contains(key));
            public object Caller => Client(caller);
            public object Others => AllExcept(caller);

            public object AllExcept(params string[] excludeConnectionIds)
            {
                return new Proxy(hub, c => c.Hubs.Contains(key) && Array.IndexOf(excludeConnectionIds, c.Id) < 0);
            }

            public object Client(string connectionId)
            {
                return new Proxy(hub, c => c.Id == connectionId);
            }

            public object Group(string groupName, params string[] excludeConnectionIds)
            {
                return new Proxy(hub, c => c.Groups.Contains(key + "." + groupName) && Array.IndexOf(excludeConnectionIds, c.Id) < 0);
            }

            public object OthersInGroup(string groupName)
            {
                return Group(groupName, caller);
            }
        }

        private sealed class GroupManager : IGroupManager
        {
            private readonly string key;

            public GroupManager(string hub)
            {
                key = hub.ToLowerInvariant() + ".";
            }

            public Task Add(string connectionId, string groupName)
            {
                return ChangeGroup(connectionId, key + groupName, true);
            }

            public Task Remove(string connectionId, string groupName)
            {
                return ChangeGroup(connectionId, key + groupName, false);
            }
        }

        private sealed class HubContext : IHubContext
        {
            public HubContext(string hub)
            {
                Clients = new ClientsContext(hub, null);
                Groups = new GroupManager(hub);
            }

            public IHubConnectionContext<dynamic> Clients { get; }
            public IGroupManager Groups { get; }
        }

        internal sealed class Manager : IConnectionManager
        {
            public IHubContext GetHubContext<THub>() where THub : Hub
            {
                return new HubContext(Name(typeof(THub)));
            }

            public IHubContext GetHubContext(string hubName)
            {
                Type type = FindHub(hubName);
                return new HubContext(type != null ? Name(type) : hubName);
            }
        }
    }
}
