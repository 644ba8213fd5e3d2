/*
 * Turns the game's scripts into a console program. Register files a builder for each scene name in
 * SceneManager.scenes, and LoadScene clears the engine's lists and runs that builder, which
 * creates the objects and wires their fields. Main loads Mainmenu and plays one frame so the new
 * scripts run Start, then reads commands until input ends or Application.quit is set. Tilt sets
 * Input.acceleration, wait plays that many seconds of frames, and press calls a shown button's
 * onClick; after each accepted command Show prints one status line.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Does the engine's part: builds the Mainmenu and Level1 scenes in code, as the editor would, and plays them on typed commands.
public static class Program {

    public static void Register()
    {
        // LoadScene indexes this dictionary, so a scene must be registered before it is loaded; an
        // unknown name throws KeyNotFoundException.
        SceneManager.scenes["Mainmenu"] = Mainmenu;
        SceneManager.scenes["Level1"] = Level1;
    }

    static void Mainmenu()
    {
        var ui = new GameObject("UI").AddComponent<uimanager>();
        // AddComponent has already run the script's Awake, so fields set here are seen from Start
        // on, which the first played frame calls.
        ui.HighScore = new GameObject("HighScore").AddComponent<Text>();
        AddButton("Play", ui.Play, true);
        AddButton("Exit", ui.Exit, true);
    }

    static void Level1()
    {
        var player = Body("Player", "Player", -0.319f, -4.298f);
        // The clip order is eat, then die; the tests expect "sound: eat" when food is eaten and
        // "sound: die" on a hit.
        player.AddComponent<PlayerController>().audio = new[] { Sound(player, "eat"), Sound(player, "die") };

        var canvas = new GameObject("Canvas") { tag = "Canvas" };
        var sc = canvas.AddComponent<ScoreControle>();
        sc.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
        sc.LifeText = new GameObject("LifeText").AddComponent<Text>();
        sc.delay = 10;
        sc.heart = Prefab("Heart", "bonus");
        sc.heart.AddComponent<foodcontrole>();
        // The three end-of-game buttons start hidden, so Press and Show skip them until Life runs
        // out and the game-over test expects all of them shown; Pause is shown from the start.
        sc.buttons = new[] { AddButton("Replay", sc.Play, false), AddButton("Menu", sc.Menu, false), AddButton("Exit", sc.Exit, false) };
        AddButton("Pause", sc.Pause, true);

        var bricks = new GameObject("Brick spawner").AddComponent<bricks>();
        bricks.transform.position = new Vector3(4, 0, 0);
        bricks.Bricks = Prefab("Brick", "Bricks");
        bricks.Bricks.AddComponent<move_brick>().brickspeed = 2;

        var food = new GameObject("Food spawner").AddComponent<genfood>();
        food.transform.position = new Vector3(4, 0, 0);
        food.food1 = Prefab("Food", "Food");
        food.food1.AddComponent<foodcontrole>();

        var enemy = Body("Enemy", "Enemy", 0, 4.5f);
        enemy.AddComponent<enemycontrole>();
        var toward = enemy.AddComponent<movetoward>();
        toward.target = player;
        toward.dist = 1;
        // With this trigger set, every contact of the enemy calls OnTriggerEnter2D on both sides
        // instead of OnCollisionEnter2D.
        enemy.GetComponent<Collider2D>().isTrigger = true;
    }

    static GameObject Body(string name, string tag, float x, float y)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y, 0);
        // The collider is a circle of radius 0.5, so two bodies touch when their centres are 1
        // unit apart or closer.
        body.AddComponent<Collider2D>();
        return body;
    }

    // Kept out of the running scene, as the engine keeps prefabs as assets, until Instantiate copies it in.
    static GameObject Prefab(string name, string tag)
    {
        var prefab = Body(name, tag, 0, 0);
        Engine.objects.Remove(prefab);
        prefab.AddComponent<Destructer>();
        return prefab;
    }

    static AudioSource Sound(GameObject owner, string clip)
    {
        var sound = owner.AddComponent<AudioSource>();
        sound.clip = clip;
        return sound;
    }

    static Button AddButton(string name, Action click, bool shown)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.onClick = click;
        button.gameObject.SetActive(shown);
        return button;
    }

    public static void Press(string name)
    {
        // Only an active object counts, so a hidden button reports as not shown; with two of the
        // same name, the first in Engine.objects wins.
        var button = Engine.objects.FirstOrDefault(o => o.name == name && o.activeSelf)?.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("no button " + name + " is shown");
            return;
        }
        button.onClick();
        // One frame after the click lets a scene loaded by it run Start before Show reads it.
        Engine.Play(Engine.frame);
    }

    static int Count(string tag) { return Engine.objects.Count(o => o.tag == tag); }

    static void Show()
    {
        var shown = Engine.objects.Where(o => o.activeSelf).ToList();
        var line = SceneManager.loaded + " | " + string.Join(" | ", shown.Select(o => o.GetComponent<Text>()?.text).Where(t => t != null))
            + " | buttons: " + string.Join(" ", shown.Where(o => o.GetComponent<Button>() != null).Select(o => o.name));
        // Player details appear only while an active Player exists; positions print to two
        // decimals, so -4.298 shows as -4.30.
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            var p = player.transform.position;
            line += $" | player ({p.x:F2}, {p.y:F2}) | bricks {Count("Bricks")}, foods {Count("Food")}, hearts {Count("bonus")}";
        }
        Console.WriteLine(line + (Time.timeScale == 0 ? " | frozen" : " | running"));
    }

    static void Main()
    {
        Register();
        SceneManager.LoadScene("Mainmenu");
        Engine.Play(Engine.frame);
        Show();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A number that float.Parse cannot read throws out of Main.
            if (words.Length == 3 && words[0] == "tilt") Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            else if (words.Length == 2 && words[0] == "wait") Engine.Play(float.Parse(words[1]));
            else if (words.Length == 2 && words[0] == "press") Press(words[1]);
            else
            {
                Console.WriteLine("commands: tilt X Y | wait SECONDS | press NAME");
                continue;
            }
            if (!Application.quit) Show();
        }
    }
}
