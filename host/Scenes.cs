using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine host's part: builds each screen's objects as its scene file would, by filling every
/// unassigned engine-typed field of the scripts, then applying the links a scene makes.
/// </summary>
public static class Scenes
{
    /// <summary>How many placeholders an array field needs, where the code indexes more than two.</summary>
    private static readonly Dictionary<string, int> ArraySize = new Dictionary<string, int>
    {
        ["Kartu"] = 8, ["club"] = 13, ["diamond"] = 13, ["heart"] = 13, ["spade"] = 13, ["tutup"] = 1,
        ["BackgroundLogoJPSprites"] = 4, ["TogglePutaran"] = 4,
    };
    public const int Rows = 10;
    /// <summary>The gameplay screen's labels as the scene file sets them: counters at 0 and the win table's captions.</summary>
    private static readonly Dictionary<string, string> Labels = new Dictionary<string, string>
    {
        ["AngkaCredit"] = "0", ["BetSatu"] = "0", ["BetDua"] = "0", ["BetTiga"] = "0", ["BetEmpat"] = "0", ["NilaiBonus"] = "0",
        ["NilaiBonusFullHouse"] = "0", ["NilaiRoyalFlush"] = "0", ["NilaiAKingOf5"] = "0", ["NilaiStraightFlush"] = "0",
        ["NilaiAKingOf4"] = "0", ["NilaiFullHouse"] = "0", ["NilaiFlush"] = "0", ["NilaiStraight"] = "0", ["NilaiAKingOf3"] = "0",
        ["NilaiPair2"] = "0", ["NilaiAcePair"] = "0", ["RoyalFlush"] = "ROYAL FLUSH", ["AKingOf5"] = "5 OF A KIND",
        ["StraightFlush"] = "STR FLUSH", ["AKingOf4"] = "4 OF A KIND", ["FullHouse"] = "FULLHOUSE", ["Flush"] = "F L U S H",
        ["Straight"] = "STRAIGHT", ["AKingOf3"] = "3 OF A KIND", ["Pair2"] = "2 P 10", ["AcePair"] = "P AS",
    };
    /// <summary>Labels hidden until a table is shown.</summary>
    private static readonly string[] TableLabels =
    {
        "HurufMeja", "Meja", "Garis", "Room", "AngkaFull", "Credit", "Bet", "BetRoom", "eN", "Je", "eX", "Dua",
        "NilaiBonusRoyalFlush", "NilaiBonus5ofAKing", "NilaiBonusStraightFlush", "NilaiBonus4ofAKing",
    };
    public static readonly string[] Banks = { "BCA", "MANDIRI", "BRI", "MAYBANK", "PERMATA", "NIAGA", "BNI", "DANAMON", "LAINNYA" };

    /// <summary>The objects made for GameObject fields: canvases, popups and spinners.</summary>
    public static readonly HashSet<GameObject> Panels = new HashSet<GameObject>();

    public static void Register()
    {
        PlayerLoop.RegisterScene("LoginScreen", BuildLogin);
        PlayerLoop.RegisterScene("GameplayScreen", BuildGameplay);
    }

    private static void BuildLogin()
    {
        Panels.Clear();
        new GameObject("Camera").AddComponent<Camera>();
        var login = Script<LoginScript>();
        var registrasi = Attach<RegistrasiLoginScript>(Get<GameObject>(login, "RegistrasiCanvas"));
        var chat = Attach<ChatLogin>(Get<GameObject>(login, "ChatCanvas"), c => Set(c, "Chatting", Get<TextMeshProUGUI>(login, "Chatting")));
        var scroll = Script<ChatScrollBar>(s => Set(s, "Chatting", Get<TextMeshProUGUI>(login, "Chatting").transform));
        var peringatan = Script<Peringatan>();
        var musik = Script<MusicManagerLogin>();
        var global = Script<DataGlobal>();

        Listen(Get<InputField>(login, "username"), login.UseUsername);
        Listen(Get<InputField>(registrasi, "username"), registrasi.UseUsername);
        Listen(Get<InputField>(registrasi, "namabank"), registrasi.UseNamaBank);
        Listen(Get<InputField>(registrasi, "namarekening"), registrasi.NamaRekening);
        Dropdown bank = Get<Dropdown>(registrasi, "bank");
        bank.AddOptions(Banks.ToList());
        bank.onValueChanged.AddListener(_ => registrasi.IsiNamaBankLain());

        Activate(global, musik, peringatan, scroll, login);
    }

    private static void BuildGameplay()
    {
        Panels.Clear();
        new GameObject("Camera").AddComponent<Camera>();
        var menu = Script<MenuPanel>();
        TextMeshProUGUI chatting = Get<TextMeshProUGUI>(menu, "Chatting");
        var autoBet = Attach<MenuAutoBet>(Get<GameObject>(menu, "CanvasAutoBet"));
        Attach<ChatPlayScript>(Get<GameObject>(menu, "ChatCanvas"), c =>
        {
            Set(c, "Chatting", chatting);
            Set(c, "Username", menu.Username);
        });
        var scroll = Script<ChatScrollBar>(s => Set(s, "Chatting", chatting.transform));
        var bank = Script<BankScript>(b =>
        {
            Set(b, "Username", menu.Username);
            Set(b, "Deposit", menu.Deposit);
            Set(b, "Credit", menu.AngkaCredit);
        });
        var password = Script<GantiPasswordScript>(g => Set(g, "Username", menu.Username));
        var rows = Enumerable.Range(0, Rows).Select(i => Script<TableDetail>(null, $"TableDetail[{i}]")).ToArray();
        var allTable = Script<AllTable>(a => Set(a, "DaftarMeja", rows));
        var histories = Enumerable.Range(0, Rows).Select(i => Script<TableHistory>(null, $"TableHistory[{i}]")).ToArray();
        var history = Script<HistoryDetail>(h => Set(h, "DaftarHistori", histories));
        var peringatan = Script<PeringatanPlay>();
        var bonus = Script<PesanBonusCoin>();
        var musik = Script<MusicManager>();

        foreach (var label in Labels) Get<TextMeshProUGUI>(menu, label.Key).text = label.Value;
        foreach (string label in Labels.Keys.Concat(TableLabels)) Get<TextMeshProUGUI>(menu, label).gameObject.SetActive(false);
        Listen(Get<InputField>(bank, "NilaiRupiahKonfirmasiDeposit"), bank.NilaiCoin);
        Listen(Get<InputField>(bank, "PenarikanSaldoDeposit"), bank.NilaiCoinWithdraw);
        Listen(Get<InputField>(bank, "TransferSaldoDeposit"), bank.NilaiCoinTransfer);
        Toggles["ToggleAutoBet"] = autoBet.ChangeAutoBet;
        Toggles["TogglePutaran"] = autoBet.ChangePutaran;

        Activate(musik, peringatan, bonus, scroll, bank, password, allTable, history, menu);
    }

    /// <summary>The handler a toggle array's value change calls.</summary>
    public static readonly Dictionary<string, Action> Toggles = new Dictionary<string, Action>();

    private static T Script<T>(Action<T> link = null, string name = null) where T : MonoBehaviour, new()
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        T script = go.AddComponent<T>();
        link?.Invoke(script);
        Fill(script, go.name);
        return script;
    }

    private static T Attach<T>(GameObject canvas, Action<T> link = null) where T : MonoBehaviour, new()
    {
        T script = canvas.AddComponent<T>();
        link?.Invoke(script);
        Fill(script, typeof(T).Name);
        return script;
    }

    private static void Activate(params MonoBehaviour[] scripts)
    {
        foreach (MonoBehaviour script in scripts) script.gameObject.SetActive(true);
    }

    private static void Listen(InputField field, Action handler) => field.onValueChanged.AddListener(_ => handler());

    private static IEnumerable<FieldInfo> Fields(Type type)
    {
        for (; type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
            }
        }
    }

    private static FieldInfo Field(object script, string name) => Fields(script.GetType()).First(f => f.Name == name);
    public static T Get<T>(object script, string name) => (T)Field(script, name).GetValue(script);
    private static void Set(object script, string name, object value) => Field(script, name).SetValue(script, value);

    private static void Fill(object script, string prefix)
    {
        foreach (FieldInfo f in Fields(script.GetType()))
        {
            if (f.GetValue(script) != null || f.FieldType.IsValueType) continue;
            string name = prefix + "." + f.Name;
            if (f.FieldType.IsArray && IsEngine(f.FieldType.GetElementType()))
            {
                Type element = f.FieldType.GetElementType();
                var array = Array.CreateInstance(element, ArraySize.GetValueOrDefault(f.Name, 2));
                for (int i = 0; i < array.Length; i++) array.SetValue(Make(element, $"{name}[{i}]"), i);
                f.SetValue(script, array);
            }
            else if (IsEngine(f.FieldType))
            {
                f.SetValue(script, Make(f.FieldType, name));
            }
        }
    }

    private static bool IsEngine(Type type) => type.Namespace != null && (type.Namespace.StartsWith("UnityEngine") || type.Namespace == "TMPro");

    private static object Make(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            var panel = new GameObject(name);
            panel.SetActive(false);
            Panels.Add(panel);
            return panel;
        }
        if (!typeof(Component).IsAssignableFrom(type))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var go = new GameObject(name);
        if (type == typeof(Button)) go.AddComponent<Image>();
        if (type == typeof(InputField) && name.Contains("assword"))
        {
            var password = go.AddComponent<InputField>();
            password.contentType = InputField.ContentType.Password;
            return password;
        }
        if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }
}
