// Stand-in for the platform's sign-in service (token and API-key endpoints) and its streaming WFS,
// on 127.0.0.1, written from what the add-in sends and reads. One account, given on the command
// line; the WFS answers from catalog.geojson beside this program.
// Usage: Platform <port> <username> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// Serves one request at a time in a loop, choosing a handler by path and method; a thrown
/// exception becomes a 400 with its message as a JSON string. Tokens and keys live only in memory,
/// so the WFS accepts only a key made through the key endpoint since this process started.
/// </summary>
class Program
{
    static string userName, password;
    static readonly HashSet<string> tokens = new HashSet<string>();
    static readonly List<string> apiKeys = new List<string>();
    static JsonArray catalog;

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        userName = args[1];
        password = args[2];
        catalog = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalog.geojson")))["features"].AsArray();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"Platform stand-in on http://127.0.0.1:{port}/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            int status = 200;
            string body;
            try
            {
                body = Answer(context.Request, ref status);
            }
            catch (Exception ex)
            {
                status = 400;
                body = JsonValue.Create(ex.Message).ToJsonString();
            }
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} -> {status}");
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (ObjectDisposedException)
            {
                // the listener already answered a malformed request itself
            }
        }
    }

    static string Answer(HttpListenerRequest request, ref int status)
    {
        string path = request.Url.AbsolutePath;
        if (path == "/auth/realms/mds/protocol/openid-connect/token" && request.HttpMethod == "POST")
        {
            var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
            if (form["username"] != userName || form["password"] != password || form["grant_type"] != "password")
            {
                status = 401;
                return "{\"error\":\"invalid_grant\"}";
            }
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            // The reply holds only access_token, a random hex string rather than a signed JWT,
            // whereas an OAuth 2.0 token response must also carry token_type.
            return new JsonObject { ["access_token"] = token }.ToJsonString();
        }
        if (path == "/api-key/api/v2/api-key")
        {
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
            {
                status = 401;
                return "{\"error\":\"invalid_token\"}";
            }
            if (request.HttpMethod == "POST")
            {
                string key = Guid.NewGuid().ToString("N");
                apiKeys.Add(key);
                return new JsonObject { ["api_key"] = key }.ToJsonString();
            }
            return new JsonArray(apiKeys.Select(k => (JsonNode)new JsonObject { ["api_key"] = k }).ToArray()).ToJsonString();
        }
        if (path == "/streaming/v1/ogc/wfs")
        {
            var query = request.QueryString;
            if (!apiKeys.Contains(query["dorlavan_api_key"] ?? ""))
            {
                status = 401;
                return "{\"error\":\"unknown dorlavan_api_key\"}";
            }
            IEnumerable<JsonNode> features = catalog;
            if (query["bbox"] != null)
            {
                // latitude first: lat1,lon1,lat2,lon2
                double[] box = query["bbox"].Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                features = features.Where(f => Overlaps(f, box));
            }
            if (query["cql_filter"] != null)
            {
                Match match = Regex.Match(query["cql_filter"], @"^(\w+)='(.*)'$");
                string field = match.Groups[1].Value, value = match.Groups[2].Value.Replace("''", "'");
                features = features.Where(f => f["properties"][field]?.ToString() == value);
            }
            return new JsonObject { ["type"] = "FeatureCollection", ["features"] = new JsonArray(features.Select(f => f.DeepClone()).ToArray()) }.ToJsonString();
        }
        status = 404;
        return "{\"error\":\"not found\"}";
    }

    /// <summary>Whether the feature's polygon box overlaps the latitude-first query box.</summary>
    static bool Overlaps(JsonNode feature, double[] box)
    {
        var points = feature["geometry"]["coordinates"][0].AsArray().Select(p => (lon: (double)p[0], lat: (double)p[1])).ToList();
        return points.Min(p => p.lat) <= Math.Max(box[0], box[2]) && points.Max(p => p.lat) >= Math.Min(box[0], box[2])
            && points.Min(p => p.lon) <= Math.Max(box[1], box[3]) && points.Max(p => p.lon) >= Math.Min(box[1], box[3]);
    }
}
