// Plumbing of the stand-in for the broker's REST API: routes under /api/, JSON request bodies, the session check
// (X-Authorization-Token) and the reply shapes {"status","message","data"} and {"errors":{"detail"}}.
using System;
using System.IO;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class Rest
{
    public static IResult Json(object o, int status = 200) =>
        Results.Content(JsonConvert.SerializeObject(o), "application/json", Encoding.UTF8, status);

    public static IResult Ok(string message, object data = null) =>
        Json(new JObject { ["status"] = "success", ["message"] = message, ["data"] = data == null ? new JObject() : JToken.FromObject(data) });

    /// <summary>A refusal; data is an empty object unless given, as some readers index into it before the status.</summary>
    public static IResult Error(string message, int status = 400, object data = null) =>
        Json(new JObject { ["status"] = "error", ["message"] = message, ["data"] = data == null ? new JObject() : JToken.FromObject(data) }, status);

    public static IResult Detail(string detail, int status = 400) => Json(new { errors = new { detail } }, status);

    /// <summary>Maps METHOD /api/ROUTE. With auth, a call without a live session's token is refused.</summary>
    public static void Api(WebApplication app, string method, string route, bool auth, Func<HttpContext, JObject, Session, IResult> handler)
    {
        app.MapMethods("/api/" + route, new[] { method }, async (HttpContext c) =>
        {
            var body = new JObject();
            var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
            if (text.Trim().Length > 0)
                try { body = JObject.Parse(text); }
                catch (JsonException e) { return Detail("invalid JSON body: " + e.Message); }
            Session s = null;
            if (auth && (s = Accounts.SessionOf(c.Request.Headers["X-Authorization-Token"].ToString())) == null)
                return Error("Unauthorised access, please login again", 401);
            return handler(c, body, s);
        });
    }

    public static string Query(HttpContext c, string name) => c.Request.Query[name].ToString();
    public static string Route(HttpContext c, string name) => c.Request.RouteValues[name]?.ToString();
}
