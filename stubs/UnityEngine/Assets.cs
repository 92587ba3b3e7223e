// Stand-in for the Unity engine (not Unity's code): asset bundles in the stand-in's own text form
// (see the README), WWW, rendering and UI pieces that print instead of drawing, and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Asset bundles here are text files, parsed line by line into empty placeholder assets and
    /// prefab trees, where Unity reads its own binary bundle format. The bundle's file name serves
    /// as its identity, so loading a second bundle of the same name logs Unity's error and gives
    /// null. WWW fetches through HttpClient on a background task. Renderer keeps Unity's
    /// copy-on-first-use of materials. UI graphics log their changes instead of drawing. Scene
    /// loads advance only through AsyncOperation ticks of the Player frame loop.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
        internal readonly List<Object> assets = new List<Object>();
        internal readonly List<string> scenes = new List<string>();
        internal static readonly List<AssetBundle> all = new List<AssetBundle>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return FromText(File.ReadAllText(path), Path.GetFileName(path));
        }

        internal static void UnloadAll() { foreach (var b in all.ToArray()) b.Unload(true); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(path); }

        internal static AssetBundle FromText(string text, string name)
        {
            if (!loaded.Add(name))
            {
                Debug.LogError("The AssetBundle '" + name + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var ab = new AssetBundle { name = name };
            ab.Parse(text);
            all.Add(ab);
            return ab;
        }

        /// <summary>Lines: "manifest" then "bundle path deps...", or "sprite|font|audio|atlas|scene name",
        /// "material name shader", "prefab name" followed by its tree: one line a node, "name Component...",
        /// indented by one space a level.</summary>
        void Parse(string text)
        {
            AssetBundleManifest manifest = null;
            var tree = new List<Transform>();
            foreach (var raw in text.Replace("\r", "").Split('\n'))
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = raw.Length - raw.TrimStart(' ').Length;
                var f = raw.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (depth > 0)
                {
                    var rect = f.Contains("RectTransform");
                    var go = new GameObject(f[0], false, rect ? typeof(RectTransform) : typeof(Transform));
                    foreach (var comp in f.Skip(1).Where(c => c != "RectTransform")) go.AddComponent(FindType(comp));
                    tree.RemoveRange(depth - 1, tree.Count - depth + 1);
                    if (depth > 1) go.transform.SetParent(tree[depth - 2], false);
                    else { go.name = assets.Last().name; assets[assets.Count - 1] = go; }
                    tree.Add(go.transform);
                    continue;
                }
                switch (f[0])
                {
                    case "manifest": manifest = new AssetBundleManifest { name = "AssetBundleManifest" }; assets.Add(manifest); break;
                    case "bundle": manifest.bundles[f[1]] = f.Skip(2).ToArray(); break;
                    case "sprite": assets.Add(new Sprite { name = f[1] }); break;
                    case "font": assets.Add(new Font { name = f[1] }); break;
                    case "audio": assets.Add(new AudioClip { name = f[1] }); break;
                    case "atlas": assets.Add(new U2D.SpriteAtlas { name = f[1] }); break;
                    case "material": assets.Add(new Material(Shader.Find(f.Length > 2 ? f[2] : "Standard")) { name = f[1] }); break;
                    case "scene": scenes.Add(f[1]); break;
                    case "prefab": assets.Add(new Object { name = f[1] }); break;
                }
            }
        }

        static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var full in new[] { "UnityEngine." + name, "UnityEngine.UI." + name, name })
                {
                    var t = asm.GetType(full);
                    if (t != null) return t;
                }
            throw new ArgumentException("No component type " + name);
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            return assets.FirstOrDefault(a => a.name == name && (type ?? typeof(Object)).IsInstanceOfType(a));
        }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type)); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (destroyed) return;
            if (unloadAllLoadedObjects) foreach (var a in assets) a.destroyed = true;
            loaded.Remove(name);
            all.Remove(this);
            destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> bundles = new Dictionary<string, string[]>();
        public string[] GetAllAssetBundles() { return bundles.Keys.ToArray(); }
        public string[] GetDirectDependencies(string assetBundleName)
        {
            return bundles.TryGetValue(assetBundleName, out var d) ? d : new string[0];
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly string path;
        public AssetBundle assetBundle { get; private set; }
        internal AssetBundleCreateRequest(string path) { this.path = path; }
        /// <summary>
        /// Loads the whole bundle at once, on the first Player frame after the request's own frame,
        /// where Unity loads it in the background.
        /// </summary>
        internal override void Tick() { assetBundle = AssetBundle.LoadFromFile(path); Finish(); }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; private set; }
        internal AssetBundleRequest(Object asset) { this.asset = asset; }
        internal override void Tick() { Finish(); }
    }

    /// <summary>http and https through .NET's default proxy; file:// URLs and plain paths from disk.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly Lazy<HttpClient> client = new Lazy<HttpClient>(() => new HttpClient());
        readonly Task task;
        byte[] data = new byte[0];
        string failure;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("http://") || url.StartsWith("https://"))
                    {
                        using (var response = await client.Value.GetAsync(url))
                        {
                            data = await response.Content.ReadAsByteArrayAsync();
                            if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                    else data = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
                }
                catch (Exception e) { failure = e.Message; }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { task.Wait(); return failure; } }
        public byte[] bytes { get { task.Wait(); return data; } }
        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
        public AssetBundle assetBundle { get { return AssetBundle.FromText(text, url.Substring(url.LastIndexOfAny(new[] { '/', '\\' }) + 1)); } }
        public void Dispose() { }
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader.name; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0; }
    }

    public class Renderer : Component
    {
        Material[] shared = { new Material(Shader.Find("Standard")) };
        bool instanced;

        public Material sharedMaterial { get { return shared[0]; } set { shared = new[] { value }; instanced = false; } }
        public Material[] sharedMaterials { get { return shared; } set { shared = value; instanced = false; } }

        /// <summary>The renderer's own copy, made on first use, as in Unity.</summary>
        public Material material
        {
            get { return materials[0]; }
            set { materials = new[] { value }; }
        }
        public Material[] materials
        {
            get
            {
                if (!instanced) { shared = shared.Select(m => new Material(m)).ToArray(); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    namespace U2D
    {
        public class SpriteAtlas : Object { }
    }

    namespace UI
    {
        public class Graphic : MonoBehaviour
        {
            internal void Show(string what)
            {
                // Logs the change, and only for objects in the scene, where Unity draws the
                // graphic and prints nothing.
                if (gameObject.inScene) Debug.Log("[" + GetType().Name + " " + name + "] " + what);
            }
        }

        public class Text : Graphic
        {
            string value = "";
            public string text { get { return value; } set { if (this.value != value) { this.value = value; Show(value); } } }
        }

        public class Image : Graphic
        {
            float fill = 1;
            Sprite image;
            public float fillAmount
            {
                get { return fill; }
                set { value = Math.Clamp(value, 0, 1); if (fill != value) { fill = value; Show("fill " + value.ToString("0.00")); } }
            }
            public Sprite sprite { get { return image; } set { image = value; Show("sprite " + (value == null ? "none" : value.name)); } }
        }
    }

    namespace SceneManagement
    {
        public enum LoadSceneMode { Single, Additive }

        public struct Scene
        {
            public string name { get; internal set; }
        }

        public static class SceneManager
        {
            static Scene active;

            /// <summary>The scenes of the player's build; scene bundles that are loaded add theirs.</summary>
            public static readonly HashSet<string> buildScenes = new HashSet<string>();
            public static event Action<Scene, LoadSceneMode> sceneLoaded;

            public static Scene GetActiveScene() { return active; }

            internal static void Reset() { buildScenes.Clear(); sceneLoaded = null; active = new Scene(); }

            public static AsyncOperation LoadSceneAsync(string sceneName)
            {
                if (!buildScenes.Contains(sceneName) && !AssetBundle.all.Any(b => b.scenes.Contains(sceneName)))
                {
                    Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                    return null;
                }
                return new SceneLoad(sceneName);
            }

            /// <summary>Rises to 0.9 over three frames, waits for allowSceneActivation, then switches.</summary>
            class SceneLoad : AsyncOperation
            {
                readonly string scene;
                public SceneLoad(string scene) { this.scene = scene; }
                internal override void Tick()
                {
                    // Progress takes fixed steps of 0.3, 0.6 and 0.9, one per tick, where Unity's
                    // follows the real load; as in Unity, it then holds at 0.9 until
                    // allowSceneActivation is true.
                    if (progress < 0.85f) { progress = progress < 0.25f ? 0.3f : progress < 0.55f ? 0.6f : 0.9f; return; }
                    if (!allowSceneActivation) return;
                    Player.UnloadScene();
                    active = new Scene { name = scene };
                    Finish();
                    sceneLoaded?.Invoke(active, LoadSceneMode.Single);
                }
            }
        }
    }
}
