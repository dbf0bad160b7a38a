using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

// a played game mostly waits on its clock: several run side by side
[assembly: Xunit.CollectionBehavior(MaxParallelThreads = 4)]

/// <summary>
/// A game played as a person plays it, from the README's commands: the server stand-in with a copy
/// of stubs/GameServer/play.json on free ports, then the Player fed typed commands. A test may change
/// the script first; the Player's transcript and the server's log of requests are what it checks.
/// </summary>
public sealed class Play : IDisposable
{
    /// <summary>Typed commands that log in as pilot01 and enter the first server's city.</summary>
    public const string Login = ToServerList + EnterGame;

    /// <summary>Typed commands that log in as pilot01, up to the server list.</summary>
    public const string ToServerList = @"
wait 6
click UIRoot/LoginWin/agreementBox/chooseBox/confirmBt
click UIRoot/LoginWin/noteBox/confirmBt
wait 1
click UIRoot/LoginWin/sdkLoginBt
click UIRoot/LoginWin/loginBox/accountBox/inputNumBox/accountLoginBt
type UIRoot/LoginWin/loginBox/accountBox/inputAccountBox/inputid pilot01
type UIRoot/LoginWin/loginBox/accountBox/inputAccountBox/inputpw secret
click UIRoot/LoginWin/loginBox/accountBox/inputAccountBox/loginBt
wait 3
";

    /// <summary>Typed commands that enter the chosen server and wait for the city.</summary>
    public const string EnterGame = @"
click UIRoot/LoginWin/enterGameBox/enterGameBt
wait 8
";

    static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
    readonly string dir = Path.Combine(Path.GetTempPath(), "game-play-" + Guid.NewGuid().ToString("N"));
    readonly StringBuilder serverLog = new StringBuilder();
    readonly Process server;
    readonly int webPort;

    public readonly JsonData Script;

    public Play(Action<JsonData> change = null)
    {
        Directory.CreateDirectory(dir);
        string root = bin;
        while (!File.Exists(Path.Combine(root, "Game.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        Script = JsonMapper.ToObject(File.ReadAllText(Path.Combine(root, "stubs/GameServer/play.json")));
        webPort = freePort();
        int gamePort = freePort();
        Script["web_port"] = webPort;
        Script["game_port"] = gamePort;
        JsonData servers = Script["http"]["/sw_mg_rpg/index.php/Home/Login/login"]["service_list"];
        for (int i = 0; i < servers.Count; i++) servers[i]["service_port"] = gamePort;
        if (change != null) change(Script);
        string file = Path.Combine(dir, "play.json");
        File.WriteAllText(file, Script.ToJson());

        server = start("GameServer.exe", "\"" + file + "\"", null);
        server.OutputDataReceived += (s, e) => { lock (serverLog) serverLog.AppendLine(e.Data); };
        server.BeginOutputReadLine();
        for (int i = 0; i < 100 && !ServerLog.Contains("game on"); i++) Thread.Sleep(100);
    }

    public string ServerLog { get { lock (serverLog) return serverLog.ToString(); } }

    /// <summary>Runs the Player on the typed commands (quit is added) and gives its transcript.</summary>
    public string Run(string commands)
    {
        Process player = start("Player.exe", "", p =>
        {
            p.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + webPort;
            p.EnvironmentVariables["GAME_DATA_PATH"] = dir;
        });
        StringBuilder output = new StringBuilder();
        player.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        player.ErrorDataReceived += (s, e) => { };
        player.BeginOutputReadLine();
        player.BeginErrorReadLine();
        player.StandardInput.Write(commands.Replace("\r", "") + "\nquit\n");
        player.StandardInput.Close();
        if (!player.WaitForExit(180000)) player.Kill();
        player.WaitForExit();
        lock (output) return output.ToString();
    }

    /// <summary>What the transcript printed after the n-th (from 0) typed command that starts with the given text.</summary>
    public static string After(string transcript, string command, int n = 0)
    {
        string[] parts = ("\n" + transcript).Split(new[] { "\n> " }, StringSplitOptions.None);
        string part = parts.Where(p => p.StartsWith(command)).ElementAt(n);
        return part.Substring(part.IndexOf('\n') + 1);
    }

    static int freePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static Process start(string exe, string args, Action<ProcessStartInfo> env)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, exe) + "\" " + args)
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        if (env != null) env(info);
        return Process.Start(info);
    }

    public void Dispose()
    {
        try { server.Kill(); server.WaitForExit(); } catch (InvalidOperationException) { }
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }
}
