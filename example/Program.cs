using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: opens scene 1 and reads commands, one a line, running one frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Open();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    public static void Open()
    {
        Engine.BuildScene = Scenes.Build;
        Engine.Open(1);
    }

    /// <summary>Runs one command line and its frames; returns what it shows.</summary>
    public static string Command(string line)
    {
        string[] p = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return "";
        string shown = "";
        int frames = 1;
        try
        {
            if (p[0] == "show") shown = Show();
            else if (p[0] == "wait") frames = (int)Math.Round(float.Parse(p[1], CultureInfo.InvariantCulture) * 30);
            else if (p[0] == "key") Engine.keys.Add(Enum.Parse<KeyCode>(p[1]));
            else if (p[0] == "set")
            {
                GameObject g = Active(p[1]);
                if (g.GetComponent<Toggle>() != null) g.GetComponent<Toggle>().isOn = bool.Parse(p[2]);
                else g.GetComponent<Slider>().value = float.Parse(p[2], CultureInfo.InvariantCulture);
            }
            else if (p[1] == "SetActive") Shown(p[0]).SetActive(bool.Parse(p[2]));
            else Active(p[0]).SendMessage(p[1], p.Length > 2 ? p[2] : null);
        }
        catch (Exception e)
        {
            shown = e.Message + "\n";
        }
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(1 / 30f);
        return shown;
    }

    static GameObject Active(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>An object a button can show: its parent is shown, and it may be hidden itself.</summary>
    static GameObject Shown(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && (o.transform.parent?.gameObject.activeInHierarchy ?? true))
            ?? throw new ArgumentException("no object " + name + " under a shown parent");
    }

    /// <summary>What a player would see: each active object, indented under its parent, with its widgets' state.</summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "scene {0}, timeScale {1}, sound {2}\n",
            Application.loadedLevel, Time.timeScale, AudioListener.pause ? "paused" : "on"));
        foreach (GameObject g in Engine.objects.Where(o => o.transform.parent == null)) Show(s, g, "");
        return s.ToString();
    }

    static void Show(StringBuilder s, GameObject g, string indent)
    {
        if (!g.activeSelf) return;
        s.Append(indent + g.name);
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is Text t) s.Append(" text=\"" + t.text + "\"");
            if (c is Image i) s.Append(" sprite=" + i.sprite?.name);
            if (c is Button b && !b.interactable) s.Append(" not-interactable");
            if (c is Toggle o) s.Append(" isOn=" + o.isOn);
            if (c is Slider l) s.Append(" value=" + l.value.ToString(CultureInfo.InvariantCulture));
            if (c is Animator a) s.Append(string.Concat(a.bools.Select(e => " " + e.Key + "=" + e.Value)));
            if (c is UISprite u) s.Append(" alpha=" + u.color.a.ToString("0.##", CultureInfo.InvariantCulture));
            if (c is Collider) s.Append(" at " + g.transform.position);
        }
        s.Append('\n');
        for (int i = 0; i < g.transform.childCount; i++) Show(s, g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
