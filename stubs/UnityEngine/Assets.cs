// Stand-in for UnityEngine's asset types (TextAsset, AudioClip, Sprite, Texture, Texture2D, RenderTexture,
// Material, Shader, Mesh, ScriptableObject) as plain state, and Resources.Load, which reads files under
// Resources/ beside the program: a view (X.prefab, see View.cs) gives a template GameObject tree,
// .csv/.json/.txt/.bytes give a TextAsset, .wav/.ogg/.mp3 an AudioClip, any other file (a blank placeholder) gives the asset type asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] mBytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { mBytes = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes) { mBytes = bytes; }

        public string text
        {
            get
            {
                // Skip a UTF-8 byte order mark, as Unity does.
                if (mBytes.Length >= 3 && mBytes[0] == 0xEF && mBytes[1] == 0xBB && mBytes[2] == 0xBF)
                    return Encoding.UTF8.GetString(mBytes, 3, mBytes.Length - 3);
                return Encoding.UTF8.GetString(mBytes);
            }
        }

        public byte[] bytes => mBytes;

        public override string ToString() => text;
    }

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    /// <summary>A clip of a given length (a blank placeholder file counts as one second).</summary>
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
        public int frequency { get; internal set; } = 44100;
        public int channels { get; internal set; } = 1;
        public int samples => (int)(length * frequency);
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;

        public bool LoadAudioData() => true;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency, channels = channels, frequency = frequency };
    }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    /// <summary>A texture with a pixel array (blank placeholders are 2x2 white).</summary>
    public sealed class Texture2D : Texture
    {
        private Color[] mPixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            base.width = width;
            base.height = height;
            this.format = format;
            mPixels = new Color[width * height];
            for (int i = 0; i < mPixels.Length; i++) mPixels[i] = Color.white;
        }

        public TextureFormat format { get; private set; }

        public bool isReadable => true;

        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return mPixels[y * width + x];
        }

        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));

        public void SetPixel(int x, int y, Color c)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) mPixels[y * width + x] = c;
        }

        public Color[] GetPixels() => (Color[])mPixels.Clone();

        public void SetPixels(Color[] colors) => Array.Copy(colors, mPixels, Math.Min(colors.Length, mPixels.Length));

        /// <summary>Nothing is drawn, so the pixels stay as they are.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        public void Apply(bool updateMipmaps) { }

        public bool LoadImage(byte[] data) => data != null;

        public byte[] EncodeToPNG() => new byte[0];
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            base.width = width;
            base.height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool IsCreated() => mCreated;
        private bool mCreated;

        public bool Create()
        {
            mCreated = true;
            return true;
        }

        public void Release() { mCreated = false; }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public Vector2 pivot { get; internal set; }
        public float pixelsPerUnit { get; internal set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> sIds = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> sGlobals = new Dictionary<int, object>();

        public static Shader Find(string name) => new Shader { name = name };

        public static int PropertyToID(string name)
        {
            if (!sIds.TryGetValue(name, out int id)) sIds[name] = id = sIds.Count + 1;
            return id;
        }

        public static void SetGlobalFloat(int id, float value) => sGlobals[id] = value;
        public static void SetGlobalFloat(string name, float value) => sGlobals[PropertyToID(name)] = value;
        public static float GetGlobalFloat(int id) => sGlobals.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public static float GetGlobalFloat(string name) => GetGlobalFloat(PropertyToID(name));
        public static void SetGlobalVector(int id, Vector4 value) => sGlobals[id] = value;
        public static void SetGlobalVector(string name, Vector4 value) => sGlobals[PropertyToID(name)] = value;
        public static Vector4 GetGlobalVector(int id) => sGlobals.TryGetValue(id, out object v) && v is Vector4 f ? f : Vector4.zero;
        public static void SetGlobalColor(int id, Color value) => sGlobals[id] = value;
        public static void SetGlobalColor(string name, Color value) => sGlobals[PropertyToID(name)] = value;
        public static void SetGlobalTexture(int id, Texture value) => sGlobals[id] = value;
        public static void SetGlobalTexture(string name, Texture value) => sGlobals[PropertyToID(name)] = value;
    }

    /// <summary>A material: its colour, texture and named shader values.</summary>
    public class Material : Object
    {
        private readonly Dictionary<int, object> mValues = new Dictionary<int, object>();

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            foreach (var p in source.mValues) mValues[p.Key] = p.Value;
            name = source.name;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;

        internal override Object CloneAsset() => new Material(this);

        public bool HasProperty(string name) => mValues.ContainsKey(Shader.PropertyToID(name));
        public bool HasProperty(int id) => mValues.ContainsKey(id);
        public void SetFloat(string name, float v) => mValues[Shader.PropertyToID(name)] = v;
        public void SetFloat(int id, float v) => mValues[id] = v;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int id) => mValues.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public void SetInt(string name, int v) => SetFloat(name, v);
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetColor(string name, Color v) => mValues[Shader.PropertyToID(name)] = v;
        public void SetColor(int id, Color v) => mValues[id] = v;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int id) => mValues.TryGetValue(id, out object v) && v is Color c ? c : Color.white;
        public void SetVector(string name, Vector4 v) => mValues[Shader.PropertyToID(name)] = v;
        public void SetVector(int id, Vector4 v) => mValues[id] = v;
        public Vector4 GetVector(string name) => mValues.TryGetValue(Shader.PropertyToID(name), out object v) && v is Vector4 c ? c : Vector4.zero;
        public void SetTexture(string name, Texture t) => mValues[Shader.PropertyToID(name)] = t;
        public void SetTexture(int id, Texture t) => mValues[id] = t;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public Texture GetTexture(int id) => mValues.TryGetValue(id, out object v) ? v as Texture : null;
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }
        public int vertexCount => vertices.Length;

        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
            return so;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object mAsset;

        public Object asset => mAsset;
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

        private static readonly HashSet<string> sTextExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".csv", ".json", ".txt", ".bytes", ".xml", ".html", ".htm", ".yaml", ".fnt"
        };

        // Sound files are imported as clips, whatever type is asked for (as Unity does).
        private static readonly HashSet<string> sAudioExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".wav", ".ogg", ".mp3"
        };

        /// <summary>The Resources folder beside the program.</summary>
        public static string RootPath => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void ClearCache() => sCache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = FindFile(path);
            if (file == null) return null;
            string key = file + "|" + systemTypeInstance.FullName;
            if (sCache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
            Object asset = LoadFile(file, systemTypeInstance);
            if (asset == null) return null;
            if (!(asset is Component)) asset.name = Path.GetFileNameWithoutExtension(file);
            sCache[key] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            string dir = Path.Combine(RootPath, path);
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir))
                {
                    string rel = Path.GetRelativePath(RootPath, f);
                    rel = Path.ChangeExtension(rel, null).Replace('\\', '/');
                    T a = Load<T>(rel);
                    if (a != null) list.Add(a);
                }
            }
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest();
            request.mAsset = Load(path, type);
            Engine.sPendingOps.Add((request, () => true));
            return request;
        }

        public static void UnloadAsset(Object asset) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Finish();
            return op;
        }

        private static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string full = Path.Combine(RootPath, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            string best = null;
            foreach (string f in Directory.GetFiles(dir, stem + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(f) != stem || f.EndsWith(".meta")) continue;
                if (best == null || f.EndsWith(".prefab")) best = f;
            }
            if (best == null && File.Exists(full)) best = full;
            return best;
        }

        private static Object LoadFile(string file, Type type)
        {
            string ext = Path.GetExtension(file);
            if (ext.Equals(".prefab", StringComparison.OrdinalIgnoreCase))
            {
                // One template per view file, whatever type it is asked as.
                GameObject root = sCache.TryGetValue(file, out Object parsed) && !Object.IsNull(parsed) ? (GameObject)parsed : null;
                if (root == null)
                {
                    root = View.Parse(File.ReadAllText(file), Path.GetFileNameWithoutExtension(file));
                    if (root == null) return null;
                    root.name = Path.GetFileNameWithoutExtension(file);
                    sCache[file] = root;
                }
                if (type.IsInstanceOfType(root)) return root;
                return typeof(Component).IsAssignableFrom(type) ? root.GetComponent(type) : null;
            }
            if (sTextExtensions.Contains(ext) && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset(File.ReadAllBytes(file));
            if (sAudioExtensions.Contains(ext) && type.IsAssignableFrom(typeof(AudioClip)))
                return new AudioClip();
            if (type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D))
                return new Texture2D(2, 2);
            if (type == typeof(AudioClip)) return new AudioClip();
            if (type == typeof(Sprite))
            {
                var tex = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
                return Sprite.Create(tex, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            }
            if (type == typeof(Material)) return new Material((Shader)null);
            if (type == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(file));
            if (type == typeof(Mesh)) return new Mesh();
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            try
            {
                if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
                    return (Object)Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
            }
            return null;
        }
    }
}
