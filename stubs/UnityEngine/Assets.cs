// Stand-in for the Unity engine's assets: ScriptableObject, Resources, AssetBundle, TextAsset, JsonUtility
// and blank placeholders for art and sound. Assets are files under Application.dataPath (the data/ folder):
// <path>.json (a ScriptableObject or a serialized object), <path>.txt|.json|.csv|.bytes (a TextAsset),
// <path>.prefab.json (a GameObject). Serialization follows Unity's rule: public fields and [SerializeField] ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> live = new List<ScriptableObject>();

        public ScriptableObject() { live.Add(this); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            so.CallMessage("Awake");
            so.CallMessage("OnEnable");
            return so;
        }
        internal void CallMessage(string name)
        {
            for (var t = GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(this, null); return; }
            }
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;
        internal TextAsset(byte[] bytes) { _bytes = bytes; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
        public byte[] bytes { get { return _bytes; } }
        public override string ToString() { return text; }
    }

    // Art and sound are blank placeholders: nothing is drawn or played.
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a shader here, even one that no shader has; Unity's Shader.Find returns
        /// null for an unknown name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = Vector2.one;
        public Color color = Color.white;
        public int renderQueue;
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Only the shader, texture, color and render queue are copied, so mainTextureOffset and
        /// mainTextureScale fall back to (0,0) and (1,1); Unity's copy constructor copies every
        /// property of the source.
        /// </summary>
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; renderQueue = source.renderQueue; }
    }

    public static class Resources
    {
        /// <summary>Unity's Resources folder: data/Resources.</summary>
        internal static string root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type) { return AssetFiles.Load(root, path, type); }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    /// <summary>An asset bundle is a folder; its assets follow the rules of Resources.</summary>
    public class AssetBundle : Object
    {
        readonly string folder;
        AssetBundle(string folder) { this.folder = folder; }
        public static AssetBundle LoadFromFile(string path) { return Directory.Exists(path) ? new AssetBundle(path) { name = Path.GetFileName(path) } : null; }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type) { return AssetFiles.Load(folder, name, type); }
        /// <summary>
        /// This does nothing; Unity frees the bundle, and with true also destroys the assets loaded
        /// from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Unity fills a nested custom class only if it is marked [Serializable], and it never
        /// fills a Dictionary; here both are filled, because only the field filter of
        /// UnitySerialization applies.
        /// </summary>
        public static T FromJson<T>(string json) { return UnitySerialization.Deserialize<T>(json); }
    }

    /// <summary>Unity's serialization rule on Newtonsoft.Json: public fields and [SerializeField] non-public fields, no properties.</summary>
    public static class UnitySerialization
    {
        public static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string Serialize(object obj) { return JsonConvert.SerializeObject(obj, settings); }
        public static T Deserialize<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }

        /// <summary>Fills an object's serialized fields; a string given for an engine object field names it
        /// (a path within the prefab being built, else a Resources path).</summary>
        internal static void Populate(string json, object target, Func<string, Type, Object> resolve)
        {
            var s = new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                Converters = { new ObjectReferenceConverter(resolve ?? ((p, t) => Resources.Load(p, t))) },
            };
            JsonConvert.PopulateObject(json, target, s);
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var seen = new HashSet<string>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // An auto-property's backing field is always skipped by its name containing
                    // "<", even when marked [field: SerializeField], which Unity does serialize.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.Name.Contains("<")) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    if (seen.Add(f.Name)) yield return f;
                }
        }

        class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return SerializedFields(objectType).Cast<MemberInfo>().ToList();
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        class ObjectReferenceConverter : JsonConverter
        {
            readonly Func<string, Type, Object> resolve;
            public ObjectReferenceConverter(Func<string, Type, Object> resolve) { this.resolve = resolve; }
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override bool CanWrite { get { return false; } }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                if (reader.TokenType == JsonToken.String) return resolve((string)reader.Value, objectType);
                var target = existingValue ?? (typeof(ScriptableObject).IsAssignableFrom(objectType) ? ScriptableObject.CreateInstance(objectType) : null);
                var token = JToken.Load(reader);
                if (target != null) Populate(token.ToString(), target, resolve);
                return target;
            }
        }
    }

    /// <summary>Finds and reads asset files.</summary>
    internal static class AssetFiles
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml" };
        static readonly Type[] placeholders = { typeof(Texture), typeof(Texture2D), typeof(Sprite), typeof(Font), typeof(AudioClip), typeof(Material), typeof(Shader) };

        internal static Object Load(string folder, string path, Type type)
        {
            var basePath = Path.Combine(folder, path);
            var prefab = basePath + ".prefab.json";
            if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(prefab))
            {
                var go = Prefabs.Load(File.ReadAllText(prefab), Path.GetFileName(path));
                // Each load builds a new GameObject, and the branch below builds a new
                // ScriptableObject, so two loads of one path give different objects; Unity's
                // Resources.Load returns the same loaded asset each time.
                return typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(basePath + ".json"))
            {
                var so = ScriptableObject.CreateInstance(type);
                so.name = Path.GetFileName(path);
                UnitySerialization.Populate(File.ReadAllText(basePath + ".json"), so, null);
                return so;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                var file = textExtensions.Select(e => basePath + e).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            // The asked type must match a placeholder type exactly, so Resources.Load("icon") with
            // an icon.png beside it gives null, where Unity returns the texture.
            var placeholder = placeholders.FirstOrDefault(t => t == type);
            var dir = Path.GetDirectoryName(basePath);
            if (placeholder != null && Directory.Exists(dir) && Directory.GetFiles(dir, Path.GetFileName(basePath) + ".*").Length > 0)
            {
                var o = placeholder == typeof(Texture2D) || placeholder == typeof(Texture) ? new Texture2D(1, 1)
                    : placeholder == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(placeholder);
                o.name = Path.GetFileName(path);
                return o;
            }
            return null;
        }
    }

    /// <summary>Builds a GameObject asset from a prefab file:
    /// { "name", "active", "components": { "TypeName": { fields } }, "children": [ same shape ] }.
    /// A field naming an engine object takes a path within the prefab ("" for the root, "A/B" for a child),
    /// else a Resources path. A serialized component or GameObject field that the file leaves out gets a blank
    /// child object of the field's name carrying that component.</summary>
    internal static class Prefabs
    {
        internal static GameObject Load(string json, string defaultName)
        {
            var spec = JObject.Parse(json);
            var fills = new List<(Component, JObject)>();
            var root = Build(spec, null, defaultName, fills);
            Func<string, Type, Object> resolve = (p, t) => Resolve(root, p, t);
            foreach (var (c, fields) in fills) UnitySerialization.Populate(fields.ToString(), c, resolve);
            foreach (var (c, fields) in fills) FillMissing(c, fields);
            return root;
        }

        static GameObject Build(JObject spec, Transform parent, string defaultName, List<(Component, JObject)> fills)
        {
            var go = new GameObject((string)spec["name"] ?? defaultName, true);
            if (spec["active"] != null && !(bool)spec["active"]) go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            if (spec["components"] is JObject comps)
                foreach (var prop in comps.Properties())
                {
                    var type = TypeByName(prop.Name);
                    var c = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                    fills.Add((c, prop.Value as JObject ?? new JObject()));
                }
            if (spec["children"] is JArray children)
                foreach (var child in children.OfType<JObject>()) Build(child, go.transform, "GameObject", fills);
            return go;
        }

        internal static Type TypeByName(string name)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name));
            if (type == null) throw new InvalidOperationException("no component type " + name);
            return type;
        }

        static Object Resolve(GameObject root, string path, Type type)
        {
            var t = path == "" || path == "." ? root.transform : root.transform.Find(path);
            if (t == null) return Resources.Load(path, type);
            if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
            return t.gameObject.GetComponent(type);
        }

        static void FillMissing(Component c, JObject given)
        {
            foreach (var f in UnitySerialization.SerializedFields(c.GetType()))
            {
                // In Unity a prefab reference left unset is null; here it gets a blank child
                // instead, unless its initializer already gave the field a value.
                if (given[f.Name] != null || !(f.GetValue(c) is null)) continue;
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, BlankChild(c, f.Name).gameObject);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                {
                    var child = BlankChild(c, f.Name);
                    f.SetValue(c, f.FieldType == typeof(Transform) ? child : child.gameObject.AddComponent(f.FieldType));
                }
            }
        }

        static Transform BlankChild(Component owner, string name)
        {
            var go = new GameObject(name, true);
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }
    }

    /// <summary>Object.Instantiate: copies a GameObject hierarchy (or a ScriptableObject) with its serialized
    /// fields; references inside the copied hierarchy point at the copies.</summary>
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = ScriptableObject.CreateInstance(so.GetType());
                var m = new Dictionary<object, object>();
                foreach (var f in UnitySerialization.SerializedFields(so.GetType())) f.SetValue(copy, CopyValue(f.GetValue(so), m));
                copy.name = so.name + "(Clone)";
                return copy;
            }
            var sourceGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var pairs = new List<(Component, Component)>();
            var clone = CloneTree(sourceGo, map, pairs);
            clone.name = sourceGo.name + "(Clone)";
            foreach (var (from, to) in pairs)
                if (!(from is Transform))
                    foreach (var f in UnitySerialization.SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
            if (parent != null) clone.transform.SetParent(parent, false);
            SceneObjects.objects.AddRange(Tree(clone));
            foreach (var (_, to) in pairs) if (to is MonoBehaviour mb) SceneObjects.behaviours.Add(mb);
            if (clone.activeInHierarchy) Lifecycle.ActivationChanged(clone, true);
            return original is GameObject ? clone : (Object)map[original];
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children) foreach (var g in Tree(c.gameObject)) yield return g;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            var t = go.transform;
            // Only local values are copied, so a clone of a child object made without a parent
            // takes the child's local position as its world one: for a source at local (1,0,0)
            // under a parent at (5,0,0), the clone sits at (1,0,0), where Unity keeps the world
            // position (6,0,0).
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (!Object.IsAlive(c)) continue;
                Component copy;
                if (c is Transform) copy = t;
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.gameObject = go;
                    copy.name = go.name;
                    go.components.Add(copy);
                    if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
                }
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in src.transform.children.ToArray())
                if (Object.IsAlive(child)) CloneTree(child.gameObject, map, pairs).transform.SetParent(t, false);
            go.isAsset = false;
            return go;
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var type = v.GetType();
            if (type.IsValueType || v is string) return v;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(type))
            {
                var copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                foreach (var f in UnitySerialization.SerializedFields(type)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
                return copy;
            }
            // Any other reference type is shared with the original, so a public Dictionary field
            // points at the same dictionary in both; Unity does not copy such a field and leaves
            // the clone's value as its initializer set it.
            return v;
        }
    }
}
