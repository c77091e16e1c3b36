// Stand-in for UnityEngine's asset types (TextAsset, AudioClip, Sprite, Texture, Texture2D, RenderTexture,
// Material, Shader, Mesh, ScriptableObject) as plain state, and Resources.Load, which reads files under
// Resources/ beside the program: a view (X.prefab, see View.cs) gives a template GameObject tree,
// .csv/.json/.txt/.bytes give a TextAsset, .wav/.ogg/.mp3 an AudioClip, a .spriteatlas (its sprite names, one a line) a
// SpriteAtlas, any other file (a blank placeholder) gives the asset type asked for.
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

        public override string ToString() => text;
    }

    /// <summary>A clip of a given length (a blank placeholder file counts as one second).</summary>
    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Sound data is never decoded, so every clip lasts one second, whether it comes from a
        /// real file or a blank one. Unity reads the length from the audio data.
        /// </summary>
        public float length { get; internal set; } = 1f;
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public enum RenderTextureFormat { RGB565 = 4, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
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
            mPixels = new Color[width * height];
            for (int i = 0; i < mPixels.Length; i++) mPixels[i] = Color.white;
        }

        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return mPixels[y * width + x];
        }

        /// <summary>Nothing is drawn, so the pixels stay as they are.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>
        /// This stub does nothing here. Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public sealed class RenderTexture : Texture
    {
        /// <summary>
        /// Depth and format are ignored here, and Create allocates nothing and always returns true.
        /// </summary>
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            base.width = width;
            base.height = height;
        }

        public bool Create()
        {
            return true;
        }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// Only the texture's name is kept. The rect and pivot that Unity uses to cut and place the
        /// sprite are ignored.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { name = texture != null ? texture.name : "" };
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> sIds = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> sGlobals = new Dictionary<int, object>();

        /// <summary>
        /// IDs here count up from 1 in the order names are first asked for. Unity hands out its own
        /// values, so code may rely only on one name always giving the same ID.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!sIds.TryGetValue(name, out int id)) sIds[name] = id = sIds.Count + 1;
            return id;
        }

        public static void SetGlobalFloat(int id, float value) => sGlobals[id] = value;
        public static void SetGlobalVector(string name, Vector4 value) => sGlobals[PropertyToID(name)] = value;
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

        internal override Object CloneAsset() => new Material(this);

        public void SetFloat(string name, float v) => mValues[Shader.PropertyToID(name)] = v;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int id) => mValues.TryGetValue(id, out object v) && v is float f ? f : 0f;
    }

    public sealed class Mesh : Object
    {
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
            return so;
        }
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
            // The path is also tried exactly as given, extension included, so "a.txt" finds a file
            // here. Unity expects a path without its extension and returns null otherwise.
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
            // A file of any other kind, or one of the listed kinds asked as a type it does not
            // hold, still yields a blank asset of the requested type here. For example, a .txt
            // asked as Texture2D gives a 2x2 white texture. Unity returns null when the asset is
            // not of that type.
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
            if (type == typeof(U2D.SpriteAtlas)) return new U2D.SpriteAtlas(File.ReadAllLines(file));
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
