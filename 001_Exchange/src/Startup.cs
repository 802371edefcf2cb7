/*
 * Hosts a SignalR hub endpoint under "/signalr" that any origin may call. The endpoint uses global
 * connection timing settings and sends detailed errors to clients.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Cors;
using Owin;
using System;

namespace Exchange
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            // SignalR requires KeepAlive to be at most a third of DisconnectTimeout; 10 seconds is
            // exactly a third of 30.
            GlobalHost.Configuration.ConnectionTimeout = TimeSpan.FromSeconds(80);
            GlobalHost.Configuration.DisconnectTimeout = TimeSpan.FromSeconds(30);
            GlobalHost.Configuration.KeepAlive = TimeSpan.FromSeconds(10);
            GlobalHost.Configuration.DefaultMessageBufferSize = 1000;

            app.Map("/signalr", map =>
            {
                map.UseCors(CorsOptions.AllowAll);

                var config = new HubConfiguration()
                {
                    Resolver = GlobalHost.DependencyResolver,
                    EnableDetailedErrors = true
                };

                map.RunSignalR(config);
            });
        }
    }
}
