// Stand-in for Unity's engine: UnityEngine.AssetBundle, AssetBundleRequest and AssetBundleManifest.
// A bundle here is a folder (usually under StreamingAssets) whose files are its text assets, or a
// single file. A text asset loads from the file of that name (any extension, case-insensitive);
// anything else loads as a blank placeholder named after the asset (see Assets.Placeholder).
// The manifest is the bundle's plain-text file "AssetBundleManifest": one line per bundle,
// "name: dep1 dep2" (blank lines and lines starting with '#' are skipped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private string folder;
        private string file;
        private bool unloaded;
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static AssetBundle Create(string folder, string file, string name)
        {
            AssetBundle b = new AssetBundle();
            b.folder = folder;
            b.file = file;
            b.name = name ?? "";
            return b;
        }

        private IEnumerable<string> Files()
        {
            if (file != null)
                return new[] { file };
            if (folder == null || !Directory.Exists(folder))
                return new string[0];
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        private string FindFile(string assetName)
        {
            string wanted = Path.GetFileName(assetName);
            foreach (string f in Files())
            {
                if (Assets.NameMatches(f, wanted))
                    return f;
            }
            return null;
        }

        public bool Contains(string assetName)
        {
            return FindFile(assetName) != null;
        }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            // Only the lower-cased file name is listed here, where Unity lists each asset's full
            // lower-cased path inside the project.
            foreach (string f in Files())
                names.Add(Path.GetFileName(f).ToLowerInvariant());
            return names.ToArray();
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (unloaded)
            {
                Debug.LogError("AssetBundle " + this.name + " has been unloaded");
                return null;
            }
            if (name == null)
                return null;
            type = type ?? typeof(Object);
            string key = type.FullName + "|" + name.ToLowerInvariant();
            if (loaded.TryGetValue(key, out Object cached) && cached)
                return cached;
            // A name the bundle does not hold still gives a placeholder here (a blank GameObject
            // when asked for Object or GameObject), where Unity returns null.
            string path = FindFile(name);
            Object asset;
            if (type == typeof(AssetBundleManifest) || (name == "AssetBundleManifest" && type.IsAssignableFrom(typeof(AssetBundleManifest))))
                asset = AssetBundleManifest.FromFile(path);
            else if (path != null && type.IsAssignableFrom(typeof(TextAsset)))
                asset = Assets.LoadText(path);
            else
                asset = Assets.Placeholder(name, type);
            if (asset != null)
                loaded[key] = asset;
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return LoadAssetAsync(name, typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // The asset is loaded before the request is returned, where Unity loads it over later
            // frames.
            Object asset = LoadAsset(name, type);
            return new AssetBundleRequest(asset, asset == null ? new Object[0] : new[] { asset });
        }

        // Every file of the bundle as a text asset, when the type allows it.
        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            Object[] all = LoadAllAssets(typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
                result[i] = (T)all[i];
            return result;
        }

        public Object[] LoadAllAssets(Type type)
        {
            List<Object> result = new List<Object>();
            if (unloaded)
                return result.ToArray();
            type = type ?? typeof(Object);
            if (!type.IsAssignableFrom(typeof(TextAsset)))
                return result.ToArray();
            foreach (string f in Files())
            {
                Object asset = LoadAsset(Path.GetFileName(f), typeof(TextAsset));
                if (asset != null)
                    result.Add(asset);
            }
            return result.ToArray();
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            return LoadAllAssetsAsync(typeof(Object));
        }

        public AssetBundleRequest LoadAllAssetsAsync<T>()
        {
            return LoadAllAssetsAsync(typeof(T));
        }

        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            Object[] all = LoadAllAssets(type);
            return new AssetBundleRequest(all.Length > 0 ? all[0] : null, all);
        }

        // Frees the bundle; with true, the assets taken from it are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in loaded.Values)
                    Engine.DestroyNow(o);
            }
            loaded.Clear();
            unloaded = true;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; private set; }
        public Object[] allAssets { get; private set; }

        internal AssetBundleRequest(Object asset, Object[] allAssets)
        {
            this.asset = asset;
            this.allAssets = allAssets;
        }
    }

    public class AssetBundleManifest : Object
    {
        private readonly List<string> bundles = new List<string>();
        private readonly Dictionary<string, string[]> direct = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        internal static AssetBundleManifest FromFile(string path)
        {
            AssetBundleManifest m = new AssetBundleManifest();
            m.name = "AssetBundleManifest";
            if (path == null || !File.Exists(path))
                return m;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int colon = line.IndexOf(':');
                string bundle = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                string rest = colon < 0 ? "" : line.Substring(colon + 1);
                string[] deps = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (!m.direct.ContainsKey(bundle))
                    m.bundles.Add(bundle);
                m.direct[bundle] = deps;
            }
            return m;
        }

        public string[] GetAllAssetBundles()
        {
            return bundles.ToArray();
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            return direct.TryGetValue(assetBundleName, out string[] deps) ? (string[])deps.Clone() : new string[0];
        }

        // Direct and indirect dependencies, each once, nearest first.
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> result = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { assetBundleName };
            Queue<string> queue = new Queue<string>();
            queue.Enqueue(assetBundleName);
            while (queue.Count > 0)
            {
                foreach (string dep in GetDirectDependencies(queue.Dequeue()))
                {
                    if (seen.Add(dep))
                    {
                        result.Add(dep);
                        queue.Enqueue(dep);
                    }
                }
            }
            return result.ToArray();
        }
    }

    // Shared by AssetBundle and Resources: text assets from files, placeholders for the rest.
    internal static class Assets
    {
        // True when the file is the named asset: same file name, or same name without extension(s).
        internal static bool NameMatches(string filePath, string assetName)
        {
            string fileName = Path.GetFileName(filePath);
            if (string.Equals(fileName, assetName, StringComparison.OrdinalIgnoreCase))
                return true;
            string stem = fileName;
            while (true)
            {
                string shorter = Path.GetFileNameWithoutExtension(stem);
                if (shorter == stem || shorter.Length == 0)
                    return false;
                stem = shorter;
                if (string.Equals(stem, assetName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
        }

        internal static TextAsset LoadText(string path)
        {
            TextAsset t = new TextAsset(File.ReadAllBytes(path));
            t.name = Path.GetFileNameWithoutExtension(path);
            return t;
        }

        // A blank asset named after the asked one: a GameObject is an inactive-in-scene prefab
        // (not in Engine.Roots, no Update until instantiated); a component type is that component
        // on such a prefab; a TextAsset that has no file is null.
        internal static Object Placeholder(string assetName, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(assetName ?? "");
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name, true);
            if (type == typeof(TextAsset))
                return null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = new GameObject(name, true);
                return prefab.GetComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                if (so != null)
                    so.name = name;
                return so;
            }
            if (type == typeof(Texture))
                type = typeof(Texture2D);
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            Object o = (Object)Activator.CreateInstance(type);
            o.name = name;
            return o;
        }
    }
}
