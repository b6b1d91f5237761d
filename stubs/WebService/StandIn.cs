// A stand-in for the restaurant's web service, which can't be had: it answers the form posts of the
// repositories in src/ from an in-memory store seeded from seed.json (see ../../../shared/webservice.md).
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;

namespace WebService
{
    public static class StandIn
    {
        /// <summary>
        /// The data of the last started stand-in; tests read the texts sent to a phone from it.
        /// </summary>
        public static Store Store { get; private set; }

        /// <summary>
        /// Starts the stand-in on the URL given by --urls and returns it running.
        /// </summary>
        public static WebApplication Start(params string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = AppContext.BaseDirectory,
                ApplicationName = typeof(StandIn).Assembly.GetName().Name
            });
            var app = builder.Build();
            var store = Store = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            string wsUserName = app.Configuration["WsUserName"];
            string wsPassword = app.Configuration["WsPassword"];

            app.MapPost("/", async (HttpContext context) =>
            {
                var form = await context.Request.ReadFormAsync();
                string reply;
                lock (store)
                {
                    object result = form["WsUserName"] != wsUserName || form["WsPassword"] != wsPassword
                        ? new DataLayers.ServerMsg { Msg = "Access denied" }
                        : new Operations(store, form).Run();
                    reply = JsonConvert.SerializeObject(result);
                }
                context.Response.ContentType = "application/json; charset=utf-8";
                await context.Response.WriteAsync(reply);
            });
            app.Start();
            return app;
        }

        public static void Main(string[] args)
        {
            Start(args).WaitForShutdown();
        }
    }
}
