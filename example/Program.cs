// The host's part: registers the scenes (Scenes.cs), starts one, and runs the player's commands,
// one a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Runner
{
    /// <summary>
    /// Makes Scenes.Register run once per process: Engine.AddScene appends to a list, so
    /// registering again would add every scene and the "New" resource a second time.
    /// </summary>
    static bool registered;

    public static void Main(string[] args)
    {
        // With no arguments the mission selection starts; otherwise the arguments are joined with
        // spaces into one scene name.
        Start(args.Length > 0 ? string.Join(" ", args) : "Mission Selection");
        string line;
        // Stops at end of input, on "quit", or once Engine.quit is set; the condition does all the
        // work.
        while (!Engine.quit && (line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    /// <summary>A fresh run of SCENE; a level started here is the stored level, as if picked.</summary>
    public static void Start(string scene)
    {
        // Invariant culture makes float.Parse read 0.5 with a dot and makes numbers print with
        // one, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (!registered)
        {
            registered = true;
            Scenes.Register();
        }
        Engine.Reset();
        // For "Level7", Substring(5) is "7", so both prefs become 7 before the level loads; other
        // names leave the prefs as they were.
        if (scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out int level))
        {
            PlayerPrefs.SetInt("Level", level);
            PlayerPrefs.SetInt("UnlockedLevel", level);
        }
        Engine.Load(scene);
        // One frame after loading runs Start and the first Update before any command is read.
        Engine.Frame();
    }

    /// <summary>Runs one command; false when the run ends.</summary>
    public static bool Run(string line)
    {
        Console.WriteLine("> " + line);
        // A blank line gives no words, so FirstOrDefault is null and the default case reports it.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // float.Parse, double.Parse and Convert.ChangeType throw FormatException on text that
            // is not a number; that is reported and the run goes on.
            return Command(words, line);
        }
        catch (FormatException)
        {
            Console.WriteLine("error: not a number in " + line);
            return true;
        }
    }

    static bool Command(string[] words, string line)
    {
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length > 1:
                Click(words[1], words.Skip(2).FirstOrDefault());
                break;
            case "axis" when words.Length == 3:
                Engine.SetAxis(words[1], float.Parse(words[2]));
                break;
            case "key" when words.Length == 2:
                Engine.Press(words[1]);
                Engine.Frame();
                break;
            case "move" when words.Length > 4:
                // The name may hold spaces: "move Level Button 1 2 3" joins the words between the
                // command and the last three into "Level Button" and sets its world position to
                // (1, 2, 3), with no frame run.
                GameObject target = Find(string.Join(" ", words.Skip(1).SkipLast(3)));
                if (target)
                {
                    target.transform.position = new Vector3(float.Parse(words[^3]), float.Parse(words[^2]), float.Parse(words[^1]));
                }
                break;
            case "wait" when words.Length == 2:
                // "wait 2" runs round(2 / (1/30)) = 60 frames and "wait 0.01" rounds 0.3 down to
                // none; the loop stops early once a script quits.
                for (int i = 0; i < Math.Round(double.Parse(words[1]) / Engine.FrameTime) && !Engine.quit; i++)
                {
                    Engine.Frame();
                }
                break;
            case "show" when words.Length == 1:
                Console.WriteLine($"scene {Application.loadedLevelName} timeScale {Time.timeScale} volume {AudioListener.volume}");
                Console.WriteLine("prefs " + PlayerPrefs.Show());
                Console.WriteLine("roots " + string.Join(", ", Engine.Roots().Where(o => o.activeSelf).Select(o => o.name)));
                break;
            case "show":
                Show(Find(string.Join(" ", words.Skip(1))));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("error: unknown command " + line);
                break;
        }
        return !Engine.quit;
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (!found)
        {
            Console.WriteLine("error: no active object " + name);
        }
        return found;
    }

    /// <summary>A button press: the public METHOD on the first active TYPE, after a frame's Update; then one more frame.</summary>
    static void Click(string typeAndMethod, string number)
    {
        string[] parts = typeAndMethod.Split('.');
        // The text before the first dot is matched against the simple Name of every loaded type,
        // first match winning, and the text after the last dot is the method name.
        Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == parts[0]);
        UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        // GetMethods lists public methods only; the first whose name matches is taken if it has
        // one parameter when a number was given, or none otherwise.
        MethodInfo method = type?.GetMethods().FirstOrDefault(m => m.Name == parts.Last() && m.GetParameters().Length == (number == null ? 0 : 1));
        if (!target || method == null)
        {
            Console.WriteLine("error: no active " + typeAndMethod);
            return;
        }
        object[] args = number == null ? null : new[] { Convert.ChangeType(number, method.GetParameters()[0].ParameterType) };
        // Frame runs the call after that frame's Start and Update calls, and the extra frame lets
        // scripts react to it.
        Engine.Frame(() => method.Invoke(target, args));
        Engine.Frame();
    }

    static void Show(GameObject go)
    {
        if (!go)
        {
            return;
        }
        Console.WriteLine($"{go.name} active {go.activeSelf} position {go.transform.position} angles {go.transform.localEulerAngles}");
        Console.WriteLine("children " + string.Join(", ", Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).name)));
        foreach (Component c in Engine.Components(go).Where(c => !(c is Transform)))
        {
            // Public instance fields and index-free properties are read, minus those declared on
            // Object or Component; only value types and strings print, so references and nulls are
            // left out.
            var values = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component))
                .Select(m => (m.Name, value: m is FieldInfo f ? f.GetValue(c) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.GetValue(c) : null))
                .Where(v => v.value is ValueType || v.value is string);
            Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", values.Select(v => v.Name + "=" + v.value)));
        }
    }
}
