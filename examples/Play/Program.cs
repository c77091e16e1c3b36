// The host's part of the game (what the Unity player does): registers the scenes, loads the first one, then
// reads commands, one a line, from standard input:
//   tick SECONDS | click PATH | drag PATH DX DY | type PATH TEXT | show | scene NAME
//   call Type.Method ARGS ("canvas" = the UI root transform) | set PATH Type.member VALUE (a shop item by key) | moregames JSON | http [HOST] | quit
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // ---- scenes: one Host.RegisterScene line per scene name the game loads (others add theirs here) ----
        Host.RegisterScene("LoadingBlankScene", () => new GameObject("LoadingBlankScene").AddComponent<LoadingBlankScene>());
        Host.RegisterScene("LoadingScene", () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/LoadingScene")).name = "LoadingScene");
        Host.RegisterScene(GameApplication.StartupScene, () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/Gameplay")).name = "Gameplay");
        Host.RegisterScene("MotorcycleScene", () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/MotorcycleScene")).name = "MotorcycleScene"); // the garage
        // ---- end of scenes ----

        SceneManager.LoadScene(0);
        do Host.Step(1f / 30f); while (LoadingScene.Loading); // the boot, through the loading scene

        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                switch (w[0])
                {
                    case "tick": Host.Run(w.Length > 1 ? Num(w[1]) : 1f / 30f); break;
                    case "click": Host.Click(w[1]); Host.Step(1f / 30f); break;
                    case "drag": Host.Drag(w[1], Num(w[2]), Num(w[3])); Host.Step(1f / 30f); break;
                    case "type": Host.Type(w[1], string.Join(" ", w.Skip(2))); Host.Step(1f / 30f); break;
                    case "show": Console.Write(Host.Show()); break;
                    case "scene": SceneManager.LoadScene(w[1]); Host.Step(1f / 30f); break;
                    case "call": Call(w[1], w.Skip(2).ToArray()); break;
                    case "set": Set(w[1], w[2], w[3]); break;
                    case "moregames": MoreGamesExample.Show(string.Join(" ", w.Skip(1))); Host.Step(1f / 30f); break;
                    case "http": HttpExample.Run(w.Length > 1 ? w[1] : null); break;
                    case "quit": Application.Quit(); break;
                    default: Console.WriteLine("commands: tick S | click PATH | drag PATH DX DY | type PATH TEXT | show | scene NAME | call Type.Method ARGS | set PATH Type.member VALUE | moregames JSON | http [HOST] | quit"); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
            }
        }
        if (!Host.QuitRequested) Application.Quit();
    }

    private static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Calls a public static method of the game by name, the words converted to its parameter types.</summary>
    private static void Call(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        Assembly game = typeof(LoadingBlankScene).Assembly;
        Type type = game.GetType(target.Substring(0, dot)) ?? game.GetTypes().FirstOrDefault(t => t.Name == target.Substring(0, dot))
            ?? throw new ArgumentException("no type " + target.Substring(0, dot));
        MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
            .Where(x => x.Name == target.Substring(dot + 1) && !x.ContainsGenericParameters)
            .FirstOrDefault(x => x.GetParameters().Count(p => !p.IsOptional && !IsParams(p) && !p.IsOut) <= args.Length
                && (x.GetParameters().Length >= args.Length || x.GetParameters().Any(IsParams)))
            ?? throw new ArgumentException("no public static " + target + " taking " + args.Length + " arguments");
        ParameterInfo[] ps = m.GetParameters();
        object[] values = ps.Select((p, i) => IsParams(p) ? Rest(args.Skip(i).ToArray(), p.ParameterType.GetElementType())
            : p.IsOut ? null : i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = m.Invoke(null, values);
        if (m.ReturnType != typeof(void)) Console.WriteLine(Describe(result, 2, "\n  "));
        foreach (ParameterInfo p in ps.Where(p => p.IsOut)) Console.WriteLine(p.Name + " = " + Describe(values[p.Position], 2, "\n  "));
        Host.Step(1f / 30f);
    }

    /// <summary>Sets a public property or field (Type.member) of the game's component at PATH to a word, converted as for call.</summary>
    private static void Set(string path, string target, string word)
    {
        int dot = target.LastIndexOf('.');
        Type type = typeof(LoadingBlankScene).Assembly.GetTypes().First(t => t.Name == target.Substring(0, dot));
        Component component = (Host.Find(path) ?? throw new ArgumentException("no object at " + path)).GetComponent(type);
        PropertyInfo property = type.GetProperty(target.Substring(dot + 1));
        FieldInfo field = type.GetField(target.Substring(dot + 1));
        if (property != null) property.SetValue(component, Convert(word, property.PropertyType));
        else field.SetValue(component, Convert(word, field.FieldType));
        Host.Step(1f / 30f);
    }

    private static bool IsParams(ParameterInfo p) => p.IsDefined(typeof(ParamArrayAttribute));

    /// <summary>The words left for a params parameter, as its array (e.g. the keys of a table row lookup).</summary>
    private static Array Rest(string[] words, Type elementType)
    {
        Array array = Array.CreateInstance(elementType, words.Length);
        for (int i = 0; i < words.Length; i++) array.SetValue(elementType == typeof(object) ? words[i] : Convert(words[i], elementType), i);
        return array;
    }

    /// <summary>
    /// A result as text: its ToString, or for a plain data object (a table row) its public fields, rows it links to
    /// shown with their own fields one level down and by key below that.
    /// </summary>
    private static string Describe(object value, int depth, string separator)
    {
        if (value == null) return "null";
        Type type = value.GetType();
        if (value is string || type.IsPrimitive || type.IsEnum) return value.ToString();
        if (value is System.Collections.IList list)
            return "[" + string.Join(", ", list.Cast<object>().Select(v => Describe(v, depth - 1, ", "))) + "]";
        if (type.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object)) return value.ToString();
        FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
        FieldInfo key = type.GetField("key");
        if (depth <= 0) return key != null ? Describe(key.GetValue(value), 0, separator) : type.Name;
        string text = string.Join(separator, fields.Select(f => f.Name + " = " + Describe(f.GetValue(value), depth - 1, ", ")));
        return separator == ", " ? "{ " + text + " }" : type.Name + separator + text;
    }

    private static object Convert(string word, Type type)
    {
        if (word == "canvas")
        {
            Canvas canvas = Host.Roots.Where(r => r.activeInHierarchy)
                .SelectMany(r => r.GetComponentsInChildren<Canvas>()).FirstOrDefault();
            return canvas == null ? null : type == typeof(GameObject) ? canvas.gameObject : (object)canvas.transform;
        }
        if (word == "null") return null;
        if (type == typeof(ShopData)) return (ShopData)ShopDataWeapon.list.Find(d => d.key == word) ?? ShopDataMotorcycle.list.Find(d => d.key == word);
        if (type.IsEnum) return Enum.Parse(type, word, true);
        if (type == typeof(string)) return word;
        if (type == typeof(Vector2) || type == typeof(Vector3)) { float[] f = word.Split(',').Select(Num).Append(0f).ToArray(); return type == typeof(Vector2) ? new Vector2(f[0], f[1]) : new Vector3(f[0], f[1], f[2]); }
        if (type == typeof(Vector2[]) || type == typeof(Vector3[])) return Rest(word.Split(';'), type.GetElementType());
        if (type == typeof(GameObject)) return Host.Find(word);
        if (typeof(Component).IsAssignableFrom(type)) return Host.Find(word)?.GetComponent(type);
        return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }
}
