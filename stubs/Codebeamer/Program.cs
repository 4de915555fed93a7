// Stand-in for the codebeamer server (outside code that can't be had here): the part of its REST API v3 that the
// back end's direct jobs reach (ValidateCredentials, GetCodebeamerProjects, GetCodebeamerTrackers,
// GetCodebeamerFieldDefinitions). It holds an in-memory store loaded from the seed file named at its start and answers
// only from it; nothing is canned.
//
// Start:  dotnet run --project stubs/Codebeamer -- --urls http://127.0.0.1:0 --seed stubs/Codebeamer/seed.json
// It binds 127.0.0.1 only, on the port of --urls (0 = a free port), and prints its base URL (e.g.
// http://127.0.0.1:41234) as the first line on stdout. The add-in's server URL is that base; the client's base path
// is <base>/api/v3/.
//
// Routes under <base>/api/v3/ (Basic "name:password" or Bearer <token of a seed user>, else 401; a user's status is
// only reported, not checked at login):
//   GET users/findByName?name=   -> User {id,name,type,status,...}          404 for an unknown name
//   GET projects                 -> [ProjectReference {id,name,type}]
//   GET projects/{id}/trackers   -> [TrackerReference {id,name,type}]        404 for an unknown project
//   GET trackers/{id}/schema     -> [AbstractField subtype {id,name,type,trackerId,...}]  404 for an unknown tracker
// Any other route gives 404.
//
// Seed (JSON): { "users":    [ { "id", "name", "password", "status": "ACTIVE"|"INACTIVE", "token"?, "email"?,
//                                "firstName"?, "lastName"? } ],
//                "projects": [ { "id", "name", "trackers": [ { "id", "name", "schema": [ field, ... ] } ] } ] }
// A field is written out as the seed gives it, plus its trackerId; it needs id, name and type (the field class name,
// e.g. TextField, WikiTextField, IntegerField, OptionChoiceField {multipleValues, options: [{id, name}]}). Options get
// type ChoiceOptionReference when the seed gives none.

using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders(); // the base URL must be the first line on stdout

var seedPath = builder.Configuration["seed"];
if (string.IsNullOrEmpty(seedPath)) {
    Console.Error.WriteLine("usage: Codebeamer.Stub --urls http://127.0.0.1:<port> --seed <seed.json>");
    return 2;
}
var seed = Seed.Load(seedPath);

// Loopback only; the port comes from --urls (first entry), 0 picks a free one.
var urls = builder.Configuration["urls"] ?? "http://127.0.0.1:0";
var port = new Uri(urls.Split(';')[0].Replace("*", "localhost").Replace("+", "localhost")).Port;
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull);

var app = builder.Build();

var api = app.MapGroup("/api/v3").AddEndpointFilter(async (ctx, next) => {
    if (seed.Authenticate(ctx.HttpContext.Request.Headers.Authorization.ToString()) == null) {
        ctx.HttpContext.Response.Headers.WWWAuthenticate = "Basic realm=\"codebeamer\"";
        return Results.Json(new { message = "Authentication required" }, statusCode: 401);
    }
    return await next(ctx);
});

api.MapGet("/users/findByName", (string name) => {
    var user = seed.Users.FirstOrDefault(u => u.Name == name);
    return user == null
        ? NotFound($"User {name} not found")
        : Results.Json(new { id = user.Id, name = user.Name, type = "User", firstName = user.FirstName,
                             lastName = user.LastName, email = user.Email, status = user.Status });
});

api.MapGet("/projects", () => Results.Json(seed.Projects.Select(p => Reference(p.Id, p.Name, "ProjectReference"))));

api.MapGet("/projects/{id:int}/trackers", (int id) => {
    var project = seed.Projects.FirstOrDefault(p => p.Id == id);
    return project == null
        ? NotFound($"Project {id} not found")
        : Results.Json(project.Trackers.Select(t => Reference(t.Id, t.Name, "TrackerReference")));
});

api.MapGet("/trackers/{id:int}/schema", (int id) => {
    var tracker = seed.Projects.SelectMany(p => p.Trackers).FirstOrDefault(t => t.Id == id);
    if (tracker == null) {
        return NotFound($"Tracker {id} not found");
    }
    var fields = new JsonArray();
    foreach (var seedField in tracker.Schema) {
        var field = seedField.DeepClone().AsObject();
        field["trackerId"] = tracker.Id;
        foreach (var option in (field["options"] as JsonArray) ?? new JsonArray()) {
            if (option is JsonObject o && !o.ContainsKey("type")) {
                o["type"] = "ChoiceOptionReference";
            }
        }
        fields.Add(field);
    }
    return Results.Text(fields.ToJsonString(), "application/json");
});

await app.StartAsync();
var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
Console.WriteLine(address.TrimEnd('/'));
Console.Out.Flush();
await app.WaitForShutdownAsync();
return 0;

static object Reference(int id, string name, string type) => new { id, name, type };

static IResult NotFound(string message) => Results.Json(new { message }, statusCode: 404);

sealed class Seed
{
    public List<SeedUser> Users { get; set; } = new();
    public List<SeedProject> Projects { get; set; } = new();

    public static Seed Load(string path)
    {
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        foreach (var tracker in seed.Projects.SelectMany(p => p.Trackers)) {
            foreach (var field in tracker.Schema) {
                if (field["id"] == null || field["name"] == null || field["type"] == null) {
                    throw new InvalidDataException($"{path}: a field of tracker {tracker.Id} lacks id, name or type");
                }
            }
        }
        return seed;
    }

    /// <summary>The seed user that the Authorization header names (Basic name:password, or Bearer token), else null.</summary>
    public SeedUser Authenticate(string header)
    {
        if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) {
            var token = header.Substring(7).Trim();
            return Users.FirstOrDefault(u => !string.IsNullOrEmpty(u.Token) && u.Token == token);
        }
        if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) {
            return null;
        }
        string pair;
        try {
            pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
        } catch (FormatException) {
            return null;
        }
        var colon = pair.IndexOf(':');
        return colon < 0 ? null : Users.FirstOrDefault(u => u.Name == pair.Substring(0, colon) && u.Password == pair.Substring(colon + 1));
    }
}

sealed class SeedUser
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Password { get; set; }
    public string Status { get; set; } = "ACTIVE";
    public string Token { get; set; }
    public string Email { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
}

sealed class SeedProject
{
    public int Id { get; set; }
    public string Name { get; set; }
    public List<SeedTracker> Trackers { get; set; } = new();
}

sealed class SeedTracker
{
    public int Id { get; set; }
    public string Name { get; set; }
    public List<JsonObject> Schema { get; set; } = new();
}
