// The Unity player stand-in: loads the scenes, turns the commands a person would give into
// touches, tilts, pauses and messages, runs the frames and shows what the game does. Program
// reads the commands from standard input; the tests call the same methods.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    /// <summary>How long the game runs after a tap or a message, as a person waits to see it.</summary>
    public const float Moment = 0.5f;

    /// <summary>Registers the scenes and loads the first, as the phone starts the app.</summary>
    public static void Start(string scene = "Title")
    {
        Screens.Register();
        Stage.Register();
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>A one-finger tap on the active object of that name (of several, the one in front).</summary>
    public static bool Tap(string name)
    {
        Vector2? point = ScreenPoint(name);
        if (point == null)
        {
            Engine.Report("no " + name + " on screen");
            return false;
        }
        Touch(point.Value.x, point.Value.y);
        return true;
    }

    public static void Touch(float x, float y)
    {
        var at = new Vector2(x, y);
        Engine.Frame(new Touch { position = at, phase = TouchPhase.Began });
        Engine.Frame(new Touch { position = at, phase = TouchPhase.Ended });
        Engine.Run(Moment);
    }

    /// <summary>Two fingers squeeze (in) or spread (out) over the middle of the screen.</summary>
    public static void Pinch(bool spread)
    {
        var first = new Vector2(320, 480);
        Engine.Frame(new Touch { position = first, phase = TouchPhase.Began });
        for (int i = 0; i <= 12; i++)
        {
            float gap = spread ? 100 + 15 * i : 280 - 15 * i;
            Engine.Frame(new Touch { position = first, phase = TouchPhase.Stationary },
                new Touch { fingerId = 1, position = new Vector2(320 + gap, 480), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved });
        }
        Engine.Frame(new Touch { position = first, phase = TouchPhase.Canceled });
        Engine.Run(Moment);
    }

    public static void Tilt(float x)
    {
        Engine.Acceleration = new Vector3(x, 0, 0);
        Engine.Frame();
        Engine.Run(Moment);
    }

    public static void Pause(bool paused)
    {
        Engine.Pause(paused);
        Engine.Run(Moment);
    }

    /// <summary>SendMessage to an object, as a scene's button or a native plug-in does.</summary>
    public static void Send(string name, string method, string arg = null)
    {
        GameObject target = GameObject.Find(name);
        int number;
        if (target == null) Engine.Report("no " + name);
        else if (arg == null) target.SendMessage(method);
        else if (int.TryParse(arg, out number)) target.SendMessage(method, number);
        else target.SendMessage(method, arg);
        Engine.Run(Moment);
    }

    /// <summary>An object's state (with its z angle and scale when turned or scaled, and a camera's zoom), or what is on screen.</summary>
    public static string Show(string name = null)
    {
        if (name == null)
            return string.Join("\n", Engine.Objects(true)
                .Where(o => o.activeInHierarchy && Box(o) != null && (o.renderer == null || o.renderer.enabled))
                .OrderBy(o => o.transform.position.z).Select(Describe).Concat(Engine.GuiDrawn));
        GameObject go = Engine.Objects(true).FirstOrDefault(o => o.name == name);
        return go == null ? "no " + name : Describe(go);
    }

    static string Describe(GameObject o)
    {
        var sprite = o.GetComponent<tk2dBaseSprite>();
        Vector3 p = o.transform.position;
        string text = o.name + (o.activeInHierarchy ? "" : " (inactive)") + " at " + p
            + (sprite == null ? "" : " sprite " + sprite.GetCurrentSpriteDef().name + " alpha " + sprite.color.a.ToString("0.##", CultureInfo.InvariantCulture))
            + (o.renderer == null ? "" : " renderer " + (o.renderer.enabled ? "on" : "off"))
            + (o.collider == null ? "" : " collider " + (o.collider.enabled ? "on" : "off"));
        float angle = Mathf.DeltaAngle(0, o.transform.eulerAngles.z);
        if (angle != 0) text += " angle " + angle.ToString("0.##", CultureInfo.InvariantCulture);
        if (o.transform.localScale != Vector3.one) text += " scale " + o.transform.localScale;
        var camera = o.GetComponent<tk2dCamera>();
        if (camera != null) text += " zoom " + camera.ZoomFactor.ToString("0.##", CultureInfo.InvariantCulture);
        var animation = o.GetComponent<Animation>();
        var particles = o.GetComponent<ParticleSystem>();
        if ((animation != null && animation.isPlaying) || (particles != null && particles.isPlaying)) text += " playing";
        return text;
    }

    public static string Prefs() { return string.Join("\n", Engine.Preferences()); }

    /// <summary>Where a tap lands on an object: the middle of its box's part on screen.</summary>
    public static Vector2? ScreenPoint(string name)
    {
        GameObject target = Engine.Objects(true)
            .Where(o => o.name == name && o.activeInHierarchy && Box(o) != null)
            .OrderBy(o => o.collider != null && o.collider.enabled ? 0 : 1).ThenBy(o => o.transform.position.z)
            .FirstOrDefault();
        return target == null ? (Vector2?)null : Box(target);
    }

    static Vector2? Box(GameObject o)
    {
        Camera camera = Camera.main;
        if (camera == null) return null;
        Bounds b = o.collider != null ? o.collider.bounds : o.renderer != null ? o.renderer.bounds : new Bounds(o.transform.position, Vector3.zero);
        Vector3 min = camera.WorldToScreenPoint(b.min), max = camera.WorldToScreenPoint(b.max);
        float x0 = Math.Max(min.x, 0), y0 = Math.Max(min.y, 0), x1 = Math.Min(max.x, Screen.width), y1 = Math.Min(max.y, Screen.height);
        if (x0 > x1 || y0 > y1) return null;
        return new Vector2((x0 + x1) / 2, (y0 + y1) / 2);
    }

    /// <summary>Runs one command line; false when it asks to quit.</summary>
    public static bool Execute(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "tap": Tap(string.Join(" ", w.Skip(1))); break;
            case "touch": Touch(number(1), number(2)); break;
            case "pinch": Pinch(w[1] == "out"); break;
            case "tilt": Tilt(number(1)); break;
            case "pause": Pause(true); break;
            case "resume": Pause(false); break;
            case "send": Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
            case "wait": Engine.Run(number(1)); break;
            case "show": Console.WriteLine(Show(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null)); break;
            case "prefs": Console.WriteLine(Prefs()); break;
            case "quit": return false;
            default: Console.WriteLine("commands: tap NAME, touch X Y, pinch in|out, tilt X, pause, resume, send NAME METHOD [ARG], wait SECONDS, show [NAME], prefs, quit"); break;
        }
        return !Engine.QuitRequested;
    }
}
