using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start as a player does: a new start, command lines, and what they printed.</summary>
static class Session
{
    /// <summary>A new start: the game's static fields as a new process has them, and empty prefs unless kept.</summary>
    public static void New(bool keepPrefs = false)
    {
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        foreach (FieldInfo f in typeof(MainMenu).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Program.Open();
    }

    public static string Run(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string line in lines) printed.Write(Program.Command(line));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>From the menu of a new start into level with that many enemies to kill.</summary>
    public static string Level(int level, int enemies, bool keepPrefs = false)
    {
        New(keepPrefs);
        return Run("set MyToggle true", "MainMenu TopPanel MainMenuPlay", "MainMenu levelSelection " + level,
            "MainMenu TotalEnemies " + enemies, "MainMenu TopPanel play");
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
