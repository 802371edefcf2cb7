// Stands in for Microsoft.Owin, Microsoft.Owin.Hosting and Microsoft.Owin.Cors: WebApp.Start runs
// a Startup class against an IAppBuilder and serves it with System.Net.HttpListener.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Cors;

namespace Owin
{
    /// <summary>
    /// Builds the request pipeline: path branches (Map), CORS, and one terminal handler per branch.
    /// </summary>
    public interface IAppBuilder
    {
        IAppBuilder Map(string pathMatch, Action<IAppBuilder> configuration);
        IAppBuilder UseCors(CorsOptions options);
        IAppBuilder RunSignalR();
        IAppBuilder RunSignalR(HubConfiguration configuration);
        IAppBuilder Run(Func<HttpListenerContext, Task> handler);
    }

    internal sealed class AppBuilder : IAppBuilder
    {
        private readonly string basePath;
        private readonly List<KeyValuePair<string, AppBuilder>> maps = new List<KeyValuePair<string, AppBuilder>>();
        private bool cors;
        private HubConfiguration signalR;
        private Func<HttpListenerContext, Task> run;

        internal AppBuilder(string basePath)
        {
            this.basePath = basePath;
        }

        public IAppBuilder Map(string pathMatch, Action<IAppBuilder> configuration)
        {
            // This stub accepts a pathMatch with or without slashes and trims it to "/name".
            // Microsoft.Owin throws ArgumentException for a path that doesn't start with '/' or
            // that ends with one.
            pathMatch = "/" + pathMatch.Trim('/');
            var branch = new AppBuilder(basePath + pathMatch);
            configuration(branch);
            maps.Add(new KeyValuePair<string, AppBuilder>(pathMatch, branch));
            return this;
        }

        public IAppBuilder UseCors(CorsOptions options)
        {
            // The options are ignored in this stub. Every request with an Origin header gets that
            // origin echoed back with credentials allowed, whereas Microsoft.Owin.Cors applies the
            // policy that the options carry.
            cors = true;
            return this;
        }

        public IAppBuilder RunSignalR()
        {
            return RunSignalR(new HubConfiguration());
        }

        public IAppBuilder RunSignalR(HubConfiguration configuration)
        {
            signalR = configuration;
            return this;
        }

        public IAppBuilder Run(Func<HttpListenerContext, Task> handler)
        {
            run = handler;
            return this;
        }

        internal async Task Handle(HttpListenerContext ctx, string path, bool useCors)
        {
            useCors |= cors;
            foreach (var map in maps)
            {
                if (path.Equals(map.Key, StringComparison.OrdinalIgnoreCase)
                    || path.StartsWith(map.Key + "/", StringComparison.OrdinalIgnoreCase))
                {
                    await map.Value.Handle(ctx, path.Substring(map.Key.Length), useCors);
                    return;
                }
            }
            string origin = ctx.Request.Headers["Origin"];
            if (useCors && origin != null)
            {
                ctx.Response.AddHeader("Access-Control-Allow-Origin", origin);
                ctx.Response.AddHeader("Access-Control-Allow-Credentials", "true");
                if (ctx.Request.HttpMethod == "OPTIONS")
                {
                    ctx.Response.AddHeader("Access-Control-Allow-Methods", ctx.Request.Headers["Access-Control-Request-Method"] ?? "GET, POST");
                    string headers = ctx.Request.Headers["Access-Control-Request-Headers"];
                    if (headers != null)
                    {
                        ctx.Response.AddHeader("Access-Control-Allow-Headers", headers);
                    }
                    ctx.Response.Close();
                    return;
                }
            }
            if (signalR != null)
            {
                await HubServer.Handle(ctx, path, signalR, basePath);
            }
            else if (run != null)
            {
                await run(ctx);
            }
            else
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
            }
        }
    }
}

namespace Microsoft.Owin.Cors
{
    /// <summary>
    /// CORS policy; AllowAll lets any origin, header and method through.
    /// </summary>
    public class CorsOptions
    {
        public static readonly CorsOptions AllowAll = new CorsOptions();
    }
}

namespace Microsoft.Owin.Hosting
{
    using global::Owin;

    /// <summary>
    /// Starts an HttpListener on a url ("http://localhost:3456", "http://*:80/", "http://+:8080/")
    /// and serves the pipeline that TStartup.Configuration(IAppBuilder) builds, until disposed.
    /// </summary>
    public static class WebApp
    {
        public static IDisposable Start<TStartup>(string url)
        {
            var app = new AppBuilder("");
            object startup = Activator.CreateInstance(typeof(TStartup));
            typeof(TStartup).GetMethod("Configuration", new[] { typeof(IAppBuilder) }).Invoke(startup, new object[] { app });
            return new Server(url.EndsWith("/") ? url : url + "/", app);
        }

        private sealed class Server : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly AppBuilder app;

            internal Server(string prefix, AppBuilder app)
            {
                this.app = app;
                listener.Prefixes.Add(prefix);
                listener.Start();
                Task.Run(Listen);
            }

            private async Task Listen()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Task.Run(() => Serve(ctx));
                }
            }

            private async Task Serve(HttpListenerContext ctx)
            {
                try
                {
                    await app.Handle(ctx, ctx.Request.Url.AbsolutePath, false);
                }
                catch (Exception)
                {
                    try
                    {
                        ctx.Response.StatusCode = 500;
                        ctx.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
