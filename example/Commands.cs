/*
 * Reads one typed line and acts on it through Host. "run" steps the simulation in 0.05-second
 * frames, "press" calls a public method on a named component by reflection, "type" fills an
 * InputField, and "tap" sends a mouse-down and then two frames. "show" prints every enabled Text
 * under active objects. Find and Show use the same path form, name[N] for the N-th same-named
 * child, so any path that Show prints can be passed back to Find. Every failure inside a command
 * is reported as one "error:" line and is not rethrown.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: run, press, type, tap, show, pause, resume, quit.
/// </summary>
public static class Commands
{
    public const float FrameTime = 0.05f;

    public static void Run(string line)
    {
        // Splits into at most two parts: the command word, and the rest of the line kept whole
        // with its inner spaces.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        string rest = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "run":
                    // The limit is parsed again on each pass, and the float sum may drift. "run 1"
                    // therefore steps about 20 frames.
                    for (float t = 0; t < float.Parse(rest, CultureInfo.InvariantCulture); t += FrameTime)
                    {
                        Host.Step(FrameTime);
                    }
                    break;
                case "press":
                    // Splits into at most four parts, so every method argument stays together in
                    // the fourth part.
                    Press(rest.Split(' ', 4));
                    break;
                case "type":
                    string[] typed = rest.Split(' ', 2);
                    Find(typed[0]).GetComponent<InputField>().text = typed.Length > 1 ? typed[1] : "";
                    break;
                case "tap":
                    Host.MouseDown(Find(rest).gameObject, false);
                    Host.Step(FrameTime);
                    Host.Step(FrameTime);
                    break;
                case "show":
                    // An empty rest prints from all active roots; otherwise it prints from the
                    // object at that path.
                    Show(rest == "" ? null : Find(rest), rest);
                    break;
                case "pause":
                case "resume":
                    Host.SendPause(words[0] == "pause");
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Host.Output("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps the called method's exception in TargetInvocationException, so the
            // inner message is shown.
            Host.Output("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    static void Press(string[] words)
    {
        // The parts are the object path, the component's short type name and the method name.
        // First throws if no component has that name.
        Component component = Find(words[0]).gameObject.GetComponents<Component>().First(c => c.GetType().Name == words[1]);
        // GetMethod finds only public methods, and it throws on an overloaded name.
        MethodInfo method = component.GetType().GetMethod(words[2]);
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = new object[parameters.Length];
        // Splits into at most as many parts as there are parameters, so the last parameter takes
        // the rest. For (int, string), "3 hello world" gives 3 and "hello world". Missing
        // arguments become "".
        string[] args = (words.Length > 3 ? words[3] : "").Split(' ', parameters.Length);
        for (int i = 0; i < parameters.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            string arg = i < args.Length ? args[i] : "";
            if (type == typeof(GameObject))
            {
                values[i] = Find(arg).gameObject;
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // Takes the first component at that path whose type fits the parameter.
                values[i] = Find(arg).gameObject.GetComponents<Component>().First(type.IsInstanceOfType);
            }
            else
            {
                // Converts with invariant culture. An empty string for a numeric parameter throws.
                values[i] = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
            }
        }
        method.Invoke(component, values);
    }

    /// <summary>The object at a path from a root; name[N] is the N-th child of that name.</summary>
    public static Transform Find(string path)
    {
        // A null current means the first segment is searched among Host's active roots.
        Transform current = null;
        foreach (string part in path.Split('/'))
        {
            // "btn[2]" becomes name "btn" and index 2. A plain name takes index 0, the first
            // match.
            Match match = Regex.Match(part, @"^(.*)\[(\d+)\]$");
            string name = match.Success ? match.Groups[1].Value : part;
            int index = match.Success ? int.Parse(match.Groups[2].Value) : 0;
            // Only roots are filtered on activeSelf; children are matched whether active or not.
            var candidates = current == null ? Host.Roots.Where(r => r.activeSelf).Select(r => r.transform) : current.Cast<Transform>();
            // ElementAtOrDefault gives null when the index is past the matches, which leads to the
            // exception below.
            current = candidates.Where(t => t.name == name).ElementAtOrDefault(index);
            if (current == null)
            {
                throw new ArgumentException("no object at " + path);
            }
        }
        return current;
    }

    static void Show(Transform under, string path)
    {
        if (under == null)
        {
            foreach (GameObject root in Host.Roots.Where(r => r.activeSelf))
            {
                Show(root.transform, root.name);
            }
            return;
        }
        // An inactive object hides its whole subtree, even if its children are active.
        if (!under.gameObject.activeSelf)
        {
            return;
        }
        Text text = under.GetComponent<Text>();
        if (text != null && text.enabled)
        {
            Host.Output(path + ": " + text.text);
        }
        Transform[] children = under.Cast<Transform>().ToArray();
        foreach (Transform child in children)
        {
            int same = children.Count(c => c.name == child.name);
            // Only names shared by siblings get an [index], counted among the same-named siblings
            // in child order. This matches what Find expects.
            string name = same > 1 ? child.name + "[" + children.Where(c => c.name == child.name).ToList().IndexOf(child) + "]" : child.name;
            Show(child, path + "/" + name);
        }
    }
}
