using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a fresh engine: empty scene, own data and persistent folders, no singletons.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath, savePath;

    protected GameTest()
    {
        var root = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        dataPath = Path.Combine(root, "data");
        savePath = Path.Combine(root, "save");
        Directory.CreateDirectory(dataPath);
        Directory.CreateDirectory(savePath);
        UnityEngine.Player.Reset();
        Application.dataPath = dataPath;
        Application.persistentDataPath = savePath;
        ResetSingletons();
    }

    /// <summary>Clears every static _instance of the game's classes and the settings read, as a new start of the program does.</summary>
    static void ResetSingletons()
    {
        foreach (var t in typeof(GameConfig).Assembly.GetTypes())
        {
            if (t.IsGenericTypeDefinition) continue;
            var f = t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
        }
        foreach (var f in typeof(IXMERO.Util.Settings).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            f.SetValue(null, null);
    }

    /// <summary>Writes a file under the test's data folder.</summary>
    protected void WriteData(string relativePath, string text)
    {
        var file = Path.Combine(dataPath, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    /// <summary>Writes a table asset data/datatable/&lt;asset&gt;/&lt;asset&gt;.json holding the rows under the manager's field.</summary>
    protected void WriteTable(string asset, object rows, string field = "_data")
    {
        WriteData(Path.Combine("datatable", asset, asset + ".json"), JsonConvert.SerializeObject(new System.Collections.Generic.Dictionary<string, object> { { field, rows } }));
    }

    public virtual void Dispose()
    {
        UnityEngine.Player.Reset();
        try { Directory.Delete(Path.GetDirectoryName(dataPath), true); } catch (IOException) { }
    }
}
