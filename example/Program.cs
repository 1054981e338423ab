// The example plays Unity's part: it builds the menu and the level in code and runs their frames from commands on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for Unity's engine loop. Main turns each input line into a button click or a run of
/// frames. Load builds the menu or the level and injects serialized fields. Frame runs scripts,
/// trigger entries and pending Invoke calls. Report prints one status line per command.
/// </summary>
public static class Program
{
    /// <summary>
    /// Private members count too, so scripts' private handlers and [SerializeField] fields are
    /// reached.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// These objects start inactive, and Report prints each one's state, so each name must exist in
    /// the level.
    /// </summary>
    private static string[] hidden = { "Blocker", "Boulder", "blackFader", "wintext", "wintext2", "backbutton" };
    /// <summary>
    /// Scripts whose Start has run; reloaded scenes hold new instances, so theirs runs again.
    /// </summary>
    private static HashSet<MonoBehaviour> started = new();
    /// <summary>
    /// Ordered collider pairs overlapping in the previous frame, so OnTriggerEnter2D fires only
    /// when a pair first overlaps.
    /// </summary>
    private static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Main()
    {
        // Fixed step: 50 frames make one second of game time.
        Time.deltaTime = 0.02f;
        Application.quitting = false;
        SceneManager.loader = Load;
        Load(0);
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            // "click X" calls method X on the first active scr_Buttons. In the level the back
            // button starts hidden, so a click does nothing until it is shown.
            if (words[0] == "click")
            {
                Call(Components<scr_Buttons>().FirstOrDefault(), words[1]);
            }
            else
            {
                // Any other first word is held as a key name for the given number of frames, so "W
                // 10" holds W for 10 frames and "- 200" holds no key.
                Input.held = words[0];
                for (int i = 0; i < int.Parse(words[1]); i++)
                {
                    Frame();
                }
            }
            Console.WriteLine(Report());
        }
    }

    private static void Load(int index)
    {
        // Index 0 builds the menu, and every other index builds the level.
        GameObject.scene.Clear();
        if (index == 0)
        {
            new GameObject("Menu", new scr_Buttons());
            return;
        }
        Add("Player", 70, -20, new scr_Player(), new Animator(), new Collider2D());
        Add("Coin", 72, -20, new Collider2D());
        Add("Coin", 74, -20, new Collider2D());
        Add("BlockerActivator", 70, -22, new Collider2D());
        Add("Blocker", 58, -24.21f);
        Add("Boulder", 60, -24.21f, new scr_Boulder(), new Collider2D());
        for (int i = 1; i <= 10; i++)
        {
            // Ten boxes sit 2 apart, from x 63 to 81. Their tag is set to "box" rather than their
            // name.
            Add("box" + i, 61 + 2 * i, -24.21f, new SpriteRenderer(), new Collider2D(), new scr_boxpos()).tag = "box";
        }
        Add("Finish", 70, -16, new Collider2D());
        Add("coinCounter", 0, 0, new Text());
        Add("coinCounterWhite", 0, 0, new Text());
        Add("blackFader", 0, 0, new Image(), new src_EndLevelFader());
        Add("wintext", 0, 0);
        Add("wintext2", 0, 0);
        Add("backbutton", 0, 0, new scr_Buttons());
        // Every object is still active here, so every script gets its fields. Each
        // [SerializeField] field takes the first component of the object with the field's name
        // that fits its type, or else that GameObject. Find or First throws if nothing matches.
        foreach (MonoBehaviour script in Components<MonoBehaviour>())
        {
            foreach (FieldInfo field in script.GetType().GetFields(Members).Where(f => f.IsDefined(typeof(SerializeField))))
            {
                GameObject found = Find(field.Name);
                field.SetValue(script, found.components.Append<object>(found).First(field.FieldType.IsInstanceOfType));
            }
        }
        foreach (string name in hidden)
        {
            Find(name).SetActive(false);
        }
    }

    /// <summary>
    /// The tag defaults to the name, and z becomes 0.
    /// </summary>
    private static GameObject Add(string name, float x, float y, params Component[] components) => new GameObject(name, components) { tag = name, transform = { position = new Vector2(x, y) } };

    /// <summary>
    /// Searches inactive objects too, and throws when no name matches.
    /// </summary>
    private static GameObject Find(string name) => GameObject.scene.First(o => o.name == name);

    /// <summary>
    /// Only active objects count, in scene order and then component order.
    /// </summary>
    private static List<T> Components<T>() => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

    /// <summary>
    /// Does nothing when the target is null or has no such method.
    /// </summary>
    private static void Call(object target, string method, params object[] args) => target?.GetType().GetMethod(method, Members)?.Invoke(target, args);

    private static void Frame()
    {
        // Snapshot taken at the start of the frame. Each script runs Start on first sight, then
        // FixedUpdate and Update, before the next script runs.
        List<MonoBehaviour> scripts = Components<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            if (started.Add(script))
            {
                Call(script, "Start");
            }
            Call(script, "FixedUpdate");
            Call(script, "Update");
        }
        List<Collider2D> colliders = Components<Collider2D>();
        // Two colliders overlap when both axes differ by less than 1. Each pair appears in both
        // orders, so both sides get an enter call.
        HashSet<(Collider2D, Collider2D)> now = (from a in colliders from b in colliders
            where a != b && Math.Abs(a.transform.position.x - b.transform.position.x) < 1 && Math.Abs(a.transform.position.y - b.transform.position.y) < 1
            select (a, b)).ToHashSet();
        foreach ((Collider2D a, Collider2D b) in now.Except(touching))
        {
            Array.ForEach(a.gameObject.components, component => Call(component, "OnTriggerEnter2D", b));
        }
        touching = now;
        foreach (MonoBehaviour script in scripts)
        {
            foreach (Invocation invocation in script.invoked.ToList())
            {
                // Subtracts the frame time and calls once per elapsed period. Invoke's infinite
                // rate fires once and then pushes the delay to infinity, so the entry stays in the
                // list but never fires again.
                for (invocation.delay -= Time.deltaTime; invocation.delay <= 0; invocation.delay += invocation.rate)
                {
                    Call(script, invocation.method);
                }
            }
        }
    }

    private static string Report()
    {
        scr_Player player = Components<scr_Player>().FirstOrDefault();
        // "menu" when no player is active. Otherwise the direction is the fifth word, and boxes
        // counts enabled renderers.
        return player == null ? "menu" : $"player ({player.transform.position.x:0.##}, {player.transform.position.y:0.##}) direction {player.GetComponent<Animator>().GetInteger("Direction")}"
            + $" coins {string.Join("/", Components<Text>().Select(counter => counter.text))} boulder x {Find("Boulder").transform.position.x:0.##}"
            + $" boxes {Components<SpriteRenderer>().Count(box => box.enabled)}" + string.Concat(Components<Image>().Select(fader => $" alpha {fader.color.a:0.###}"))
            + string.Concat(hidden.Select(name => $" {name} {Find(name).activeSelf}"));
    }
}
