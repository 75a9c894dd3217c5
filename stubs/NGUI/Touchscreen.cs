// Stand-in for the device's screen and touch, seen through NGUI: each line typed on standard input (or given
// by a test through Type) is handled at the start of the next frame.
//   <name>        taps the active button of that name (an object with a UIButton, UIToggle or UIEventListener):
//                 it is sent OnClick, so its UIEventListener/UIButton/UIToggle handlers run; with no button of
//                 that name, the button whose label shows that text (a row of a list, whose rows share a name);
//                 while the game runs (GameApp), the touch first goes to the game's touch effect (TouchEffectController)
//   <name>=<text> types the text into the active input field of that name and submits it
//   !back         presses the device's back key
//   ?             prints the active windows (panels) with their labels' text and their buttons' names
// When standard input ends, the lines read are handled and the application quits.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Touchscreen
{
    static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
    /// <summary>Where replies ("?" and unknown names) are written; standard output unless set.</summary>
    public static TextWriter output = Console.Out;
    static Thread reader;
    static volatile bool inputEnded;

    static Touchscreen() { UnityEngine.Player.beforeFrame += HandleTyped; }

    /// <summary>Starts reading standard input in the background (the host's part); each line is handled at
    /// the start of a frame.</summary>
    public static void StartConsole()
    {
        if (reader != null) return;
        reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Enqueue(line);
            inputEnded = true;
        }) { IsBackground = true, Name = "Touchscreen" };
        reader.Start();
    }

    /// <summary>Types a line as a person would; it is handled at the start of the next frame.</summary>
    public static void Type(string line) { lines.Enqueue(line ?? ""); }

    static void HandleTyped()
    {
        while (lines.TryDequeue(out var line)) Handle(line.Trim());
        if (inputEnded && lines.IsEmpty) Application.Quit();
    }

    static void Handle(string line)
    {
        if (line.Length == 0) return;
        if (line == "?") { output.Write(Describe()); return; }
        if (line == "!back") { Input.PressKey(KeyCode.Escape); return; }
        int eq = line.IndexOf('=');
        if (eq > 0)
        {
            var name = line.Substring(0, eq).Trim();
            var field = Find<UIInput>(name);
            if (field != null)
            {
                field.value = line.Substring(eq + 1);
                field.Submit();
                return;
            }
        }
        if (Tap(line)) return;
        bool disabled = Buttons().Any(go => go.name == line);
        output.WriteLine((disabled ? "The button \"" + line + "\" is disabled" : "No active button \"" + line + "\"") + " (type ? to see the screen).");
    }

    /// <summary>Taps the active button of that name, else the one whose label shows that text (the one opened
    /// last when several share it); false when there is none or it is disabled (a disabled UIButton takes no
    /// touch, as in NGUI).</summary>
    public static bool Tap(string name)
    {
        var buttons = Buttons();
        var button = buttons.LastOrDefault(go => go.name == name && IsEnabled(go)) ?? buttons.LastOrDefault(go => Title(go) == name && IsEnabled(go));
        if (button == null) return false;
        UICamera.currentTouch = button;
        if (GameApp.instance != null) TouchEffectController.HandleInput(button.transform, button.transform.position);
        button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>The active objects that a tap reaches, in scene order.</summary>
    public static List<GameObject> Buttons()
    {
        var found = new List<GameObject>();
        foreach (var comp in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
            if ((comp is UIButton || comp is UIToggle || comp is UIEventListener) && !found.Contains(comp.gameObject)) found.Add(comp.gameObject);
        return found;
    }

    static bool IsEnabled(GameObject go)
    {
        var button = go.GetComponent<UIButton>();
        return button == null || button.isEnabled;
    }

    static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.gameObject.name == name);
    }

    /// <summary>What "?" prints: each active panel (a window) with the text of its labels and the names of its
    /// buttons and input fields; widgets under no panel are listed last.</summary>
    public static string Describe()
    {
        var buttons = Buttons();
        var order = new List<object>();
        var byPanel = new Dictionary<object, List<string>>();
        Action<GameObject, string> add = (go, item) =>
        {
            object key = NGUITools.FindInParents<UIPanel>(go);
            if (key == null) key = NoPanel;
            if (!byPanel.TryGetValue(key, out var list))
            {
                byPanel[key] = list = new List<string>();
                order.Add(key);
            }
            if (item != null) list.Add(item);
        };
        foreach (var panel in UnityEngine.Object.FindObjectsOfType<UIPanel>()) add(panel.gameObject, null);
        foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            bool isTitle = false;
            for (var t = label.transform; t != null && !isTitle; t = t.parent) isTitle = buttons.Contains(t.gameObject) || t.GetComponent<UIInput>() != null;
            var text = NGUIText.StripSymbols(label.text);
            if (!isTitle && text.Length > 0) add(label.gameObject, "  label: " + text);
        }
        foreach (var go in buttons)
        {
            var title = Title(go);
            var toggle = go.GetComponent<UIToggle>();
            var state = toggle != null ? (toggle.value ? " [on]" : " [off]") : !IsEnabled(go) ? " [disabled]" : "";
            add(go, "  button: " + go.name + (title.Length > 0 && title != go.name ? " \"" + title + "\"" : "") + state);
        }
        foreach (var field in UnityEngine.Object.FindObjectsOfType<UIInput>())
            add(field.gameObject, "  input: " + field.gameObject.name + "=" + field.value);

        var sb = new StringBuilder();
        foreach (var key in order.OrderBy(k => k == NoPanel ? 1 : 0))
        {
            sb.AppendLine(key == NoPanel ? "(no window)" : "[" + WindowName(((UIPanel)key).gameObject) + "]");
            foreach (var item in byPanel[key]) sb.AppendLine(item);
        }
        if (sb.Length == 0) sb.AppendLine("(nothing on the screen)");
        return sb.ToString();
    }

    static readonly object NoPanel = new object();

    /// <summary>The text a button's label shows ("" when it has none).</summary>
    static string Title(GameObject go)
    {
        var label = go.GetComponentInChildren<UILabel>();
        return label != null ? NGUIText.StripSymbols(label.text) : "";
    }

    static string WindowName(GameObject go)
    {
        var name = go.name;
        return name.EndsWith("(Clone)") ? name.Substring(0, name.Length - "(Clone)".Length) : name;
    }
}
