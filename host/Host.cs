using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the two screens, loads the login screen and runs the user's commands, one
/// a line, until quit, the end of input, or the game quits.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!PlayerLoop.HasQuit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            string output = Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        if (PlayerLoop.HasQuit) Console.WriteLine("quit");
    }

    public static void Start()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScreen");
        PlayerLoop.Frame();
    }

    /// <summary>Does what one command line says, as a user's hand would, and returns what it prints.</summary>
    public static string Run(string line)
    {
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Trim().Split(' ', 3);
        if (words[0] == "") return "";
        string target = words.Length > 1 ? words[1] : "";
        string rest = line.Substring(line.IndexOf(target) + target.Length).Trim();
        if (hash >= 0) rest = rest.Substring(0, Math.Max(0, rest.IndexOf('#'))).Trim();
        switch (words[0])
        {
            case "type":
            case "clear":
                InputField field = Find<InputField>(target);
                if (field == null) return $"no input field {target}";
                if (words[0] == "clear") Change(field, "");
                foreach (char c in words[0] == "type" ? rest : "") Change(field, field.text + c);
                return "";
            case "pick":
                Dropdown dropdown = Find<Dropdown>(target);
                int option = dropdown?.options.FindIndex(o => o.text == rest) ?? -1;
                if (option < 0) return $"no option {rest} in {target}";
                dropdown.value = option;
                dropdown.onValueChanged.Invoke(option);
                return "";
            case "toggle":
                Toggle toggle = Find<Toggle>(target);
                if (toggle == null) return $"no toggle {target}";
                toggle.isOn = rest == "on";
                string array = target.Substring(target.IndexOf('.') + 1).Split('[')[0];
                if (Scenes.Toggles.TryGetValue(array, out Action changed)) changed();
                return "";
            case "click":
                return Click(target, rest);
            case "open":
            case "close":
                GameObject panel = PlayerLoop.Objects.FirstOrDefault(o => o.name == target);
                if (panel == null) return $"no object {target}";
                panel.SetActive(words[0] == "open");
                return "";
            case "focus":
                PlayerLoop.SendFocus(target == "on");
                return "";
            case "wait":
                PlayerLoop.RunFor(double.Parse(target, CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
        }
        return $"unknown command {words[0]}";
    }

    private static void Change(InputField field, string text)
    {
        field.text = text;
        field.caretPosition = text.Length;
        field.onValueChanged.Invoke(text);
    }

    private static T Find<T>(string name) where T : Component =>
        PlayerLoop.Objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    private static string Click(string target, string argument)
    {
        int dot = target.LastIndexOf('.');
        string owner = dot > 0 ? target.Substring(0, dot) : target;
        string type = owner.Split('[')[0];
        MonoBehaviour script = PlayerLoop.Objects
            .SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().Name == type && (owner == type || s.gameObject.name == owner));
        MethodInfo method = script?.GetType().GetMethod(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null) return $"no method {target}";
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            object result = method.Invoke(script, args);
            if (result is System.Collections.IEnumerator routine) script.StartCoroutine(routine);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
        return "";
    }

    /// <summary>What a person would see: the screen, its texts, open panels, sounds and addresses.</summary>
    public static string Show()
    {
        var text = new StringBuilder($"screen: {PlayerLoop.SceneName}\n");
        foreach (GameObject o in PlayerLoop.Objects.Where(o => o.activeSelf))
        {
            string shown = o.GetComponent<TextMeshProUGUI>()?.text ?? o.GetComponent<Text>()?.text
                ?? o.GetComponent<SpriteRenderer>()?.sprite?.name ?? o.GetComponent<Image>()?.sprite?.name;
            InputField field = o.GetComponent<InputField>();
            if (field != null) shown = field.contentType == InputField.ContentType.Password ? new string('*', field.text.Length) : field.text;
            Dropdown dropdown = o.GetComponent<Dropdown>();
            if (dropdown != null && dropdown.options.Count > 0) shown = dropdown.options[dropdown.value].text;
            if (!string.IsNullOrEmpty(shown)) text.Append($"{o.name}: {shown}\n");
        }
        text.Append("open: " + string.Join(", ", Scenes.Panels.Where(p => p.activeSelf).Select(p => p.name)) + "\n");
        text.Append("sounds: " + string.Join(", ", PlayerLoop.TakeSounds()) + "\n");
        text.Append("urls: " + string.Join(", ", PlayerLoop.TakeOpenedUrls()));
        if (PlayerLoop.HasQuit) text.Append("\nquit");
        return text.ToString();
    }
}
