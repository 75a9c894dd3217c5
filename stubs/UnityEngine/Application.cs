// Stand-in for the Unity engine's host services: Application (paths, quit, language), PlayerPrefs (a file),
// Debug (log messages), scene loading, WWW (real HTTP through HttpClient, to this machine only: a host
// the code names reaches the address data/Resources/Network/Hosts.json maps it to, and a request to any other
// host that is not loopback fails at once), and the Android bridge (the device is not there: calls do nothing
// and return defaults).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum LogType { Error, Warning, Log, Exception }
    public enum SystemLanguage { English = 10 }

    public static class Application
    {
        static string _dataPath, _persistentDataPath;
        internal static bool quitting;

        /// <summary>The game's data folder (data/): the host's setting.</summary>
        public static string dataPath
        {
            get { return _dataPath ?? (_dataPath = Path.Combine(Directory.GetCurrentDirectory(), "data")); }
            set { _dataPath = value; }
        }
        /// <summary>Where saves and PlayerPrefs live: the host's setting.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                    _persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), productName);
                Directory.CreateDirectory(_persistentDataPath);
                return _persistentDataPath;
            }
            set { _persistentDataPath = value; PlayerPrefs.Reload(); }
        }
        public static string productName = "Game";
        public static string version = "1.0.0";
        public static string identifier = "com.game";
        /// <summary>
        /// This is always true here; Unity gives false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>The last URL the game asked the device to open.</summary>
        public static string openedURL { get; private set; }

        /// <summary>
        /// This only sets a flag; Unity's Quit ends the player application and is ignored in the
        /// editor.
        /// </summary>
        public static void Quit() { quitting = true; }
        /// <summary>
        /// Nothing is opened; Unity passes the URL to the operating system.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; }
    }

    public static class Debug
    {
        /// <summary>Whether plain and warning messages are written to standard error too (errors always are).</summary>
        public static bool echo;
        static void Write(object message, LogType type)
        {
            var text = message == null ? "Null" : message.ToString();
            // Unity records every message in its log; here plain messages and warnings are dropped
            // unless echo is set.
            if (echo || type == LogType.Error || type == LogType.Exception) Console.Error.WriteLine("[" + type + "] " + text);
        }
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception e) { Write(e, LogType.Exception); }
    }

    /// <summary>Key-value settings kept in a file in the persistent folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, object> all
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) : new Dictionary<string, object>();
                return values;
            }
        }
        internal static void Reload() { values = null; }
        /// <summary>
        /// Every set writes the whole file at once, whereas Unity writes PlayerPrefs to disk on
        /// Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { all[key] = value; Save(); }
        public static void Save() { File.WriteAllText(file, JsonConvert.SerializeObject(all)); }
        public static bool HasKey(string key) { return all.ContainsKey(key); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return all.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key, int defaultValue) { return all.TryGetValue(key, out var v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue; }
    }

    /// <summary>An HTTP request made through HttpClient; a coroutine that yields it resumes when it is done.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<HttpResponseMessage> request;
        byte[] body;
        string failure;
        bool finished;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var target = Reachable(url);
            if (target == null)
            {
                failure = "Cannot resolve destination host";
                finished = true;
                body = new byte[0];
                return;
            }
            var message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
            if (postData != null)
            {
                message.Content = new ByteArrayContent(postData);
                message.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (var h in headers)
                {
                    if (message.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        message.Content.Headers.Remove(h.Key);
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            try { request = client.SendAsync(message); }
            catch (Exception e) { failure = e.Message; finished = true; body = new byte[0]; }
        }

        public string url { get; }
        public bool isDone { get { Poll(); return finished; } }
        public string error { get { Poll(); return failure; } }
        public byte[] bytes { get { Poll(); return body ?? new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        /// <summary>
        /// This is always a blank 1x1 texture, whatever the response holds; Unity decodes a PNG or
        /// JPG body into the texture.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(1, 1); } }

        void Poll()
        {
            if (finished || !request.IsCompleted) return;
            finished = true;
            if (request.IsFaulted || request.IsCanceled)
            {
                failure = request.Exception?.GetBaseException().Message ?? "canceled";
                body = new byte[0];
                return;
            }
            var response = request.Result;
            body = response.Content.ReadAsByteArrayAsync().Result;
            foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
            if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
        }

        /// <summary>The address a URL reaches through the host map (a URL without a scheme is http), or null
        /// when it would leave this machine.</summary>
        static Uri Reachable(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url.Contains("://") ? url : "http://" + url, UriKind.Absolute, out uri))
                return null;
            var hosts = Path.Combine(Application.dataPath, "Resources", "Network", "Hosts.json");
            if (File.Exists(hosts))
            {
                var map = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(hosts));
                string to;
                if (map != null && map.TryGetValue(uri.Host, out to))
                    uri = new Uri(new Uri(to), uri.PathAndQuery);
            }
            return uri.IsLoopback ? uri : null;
        }

        public void Dispose() { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        /// <summary>
        /// Every Java call returns the type's default (null, 0 or false) instead of reaching the
        /// Android runtime.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not written: loading one drops the objects not marked DontDestroyOnLoad.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Player.UnloadScene(); }
    }
}
