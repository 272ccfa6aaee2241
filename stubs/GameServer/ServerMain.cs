// Stand-in for the game server: starts GameServer on 127.0.0.1 and takes the operator's chat
// replies from standard input, one a line: "<user or ip> <text>".
using System;
using System.IO;

public static class ServerMain
{
    public static void Main()
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "8087");
        var server = new GameServer(Path.Combine(AppContext.BaseDirectory, "deals.txt"));
        server.Start(port);
        Console.WriteLine($"game server stand-in on http://127.0.0.1:{port}/");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            int space = line.IndexOf(' ');
            if (space > 0) server.OperatorReply(line.Substring(0, space), line.Substring(space + 1));
        }
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
