// Stand-in for Easy Save 2 (ES2): each key is a file of JSON under Application.persistentDataPath.
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class ES2
{
    static string PathOf(string identifier)
    {
        // Here a "?tag=" suffix becomes part of the file name; Easy Save 2 keeps a file's tags
        // together in one file.
        foreach (var c in new[] { '?', '=', ':', '*', '"', '<', '>', '|', '\\' }) identifier = identifier.Replace(c, '_');
        return Path.Combine(Application.persistentDataPath, "es2", identifier);
    }

    public static void Save<T>(T data, string identifier)
    {
        var file = PathOf(identifier);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, JsonConvert.SerializeObject(data));
    }

    public static T Load<T>(string identifier)
    {
        var file = PathOf(identifier);
        if (!File.Exists(file)) throw new FileNotFoundException("ES2: no data saved under " + identifier);
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
    }

    public static bool Exists(string identifier) { return File.Exists(PathOf(identifier)); }

    public static void Delete(string identifier)
    {
        var file = PathOf(identifier);
        if (File.Exists(file)) File.Delete(file);
    }
}
