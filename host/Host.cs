/*
 * Runs the game from text commands read from standard input. Main calls Start, which resets the
 * engine, registers the scenes, starts the menus scene and runs one frame. Main then hands each
 * input line to Run until input ends or a quit is requested, and saves PlayerPrefs at the end. Run
 * splits the line on spaces and switches on the first word. The commands step frames, send
 * messages, fake contacts, set input, move objects or print what is on screen.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the Unity player's part. It registers the scenes, loads the first one and carries out
/// the player's commands, one a line (README.md lists them).
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Start(Scenes.Menus);
        Engine.Frame();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no active object " + name);
        return go;
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same under any locale; malformed text throws.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject a, b;
        switch (w[0])
        {
            case "frames":
                // The loop also stops early if a frame requests a quit.
                for (int i = int.Parse(w[1]); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                break;
            case "send":
                if ((a = Find(w[1])) == null) break;
                object arg = null;
                if (w.Length > 3)
                {
                    string s = string.Join(" ", w.Skip(3));
                    // The argument is tried as an int first, then a float, else kept as text: "3"
                    // gives 3, "3.5" gives 3.5f, "go now" the string.
                    arg = int.TryParse(s, out int n) ? n : float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)s;
                }
                a.SendMessage(w[2], arg);
                break;
            case "touch":
            case "leave":
                if ((a = Find(w[1])) == null || (b = Find(w[2])) == null) break;
                Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
                string when = w[0] == "touch" ? "Enter" : "Exit";
                // If either collider is a trigger, both objects get OnTrigger with the other's
                // collider; otherwise each gets a Collision built from its own and the other
                // collider.
                if (ca.isTrigger || cb.isTrigger)
                {
                    a.SendMessage("OnTrigger" + when, cb, SendMessageOptions.DontRequireReceiver);
                    b.SendMessage("OnTrigger" + when, ca, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    a.SendMessage("OnCollision" + when, new Collision(ca, cb), SendMessageOptions.DontRequireReceiver);
                    b.SendMessage("OnCollision" + when, new Collision(cb, ca), SendMessageOptions.DontRequireReceiver);
                }
                break;
            case "key": Input.SetKey(w[1], w[2] == "down"); break;
            case "button": Input.SetButton(w[1], w[2] == "down"); break;
            // Every word between the command and the last becomes the axis name: "axis Mouse X
            // 0.5" sets "Mouse X" to 0.5.
            case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Number(w[w.Length - 1])); break;
            case "move":
                if ((a = Find(w[1])) != null) a.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
    }

    /// <summary>
    /// Builds the path from the root down, such as "HUD/ObjectivesPanel/objectiveText".
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    static void Show()
    {
        GameManager game = SingeltonBase<GameManager>.Instance;
        Console.WriteLine("state: " + game.GetCurrentGameState() + "  coins: " + UserPrefs.totalCoins + "  cash: " + UserPrefs.totalCash);
        // A switched-off canvas shows nothing of what is under it.
        var objects = Engine.LiveObjects().Where(go => go.activeInHierarchy && go.GetComponentsInParent<Canvas>().All(c => c.enabled)).ToList();
        // Only root objects without hide flags are named on this line.
        Console.WriteLine("screen: " + string.Join(", ", objects.Where(go => go.transform.parent == null && go.hideFlags == HideFlags.None).Select(go => go.name)));
        foreach (GameObject go in objects)
        {
            // An NGUI label's text is taken before a uGUI Text's; the position is printed only
            // when it isn't the local origin.
            string text = go.GetComponent<UILabel>()?.text ?? go.GetComponent<UnityEngine.UI.Text>()?.text;
            if (string.IsNullOrEmpty(text)) continue;
            Vector3 at = go.transform.localPosition;
            Console.WriteLine("  " + PathOf(go.transform) + ": " + text + (at == Vector3.zero ? "" : "  at " + at));
        }
    }
}
