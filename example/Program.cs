// The start: builds in code the scene that the game's scripts look up (no Unity scene exists), then
// does the engine's part, one command a line on standard input: click D, key K, enter NAME,
// exit NAME, wait S, look.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Program {

    /// <summary>A fixed frame time that adds up to whole seconds exactly.</summary>
    public const float FrameTime = 1f / 64;

    static readonly string[] Surfaces = {
        "wall01", "wall02", "wall03", "wall04", "wall05ceiling",
        "cyl01", "cyl02", "cyl03", "cyl04", "cyl05", "cyl06", "cyl07" };

    public static void Main() {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>A new scene, as the engine loads it, and its first frame.</summary>
    public static void Build() {
        Engine.Reset();

        // Walls have 39 blank materials, the ceiling and the platforms 19, named for object and index.
        for (int i = 0; i < Surfaces.Length; i++) {
            GameObject surface = new GameObject(Surfaces[i]);
            surface.AddComponent<Renderer>();
            surface.AddComponent<Collider>();
            surface.AddComponent<ChangeMaterial>().material =
                Enumerable.Range(0, i < 4 ? 39 : 19).Select(m => new Material(surface.name + "-m" + m)).ToArray();
            if (surface.name.StartsWith("cyl")) {
                WaveScript wave = surface.AddComponent<WaveScript>();
                wave.height = 0.5f;
                wave.time = 2.0f;
            }
        }

        GameObject fpsc = new GameObject("FPSController");
        fpsc.AddComponent<FirstPersonController>();
        fpsc.AddComponent<PlatformSwitch>();

        new GameObject("GameLogic").AddComponent<GameLogicScript>();
        new GameObject("Sequencer").AddComponent<SequencerScript>();

        // Each sound player gets blank clips snd01 to snd25 in its fields of those names.
        for (int n = 1; n <= 7; n++) {
            GameObject sound = new GameObject("sound0" + n);
            sound.AddComponent<AudioSource>();
            AudioPlayer player = sound.AddComponent<AudioPlayer>();
            for (int c = 1; c <= 25; c++)
                typeof(AudioPlayer).GetField("snd" + c.ToString("00")).SetValue(player, new AudioClip("snd" + c.ToString("00")));
        }

        // The seed pad: ten blank digit sprites; its five digit images start clear.
        GameObject pad = new GameObject("SeedPad");
        pad.AddComponent<UIscript>().spr = Enumerable.Range(0, 10).Select(d => new Sprite(d.ToString())).ToArray();
        for (int n = 1; n <= 5; n++) {
            GameObject img = new GameObject("img0" + n);
            img.transform.parent = pad.transform;
            img.AddComponent<Image>().color = new Color32(255, 255, 255, 0);
        }

        Engine.Frame(FrameTime);
    }

    /// <summary>Does what the engine would for one command line.</summary>
    public static void Command(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";

        switch (words.FirstOrDefault()) {

            case null:
                break;

            case "click" when arg.Length == 1 && char.IsAsciiDigit(arg[0]):
                GameObject pad = GameObject.Find("SeedPad");
                if (pad == null)
                    Console.WriteLine("the pad is gone");
                else
                    pad.GetComponent<UIscript>().ButtonClick(arg[0] - '0');
                Engine.Frame(FrameTime);
                break;

            case "key" when arg.Length == 1 && "1234567x".Contains(arg[0]):
                Engine.Press(arg == "x" ? KeyCode.X : KeyCode.Alpha1 + (arg[0] - '1'));
                Engine.Frame(FrameTime);
                break;

            case "enter" or "exit" when GameObject.Find(arg)?.GetComponent<Collider>() is Collider collider:
                GameObject.Find("FPSController").SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
                Engine.Frame(FrameTime);
                break;

            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int f = 0; f < Math.Round(seconds / FrameTime); f++)
                    Engine.Frame(FrameTime);
                break;

            case "look":
                Look();
                break;

            default:
                Console.WriteLine("unknown: " + line + " (commands: click 0-9, key 1-7 or x, enter NAME, exit NAME, wait SECONDS, look)");
                break;
        }
    }

    /// <summary>What the screen shows.</summary>
    static void Look() {
        foreach (string name in Surfaces) {
            GameObject surface = GameObject.Find(name);
            Console.WriteLine(name + ": " + (surface.GetComponent<Renderer>().sharedMaterial?.name ?? "no material")
                + ", y " + surface.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture));
        }

        if (GameObject.Find("SeedPad") != null) {
            Console.WriteLine("pad: " + string.Join(" ", Enumerable.Range(1, 5)
                .Select(n => GameObject.Find("img0" + n).GetComponent<Image>())
                .Select(img => img.color.a > 0 ? img.sprite.name : "_")));
        }

        Console.WriteLine("controller " + (GameObject.Find("FPSController").GetComponent<FirstPersonController>().enabled ? "on" : "off"));
        Console.WriteLine("cursor " + (Cursor.visible ? "shown" : "hidden"));
    }
}
