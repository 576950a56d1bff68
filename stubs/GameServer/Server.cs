// Stands in for the game's server: the HTTP listener, the routing on the file name ("monster_buy.php") and the session check.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GameServer;

/// <summary>The posted form fields; a missing field reads as "".</summary>
public class Form
{
    public readonly Dictionary<string, string> Fields = new();
    public string this[string key] => Fields.TryGetValue(key, out var v) ? v : "";
    /// <summary>Present and not the client's "no change" mark (-1).</summary>
    public bool Has(string key) => this[key].Length > 0 && this[key] != "-1";
    public int I(string key, int def = 0) => int.TryParse(this[key], out var v) ? v : def;
    public long L(string key, long def = 0) => long.TryParse(this[key], out var v) ? v : def;
}

public partial class Server
{
    // 응답 코드: CheckServerSessionAndChecking 은 4000/5000/6000 에 에러 팝업을 띄운다.
    public const string OK = "100", FAIL = "200", SESSION_ERROR = "4000", NO_PLAYER = "5000";

    HttpListener listener;
    readonly object gate = new();
    readonly Dictionary<string, Func<Player, Form, string>> routes = new();
    readonly HashSet<string> noSession = new();
    public readonly Dictionary<string, Player> Players = new();
    /// <summary>Coupon codes and their mail type (type_index, 200 + reward kind); from EPM_COUPONS ("CODE=201,CODE2=202") or added by a test.</summary>
    public readonly Dictionary<string, int> Coupons = new();
    public int Port { get; private set; }
    public string Url => "http://127.0.0.1:" + Port + "/";
    int nextGamecode = 1000001;

    public static Server Start(int port)
    {
        var s = new Server();
        s.RegisterMember(); s.RegisterStage(); s.RegisterMonster(); s.RegisterRelic(); s.RegisterMine();
        s.RegisterSmithy(); s.RegisterDungeon(); s.RegisterEndContents(); s.RegisterShop();
        foreach (var c in (Environment.GetEnvironmentVariable("EPM_COUPONS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            if (c.Split('=') is [var code, var type] && int.TryParse(type, out var t)) s.Coupons[code.Trim()] = t;
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
        }
        s.Port = port;
        s.listener = new HttpListener();
        s.listener.Prefixes.Add(s.Url);
        s.listener.Start();
        _ = s.Loop();
        return s;
    }

    public void Stop()
    {
        try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
    }

    void On(string name, Func<Player, Form, string> handler, bool session = true)
    {
        routes[name] = handler;
        if (!session) noSession.Add(name);
    }

    async Task Loop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); } catch (Exception) { return; }
            _ = Task.Run(() => Serve(ctx));
        }
    }

    void Serve(HttpListenerContext ctx)
    {
        string reply;
        try
        {
            var form = ReadForm(ctx.Request);
            string name = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            name = name.Substring(name.LastIndexOf('/') + 1).ToLowerInvariant();
            if (name.EndsWith(".php")) name = name.Substring(0, name.Length - 4);
            reply = Handle(name, form);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("GameServer: " + e);
            reply = FAIL;
        }
        var bytes = Encoding.UTF8.GetBytes(reply);
        ctx.Response.ContentType = "text/plain; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        try { ctx.Response.OutputStream.Write(bytes); ctx.Response.Close(); } catch (Exception) { }
    }

    /// <summary>Answers one request: finds the player by player_gamecode and checks player_session_key.</summary>
    public string Handle(string name, Form form)
    {
        if (!routes.TryGetValue(name, out var handler)) return FAIL;
        lock (gate)
        {
            CheckLeague();
            Player p = null;
            if (!noSession.Contains(name))
            {
                if (!Players.TryGetValue(form["player_gamecode"], out p)) return NO_PLAYER;
                if (p["session"] != form["player_session_key"]) return SESSION_ERROR;
            }
            return handler(p, form);
        }
    }

    static Form ReadForm(HttpListenerRequest req)
    {
        var form = new Form();
        if (!req.HasEntityBody) return form;
        string body;
        using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        string type = req.ContentType ?? "";
        int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && b >= 0)
        {
            string boundary = "--" + type.Substring(b + 9).Trim('"', ' ');
            foreach (var part in body.Split(boundary))
            {
                int head = part.IndexOf("\r\n\r\n");
                var name = System.Text.RegularExpressions.Regex.Match(part, "name=\"?([^\";\r\n]+)");
                if (head < 0 || !name.Success || name.Index > head) continue;
                string key = name.Groups[1].Value;
                string value = part.Substring(head + 4);
                if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                form.Fields[key] = value;
            }
        }
        else
        {
            foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string k = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form.Fields[k] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
        }
        return form;
    }

    // ---- helpers shared by the handlers ----

    public static DateTime Now => DateTime.Now;
    /// <summary>The client parses dates with DateTime.Parse; '/' and '|' separate its fields, so neither may appear.</summary>
    public static string Fmt(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    public static DateTime ParseTime(string s) =>
        DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : DateTime.MinValue;

    /// <summary>A list as the client's DataManager reads it: "rows|fields|first row", then "&lt;br&gt;" and the other rows.</summary>
    public static string List(int fieldCount, IEnumerable<string> rows, int? listCount = null)
    {
        var all = rows.ToList();
        if (all.Count == 0) return (listCount ?? 0) + "|" + fieldCount;
        return (listCount ?? all.Count) + "|" + fieldCount + "|" + string.Join("<br>", all);
    }

    public static DateTime NextDay => Now.Date.AddDays(1);
    public static DateTime NextWeek
    {
        get { int d = ((int)DayOfWeek.Monday - (int)Now.DayOfWeek + 7) % 7; return Now.Date.AddDays(d == 0 ? 7 : d); }
    }
    /// <summary>The league number: one league a week, counted from the first Monday of 2019.</summary>
    public static int LeagueCount => (int)((Now.Date - new DateTime(2019, 1, 7)).TotalDays / 7) + 1;

    Player Find(string gamecode) => Players.TryGetValue(gamecode ?? "", out var p) ? p : null;
    IEnumerable<Player> Others(Player p) => Players.Values.Where(o => o != p && o["server_index"] == p["server_index"]);
}
