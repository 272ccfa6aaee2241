extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using GameServer = server::GameServer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the server stand-in on a free port with the deals a test gives, and the game as the
/// host starts it (its own scene builders), with the local clock at noon unless a test says so.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const string Dead = "hAs4c9dKs6h8c2 X 25 1 1";
    protected const string TwoPair = "sKhKc9d9s6h3c2 2P 67 2 3";
    protected readonly GameServer Server;
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest() : this(12, TwoPair) { }

    protected GameTest(int hour, params string[] deals)
    {
        Directory.CreateDirectory(Data);
        File.WriteAllLines(Path.Combine(Data, "deals.txt"), deals);
        Server = new GameServer(Path.Combine(Data, "deals.txt"));
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Server.Start(port);
        Environment.SetEnvironmentVariable("GAME_SERVER", $"http://127.0.0.1:{port}/");
        Environment.SetEnvironmentVariable("UNITY_DATA", Data);
        SetLocalHour(hour);
        PlayerLoop.Reset();
    }

    /// <summary>Fixes the local time zone so that the local hour is the one given.</summary>
    protected static void SetLocalHour(int hour)
    {
        int offset = hour - DateTime.UtcNow.Hour;
        if (offset > 14) offset -= 24;
        if (offset < -12) offset += 24;
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset >= 0 ? "-" : "+") + Math.Abs(offset));
        TimeZoneInfo.ClearCachedData();
    }

    protected void Start() => Host.Start();

    /// <summary>Brings a stopped server stand-in back on its port.</summary>
    protected void RestartServer() => Server.Start(new Uri(Environment.GetEnvironmentVariable("GAME_SERVER")).Port);

    /// <summary>Runs the host's commands and returns what the last one printed.</summary>
    protected string Run(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output = Host.Run(line);
        return output;
    }

    protected static T Script<T>() where T : Component => PlayerLoop.Objects.SelectMany(o => o.GetComponents<T>()).First();
    protected static T Field<T>(object script, string name) =>
        (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(script);
    protected static string Text(string name) => PlayerLoop.Objects.First(o => o.name == name).GetComponent<TMPro.TextMeshProUGUI>().text;
    protected static bool Open(string name) => PlayerLoop.Objects.First(o => o.name == name).activeSelf;

    protected GameServer.User AddUser(string name, long deposit)
    {
        var user = new GameServer.User { Password = "rahasia", Bank = "BCA", NamaRekening = "PEMILIK " + name, NomerRekening = name.Length + "0" + deposit, Deposit = deposit };
        Server.Users[name] = user;
        return user;
    }

    /// <summary>Starts the game and signs the user in, up to the gameplay screen.</summary>
    protected void SignIn(string name = "BUDI", long deposit = 100000)
    {
        if (!Server.Users.ContainsKey(name)) AddUser(name, deposit);
        Start();
        Run("wait 1", "clear LoginScript.username", "type LoginScript.username " + name, "type LoginScript.password rahasia", "click LoginScript.Login", "wait 2");
    }

    /// <summary>Picks a room, takes one of its tables and coins in for the given number of ticks.</summary>
    protected void TakeTable(string room = "10c", int row = 0, int coins = 1)
    {
        Run("close MenuPanel.PesanPertamaCanvas", "open AllTable.tablePilihan", "click AllTable.PilihRoom " + room, "wait 0.1",
            $"click TableDetail[{row}].SelectMeja", "wait 0.1");
        if (coins > 0) Run("click MenuPanel.CoinInPressed", "wait " + (coins - 0.5) / 10, "click MenuPanel.CoinInUnPressed");
    }

    protected static MenuPanel Menu => MenuPanel.instance;

    public void Dispose()
    {
        Server.Stop();
        PlayerLoop.Reset();
        Directory.Delete(Data, true);
    }
}
