/*
 * Carries out the player's text commands against the running scene and answers each with one line
 * of text. The constructor resets the engine, registers the scene builders and loads the starting
 * scene by name. Do strips a trailing "#" remark, splits the line into words and dispatches on the
 * first word. Resolve, Send, Pointer and Contact reach objects and deliver messages, pointer
 * events or contacts to them. Any exception thrown while a command runs becomes an "error: "
 * reply, so one bad line does not end the session.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the stand-in engine on a scene and carries out the player's commands
/// (see README.md), each answered with one line.
/// </summary>
public class Host
{
    public Host(string scene = "scene_main_menu")
    {
        Engine.Reset();
        // Scenes must be registered here, before LoadScene asks for one of them by name.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        SceneManager.LoadPending();
    }

    public string Do(string line)
    {
        // Anything after "#" is dropped, so "frames 10 # wait" runs as "frames 10". A blank or
        // remark-only line gives null, which Program does not print.
        line = line.Split('#')[0].Trim();
        if (line.Length == 0) return null;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The text after the first word, with its inner spaces kept, so "show Main Camera"
        // resolves the path "Main Camera".
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "frames":
                    int n = int.Parse(words[1]);
                    // Stops early as soon as Engine.quit is set, for example by a script quitting
                    // the game.
                    for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
                    return "ran " + n + " frames, time " + Num(Time.time) + ", scene " + SceneManager.GetActiveScene().name + (Engine.quit ? ", quit" : "");
                case "send":
                    GameObject target = Resolve(words[1]);
                    // Words from the fourth on are joined back into one argument. "send
                    // NewCarPlayer SetParked true" passes the bool true.
                    object arg = words.Length < 4 ? null : ParseArg(string.Join(" ", words.Skip(3)));
                    Send(target, words[2], arg);
                    return "sent " + words[2] + (arg == null ? "" : "(" + arg + ")") + " to " + target.name;
                case "click": return Pointer(rest, EventTriggerType.PointerClick, Vector2.zero);
                case "down":
                case "drag":
                case "up":
                    var type = words[0] == "down" ? EventTriggerType.PointerDown : words[0] == "up" ? EventTriggerType.PointerUp : EventTriggerType.Drag;
                    // The last two words are x and y, and the words between the command and them
                    // form the path. "down GearButton 10 20" presses GearButton at (10, 20).
                    return Pointer(string.Join(" ", words.Skip(1).Take(words.Length - 3)), type,
                        new Vector2(Num(words[words.Length - 2]), Num(words[words.Length - 1])));
                case "collide": return Contact("OnCollisionEnter2D", words[1], words[2]);
                case "trigger": return Contact("OnTriggerEnter2D", words[1], words[2]);
                case "untrigger": return Contact("OnTriggerExit2D", words[1], words[2]);
                case "tilt":
                    // Only x is set. y and z stay zero.
                    Input.acceleration = new Vector3(Num(words[1]), 0f, 0f);
                    return "tilt " + words[1];
                case "axis":
                    Input.horizontal = Num(words[1]);
                    return "axis " + words[1];
                case "type":
                    InputField field = Resolve(words[1]).GetComponent<InputField>();
                    // The text after the field's name, so "type SpeedField 12" sets "12".
                    field.text = rest.Substring(words[1].Length).Trim();
                    // Invoked here so that listeners on the field, such as the one Scenes wires to
                    // TiltAround, run.
                    field.onValueChanged.Invoke(field.text);
                    return "typed \"" + field.text + "\" in " + field.name;
                case "pref":
                    // With no value given, the key is stored as an empty string.
                    PlayerPrefs.SetString(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : "");
                    return "pref " + words[1] + " = " + PlayerPrefs.GetString(words[1]);
                case "show": return Show(Resolve(rest));
                case "count": return "count " + rest + ": " + GameObject.FindGameObjectsWithTag(rest).Length;
                case "prefs": return string.Join("\n", PlayerPrefs.All().Select(p => p.Key + " = " + p.Value));
                case "scene": return "scene " + SceneManager.GetActiveScene().name;
                default: return "unknown command: " + words[0];
            }
        }
        catch (Exception e)
        {
            // Also catches a missing word, where words[1] and similar throw an index error.
            return "error: " + e.Message;
        }
    }

    /// <summary>A GameObject.Find path, or else an active object's whole name.</summary>
    public static GameObject Resolve(string path)
    {
        // The fallback matches the whole name among active objects, so names holding a slash, such
        // as "1,Level1/unlock", can still be reached.
        GameObject go = GameObject.Find(path) ?? Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == path);
        if (go == null) throw new ArgumentException("no active object " + path);
        return go;
    }

    /// <summary>SendMessage, or with "Type.Method" the one behaviour a button is wired to.</summary>
    static void Send(GameObject target, string method, object arg)
    {
        // Without a dot, the message goes by SendMessage with the argument as given.
        if (!method.Contains(".")) { target.SendMessage(method, arg); return; }
        string[] parts = method.Split('.');
        // Takes the first component whose type name matches the part before the dot. If none
        // matches, First throws, and Do reports the error.
        Component c = target.GetComponents<Component>().First(x => x.GetType().Name == parts[0]);
        // A null argument calls the method with no parameters. An exception thrown inside the
        // method is only logged, and the command still answers "sent".
        try { c.GetType().GetMethod(parts[1]).Invoke(c, arg == null ? null : new[] { arg }); }
        catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }

    static object ParseArg(string arg)
    {
        // The order decides the type: "5" becomes int 5, "true" becomes bool true, and anything
        // else stays a string.
        if (int.TryParse(arg, out int i)) return i;
        if (bool.TryParse(arg, out bool b)) return b;
        return arg;
    }

    /// <summary>
    /// Invariant culture, so "0.5" always reads with a point as the decimal separator.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// At most three decimals: 1.23456 prints "1.235", and 2 prints "2".
    /// </summary>
    static string Num(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

    /// <summary>
    /// Calls handlers directly. Click handlers get only clicks and down handlers only presses,
    /// while EventTrigger entries get any type. Drag and up therefore reach only EventTrigger
    /// entries.
    /// </summary>
    static string Pointer(string path, EventTriggerType type, Vector2 position)
    {
        GameObject go = Resolve(path);
        var data = new PointerEventData { position = position };
        foreach (Component c in go.GetComponents<Component>())
        {
            if (type == EventTriggerType.PointerClick && c is IPointerClickHandler click) click.OnPointerClick(data);
            if (type == EventTriggerType.PointerDown && c is IPointerDownHandler down) down.OnPointerDown(data);
            if (c is EventTrigger trigger && trigger.triggers != null)
                foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToList()) entry.callback.Invoke(data);
        }
        return type + " on " + go.name + " at " + position;
    }

    static string Contact(string method, string path, string other)
    {
        GameObject a = Resolve(path);
        // "tag:" picks the tagged object nearest to the first object. An empty tag search leaves b
        // null.
        GameObject b = other.StartsWith("tag:")
            ? GameObject.FindGameObjectsWithTag(other.Substring(4)).OrderBy(g => (g.transform.position - a.transform.position).magnitude).FirstOrDefault()
            : Resolve(other);
        if (b == null) return "no active object " + other;
        // Engine.Touch decides whether the contact counts. When it does not, the reply blames a
        // missing enabled collider.
        return Engine.Touch(method, a, b) ? method + ": " + a.name + " and " + b.name : "no contact: " + a.name + " or " + b.name + " has no enabled collider";
    }

    public static string Show(GameObject go)
    {
        Transform t = go.transform;
        string s = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", rotation z " + Num(t.eulerAngles.z) + ", scale " + t.localScale;
        // Each part is appended only when the object has that component, so a bare object shows
        // just its name, activity and transform.
        if (go.GetComponent<Text>() is Text text) s += ", text \"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image) s += ", fill " + Num(image.fillAmount) + (image.sprite ? ", sprite " + image.sprite.name : "");
        if (go.GetComponent<Renderer>() is Renderer r)
            s += ", renderer " + (r.enabled ? "on" : "off") + ", material " + r.material.name + " offset " + r.material.mainTextureOffset
                + (r is SpriteRenderer sr ? ", sprite " + (sr.sprite ? sr.sprite.name : "none") : "");
        if (go.GetComponent<AudioSource>() is AudioSource a) s += ", audio " + (a.isPlaying ? "playing" : "stopped") + " pitch " + Num(a.pitch);
        return s;
    }
}
