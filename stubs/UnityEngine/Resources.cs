// Stand-in for Unity's Resources: the assets under the Resources folder that ships beside the
// program, one JSON file (read with LitJson) per prefab, read on first use. A prefab file is an
// object whose keys are its components' type names, each with its serialized fields, plus
// "children" (child name -> prefab object) and "active"; a child with "prefab": path is a copy of that
// prefab, and its other keys override the copy's fields. A field that references an asset holds
// its path ("Settings/Items/Sword"), or "./Child/Path" for an object inside the same prefab;
// art that has no file there is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Builds each prefab as a detached GameObject tree and caches it by path. Find creates every
    /// child and component first through Build, then Fill sets each component's fields from its
    /// JSON, and Complete swaps null serialized strings, arrays, lists and nested classes for empty
    /// ones. Component types are looked up by full name, then by short name among Component types,
    /// and the result is cached.
    /// </summary>
    public static class Resources
    {
        /// <summary>The folder the assets are read from; the host may point it elsewhere.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>The game's own components are in Assembly-CSharp, which the player always loads.</summary>
        static Resources()
        {
            try { Assembly.Load("Assembly-CSharp"); } catch (FileNotFoundException) { }
        }

        /// <summary>
        /// Unity's Resources has no Add. An asset placed here is returned by Load and LoadAll for
        /// that path, ahead of any file on disk.
        /// </summary>
        public static void Add(string path, Object asset) { assets[path] = asset; }
        public static T Load<T>(string path) where T : Object { return As<T>(Find(path)); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(root, path);
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories))
                    Find(Path.GetRelativePath(root, file).Replace('\\', '/')[..^5]);
            return assets.Where(p => p.Key == path || p.Key.StartsWith(path.TrimEnd('/') + "/")).OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => As<T>(p.Value)).Where(a => a != null).ToArray();
        }

        static T As<T>(Object asset) where T : Object
        {
            return asset as T ?? (typeof(Component).IsAssignableFrom(typeof(T)) ? (asset as GameObject)?.GetComponent<T>() : null);
        }

        static Object Find(string path)
        {
            if (assets.TryGetValue(path, out var asset)) return asset;
            string file = Path.Combine(root, path + ".json");
            if (!File.Exists(file)) return null;
            JsonData data;
            try { data = JsonMapper.ToObject(File.ReadAllText(file)); }
            catch (JsonException e) { throw new InvalidDataException(file + ": " + e.Message, e); }
            var go = new GameObject(Path.GetFileName(path), true);
            assets[path] = go;
            var filled = new List<(Component, JsonData)>();
            Build(go, data, filled);
            foreach (var (component, fields) in filled)
            {
                Fill(component, fields, go, file);
                Complete(component, 0);
            }
            return go;
        }

        /// <summary>Makes the tree and its components first, so that fields may point anywhere in it.</summary>
        static void Build(GameObject go, JsonData data, List<(Component, JsonData)> filled)
        {
            foreach (string key in data.Keys)
            {
                if (key == "active") go.selfActive = (bool)data[key];
                else if (key == "tag") go.tag = (string)data[key];
                else if (key == "prefab") continue;
                else if (key == "children")
                    foreach (string child in data[key].Keys)
                    {
                        var prefab = data[key][child].Keys.Contains("prefab") ? (GameObject)Find((string)data[key][child]["prefab"]) : null;
                        var c = prefab != null ? Object.CopyAsset(prefab) : new GameObject(child, true);
                        c.name = child;
                        c.transform.SetParent(go.transform, false);
                        Build(c, data[key][child], filled);
                    }
                else
                {
                    var type = TypeOf(key);
                    filled.Add((go.GetComponent(type) ?? go.AddComponentRaw(type), data[key]));
                }
            }
        }

        static Type TypeOf(string name)
        {
            if (!types.TryGetValue(name, out var type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                    ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                    ?? throw new InvalidDataException("Resources: no component type " + name);
            return type;
        }

        static void Fill(object target, JsonData data, GameObject prefab, string file)
        {
            foreach (string key in data.Keys)
            {
                var field = FieldOf(target.GetType(), key) ?? throw new InvalidDataException(file + ": " + target.GetType().Name + " has no field " + key);
                field.SetValue(target, Value(data[key], field.FieldType, field.GetValue(target), prefab, file));
            }
        }

        static FieldInfo FieldOf(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Name == name || f.Name == "<" + name + ">k__BackingField") && Serializer.Serialized(f)) return f;
            return null;
        }

        /// <summary>As Unity's serializer does, leaves no serialized string, array, list or [Serializable] class null.</summary>
        static void Complete(object target, int depth)
        {
            if (depth > 7) return;
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serializer.Serialized(f)) continue;
                    var type = f.FieldType;
                    var value = f.GetValue(target);
                    if (value == null)
                    {
                        if (type == typeof(string)) value = string.Empty;
                        else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                        else if (Nested(type) || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type, true);
                        else continue;
                    }
                    if (value is IList list)
                        foreach (var e in list) { if (e != null && Nested(e.GetType()) && !e.GetType().IsValueType) Complete(e, depth + 1); }
                    else if (Nested(type)) Complete(value, depth + 1);
                    f.SetValue(target, value);
                }
        }

        static bool Nested(Type t)
        {
            return t.IsSerializable && !t.IsPrimitive && !t.IsEnum && !t.IsAbstract && !t.IsGenericType && !t.IsArray
                && !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System") && !(t.Namespace ?? "").StartsWith("UnityEngine");
        }

        static object Value(JsonData d, Type t, object old, GameObject prefab, string file)
        {
            if (d == null) return null;
            if (t == typeof(string)) return (string)d;
            if (t.IsEnum) return d.IsString ? Enum.Parse(t, (string)d) : Enum.ToObject(t, (int)d);
            if (t.IsPrimitive)
                return Convert.ChangeType(d.IsBoolean ? (bool)d : d.IsDouble ? (double)d : d.IsLong ? (long)d : (object)(int)d, t, System.Globalization.CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t)) return Reference((string)d, t, prefab, file);
            if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                for (int i = 0; i < d.Count; i++) list.Add(Value(d[i], element, null, prefab, file));
                if (!t.IsArray) return list;
                var array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            var value = old ?? Activator.CreateInstance(t, true);
            Fill(value, d, prefab, file);
            return value;
        }

        static Object Reference(string path, Type t, GameObject prefab, string file)
        {
            Object asset;
            if (path.StartsWith("."))
                asset = path.Length < 3 ? prefab : prefab.transform.Find(path.Substring(2))?.gameObject;
            else
                asset = Find(path) ?? (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) ? null : Blank(t, path));
            var result = asset as GameObject != null && t != typeof(GameObject) && t != typeof(Object) ? ((GameObject)asset).GetComponent(t) : asset;
            if (result == null) throw new InvalidDataException(file + ": no " + t.Name + " at " + path);
            return result;
        }

        /// <summary>A blank 1x1 placeholder for art that has no file.</summary>
        static Object Blank(Type t, string path)
        {
            var texture = new Texture2D(1, 1, TextureFormat.ARGB32, false, false);
            Object asset = t == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f))
                : t.IsAssignableFrom(typeof(Texture2D)) ? texture : t == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(t, true);
            asset.name = Path.GetFileName(path);
            return assets[path] = asset;
        }
    }
}
