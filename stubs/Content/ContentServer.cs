// Stand-in for the company's WordPress site (REST API, wp-api-menus plugin, the mobileapps/ files and
// crash-log endpoint) and for the YouTube Data API: a small HTTP server on 127.0.0.1 that answers the
// routes the app's client calls, computing each answer from a folder of sample content.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Stubs
{
    public class ContentServer
    {
        /// <summary>
        /// The sample content that ships beside the stand-in.
        /// </summary>
        public static readonly string SampleContent = Path.Combine(AppContext.BaseDirectory, "content");

        static readonly string[] Routes = {
            "/wp/v2/posts", "/wp/v2/posts/(?P<id>[\\d]+)", "/wp/v2/pages", "/wp/v2/pages/(?P<id>[\\d]+)",
            "/wp/v2/categories", "/wp/v2/users", "/wp-api-menus/v2/menus/(?P<id>[\\d]+)" };

        readonly string contentFolder;
        readonly string logFolder;
        HttpListener listener;

        public ContentServer(string contentFolder, string logFolder)
        {
            this.contentFolder = contentFolder;
            this.logFolder = logFolder;
        }

        /// <summary>
        /// The site's address, such as "http://127.0.0.1:40123/", once started.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// Crash reports posted to the log endpoints, one line each: the endpoint, then the JSON.
        /// </summary>
        public string LogFile
        {
            get { return Path.Combine(logFolder, "logs.txt"); }
        }

        public void Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Address = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Address);
            listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            listener.Close();
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.Trim('/');
            int status = 200;
            string body;
            try
            {
                body = Answer(path, request);
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            if (body == null)
            {
                status = 404;
                body = "{\"code\":\"rest_no_route\",\"data\":{\"status\":404}}";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            string upload = Path.Combine(contentFolder, path);
            if (path.StartsWith("wp-content/uploads/") && File.Exists(upload))
            {
                status = 200;
                bytes = File.ReadAllBytes(upload);
            }
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        string Answer(string path, HttpListenerRequest request)
        {
            var query = request.QueryString;
            string[] parts = path.Split('/');

            // This stub answers the namespace index with a bare array of route patterns. WordPress
            // answers /wp-json/wp/v2 with an object holding the namespace and a routes map.
            if (path == "wp-json/wp/v2")
                return new JsonArray(Routes.Select(r => (JsonNode)r).ToArray()).ToJsonString();

            if (path.StartsWith("wp-json/wp/v2/posts") || path.StartsWith("wp-json/wp/v2/pages"))
            {
                var all = Read(parts[3] + ".json").AsArray();
                if (parts.Length > 4)
                {
                    // A missing id gets the stub's rest_no_route 404 body. WordPress answers
                    // rest_post_invalid_id instead.
                    var one = all.FirstOrDefault(i => i["id"].ToString() == parts[4]);
                    return one == null ? null : one.ToJsonString();
                }
                // Every match comes back at once, because per_page and page are ignored, whereas
                // WordPress returns ten per page by default. Search here looks at title and
                // content only, while WordPress also searches the excerpt.
                var items = Filter(all, query["lang"]).Where(i =>
                    (query["slug"] == null || (string)i["slug"] == query["slug"])
                    && (query["search"] == null || Contains(i, "title", query["search"]) || Contains(i, "content", query["search"]))
                    && (query["categories"] == null || query["categories"].Split(',').Any(c => i["categories"].AsArray().Any(n => n.ToString() == c))));
                return new JsonArray(items.ToArray()).ToJsonString();
            }

            if (path == "wp-json/wp/v2/categories" || path == "wp-json/wp/v2/users")
                return Read(parts[3] + ".json").ToJsonString();

            if (path.StartsWith("wp-json/wp-api-menus/v2/menus/"))
            {
                var menu = Read("menus.json")[parts[4]];
                if (menu == null)
                    return null;
                menu["items"] = new JsonArray(Filter(menu["items"].AsArray(), query["lang"]).ToArray());
                return menu.ToJsonString();
            }

            if (path == "mobileapps/logs/logs.php" || path == "mobileapps/logs/testlogs.php")
            {
                string report = JsonNode.Parse(new StreamReader(request.InputStream).ReadToEnd()).ToJsonString();
                string line = parts[2] + " " + report;
                Console.WriteLine("crash report: " + line);
                lock (this)
                {
                    Directory.CreateDirectory(logFolder);
                    File.AppendAllText(LogFile, line + Environment.NewLine);
                }
                return "OK";
            }

            if (path == "youtube/v3/playlistItems")
            {
                // The key and part parameters are ignored here. The YouTube Data API requires part
                // and rejects requests made without a key or OAuth.
                var playlist = Read("playlists.json")[query["playlistId"] ?? ""];
                if (playlist == null)
                    return null;
                int max = int.Parse(query["maxResults"] ?? "5");
                var items = playlist.AsArray().Take(max).Select(i => i.DeepClone()).ToArray();
                return new JsonObject {
                    ["kind"] = "youtube#playlistItemListResponse",
                    ["pageInfo"] = new JsonObject { ["totalResults"] = playlist.AsArray().Count, ["resultsPerPage"] = max },
                    ["items"] = new JsonArray(items)
                }.ToJsonString();
            }

            string file = Path.Combine(contentFolder, path);
            if (path.StartsWith("mobileapps/") && File.Exists(file))
                return File.ReadAllText(file).Replace("{site}", Address);
            return null;
        }

        /// <summary>
        /// The file's JSON, with "{site}" standing for this server's address.
        /// </summary>
        JsonNode Read(string name)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(contentFolder, name)).Replace("{site}", Address));
        }

        /// <summary>
        /// With a language asked for, the items in that language and those that carry none, children
        /// included.
        /// </summary>
        static JsonNode[] Filter(JsonArray items, string lang)
        {
            var kept = items.Where(i => lang == null || i["lang"] == null || (string)i["lang"] == lang).Select(i => i.DeepClone()).ToArray();
            foreach (var item in kept)
            {
                if (item["children"] != null)
                    item["children"] = new JsonArray(Filter(item["children"].AsArray(), lang));
            }
            return kept;
        }

        static bool Contains(JsonNode item, string field, string text)
        {
            return ((string)item[field]["rendered"]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
