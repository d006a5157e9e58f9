// The host: plays Unity's part for the console. Registers the scenes, loads scene 0, runs frames of 1/30 s,
// takes typed commands and prints what the game shows and logs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives one game run: Start builds it, and Run applies one typed command and prints the
/// difference between the screen lines before and after it.
/// </summary>
public class Host
{
    public const float Frame = 1f / 30;
    /// <summary>
    /// Reflection handle on ViewMono's non-public ViewObject field; Lines reads it to reach each
    /// view's panel.
    /// </summary>
    static readonly FieldInfo viewObject = typeof(ViewMono).GetField("ViewObject", BindingFlags.NonPublic | BindingFlags.Instance);
    readonly TextWriter output;
    /// <summary>
    /// The screen lines, without positions, from after the last command; they are the baseline for
    /// the next diff.
    /// </summary>
    List<string> shown = new List<string>();

    public Host(TextWriter output)
    {
        this.output = output;
    }

    public bool Quit => Application.quitRequested;

    /// <summary>A fresh run of the game, as a new process would start it.</summary>
    public void Start(int seed = 0)
    {
        Engine.Reset();
        // Clears the static instance behind Single<GameMgr>, so GameMgr.Instance creates a fresh
        // manager instead of keeping the one from an earlier Start.
        typeof(Single<GameMgr>).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnityEngine.Random.InitState(seed);
        Assets.Load();
        Scene(GameMgr.Instance.garageName, GarageScene.Build);
        for (int i = 0; i < 4; i++) Scene("Play" + i, RaceScene.Build);
        SceneManager.LoadScene(0);
        Engine.Frame(Frame);
        Engine.Frame(Frame);
        // Positions are left out of the baseline so that cars moving between commands do not show
        // up as changed lines.
        shown = Lines(false);
    }

    /// <summary>Registers a scene that says its name once it has loaded.</summary>
    void Scene(string name, Action build)
    {
        SceneManager.AddScene(name, () => { build(); output.WriteLine("Scene: " + name); });
    }

    /// <summary>Runs one typed command and prints what changed on screen.</summary>
    public void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        try
        {
            // An exception is printed as an Error, but the diff still runs, so whatever the failed
            // command managed to change is still shown.
            if (!Command(a)) output.WriteLine("Unknown command: " + line);
        }
        catch (Exception e)
        {
            output.WriteLine("Error: " + e.Message);
        }
        var now = Lines(false);
        // show prints the full list with positions and skips the diff, but it still resets the
        // baseline.
        if (a[0] != "show")
        {
            foreach (var l in Except(shown, now)) output.WriteLine("- " + l);
            foreach (var l in Except(now, shown)) output.WriteLine(l);
        }
        shown = now;
    }

    bool Command(string[] a)
    {
        string cmd = a[0];
        switch (cmd)
        {
            case "show":
                foreach (var l in Lines()) output.WriteLine(l);
                return true;
            case "wait":
                // The frame count is the seconds divided by 1/30, so wait 0.5 runs about 15
                // frames.
                for (int i = 0; i < float.Parse(a[1]) / Frame; i++) Engine.Frame(Frame);
                return true;
            case "key":
                var key = Enum.Parse<KeyCode>(a[1], true);
                // The key is held down for one frame and then released; the shared frame at the
                // end then runs with it up.
                Input.SetKey(key, true);
                Engine.Frame(Frame);
                Input.SetKey(key, false);
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(a[1]), 0, 0);
                break;
            case "touch":
            case "leave":
                var one = Find(a[1]);
                var two = Find(a[2]);
                // Find has already printed the missing name, so the command counts as handled but
                // runs no frame.
                if (one == null || two == null) return true;
                string message = cmd == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
                // Each side gets the message with the other's collider, so both objects see the
                // contact.
                one.SendMessage(message, two.GetComponent<Collider>());
                two.SendMessage(message, one.GetComponent<Collider>());
                break;
            case "click":
            case "down":
            case "up":
            case "drag":
            case "pick":
                var go = Find(a[1]);
                if (go == null) return true;
                // Pointer commands run their own single frame and return, which skips the shared
                // frame below.
                Pointer(cmd, go, a);
                Engine.Frame(Frame);
                if (cmd == "drag")
                {
                    var at = go.transform.localPosition;
                    output.WriteLine($"{a[1]} at x={at.x:0.#} y={at.y:0.#}");
                }
                return true;
            case "quit":
                Application.Quit();
                return true;
            default:
                return false;
        }
        Engine.Frame(Frame);
        return true;
    }

    void Pointer(string cmd, GameObject go, string[] a)
    {
        var data = new PointerEventData { position = Vector2.zero };
        // pick sets the Dropdown's value directly and sends no pointer events.
        if (cmd == "pick")
        {
            go.GetComponent<Dropdown>().value = int.Parse(a[2]);
            return;
        }
        // Every command except up starts with a pointer-down at (0, 0); click then adds an up and
        // a click with the same data.
        if (cmd != "up")
            foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        if (cmd == "drag")
        {
            // drag passes its two numbers as the pointer position, so drag imgMaps 100 -50 sends
            // (100, -50).
            data = new PointerEventData { position = new Vector2(float.Parse(a[2]), float.Parse(a[3])) };
            foreach (var h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
        }
        if (cmd == "click" || cmd == "up")
            foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        if (cmd == "click")
            foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
    }

    /// <summary>An active object by name ("(Clone)" may be left out); NAME#2 is the second of that name.</summary>
    public GameObject Find(string name)
    {
        int k = 1;
        int hash = name.IndexOf('#');
        // A # at index 0 stays part of the name. imgMaps#2 gives k = 2, so the first match is
        // skipped.
        if (hash > 0)
        {
            k = int.Parse(name.Substring(hash + 1));
            name = name.Substring(0, hash);
        }
        // Matches active objects by their plain name or by that name with (Clone) appended, in the
        // order Engine.Objects lists them.
        var found = Engine.Objects.Where(o => o.activeInHierarchy && (o.name == name || o.name == name + "(Clone)")).Skip(k - 1).FirstOrDefault();
        if (found == null) output.WriteLine("No such object on screen: " + name);
        return found;
    }

    /// <summary>What the screen shows: each open panel's texts, buttons and images, and the cars and things on the road.</summary>
    public List<string> Lines(bool positions = true)
    {
        var lines = new List<string>();
        foreach (var view in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<ViewMono>()))
        {
            var panel = (GameObject)viewObject.GetValue(view);
            if (panel.activeInHierarchy) Walk(panel.transform, panel.name, lines);
        }
        // After the panels, every active object whose tag is not Untagged, such as a Player, AI or
        // Prop, gets one line.
        foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy && o.tag != "Untagged"))
        {
            var p = go.transform.position;
            var share = go.GetComponent<PlayShare>();
            var car = go.GetComponent<LineCarControl>();
            lines.Add($"{go.tag}: {go.name}" + (positions ? $" at x={p.x:0.#} z={p.z:0.#}" : "") + (share ? " paint " + share.bodyMaterial.GetColor("_DiffuseColor") : "") + (car ? Car(car) : ""));
        }
        return lines;
    }

    /// <summary>The car's lit parts, the camera point that holds the camera, and its engine sound.</summary>
    static string Car(LineCarControl car)
    {
        var lit = new[] { car.carLight, car.rearLight, car.flame }.Where(part => part.activeSelf).Select(part => " " + part.name);
        // A camera point counts as holding the camera when it has any child transform; the first
        // such point is the one named.
        var camera = car.cameraParents.FirstOrDefault(point => point.Cast<Transform>().Any());
        var engine = car.lineCarAudio.source;
        // Muted is checked before playing, so a muted source that is playing still reads as muted.
        return string.Concat(lit) + (camera ? " camera " + camera.name : "") + " engine " + (engine.mute ? "muted" : engine.isPlaying ? "plays" : "stopped");
    }

    static void Walk(Transform t, string panel, List<string> lines)
    {
        var go = t.gameObject;
        var button = go.GetComponent<Button>();
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        var drop = go.GetComponent<Dropdown>();
        float z = image != null ? go.transform.localEulerAngles.z : 0;
        // Angles above 180 become negative, so 350 degrees reads as rot -10.
        int rot = (int)Math.Round(z > 180 ? z - 360 : z);
        // Kinds are checked in this order: button, txt-named text, dropdown, then image. An image
        // counts only with an img name, a digit-first name or a nonzero rotation.
        if (button != null)
            lines.Add($"{panel}: [{go.name}]" + (button.interactable ? "" : " (greyed)") + (button.image != null && button.image.sprite != null ? " " + button.image.sprite.name : ""));
        else if (text != null && go.name.StartsWith("txt"))
            lines.Add($"{panel}: {go.name} \"{text.text}\"");
        else if (drop != null)
            lines.Add($"{panel}: {go.name} = {drop.options[drop.value].text}");
        else if (image != null && (go.name.StartsWith("img") || char.IsDigit(go.name[0]) || rot != 0))
            lines.Add($"{panel}: {go.name}" + (image.sprite != null ? " " + image.sprite.name : "") + (image.fillAmount < 1 ? $" fill {image.fillAmount:0.00}" : "") + (rot != 0 ? $" rot {rot}" : ""));
        // Inactive children, and everything under them, are left out.
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Walk(child, panel, lines);
    }

    /// <summary>
    /// Multiset difference: yields each line of now that no equal line of before is left to match.
    /// If before has two equal Prop lines and now has three, one is yielded.
    /// </summary>
    static IEnumerable<string> Except(List<string> now, List<string> before)
    {
        var left = before.GroupBy(l => l).ToDictionary(g => g.Key, g => g.Count());
        foreach (var l in now)
        {
            if (left.TryGetValue(l, out var n) && n > 0) left[l] = n - 1;
            else yield return l;
        }
    }
}
