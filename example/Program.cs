// The host's part of the engine: registers the scenes by build index, runs the frames (1/60 s each)
// and turns typed commands into the pointer, touchpad, head and back-button input of the headset.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the engine on a data folder with the three scenes registered, then reads commands one
/// line at a time from standard input and turns each into simulated input followed by engine
/// frames. Every command path ends in Frames, so each command moves the game on by at least one
/// frame before the next line is read. Presses always land on the fixed screen centre, and aiming
/// works by rotating the camera that Camera finds by name, with the stored roll put back each time.
/// The loop ends at end of input, on quit, or once the engine stops running.
/// </summary>
public static class Program
{
    /// <summary>
    /// Fixed pixel point for every press and release; swipes only offset it, so what gets pressed
    /// is set by where the head faces.
    /// </summary>
    static readonly Vector3 _screenCentre = new Vector3(640, 360, 0);
    /// <summary>
    /// Roll in degrees set by the tilt command; Look reapplies it, so re-aiming does not undo a
    /// tilt.
    /// </summary>
    static float _tilt;

    public static void Main(string[] args)
    {
        // With no argument the data folder is .dominoes in the user's home; the path is made
        // absolute before Init gets it.
        string data = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dominoes");
        Engine.Init(Path.GetFullPath(data));
        Engine.Register(0, Scenes.MainMenu);
        Engine.Register(1, Scenes.Loading);
        Engine.Register(2, Scenes.Game);
        Engine.LoadFirst(0);
        // Starts with the button up at the centre and runs one frame, so scene 0 has updated
        // before the first command is read.
        Input.SetMouse(false, _screenCentre);
        Engine.Frame();
        string line;
        while (Engine.Running && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so "look  a" and "look a" split alike; a blank line is
            // skipped and runs no frame.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            // Run returns false only for an unknown verb or swipe direction; the line is then
            // echoed back and no frame runs.
            if (!Run(words)) Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way on every locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Frames(int count)
    {
        // Count is raised to at least 1, so "wait 0" still runs one frame; the loop also stops
        // early once the engine stops running.
        for (int i = 0; i < Math.Max(count, 1) && Engine.Running; i++) Engine.Frame();
    }

    static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "look":
                // Exactly three numbers aim at a world point; any other form is joined back into a
                // name, e.g. "look Play Button" aims at the object named "Play Button".
                if (words.Length == 4) Look(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                else Look(string.Join(" ", words.Skip(1)));
                return true;
            case "click":
                // Press and release fall in separate frames, so the game sees the button go down
                // in one frame and up in the next.
                Input.SetMouse(true, _screenCentre);
                Frames(1);
                Input.SetMouse(false, _screenCentre);
                Frames(1);
                return true;
            case "swipe":
                return Swipe(words[1], words.Length > 2 ? Number(words[2]) : 0);
            case "tilt":
                _tilt = Number(words[1]);
                Transform head = Camera();
                // Only the roll changes; pitch and yaw are kept as they are.
                if (head != null) head.rotation = Quaternion.Euler(head.eulerAngles.x, head.eulerAngles.y, _tilt);
                Frames(1);
                return true;
            case "back":
                Input.PressKey(KeyCode.Escape);
                Frames(1);
                return true;
            case "wait":
                // Seconds become whole frames: at 1/60 s a frame, "wait 0.5" rounds to 30 frames,
                // and anything under half a frame rounds to 0, which Frames raises to 1.
                Frames((int)Math.Round(Number(words[1]) / Engine.FrameTime));
                return true;
            case "show":
                // One frame runs before printing, so changes from the last command are included in
                // the report.
                Frames(1);
                Show();
                return true;
        }
        return false;
    }

    static Transform Camera()
    {
        GameObject camera = GameObject.Find("Main Camera");
        return camera == null ? null : camera.transform;
    }

    static void Look(string name)
    {
        // OrderBy on the missing-collider flag puts false first, so among active objects sharing
        // the name, one with a BoxCollider wins.
        GameObject target = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy)
            .OrderBy(o => o.GetComponent<BoxCollider>() == null).FirstOrDefault();
        if (target == null)
        {
            Console.WriteLine("no active object named " + name);
            // A miss still runs one frame, keeping every command at one frame or more.
            Frames(1);
            return;
        }
        BoxCollider box = target.GetComponent<BoxCollider>();
        // Aims at the collider centre, its local offset scaled into world size by lossyScale; e.g.
        // centre (0,0.5,0) on scale (1,2,1) aims 1 unit above the pivot.
        Look(box == null ? target.transform.position : target.transform.position + Vector3.Scale(box.center, target.transform.lossyScale));
    }

    /// <summary>Turns the head straight onto the point.</summary>
    static void Look(Vector3 point)
    {
        Transform head = Camera();
        if (head == null) { Frames(1); return; }
        Quaternion look = Quaternion.LookRotation(point - head.position);
        // Pitch and yaw come from the look direction; the roll is replaced by the stored tilt.
        head.rotation = Quaternion.Euler(look.eulerAngles.x, look.eulerAngles.y, _tilt);
        // Pointer2 is put back 100 units ahead on local z, where Head first places it, so the
        // pointer pair lines up with the new view.
        head.FindChild("Pointer2").localPosition = new Vector3(0, 0, 100);
        Frames(1);
    }

    static bool Swipe(string way, float seconds)
    {
        Vector3 slide;
        OVRTouchpad.TouchEvent touch;
        switch (way)
        {
            case "left": slide = new Vector3(-30, 0, 0); touch = OVRTouchpad.TouchEvent.Left; break;
            case "right": slide = new Vector3(30, 0, 0); touch = OVRTouchpad.TouchEvent.Right; break;
            case "up": slide = new Vector3(0, 30, 0); touch = OVRTouchpad.TouchEvent.Up; break;
            case "down": slide = new Vector3(0, -30, 0); touch = OVRTouchpad.TouchEvent.Down; break;
            default: return false;
        }
        // A swipe presses at the centre for one frame, drags 30 pixels in the chosen direction
        // while raising the matching touchpad event, holds for the given seconds, then releases at
        // the dragged point.
        Input.SetMouse(true, _screenCentre);
        Frames(1);
        Input.SetMouse(true, _screenCentre + slide);
        Engine.Safe(() => { OVRTouchpad.Raise(touch); return null; });
        // Seconds default to 0, which Frames still turns into a one-frame hold.
        Frames((int)Math.Round(seconds / Engine.FrameTime));
        Input.SetMouse(false, _screenCentre + slide);
        Frames(1);
        // The pointer goes back to the centre with no frame of its own; the next command's first
        // frame sees it there.
        Input.SetMouse(false, _screenCentre);
        return true;
    }

    /// <summary>Prints the scene: each active object that can be pointed at, shows a text or a picture, or is a domino.</summary>
    static void Show()
    {
        var out_ = new StringBuilder();
        out_.AppendLine("scene " + Engine.BuildIndex + " time x" + F(Time.timeScale) + (AudioListener.pause ? " sound paused" : ""));
        Transform head = Camera();
        if (head != null) out_.AppendLine("camera " + head.position + " rot " + head.eulerAngles);
        foreach (GameObject o in Engine.Objects)
        {
            if (!o.activeInHierarchy) continue;
            BoxCollider box = o.GetComponent<BoxCollider>();
            TextMesh mesh = o.GetComponent<TextMesh>();
            Text text = o.GetComponent<Text>();
            Renderer renderer = o.GetComponent<Renderer>();
            Rigidbody body = o.GetComponent<Rigidbody>();
            Material material = renderer == null ? null : renderer.sharedMaterial;
            bool picture = material != null && material.mainTexture != null;
            bool domino = o.tag == "Domino" || o.GetComponent<DominoVo>() != null;
            // An object is listed only with an enabled collider, a text, a textured material or a
            // domino mark; a disabled collider alone does not count.
            if (!(box != null && box.enabled) && mesh == null && text == null && !picture && !domino) continue;
            out_.Append(o.name + " [" + o.tag + "] " + o.transform.position);
            // Line breaks in the text are written as backslash-n, so each object stays on one
            // output line.
            if (mesh != null) out_.Append(" text \"" + mesh.text.Replace("\n", "\\n") + "\"");
            if (text != null) out_.Append(" text \"" + text.text.Replace("\n", "\\n") + "\"");
            // A SpriteRenderer reports its own colour and sprite name, so its material is not
            // printed.
            if (renderer is SpriteRenderer sprite)
                out_.Append(" colour " + sprite.color + (sprite.sprite == null ? "" : " sprite " + sprite.sprite.name));
            else if (material != null) out_.Append(" colour " + material.color + " material " + material.name);
            if (picture) out_.Append(" picture " + material.mainTexture.width + "x" + material.mainTexture.height);
            if (domino || body != null || renderer is MeshRenderer) out_.Append(" rot " + o.transform.eulerAngles);
            if (body != null) out_.Append(" kinematic " + body.isKinematic + " gravity " + body.useGravity + " force " + body.force);
            if (box != null && !box.enabled) out_.Append(" collider off");
            out_.AppendLine();
        }
        Console.Write(out_.ToString());
        // Flushed so the whole report is out before the next command is read.
        Console.Out.Flush();
    }

    /// <summary>
    /// Up to two decimals with trailing zeros dropped, invariant culture: 1 prints "1", 0.5 prints
    /// "0.5", 0.333 prints "0.33".
    /// </summary>
    static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
