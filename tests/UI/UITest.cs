using System.IO;
using UnityEngine;

/// <summary>A game test with the interface up: the shipped window prefabs and GUIManager, as the game's start creates it.</summary>
public abstract class UITest : GameTest
{
    protected UITest()
    {
        CopyShipped("Resources/GUI");
    }

    /// <summary>Copies a folder of the shipped data/ into the test's.</summary>
    protected void CopyShipped(string relative)
    {
        var shipped = Shipped(relative);
        foreach (var file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            WriteData(Path.Combine(relative, Path.GetRelativePath(shipped, file)), File.ReadAllText(file));
    }

    /// <summary>The folder of data/ that the game ships.</summary>
    static string Shipped(string relative)
    {
        for (var dir = new DirectoryInfo(System.AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            var path = Path.Combine(dir.FullName, "data", relative);
            if (Directory.Exists(path)) return path;
        }
        throw new DirectoryNotFoundException("data/" + relative);
    }

    protected static GUIManager StartGUI()
    {
        return new GameObject("UI Root").AddComponent<GUIManager>();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) UnityEngine.Player.Frame();
    }

    /// <summary>Types a line on the device and runs the frame that handles it.</summary>
    protected static void Type(string line)
    {
        Touchscreen.Type(line);
        UnityEngine.Player.Frame();
    }
}
