// The start: a console host that does the engine's part for the scripts in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Objects that have already been sent Start. Load clears it, so every object in a freshly
    /// built scene gets Start in its first frame.
    /// </summary>
    static HashSet<GameObject> started = new();
    public static int scene;
    public static bool quit;
    public static AudioSource click;
    public static PlayerController player;
    static GameObject ground;

    /// <summary>
    /// A script calling Application.Quit sets quit, which stops both Main's loop and the frame loop
    /// in Type.
    /// </summary>
    static Host() { Application.quitting += () => quit = true; }

    public static void Main()
    {
        Load(0);
        // The loop starts with an empty line, so one input-free frame runs and a status line
        // prints before the first read. A null from ReadLine (end of input) ends the loop.
        for (var line = ""; line != null && !quit; line = Console.ReadLine())
        {
            Type(line);
            // The name array is indexed by scene, and slot 1 is never used because the game scene
            // prints its live status instead.
            Console.WriteLine(quit ? "quit" : scene != 1 ? new[] { "home", "", "game over", "win", "instructions" }[scene] :
                $"game: health {player.healthDisplay.text} score {player.scoreDisplay.text} velocity " +
                $"{player.GetComponent<Rigidbody2D>().velocity.x:0.##} facing {player.transform.localScale.x} numbers {Numbers().Count}");
        }
    }

    // Builds scene i as the editor would: 0 home, 1 game, 2 game over, 3 win, 4 instructions.
    public static void Load(int i)
    {
        scene = i;
        // Resetting the request stops the next Frame from loading this scene again.
        SceneManager.asked = -1;
        started.Clear();
        var ui = new GameObject();
        SceneManager.objects = new() { ui };
        click = ui.AddComponent<AudioSource>();
        // Each screen's manager shares the click AudioSource, so a key press shows up as
        // click.isPlaying.
        if (i == 0) ui.AddComponent<HomeUIManager>().clickSound = click;
        if (i == 2) ui.AddComponent<GameOverUIManager>().clickSound = click;
        if (i == 3) ui.AddComponent<WinUIManager>().clickSound = click;
        if (i == 4) ui.AddComponent<InstructionsUIManager>().clickSound = click;
        if (i != 1) return;
        var p = new GameObject { tag = "Player" };
        p.AddComponent<Rigidbody2D>();
        player = p.AddComponent<PlayerController>();
        player.running = p.AddComponent<Animator>();
        player.runSound = p.AddComponent<AudioSource>();
        (player.healthDisplay = ui.AddComponent<Text>()).text = "5";
        (player.scoreDisplay = ui.AddComponent<Text>()).text = "0";
        // The ground is the object the word "miss" hands to a number's collision.
        ground = new GameObject();
        var spawner = new GameObject().AddComponent<Spawnning>();
        // The order is ui, player, ground, spawner, and the tests read objects[3] as the spawner.
        SceneManager.objects.AddRange(new[] { p, ground, spawner.gameObject });
        spawner.startTimeBtwSpawns = 2;
        spawner.healthCheck = p;
        // Three spawn points, at x -4, 0 and 4, all at height 6.
        spawner.point = new[] { -4, 0, 4 }.Select(x => new GameObject { transform = { position = new(x, 6, 0) } }.transform).ToArray();
        // Number templates, out of the scene as prefabs are, worth 1 to 9.
        spawner.number = Enumerable.Range(1, 9).Select(v =>
        {
            var n = new GameObject().AddComponent<NumberManager>();
            n.value = v;
            n.forScore = n.forhealth = p;
            // Instantiate makes a shallow clone, so every spawned number keeps its template's
            // references to these AudioSources on ground.
            n.grabbedSound = ground.AddComponent<AudioSource>();
            n.missesSound = ground.AddComponent<AudioSource>();
            return n.gameObject;
        }).ToArray();
    }

    /// <summary>
    /// Lists the NumberManagers in scene order, oldest first. Templates are not in the scene, so
    /// they are never counted.
    /// </summary>
    public static List<NumberManager> Numbers() =>
        SceneManager.objects.Select(o => o.GetComponent<NumberManager>()).Where(n => n != null).ToList();

    // One frame: Start where due, Update, FixedUpdate, then the scene asked for.
    public static void Frame()
    {
        // A snapshot, so Instantiate or Destroy during the messages cannot disturb the loops.
        var objects = SceneManager.objects.ToArray();
        foreach (var o in objects)
            if (started.Add(o)) o.SendMessage("Start");
        foreach (var o in objects) o.SendMessage("Update");
        foreach (var o in objects) o.SendMessage("FixedUpdate");
        // A scene change asked for mid-frame is applied only after all three passes.
        if (SceneManager.asked >= 0) Load(SceneManager.asked);
    }

    // Takes one typed line and runs its frames.
    public static void Type(string line)
    {
        // One frame by default; "wait" runs 50 frames, which is one second at 0.02 s each.
        int frames = 1;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // The letter check keeps numeric words like "3" out, because Enum.TryParse would
            // accept them. Parsing ignores case, so "space" gives Space.
            if (char.IsLetter(word[0]) && Enum.TryParse(word, true, out KeyCode key)) Input.held.Add(key);
            // Directions add up, so "left right" cancels to 0.
            Input.horizontal += word == "right" ? 1 : word == "left" ? -1 : 0;
            if (word == "wait") frames = 50;
            if (word == "fall" && scene == 1) player.transform.position = new(0, -4, 0);
            // player is null until a game scene has been loaded, hence the "?.".
            var hit = word == "catch" ? player?.gameObject : word == "miss" ? ground : null;
            // Only the oldest number receives the collision.
            if (hit != null) Numbers().FirstOrDefault()?.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hit });
        }
        for (int i = 0; i < frames && !quit; i++) Frame();
        // Keys and the axis last only for this line's frames.
        Input.held.Clear();
        Input.horizontal = 0;
    }
}
