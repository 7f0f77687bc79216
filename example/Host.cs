// The host: does Unity's part for the game. It sets the engine's scene builder, loads "Title", then
// takes one command a line from standard input, as a player's input, until quit or the end of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Sets the invariant culture for this thread and for new ones. That way the numbers that
    /// scripts and the host print use a dot for decimals on any machine.
    /// </summary>
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        // Runs until a script's Application.Quit sets QuitRequested, a line reads "quit", or input
        // ends and ReadLine gives null.
        for (string line; !Engine.QuitRequested && (line = Console.ReadLine()) != null;)
        {
            if (line.Trim() == "quit") break;
            Execute(line);
        }
    }

    /// <summary>
    /// The builder must be set before the first load. Engine's default builder gives null for every
    /// name, and LoadPending would then build nothing.
    /// </summary>
    public static void Start()
    {
        Engine.SceneBuilder = Scenes.Builder;
        Load("Title");
    }

    /// <summary>
    /// The first word names the command, and the rest, joined by single spaces, is its argument. A
    /// command whose when-condition fails, such as "wait x" or "slide AngleSlider", drops to
    /// default and is reported as unknown.
    /// </summary>
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
        switch (words[0])
        {
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Runs one Step per 1/60 s, rounded: "wait 0.5" runs 30 frames and "wait 0.005"
                // runs none. Game time per frame also grows with Time.timeScale.
                for (int frame = 0; frame < Math.Round(seconds * 60); frame++) Engine.Step();
                break;
            case "mouse":
                // The mouse counts as held for exactly one frame, so Input.GetMouseButton(0) is
                // true during that one Step.
                Engine.MouseHeld = true;
                Engine.Step();
                Engine.MouseHeld = false;
                break;
            case "click":
                // The listeners run at once. One frame then lets scripts react and lets a
                // requested scene load take place.
                if (Usable<Button>(argument) is not Button button) break;
                button.onClick.Invoke();
                Engine.Step();
                break;
            // Needs exactly "slide NAME VALUE", as "slide AngleSlider 30".
            case "slide" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                if (Usable<Slider>(words[1]) is not Slider slider) break;
                slider.value = value;
                Engine.Step();
                break;
            // Only names that have a builder are loaded; any other name falls to unknown.
            case "load" when argument != null && Scenes.Builder(argument) != null:
                Load(argument);
                break;
            case "screen":
                Screen();
                break;
            case "terrain":
                TerrainExample();
                break;
            case "show":
                if (Named(argument) is GameObject gameObject) Show(gameObject);
                break;
            default:
                Console.WriteLine($"unknown: {line}");
                break;
        }
    }

    /// <summary>
    /// LoadLevel only records the name. LoadPending then builds the scene without running a frame,
    /// so the new scripts' Awake and Start wait for the next Step.
    /// </summary>
    static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.LoadPending();
    }

    /// <summary>The first object with the path's first name, then each child by its name, as Transform.Find takes one.</summary>
    static GameObject Named(string path)
    {
        // A null path gives one null name, which matches no object built in Scenes, so it is
        // reported as missing. The first name takes the first object in Engine's list with that
        // name, active or not. Each later name is looked up with Transform.Find, as in
        // "buttonOya/bombard".
        var names = path?.Split('/') ?? new string[1];
        var transform = Engine.Objects.FirstOrDefault(o => o.name == names[0])?.transform;
        foreach (var name in names.Skip(1)) transform = transform?.Find(name);
        if (transform == null) Console.WriteLine($"no object named {path}");
        return transform?.gameObject;
    }

    /// <summary>The control on the named object, where the player can use it; else says why not.</summary>
    static T Usable<T>(string name) where T : Selectable
    {
        // Takes the first object with exactly that name that has a T, inactive ones included. This
        // lets the messages below tell a missing control from a hidden or disabled one. Hole
        // buttons are named by number, as in "click 7".
        var control = Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        if (control == null) Console.WriteLine($"no {typeof(T).Name.ToLower()} named {name}");
        else if (!control.gameObject.activeInHierarchy) Console.WriteLine($"{name} is not active");
        else if (!control.interactable) Console.WriteLine($"{name} is not interactable");
        else return control;
        return null;
    }

    /// <summary>What the player sees: each active text, button, slider and image.</summary>
    static void Screen()
    {
        // The name from the last main load; scenes loaded additively are not included.
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (var gameObject in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var text = gameObject.GetComponent<Text>();
            var button = gameObject.GetComponent<Button>();
            var slider = gameObject.GetComponent<Slider>();
            var image = gameObject.GetComponent<Image>();
            if (text != null && text.enabled) Console.WriteLine($"text {gameObject.name} \"{text.text}\" {text.color}");
            // Every button made by Press also has an Image, and else-if keeps it from being listed
            // a second time as an image. A text on the same object is still printed.
            if (button != null) Console.WriteLine($"button {gameObject.name} {(button.interactable ? "interactable" : "not interactable")} {button.image?.color}");
            else if (slider != null) Console.WriteLine($"slider {gameObject.name} {slider.value} ({slider.minValue} to {slider.maxValue})");
            else if (image != null) Console.WriteLine($"image {gameObject.name} {image.color}");
        }
    }

    /// <summary>
    /// TerrainTexturing.GenerateTexture on a small terrain that rises along x: a base layer, a top
    /// layer by height and a slope layer by angle. Prints the weights at a few points and the colours.
    /// </summary>
    static void TerrainExample()
    {
        // A 5 by 5 heightmap on a terrain 40 wide, 10 high and 40 deep. Each row holds 0, 0.25,
        // 0.5, 0.75 and 1 along x, so the ground climbs 10 over 40 at an even slope.
        var data = new TerrainData { heightmapResolution = 5, alphamapResolution = 5, size = new Vector3(40, 10, 40) };
        var heights = new float[5, 5];
        for (int y = 0; y < 5; y++)
            for (int x = 0; x < 5; x++)
                heights[y, x] = x / 4f;
        data.SetHeights(0, 0, heights);
        var terrain = new GameObject("Terrain");
        terrain.AddComponent<Terrain>().terrainData = data;
        // Each layer uses the same keys for both its height curve and its angle curve.
        TTexture Layer(int index, Color color, params Keyframe[] keys) => new TTexture
        {
            texture = new Texture2D(4, 4), color = color, index = index, tilesize = new Vector2(10, 10),
            heightCurve = new AnimationCurve(keys), angleCurve = new AnimationCurve(keys),
        };
        // Base is 1 everywhere. Top rises from 0 at 0.5 to 1 at 1. Slope rises from 0 at 0 to 1 at
        // 0.5. The first two layers share index 0.
        var layers = new List<TTexture>
        {
            Layer(0, new Color(0.3f, 0.6f, 0.2f, 1), new Keyframe(0, 1), new Keyframe(1, 1)),
            Layer(0, new Color(0.9f, 0.9f, 0.9f, 1), new Keyframe(0.5f, 0), new Keyframe(1, 1)),
            Layer(1, new Color(0.5f, 0.4f, 0.3f, 1), new Keyframe(0, 0), new Keyframe(0.5f, 1)),
        };
        TerrainTexturing.GenerateTexture(layers);
        var weights = data.GetAlphamaps(0, 0, 5, 5);
        // Samples row 0 at four columns. The format prints up to three decimals and prints zero as
        // a plain 0.
        foreach (int x in new[] { 0, 2, 3, 4 })
            Console.WriteLine($"weights at x {x}, height {data.GetHeight(x, 0)}: base {weights[0, x, 0]:0.###;-0.###;0} top {weights[0, x, 1]:0.###;-0.###;0} slope {weights[0, x, 2]:0.###;-0.###;0}");
        for (int i = 0; i < layers.Count; i++)
            Console.WriteLine($"_Color{i} {Shader.GetGlobalColor("_Color" + i)}");
        // The terrain is destroyed so the example leaves no object of its own in the scene.
        UnityEngine.Object.Destroy(terrain);
    }

    static void Show(GameObject gameObject)
    {
        var body = gameObject.GetComponent<Rigidbody>();
        // The object is marked hidden when any renderer on it is disabled. The velocity shows only
        // when it has a Rigidbody.
        string hidden = gameObject.GetComponents<Renderer>().Any(r => !r.enabled) ? " hidden" : "";
        Console.WriteLine($"{gameObject.name} {(gameObject.activeInHierarchy ? "active" : "inactive")}{hidden} position {gameObject.transform.position}"
            + $" rotation {gameObject.transform.eulerAngles}" + (body == null ? "" : $" velocity {body.velocity}"));
    }
}
