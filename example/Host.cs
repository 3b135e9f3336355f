// The start: the host's part that Unity plays on a device. It registers the two scenes, loads
// "Initialize", then reads typed lines as a device delivers input and runs frames between them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Start must run first so that a scene exists for the first line. The loop ends at end of
    /// input or when Run returns false, and PlayerPrefs.Save runs either way.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        PlayerPrefs.Save();
    }

    // A new start of the program.
    public static void Start()
    {
        Engine.Reset(typeof(GlobalData).Assembly);
        Engine.RegisterScene("Initialize", Scenes.Initialize);
        Engine.RegisterScene("Main", Scenes.Main);
        Engine.Load("Initialize");
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed line; false once the program has ended.
    /// </summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries collapses repeated spaces, so a blank line yields no words and the
        // null case returns without a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return true;
            case "click":
                Click(words[1].Split('.'), words.Skip(2).ToArray());
                break;
            case "tap":
                Input.Deliver("mouse0");
                break;
            case "key":
                Input.Deliver(words[1]);
                break;
            case "touch":
                if (!Engine.Touch(GameObject.Find(words[1]), GameObject.Find(words[2])))
                {
                    Console.WriteLine("no contact: " + words[1] + " " + words[2]);
                }
                break;
            case "background":
                // The paused frame runs between the two Pause calls, and the frame at the end of
                // Run follows the resume.
                Engine.Pause(true);
                Engine.Frame();
                Engine.Pause(false);
                break;
            case "wait":
                // Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames and
                // "wait 0.01" runs 1. The invariant culture reads a dot as the decimal mark, and
                // Engine.Quit stops the loop early.
                for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60) && !Engine.Quit; i++)
                {
                    Engine.Frame();
                }
                return !Engine.Quit;
            case "screen":
                // screen, where and the help text return before the frame step, so inspecting the
                // game never advances it.
                Screen();
                return true;
            case "where":
                GameObject go = GameObject.Find(words[1]);
                Console.WriteLine(go == null ? "not found: " + words[1] : words[1] + " " + go.transform.position);
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click Type.Method [arg], tap, key NAME, touch A B, background, wait SECONDS, screen, where NAME, quit");
                return true;
        }
        // Each input command reaches this point, so it gets one frame before the next line is
        // read.
        Engine.Frame();
        return !Engine.Quit;
    }

    // A button: calls that public method of the active component, as its OnClick does.
    static void Click(string[] target, string[] args)
    {
        Type type = typeof(GlobalData).Assembly.GetTypes().FirstOrDefault(t => t.Name == target[0]);
        UnityEngine.Object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        if (component == null)
        {
            Console.WriteLine("no active " + target[0]);
            return;
        }
        // Overloads with this name are tried in GetMethods order, and the first one whose
        // parameters accept the args is invoked.
        foreach (MethodInfo m in type.GetMethods().Where(m => m.Name == target[1]))
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] values;
            try
            {
                // A missing arg takes DefaultValue, which is DBNull.Value when the parameter has
                // no default. For example, Foo(int a, bool b = false) with args ["3"] gives [3,
                // false].
                values = ps.Select((p, i) => i < args.Length ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
            }
            catch (Exception)
            {
                continue;
            }
            // Extra args, or a required parameter left unfilled, move on to the next overload.
            if (args.Length > ps.Length || values.Contains(DBNull.Value))
            {
                continue;
            }
            try
            {
                m.Invoke(component, values);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever the method throws. The inner exception is printed, and the
                // return below still skips the no-button message.
                Console.WriteLine("Exception in " + target[0] + "." + target[1] + ": " + e.InnerException);
            }
            return;
        }
        Console.WriteLine("no button " + string.Join(".", target) + " " + string.Join(" ", args));
    }

    static void Screen()
    {
        foreach (Component c in Engine.Live().Where(c => c.enabled))
        {
            // A Slider prints at most one decimal (1 prints "1"). An Image prints only when not
            // full, so fillAmount 0.4 prints "fill 0.4". Other components yield null and are
            // skipped.
            string shown = c is Text ? ((Text)c).text : c is TextMesh ? ((TextMesh)c).text
                : c is Slider ? ((Slider)c).value.ToString("0.#", CultureInfo.InvariantCulture)
                : c is Image && ((Image)c).fillAmount < 1 ? "fill " + ((Image)c).fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : null;
            if (shown != null)
            {
                Console.WriteLine(c.gameObject.name + ": " + shown.Replace("\n", " / "));
            }
        }
    }
}
