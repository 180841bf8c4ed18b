// Stand-in for Unity's engine: UnityEngine.Resources, TextAsset and ScriptableObject.
// Resources.Load reads StreamingAssets/Resources/<path>.* as a text asset when the file is there;
// anything else is a blank placeholder named after it (the same object on every load).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        internal static void Reset()
        {
            cache.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
                return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path.ToLowerInvariant();
            if (cache.TryGetValue(key, out Object cached) && cached)
                return cached;
            string file = FindFile(path);
            Object asset = file != null && type.IsAssignableFrom(typeof(TextAsset))
                ? Assets.LoadText(file)
                : Assets.Placeholder(path, type);
            if (asset != null)
                cache[key] = asset;
            return asset;
        }

        private static string FindFile(string path)
        {
            string root = Path.Combine(Application.streamingAssetsPath, "Resources");
            string dir = Path.GetDirectoryName(path.Replace('\\', '/'));
            string folder = string.IsNullOrEmpty(dir) ? root : Path.Combine(root, dir);
            if (!Directory.Exists(folder))
                return null;
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            string wanted = Path.GetFileName(path);
            foreach (string f in files)
            {
                if (Assets.NameMatches(f, wanted))
                    return f;
            }
            return null;
        }

        /// <summary>
        /// Does nothing in this stub; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            data = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            data = bytes ?? new byte[0];
        }

        public byte[] bytes => data;

        // The bytes as UTF-8, without a byte order mark.
        public string text
        {
            get
            {
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        // Makes the object and sends it Awake and OnEnable, as Unity does.
        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
                return null;
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Engine.CallObjectMessage(so, "Awake");
            Engine.CallObjectMessage(so, "OnEnable");
            return so;
        }
    }
}
