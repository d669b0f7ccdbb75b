// Stand-in for the platform web service /Service.asmx (SOAP 1.1, document/literal, namespace http://tempuri.org/).
// The licence is never granted: ValidateLicenseKey answers "" and ActivateLicenseKey false, always. The user data
// store starts from data/userdata.json and keeps changes in memory; an entry belongs to the licence key it was set
// under (the program passes the user's), and the key "Public" makes it public data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

static class Soap
{
    sealed class Entry
    {
        public string key, value, owner;
        public bool @public;
    }

    static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/", Tns = "http://tempuri.org/",
        Xsi = "http://www.w3.org/2001/XMLSchema-instance", Xsd = "http://www.w3.org/2001/XMLSchema";
    static Dictionary<(string Owner, string Key), Entry> _data;
    static readonly HashSet<string> LoggedIn = new(StringComparer.OrdinalIgnoreCase);

    public static void Load(string path) => _data = JArray.Parse(File.ReadAllText(path)).ToObject<List<Entry>>().ToDictionary(e => (e.owner, e.key));

    public static void Map(WebApplication app) => app.MapPost("/Service.asmx", async (HttpContext c) =>
    {
        XElement op;
        try { op = (await XDocument.LoadAsync(c.Request.Body, LoadOptions.None, default)).Descendants(Env + "Body").Elements().First(); }
        catch (Exception e) { return Reply(Fault("soap:Client", "Unreadable request: " + e.Message), 500); }
        string P(string name) => op.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";
        string name = op.Name.LocalName;
        object result;
        lock (_data)
            switch (name)
            {
                case "LoggedUsers":
                    if (P("status") == "1") LoggedIn.Add(P("username"));
                    else LoggedIn.Remove(P("username"));
                    result = LoggedIn.Count;
                    break;
                case "LatestTime":
                    result = (long)(DateTime.Now - new DateTime(1970, 1, 1, 5, 30, 0)).TotalSeconds;
                    break;
                case "ValidateLicenseKey":
                    result = "";
                    break;
                case "ActivateLicenseKey":
                    result = false;
                    break;
                case "GetUserData":
                    result = _data.TryGetValue((P("licenseKey"), P("key")), out var e) ? e.value : "";
                    break;
                case "SetUserData":
                    if (P("value") == "") _data.Remove((P("licenseKey"), P("key")));
                    else _data[(P("licenseKey"), P("key"))] = new Entry { key = P("key"), value = P("value"), owner = P("licenseKey"), @public = P("licenseKey") == "Public" };
                    result = null;
                    break;
                case "ListUserData":
                    result = _data.Values.Where(k => !k.@public && k.owner == P("licenseKey")).Select(k => k.key).ToArray();
                    break;
                case "ListPublicData":
                    result = _data.Values.Where(k => k.@public && k.key.StartsWith(P("prefix"))).Select(k => k.key).ToArray();
                    break;
                case "ClearAlerts":
                    result = null;
                    break;
                case "PiBLog":
                    Console.WriteLine("PiBridge used by " + P("username"));
                    result = null;
                    break;
                default:
                    return Reply(Fault("soap:Client", "Unknown operation " + name), 500);
            }
        var response = new XElement(Tns + (name + "Response"));
        if (result is string[] keys)
            response.Add(new XElement(Tns + (name + "Result"), keys.Select(k => new XElement(Tns + "anyType", new XAttribute(Xsi + "type", "xsd:string"), k))));
        else if (result != null)
            response.Add(new XElement(Tns + (name + "Result"), result is bool b ? (b ? "true" : "false") : result));
        return Reply(response, 200);
    });

    static XElement Fault(string code, string text) => new(Env + "Fault", new XElement("faultcode", code), new XElement("faultstring", text));

    static IResult Reply(XElement body, int status)
    {
        var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Env + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", Env), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
            new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XElement(Env + "Body", body)));
        return Results.Content(doc.Declaration + doc.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", null, status);
    }
}
