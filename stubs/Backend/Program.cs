// Stand-in for the three servers the app talks to, which can't be had here: the mobile backend's
// tables, the Graph API calls the app makes, and the Twitter feed service. It answers from its own
// data file (data.json beside it, or the path given as --data), computing what the real servers
// compute: a post holds only the fields asked for, and like and comment totals are counted.
// Start: dotnet Backend.dll --urls http://127.0.0.1:5080
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var app = WebApplication.CreateBuilder (args).Build ();
var data = JsonNode.Parse (File.ReadAllText (app.Configuration["data"] ?? Path.Combine (AppContext.BaseDirectory, "data.json")));

// Mobile backend: every row of a table; the client filters and orders them.
app.MapGet ("/tables/{name}", (string name, HttpRequest request) =>
    request.Headers.ContainsKey ("ZUMO-API-VERSION") && data["tables"][name] is JsonArray rows
        ? Results.Text (rows.ToJsonString (), "application/json")
        : Results.NotFound ());

// Twitter feed service: the account's tweets.
app.MapGet ("/tweets/{account}", (string account) =>
    data["tweets"][account] is JsonArray tweets ? Results.Text (tweets.ToJsonString (), "application/json") : Results.NotFound ());

// Graph API: a page's posts, a page at a time ("limit", and the "after" cursor of the page before).
app.MapGet ("/{page}/posts", (string page, int? limit, string after, HttpRequest request) => {
    if (data["pages"][page] is not JsonArray posts)
        return Results.NotFound ();
    int size = limit ?? 25, start = after == null ? 0 : int.Parse (after);
    var slice = posts.Skip (start).Take (size).Select (post => Fields (post, "created_time,message,id")).ToArray ();
    var paging = new JsonObject { ["cursors"] = new JsonObject { ["before"] = start.ToString (), ["after"] = (start + slice.Length).ToString () } };
    if (start + slice.Length < posts.Count)
        paging["next"] = $"{request.Scheme}://{request.Host}/{page}/posts?limit={size}&after={start + slice.Length}";
    return Results.Text (new JsonObject { ["data"] = new JsonArray (slice), ["paging"] = paging }.ToJsonString (), "application/json");
});

// Graph API: one post with only the fields asked for.
app.MapGet ("/{id}", (string id, string fields) => {
    var post = ((JsonObject) data["pages"]).SelectMany (page => page.Value.AsArray ()).FirstOrDefault (p => (string) p["id"] == id);
    return post == null ? Results.NotFound () : Results.Text (Fields (post, fields ?? "created_time,message,id").ToJsonString (), "application/json");
});

app.Run ();

// A list field comes as {"data": [...]}; "name.summary(true)" adds its total_count.
static JsonObject Fields (JsonNode post, string fields)
{
    var result = new JsonObject ();
    foreach (var field in fields.Split (',')) {
        string name = field.Split ('.')[0];
        if (post[name] is JsonArray list) {
            var value = new JsonObject { ["data"] = list.DeepClone () };
            if (field.Contains (".summary(true)"))
                value["summary"] = new JsonObject { ["total_count"] = list.Count };
            result[name] = value;
        } else if (post[name] != null) {
            result[name] = post[name].DeepClone ();
        }
    }
    result["id"] = post["id"].DeepClone ();
    return result;
}
