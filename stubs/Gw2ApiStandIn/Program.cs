// Stands in for the Guild Wars 2 API server (api.guildwars2.com), which cannot be reached here:
// it answers each GET with the v1 JSON document that its data file holds under the request's path and query.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Gw2ApiStandIn
{
    public static class Program
    {
        public static HttpListener Start(string prefix, string dataFile)
        {
            var documents = JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement;
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    // Needs an exact path-and-query match, so parameter order matters here, unlike
                    // the public API.
                    var found = documents.TryGetProperty(context.Request.RawUrl, out var document);
                    var body = found ? Encoding.UTF8.GetBytes(document.GetRawText()) : new byte[0];
                    context.Response.StatusCode = found ? 200 : 404;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }

        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5000/";
            Start(prefix, args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.json"));
            Console.WriteLine("Guild Wars 2 API stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
