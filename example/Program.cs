// Does the engine's part for src/: builds the scene, sends Awake, then Update each frame, and
// passes the shuttle buttons' presses. Arguments: [platform [latitude longitude]].
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The objects that receive Awake and Update, in this order. Each Build replaces the array, so
    /// only the newest scene gets messages.
    /// </summary>
    static GameObject[] scene;

    /// <summary>A line "btn_fast_R 10" holds that button for 10 frames; other lines go to the log.</summary>
    static void Main(string[] args)
    {
        Build(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.LinuxPlayer,
            args.Length > 2 ? new LocationInfo { latitude = float.Parse(args[1]), longitude = float.Parse(args[2]) } : null);
        // One Update runs before any input is read, so every component has updated once before the
        // first press or log line.
        Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Split(' ');
            // A line is a press only when it has exactly two words, the first names a child of
            // shuttle and the second parses as an integer. A line such as "btn_fast_R x" or "hello
            // world" goes to the log whole.
            if (parts.Length == 2 && GameObject.Find("shuttle").transform.Find(parts[0]) != null && int.TryParse(parts[1], out int count))
            {
                Hold(parts[0], count);
            }
            else
            {
                Find<Logger>("Canvas").logScroll(line);
            }
        }
        // One more frame after the input ends, so the printed texts show the effect of the last
        // press.
        Frames(1);
        Console.WriteLine(Find<Text>("tx_head").text + Find<Text>("tx_scroll").text);
    }

    /// <summary>Builds a fresh scene on a phone of the platform, with a location or none, and sends Awake.</summary>
    public static void Build(RuntimePlatform platform, LocationInfo? location)
    {
        Application.platform = platform;
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.dpi = 420;
        Screen.currentResolution = new Resolution { width = 1080, height = 1920, refreshRate = 60 };
        // The location is enabled only when one is given. With null the user setting is off, so
        // the Start call in GioService's Awake leaves the service not running.
        Input.location = new LocationService { isEnabledByUser = location != null, lastData = location ?? default };

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(Logger));
        canvas.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        GameObject head = Child(canvas, "headPanel", typeof(RectTransform));
        head.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 300);
        Child(head, "tx_head", typeof(RectTransform), typeof(Text));
        Child(Child(canvas, "scrollPanel", typeof(RectTransform)), "tx_scroll", typeof(RectTransform), typeof(Text));
        // The buttons are children of shuttle, which is how the check in Main's loop knows their
        // names. They carry no component but a Transform.
        GameObject shuttle = new GameObject("shuttle", typeof(shuttle_btns));
        foreach (string name in new[] { "btn_fast_L", "btn_fast_R", "btn_step_L", "btn_step_R" })
        {
            Child(shuttle, name);
        }
        // Send calls the objects in this order, so clockdisp updates date_app before planets reads
        // it in the same pass. Only these objects get messages; the buttons, panels and texts get
        // none.
        scene = new[]
        {
            new GameObject("SystemMaster", typeof(SystemMaster), typeof(GioService)), shuttle,
            new GameObject("clockdisp", typeof(clockmaster)), new GameObject("starplate", typeof(starplate)),
            Child(new GameObject("starfield"), "planets", typeof(planets)), new GameObject("MainCam", typeof(Camera)), canvas,
        };
        Send("Awake");
    }

    /// <summary>Holds a shuttle button down for count frames, then releases it.</summary>
    public static void Hold(string button, int count)
    {
        shuttle_btns btns = Find<shuttle_btns>("shuttle");
        // The button object is looked up by name among every object made so far, and the newest
        // one wins.
        btns.down(GameObject.Find(button));
        Frames(count);
        btns.up();
    }

    public static void Frames(int count)
    {
        // Every frame lasts 1/60 s, so count frames stand for count/60 seconds of holding.
        Time.deltaTime = 1 / 60f;
        for (int i = 0; i < count; i++)
        {
            Send("Update");
        }
    }

    /// <summary>
    /// This throws if no object has the name, and gives null if the object lacks the component.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static void Send(string message)
    {
        foreach (GameObject G in scene)
        {
            G.SendMessage(message);
        }
    }

    /// <summary>
    /// The child is made at the root and then attached. It returns the child, not the parent, so
    /// calls can nest as they do in Build.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject G = new GameObject(name, types);
        G.transform.SetParent(parent.transform);
        return G;
    }
}
