// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// AssetBundle in the stand-in bundle format: a folder <name>.assetbundle/ with a file per asset; an asset
// is the file whose name without extension equals the asset name (case-insensitive). By extension:
// .prefab is a view (read by ViewReader), .bytes and .txt a TextAsset, anything else (or an empty file)
// a blank placeholder of the type asked for, named after the asset. Loaded assets stay outside the scene.
// The async requests are done when made.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string _dir;
        readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (path == null) return null;
            if (path.StartsWith("file://")) path = path.Substring("file://".Length);
            if (!Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle b = new AssetBundle { _dir = path };
            b.name = Path.GetFileName(path.TrimEnd('/', '\\'));
            return b;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest { _bundle = LoadFromFile(path) };
            r.Finish();
            return r;
        }

        string FileOf(string assetName)
        {
            if (string.IsNullOrEmpty(assetName) || _destroyed) return null;
            foreach (string f in Directory.GetFiles(_dir))
            {
                string n = Path.GetFileName(f);
                if (string.Equals(Path.GetFileNameWithoutExtension(n), assetName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(n, assetName, StringComparison.OrdinalIgnoreCase)) return f;
            }
            return null;
        }

        public bool Contains(string name) { return FileOf(name) != null; }

        public string[] GetAllAssetNames()
        {
            List<string> list = new List<string>();
            // Names come back here as bare lower-case file names without extension, unlike Unity,
            // which lists each asset's full lower-case project path with its extension, so such a
            // name may not match what Unity gives for the same asset.
            foreach (string f in Directory.GetFiles(_dir)) list.Add(Path.GetFileNameWithoutExtension(f).ToLowerInvariant());
            return list.ToArray();
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            string file = FileOf(name);
            return file == null ? null : Load(file, type);
        }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }

        public Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            if (_destroyed) return list.ToArray();
            foreach (string f in Directory.GetFiles(_dir))
            {
                Object o = Load(f, type);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object o = LoadAsset(name, type);
            AssetBundleRequest r = new AssetBundleRequest { _all = o == null ? new Object[0] : new[] { o } };
            r.Finish();
            return r;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            AssetBundleRequest r = new AssetBundleRequest { _all = LoadAllAssets() };
            r.Finish();
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in _loaded.Values) MarkDestroyed(o);
            _loaded.Clear();
            _destroyed = true;
        }

        static void MarkDestroyed(Object o)
        {
            o._destroyed = true;
            if (o is GameObject go)
            {
                foreach (Component c in go._components) c._destroyed = true;
                foreach (Transform t in go.transform._children) MarkDestroyed(t.gameObject);
            }
        }

        Object Load(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string assetName = Path.GetFileNameWithoutExtension(file);
            bool empty = new FileInfo(file).Length == 0;
            bool any = !typeof(Object).IsAssignableFrom(type) || type == typeof(Object);
            Type made;
            if (ext == ".prefab") made = typeof(GameObject);
            else if (!empty && (ext == ".bytes" || ext == ".txt")) made = typeof(TextAsset);
            else if (!any && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type)) made = type;
            else made = PlaceholderType(ext);

            string key = file + "|" + made.FullName;
            if (!_loaded.TryGetValue(key, out Object asset))
            {
                if (made == typeof(GameObject))
                {
                    if (empty) asset = new GameObject(assetName, true) { _asset = true };
                    else
                    {
                        List<GameObject> roots = ViewReader.Read(File.ReadAllText(file), file);
                        if (roots.Count == 0) return null;
                        asset = roots[0];
                        foreach (GameObject r in roots) r._asset = true;
                    }
                }
                else if (made == typeof(TextAsset)) asset = new TextAsset { _bytes = File.ReadAllBytes(file), name = assetName };
                else
                {
                    asset = (Object)Activator.CreateInstance(made, true);
                    asset.name = assetName;
                }
                _loaded[key] = asset;
            }

            if (any || type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return null;
        }

        static Type PlaceholderType(string ext)
        {
            switch (ext)
            {
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": return typeof(Texture2D);
                case ".ogg": case ".mp3": case ".wav": return typeof(AudioClip);
                case ".mat": return typeof(Material);
                case ".shader": return typeof(Shader);
                case ".anim": return typeof(AnimationClip);
                case ".controller": return typeof(RuntimeAnimatorController);
                case ".mesh": case ".fbx": case ".obj": return typeof(Mesh);
                case ".bytes": case ".txt": return typeof(TextAsset);
                default: return typeof(Object);
            }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object[] _all = new Object[0];

        public Object asset { get { return _all.Length > 0 ? _all[0] : null; } }
        public Object[] allAssets { get { return _all; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle _bundle;

        public AssetBundle assetBundle { get { return _bundle; } }
    }
}
