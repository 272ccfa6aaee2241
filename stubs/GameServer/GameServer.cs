// Stand-in for the game server: the endpoints the client posts to, answered from state kept in
// memory. Replies are AES-encrypted (E) or plain (P) exactly where the client expects each.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer
{
    public class User
    {
        public string Password, Bank, NamaRekening, NomerRekening, Hp, Email, Room = "";
        public long Deposit;
        /// <summary>Credited to the deposit and not yet reported by cekdeposit.php.</summary>
        public long Kiriman;
        public bool Blocked;
        /// <summary>The unfinished round as masukkartu2.php posted it (31 fields).</summary>
        public string[] Round;
    }

    public class Table
    {
        public string Room, Meja, User = "", Colok = "A", Data = "", Credit = "0";
        public string Royal = "400", Five = "200", Str = "100", Four = "50";
        public readonly List<string[]> History = new List<string[]>();
    }

    public static readonly string[] Rooms = { "10c", "20c", "50c", "50c x2", "50c x5", "50c x10", "50c x20" };
    public const int TablesPerRoom = 10;
    public const string NoHistory = "BELUM ADA PERMAINAN DI MEJA INI, AYO BERMAIN.";

    public string Version = Environment.GetEnvironmentVariable("GAME_SERVER_VERSION") ?? "3.1.1.1.1.6";
    public string Website = Environment.GetEnvironmentVariable("GAME_SERVER_WEBSITE") ?? "https://game.example/";
    public string Rekening = "BCA 1234567890 A/N OPERATOR";
    public int Capacity = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_CAPACITY") ?? "20");
    /// <summary>Set while the game is closed: the version check answers TUTUP.</summary>
    public bool Tutup;
    public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
    public readonly Dictionary<string, string> PortOf = new Dictionary<string, string>();
    public readonly List<Table> Tables = new List<Table>();
    public readonly List<string> Pengumuman = new List<string> { "SELAMAT DATANG, SELAMAT BERMAIN", "DEPOSIT DAN WITHDRAW 24 JAM" };
    public readonly List<string> Wins = new List<string>();
    public readonly Dictionary<string, Queue<string>> Operator = new Dictionary<string, Queue<string>>();
    public readonly List<string> ChatLog = new List<string>();
    /// <summary>The deals served in turn, one a line as in deals.txt.</summary>
    public readonly List<string> Deals;
    private int nextDeal;
    private readonly object gate = new object();
    private HttpListener listener;

    public GameServer(string dealsFile)
    {
        Deals = File.ReadAllLines(dealsFile).Where(l => l.Trim().Length > 0).ToList();
        foreach (string room in Rooms)
        {
            for (int i = 1; i <= TablesPerRoom; i++) Tables.Add(new Table { Room = room, Meja = i.ToString() });
        }
    }

    public void Start(int port)
    {
        listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() => listener.Close();

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string reply;
            try
            {
                lock (gate) reply = Handle(context.Request.Url.AbsolutePath.TrimStart('/'), HttpUtility.ParseQueryString(body));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                reply = null;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "");
            context.Response.StatusCode = reply == null ? 400 : 200;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>Queues an operator's chat reply for a user (or, on the login screen, an ip).</summary>
    public void OperatorReply(string to, string text)
    {
        lock (gate)
        {
            if (!Operator.ContainsKey(to)) Operator[to] = new Queue<string>();
            Operator[to].Enqueue(text);
        }
    }

    private static string E(string text) => AESEncrypt.Encrypt(text);

    public string Handle(string endpoint, NameValueCollection form)
    {
        string F(string name) => form[name] == null ? "" : AESEncrypt.Decrypt(form[name]);
        User user = Users.GetValueOrDefault(F("user")) ?? Users.GetValueOrDefault(F("username"));
        switch (endpoint)
        {
            case "versi2.php":
                if (F("versi") != Version) return E("NEWUPDATE");
                if (Tutup) return E("TUTUP");
                return E(GivePort(F("ip")));
            case "cekfreeport.php":
                return E(GivePort(F("ip")));
            case "cekwebsite.php":
                return E(Website);
            case "registrasi.php":
                if (F("username").Length == 0 || F("password").Length == 0) return "0";
                if (Users.ContainsKey(F("username"))) return "2";
                if (Users.Values.Any(u => u.NomerRekening == F("nomerrekening"))) return "3";
                Users[F("username")] = new User
                {
                    Password = F("password"), Bank = F("bank"), NamaRekening = F("namarekening"),
                    NomerRekening = F("nomerrekening"), Hp = F("nomerhandphone"), Email = F("email"),
                };
                return "1";
            case "masuk2.php":
                if (user == null) return "unknownuser";
                if (user.Password != F("password")) return "unknownpassword";
                if (user.Blocked) return "payah";
                user.Kiriman = 0;
                return user.Deposit.ToString();
            case "exitlogin.php":
                if (PortOf.GetValueOrDefault(F("user")) != F("port")) return E("GAGAL");
                PortOf.Remove(F("user"));
                return E("CLOSE");
            case "cekport.php":
                return PortOf.ContainsValue(F("port")) ? "1" : "0";
            case "cekpesanlogin.php":
            case "cekpesan.php":
                return Operator.GetValueOrDefault(F("user"))?.Count > 0 ? "1" : "0";
            case "pesanpertamachat.php":
                return E(F("status") == "LOGIN" ? "Selamat datang, ada yang bisa kami bantu?" : "Halo, selamat bermain. Ada yang bisa kami bantu?");
            case "kirimpesanchat.php":
                if (F("pesan").Length == 0) return "null";
                ChatLog.Add(F("dari") + ">" + F("pesan"));
                Console.WriteLine($"chat {F("dari")} -> {F("ke")}: {F("pesan")}");
                return E(F("dari") + ">" + F("pesan"));
            case "terimapesanchat.php":
                Queue<string> waiting = Operator.GetValueOrDefault(F("user"));
                return waiting?.Count > 0 ? E(waiting.Dequeue()) : "null";
            case "pengumuman.php":
                return NextAnnouncement(int.Parse(form["NoPeng"] ?? "0"), int.Parse(form["NoWin"] ?? "0"));
            case "cektanggal.php":
                return E(DateTime.Now.ToString("yyyy-MM-dd") + ">" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            case "pesanpertama.php":
                return E("SELAMAT DATANG " + F("user") + "\nSELAMAT BERMAIN DAN SEMOGA BERUNTUNG");
            case "pilihroom.php":
                if (user == null) return null;
                user.Room = F("room");
                return RoomList(user.Room);
            case "cekhistori.php":
                return HistoryList(FindTable(F("room"), F("meja")));
            case "masukmeja.php":
                return TakeTable(user, F("meja"));
            case "masuktipe.php":
                if (user != null) user.Room = F("room");
                return "1";
            case "ubahcolok.php":
                FindTable(user?.Room, F("meja")).Colok = F("colok");
                return "1";
            case "masukkartu2.php":
                string[] fields = { "meja", "colok", "credit", "bet1", "bet2", "bet3", "bet4", "bnsroyal", "bns5", "bnsstr", "bns4", "bnsfull",
                    "royalflush", "akindof5", "strflush", "akindof4", "fullhouse", "flush", "straight", "akindof3", "pair2", "acepair",
                    "deposit", "play", "data", "mouse", "klik", "coin", "kali", "bet", "jp" };
                user.Round = fields.Select(F).ToArray();
                SaveCoins(user, F("deposit"), F("credit"));
                return "1";
            case "masukcoin.php":
            case "keluarcoin.php":
                SaveCoins(user, F("deposit"), F("kredit"));
                return "1";
            case "awalmain2.php":
                if (user?.Round == null || (user.Round[2] == "0" && user.Round.Skip(3).Take(4).All(b => b == "0"))) return "null";
                user.Round[22] = user.Deposit.ToString();
                return E(string.Join(">", user.Round));
            case "refresh.php":
            case "refreshwin.php":
                Table table = FindTable(F("room"), F("meja"));
                user.Deposit = long.Parse(F("deposit"));
                string hand = endpoint == "refresh.php" ? HandCode(table.Data) : F("status");
                string won = endpoint == "refresh.php" ? F("win") : F("coinmenang");
                table.History.Add(new[] { hand + " " + won + "c", "KARTU : " + table.Data.Substring(0, 14) + "\nHASIL : " + hand + "\nCOIN : " + won + " (BET " + F("bet") + ")" });
                if (endpoint == "refreshwin.php") Wins.Add(F("keterangan").Replace("#", DateTime.Now.ToString("HH:mm")));
                return Deal(table);
            case "step.php":
            case "step2.php":
                return Deal(FindTable(user?.Room, F("meja")));
            case "informasirekening.php":
                return E(Rekening);
            case "konfirmasideposit.php":
                return E(user.Bank + ">" + user.NamaRekening + ">" + user.NomerRekening);
            case "kirimkonfirmasideposit.php":
                if (user == null || !long.TryParse(F("rupiah"), out long rupiah) || rupiah <= 0) return "Fail";
                user.Deposit += rupiah;
                user.Kiriman += rupiah;
                return "Success";
            case "cekdeposit.php":
                if (user == null) return "0";
                long kiriman = user.Kiriman;
                user.Kiriman = 0;
                return kiriman.ToString();
            case "kirimpenarikandeposit.php":
                if (user == null) return "Fail";
                if (user.Password != F("password")) return "Salah";
                return Move(user, null, F("debet"));
            case "penerimadeposit.php":
                var others = Users.Keys.Where(name => Users[name] != user).ToList();
                if (others.Count == 0) return "kosong";
                return JsonSerializer.Serialize(new { transfer = others.Select(name => new { username = E(name) }) });
            case "kirimtransferdeposit.php":
                if (user == null) return "Fail";
                if (user.Password != F("password")) return "Salah";
                User penerima = Users.GetValueOrDefault(F("penerima"));
                if (penerima == null || penerima == user) return "Fail";
                return Move(user, penerima, F("transfer"));
            case "gantipassword.php":
                if (user == null) return "Fail";
                if (user.Password != F("passwordlama")) return "Salah";
                user.Password = F("passwordbaru");
                return "Success";
            case "logout.php":
                EndSession(user, F("port"));
                return "1";
            case "keluar.php":
                user.Deposit += long.Parse(F("credit"));
                Table left = FindTable(user.Room, F("meja"));
                left.User = "";
                left.Credit = "0";
                EndSession(user, F("port"));
                return "1";
        }
        return null;
    }

    private string GivePort(string ip)
    {
        if (PortOf.TryGetValue(ip, out string port)) return port;
        for (int i = 1; i <= Capacity; i++)
        {
            string free = (9000 + i).ToString();
            if (!PortOf.ContainsValue(free))
            {
                PortOf[ip] = free;
                return free;
            }
        }
        return "FULLTABLE";
    }

    private void EndSession(User user, string port)
    {
        foreach (string ip in PortOf.Where(p => p.Value == port).Select(p => p.Key).ToList()) PortOf.Remove(ip);
        user.Round = null;
        FreeTable(NameOf(user));
    }

    private string NameOf(User user) => Users.First(u => u.Value == user).Key;

    /// <summary>Frees the table the player held, if any.</summary>
    private void FreeTable(string name)
    {
        foreach (Table held in Tables.Where(t => t.User == name))
        {
            held.User = "";
            held.Credit = "0";
        }
    }

    private string NextAnnouncement(int noPeng, int noWin)
    {
        if (noWin < Wins.Count) return noPeng + "#" + (noWin + 1) + "#" + Wins[noWin];
        int next = noPeng % Pengumuman.Count + 1;
        return next + "#" + noWin + "#" + Pengumuman[next - 1];
    }

    private Table FindTable(string room, string meja) => Tables.First(t => t.Room == room && t.Meja == meja);

    private string NextDealLine()
    {
        string line = Deals[nextDeal % Deals.Count];
        nextDeal++;
        return line;
    }

    /// <summary>Gives the table the next deal: "KARTU>eData", or "KIRIMAN>eData>CODE" for a jackpot line.</summary>
    private string Deal(Table table)
    {
        string[] line = NextDealLine().Split('>');
        table.Data = line[0];
        return E(line.Length > 1 ? "KIRIMAN>" + line[0] + ">" + line[1] : "KARTU>" + line[0]);
    }

    private static string HandCode(string data)
    {
        string[] parts = data.Split(' ');
        return parts.Length == 6 ? parts[2] : parts[1];
    }

    private string TakeTable(User user, string meja)
    {
        Table table = FindTable(user.Room, meja);
        string name = NameOf(user);
        string occupant = table.User == name ? "" : table.User;
        if (occupant == "")
        {
            FreeTable(name);
            table.User = name;
            table.Data = NextDealLine().Split('>')[0];
        }
        var row = new
        {
            meja = E(table.Meja), user = E(occupant), colok = E(table.Colok), royalflush = E(table.Royal), fiveking = E(table.Five),
            strflush = E(table.Str), fourking = E(table.Four), l1 = E("00"), l2 = E("00"), l3 = E("00"), l4 = E("00"), l5 = E("00"),
            l6 = E("00"), l7 = E("00"), data = E(table.Data),
        };
        return JsonSerializer.Serialize(new { Meja = new[] { row } });
    }

    private string RoomList(string room)
    {
        var tables = Tables.Where(t => t.Room == room).ToList();
        return JsonSerializer.Serialize(new
        {
            Meja = tables.Select(t => new { meja = E(t.Meja), user = E(t.User), royalflush = E(t.Royal), fiveking = E(t.Five), strflush = E(t.Str), fourking = E(t.Four) }),
            history = tables.Select(t => E(t.History.Count == 0 ? NoHistory : t.History.Count + " PERMAINAN, TERAKHIR " + t.History[^1][0])),
        });
    }

    private string HistoryList(Table table) =>
        JsonSerializer.Serialize(new { histori = Enumerable.Reverse(table.History).Select(h => new { text = E(h[0]), detail = E(h[1]) }) });

    private void SaveCoins(User user, string deposit, string credit)
    {
        user.Deposit = long.Parse(deposit);
        string name = NameOf(user);
        Table table = Tables.FirstOrDefault(t => t.User == name);
        if (table != null) table.Credit = credit;
        if (user.Round != null) user.Round[2] = credit;
    }

    /// <summary>Withdraws (to == null) or transfers an amount of the user's deposit.</summary>
    private static string Move(User from, User to, string amount)
    {
        if (!long.TryParse(amount, out long value) || value <= 0 || value > from.Deposit) return "Fail";
        from.Deposit -= value;
        if (to != null) to.Deposit += value;
        return "Success";
    }
}
