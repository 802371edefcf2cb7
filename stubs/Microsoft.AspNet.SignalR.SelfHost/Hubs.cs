// Stands in for the hub API of the ASP.NET SignalR 2 server (Microsoft.AspNet.SignalR.Core):
// Hub, its caller context, client proxies, groups, GlobalHost and its settings.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    /// <summary>
    /// Base class of hubs. A new instance serves each call; clients reach it by its class name or
    /// HubNameAttribute, case-insensitively.
    /// </summary>
    public abstract class Hub : IDisposable
    {
        public HubCallerContext Context { get; set; }
        public IHubCallerConnectionContext<dynamic> Clients { get; set; }
        public IGroupManager Groups { get; set; }

        public virtual Task OnConnected()
        {
            return Task.FromResult(0);
        }

        public virtual Task OnReconnected()
        {
            return Task.FromResult(0);
        }

        public virtual Task OnDisconnected(bool stopCalled)
        {
            return Task.FromResult(0);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// The connection that made the current call and the HTTP request it came with.
    /// </summary>
    public class HubCallerContext
    {
        public HubCallerContext(string connectionId, NameValueCollection headers, NameValueCollection queryString)
        {
            ConnectionId = connectionId;
            Headers = headers;
            QueryString = queryString;
        }

        public string ConnectionId { get; }
        public NameValueCollection Headers { get; }
        public NameValueCollection QueryString { get; }
    }

    public interface IGroupManager
    {
        Task Add(string connectionId, string groupName);
        Task Remove(string connectionId, string groupName);
    }

    /// <summary>
    /// A hub's clients and groups, for use outside a hub call.
    /// </summary>
    public interface IHubContext
    {
        IHubConnectionContext<dynamic> Clients { get; }
        IGroupManager Groups { get; }
    }

    public interface IConnectionManager
    {
        IHubContext GetHubContext<THub>() where THub : Hub;
        IHubContext GetHubContext(string hubName);
    }

    public interface IDependencyResolver
    {
        object GetService(Type serviceType);
        void Register(Type serviceType, Func<object> activator);
    }

    /// <summary>
    /// Creates registered services; hubs that are not registered are created with their
    /// parameterless constructor.
    /// </summary>
    public class DefaultDependencyResolver : IDependencyResolver
    {
        private readonly Dictionary<Type, Func<object>> activators = new Dictionary<Type, Func<object>>();

        public virtual object GetService(Type serviceType)
        {
            lock (activators)
            {
                return activators.TryGetValue(serviceType, out var activator) ? activator() : null;
            }
        }

        public virtual void Register(Type serviceType, Func<object> activator)
        {
            lock (activators)
            {
                activators[serviceType] = activator;
            }
        }
    }

    public interface IConfigurationManager
    {
        /// <summary>How long the client may take to open its transport.</summary>
        TimeSpan TransportConnectTimeout { get; set; }

        /// <summary>How long a long poll is held open when there is nothing to send.</summary>
        TimeSpan ConnectionTimeout { get; set; }

        /// <summary>How long a connection may be without a transport before it is disconnected.</summary>
        TimeSpan DisconnectTimeout { get; set; }

        /// <summary>How often an idle stream gets a keep-alive; null turns keep-alives off.</summary>
        TimeSpan? KeepAlive { get; set; }

        /// <summary>How many messages are kept per connection for a client to catch up on.</summary>
        int DefaultMessageBufferSize { get; set; }
    }

    public class HubConfiguration
    {
        public IDependencyResolver Resolver { get; set; } = GlobalHost.DependencyResolver;
        public bool EnableDetailedErrors { get; set; }
    }

    public static class GlobalHost
    {
        public static IDependencyResolver DependencyResolver { get; set; } = new DefaultDependencyResolver();
        public static IConfigurationManager Configuration { get; } = new Settings();
        public static IConnectionManager ConnectionManager { get; } = new HubServer.Manager();

        private sealed class Settings : IConfigurationManager
        {
            public TimeSpan TransportConnectTimeout { get; set; } = TimeSpan.FromSeconds(5);
            public TimeSpan ConnectionTimeout { get; set; } = TimeSpan.FromSeconds(110);
            public TimeSpan DisconnectTimeout { get; set; } = TimeSpan.FromSeconds(30);
            public TimeSpan? KeepAlive { get; set; } = TimeSpan.FromSeconds(10);
            public int DefaultMessageBufferSize { get; set; } = 1000;
        }
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    /// <summary>
    /// The name clients use for a hub, in place of its class name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName)
        {
            HubName = hubName;
        }

        public string HubName { get; }
    }

    /// <summary>
    /// Client proxies: calling any method on one sends that call, with its arguments, to those
    /// clients and returns a Task.
    /// </summary>
    public interface IHubConnectionContext<T>
    {
        T All { get; }
        T AllExcept(params string[] excludeConnectionIds);
        T Client(string connectionId);
        T Group(string groupName, params string[] excludeConnectionIds);
    }

    public interface IHubCallerConnectionContext<T> : IHubConnectionContext<T>
    {
        T Caller { get; }
        T Others { get; }
        T OthersInGroup(string groupName);
    }
}
