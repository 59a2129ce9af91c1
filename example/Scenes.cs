/*
 * Builds each scene's objects in code whenever SceneManager reports a load. Build picks a builder
 * by scene name. The builders create objects with Make and Body and set script fields directly,
 * using reflection for numbered fields. Load, Press and Contact let the host drive play: they send
 * messages to found objects and, except for Contact, run frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's host part: what Unity reads from the game's scene files, in its plainest form (the objects,
// names, tags, layers, components and wired fields that the scripts find or use), built when a scene loads.
public static class Scenes
{
    /// <summary>
    /// This runs on the first use of Scenes, which in Program is Scenes.Load, so sceneLoaded is
    /// hooked before any scene is requested; a load requested earlier would build nothing.
    /// </summary>
    static Scenes()
    {
        // There are 29 entries: index 0 is Main Menu, 1 is Level Select, 2 to 27 are Level1 to
        // Level26, and 28 is Credits, so Level5 has build index 6.
        SceneManager.buildOrder = new[] { "Main Menu", "Level Select" }.Concat(Enumerable.Range(1, 26).Select(n => "Level" + n)).Append("Credits").ToArray();
        // SceneManager removes the previous scene's root objects that are not kept before raising
        // this event, so each load rebuilds its objects from scratch.
        SceneManager.sceneLoaded += scene => Build(scene.name);
    }

    // Loads the scene and runs its first frame.
    public static void Load(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        // LoadScene only records a pending index, so the scene exists only after frames have run.
        Engine.Frame(2);
    }

    // A button calls the method wired to it; then the frames that show its effect, a scene it loads included.
    public static void Press(string target, string method)
    {
        // Find sees only active objects, and the target may be a path; a target that is inactive
        // or missing gives null, and SendMessage then throws.
        GameObject.Find(target).SendMessage(method);
        Engine.Frame(2);
    }

    // A contact as the physics would hand it in, such as "OnTriggerEnter2D" or "OnCollisionEnter2D".
    public static void Contact(GameObject target, GameObject other, string message)
    {
        // A name containing "Collision" gets a new Collision2D pointing at other; any other name
        // gets other's Collider2D, which is null if it has none. No frames run here.
        target.SendMessage(message, message.Contains("Collision") ? new Collision2D { gameObject = other } : other.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Any name other than the three listed is built as a level, so Level1 to Level26 share one
    /// builder and differ only in the checks at its end.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Main Menu")
        {
            MainMenu();
        }
        else if (scene == "Level Select")
        {
            LevelSelect();
        }
        else if (scene == "Credits")
        {
            Credits();
        }
        else
        {
            Level(scene);
        }
    }

    /// <summary>
    /// Without a parent the object is a root and is removed on the next load; an inactive object
    /// stays in the list but Find skips it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, int layer = 0, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { layer = layer, tag = tag };
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Kinematic by default; only the level-select barrier asks for Static.
    /// </summary>
    static GameObject Body(GameObject made, RigidbodyType2D bodyType = RigidbodyType2D.Kinematic)
    {
        made.AddComponent<Rigidbody2D>().bodyType = bodyType;
        made.AddComponent<BoxCollider2D>();
        return made;
    }

    static void MainMenu()
    {
        // It starts inactive, so Find cannot reach it; the menu script gets it only through
        // audioObject.
        var audio = Make("Audio", active: false);
        audio.AddComponent<AudioSource>();
        audio.AddComponent<DontDestroyOnLoad>();
        var menu = Make("Menu");
        menu.AddComponent<MainMenuAudioHandler>().audioObject = audio;
        menu.AddComponent<StartStopSimulation>();
        menu.AddComponent<framrate>();
        var canvas = Make("Canvas");
        // This nests Canvas/music/Text, so the text can be found by that path.
        Make("Text", Make("music", canvas)).AddComponent<Text>().text = "menu music: on";
        var code = menu.AddComponent<konamicode>();
        // These four start inactive under the canvas, so the script can reach them only through
        // these fields.
        code.devText = Make("Dev Text", canvas, active: false);
        code.complete125 = Make("Complete 1-25", canvas, active: false);
        code.complete26 = Make("Complete 26", canvas, active: false);
        code.eraseAll = Make("Erase All", canvas, active: false);
    }

    static void LevelSelect()
    {
        var levels = Make("Level Select");
        levels.AddComponent<levelSelect>();
        levels.AddComponent<StartStopSimulation>();
        var barrier = Body(Make("Barrier"), RigidbodyType2D.Static);
        // The loop makes level1 to level26, each sharing the one barrier and holding a hidden
        // health-normal sprite. Only level26 also gets an Image child and a kinematic Rigidbody2D,
        // without the collider that Body adds.
        for (var n = 1; n <= 26; n++)
        {
            var level = Make("level" + n);
            level.AddComponent<LevelCompletion>().levelSelectBarrier = barrier;
            Make("health-normal", level).AddComponent<SpriteRenderer>().enabled = false;
            if (n == 26)
            {
                Make("Image", level).AddComponent<Image>();
                level.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            }
        }
    }

    static void Credits()
    {
        var credits = Make("Credits").AddComponent<StartStopSimulation>();
        credits.titleCardBarrier = Make("Title Card Barrier");
        // The logo goes through Body, so it gets a kinematic Rigidbody2D and a BoxCollider2D.
        credits.dalvoLiaLogo = Body(Make("Logo"));
        var winText = Make("Win Text");
        winText.AddComponent<Text>();
        // The script's winText field points at its own object, which also carries the Text.
        winText.AddComponent<wintext>().winText = winText;
    }

    /// <summary>
    /// Each preview is an inactive root with a hidden child X, so Find cannot reach it; SpawnItems
    /// holds it by field.
    /// </summary>
    static GameObject Preview(string name)
    {
        var preview = Make(name, active: false);
        preview.AddComponent<ToolPreview>();
        Make("X", preview).AddComponent<SpriteRenderer>().enabled = false;
        return preview;
    }

    static void Level(string scene)
    {
        // The three tool originals are tagged Tools and start inactive, so Find skips them; the
        // game's scripts receive them through SpawnItems' fields.
        var plank = Body(Make("Plank", tag: "Tools", active: false));
        plank.AddComponent<mainPlankScript>();
        Make("ColliderL", plank).AddComponent<LeftPlankScript>().plankParent = plank;
        Make("ColliderR", plank).AddComponent<LeftPlankScript>().plankParent = plank;
        var barrel = Body(Make("Barrel", tag: "Tools", active: false));
        barrel.AddComponent<barrelScript>();
        var sign = Body(Make("sign", tag: "Tools", active: false));
        sign.AddComponent<signScript>();

        var canvas = Make("Canvas");
        // The buttons are bare objects that exist so scripts can find them by path, such as
        // "Canvas/Start".
        foreach (var button in new[] { "Boost", "Plank", "Barrel", "Start", "Restart", "Level Select" })
        {
            Make(button, canvas);
        }
        Make("NoGo Zone", canvas, tag: "NoGoZone").AddComponent<BoxCollider2D>();
        var pieces = Make("Pieces", canvas);
        pieces.AddComponent<Text>();
        pieces.AddComponent<Animator>();

        var manager = Make("Game Manager");
        var spawner = manager.AddComponent<SpawnItems>();
        spawner.plank = plank;
        spawner.plankPreview = Preview("PlankPreview");
        spawner.barrel = barrel;
        spawner.barrelPreview = Preview("BarrelPreview");
        spawner.sign = sign;
        spawner.signPreview = Preview("signPreview");
        // Five empty slots.
        spawner.tools = new GameObject[5];
        spawner.piecesUI = pieces;
        // The same Pieces object is shared by SpawnItems and PiecesCount.
        manager.AddComponent<PiecesCount>().pieces = pieces;
        var ui = manager.AddComponent<StartStopSimulation>();
        ui.gameManager = manager;

        Make("Main Camera").AddComponent<Camera>();
        Make("Ground", layer: 10).AddComponent<BoxCollider2D>();
        var bike = Body(Make("Bike", layer: 9));
        bike.AddComponent<AudioSource>();
        bike.AddComponent<SpringJoint2D>();
        bike.AddComponent<HingeJoint2D>();
        bike.AddComponent<HingeJoint2D>();
        bike.AddComponent<bikeaudio>();
        bike.AddComponent<BikeMovement>();
        // The rider is a child of the bike, so it is removed along with the bike.
        var rider = Make("Rider", bike, 8);
        rider.AddComponent<BoxCollider2D>();
        rider.AddComponent<Death>().bike = bike;
        var goal = Make("Goal", tag: "Goal");
        goal.AddComponent<BoxCollider2D>();
        // The Next Level button starts inactive under the canvas and is handed to Goal directly.
        goal.AddComponent<Goal>().nextLevelButton = Make("Next Level", canvas, active: false);
        var killZone = Make("Kill Zone");
        killZone.AddComponent<BoxCollider2D>();
        killZone.AddComponent<killzone>().bike = bike;

        if (scene == "Level1")
        {
            var tutorial = Make("Tutorial").AddComponent<TutorialButtons>();
            tutorial.bg = Make("Tutorial Background", canvas, active: false);
            for (var n = 1; n <= 5; n++)
            {
                // GetField finds public instance fields only, so for n = 3 page3 receives Page3. A
                // missing field gives null, and SetValue then throws.
                typeof(TutorialButtons).GetField("page" + n).SetValue(tutorial, Make("Page" + n, canvas, active: false));
            }
            // These lookups succeed because the canvas buttons were made active earlier in this
            // same call.
            tutorial.startButton = GameObject.Find("Canvas/Start");
            tutorial.restartButton = GameObject.Find("Canvas/Restart");
            tutorial.levelSelectButton = GameObject.Find("Canvas/Level Select");
        }
        if (scene == "Level2")
        {
            var trollface = Make("Trollface");
            trollface.AddComponent<SpriteRenderer>().enabled = false;
            // The trapdoor is a kinematic body holding a hidden trollface.
            Body(Make("Trapdoor")).AddComponent<trapdoor>().trollface = trollface;
        }
        if (scene == "Level5")
        {
            for (var n = 1; n <= 15; n++)
            {
                // Boulder1 to Boulder15 are tagged Obstacle, built as kinematic bodies and stored
                // in boulder1 to boulder15 on the Game Manager's StartStopSimulation.
                typeof(StartStopSimulation).GetField("boulder" + n).SetValue(ui, Body(Make("Boulder" + n, tag: "Obstacle")));
            }
        }
    }
}
