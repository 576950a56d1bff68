// Stands in for the game's server: the console entry (port from EPM_SERVER_PORT or the first argument, default 8765).
namespace GameServer;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = 8765;
        string s = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("EPM_SERVER_PORT");
        if (!string.IsNullOrEmpty(s) && !int.TryParse(s, out port)) { Console.Error.WriteLine("bad port: " + s); Environment.Exit(2); }
        var server = Server.Start(port);
        Console.WriteLine("GameServer listening on " + server.Url);
        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
        AppDomain.CurrentDomain.ProcessExit += (_, _) => done.Set();
        done.Wait();
        server.Stop();
    }
}
