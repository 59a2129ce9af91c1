using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes on the engine's stand-in, as the host does.
public class GameTests
{
    /// <summary>
    /// The bike's normal speed of 650 (asserted in PlacedToolsDoTheirWork) times the 0.02 fixed
    /// step that the stub's AddForce applies, over the default 60 frames per second: 13 / 60, about
    /// 0.2167, the speed unit that the ride's assertions count in.
    /// </summary>
    const float Push = 650 * 0.02f / 60;
    static readonly KeyCode[] Konami = { KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.B, KeyCode.A };

    static GameObject Find(string name) => GameObject.Find(name);

    static Rigidbody2D Body(GameObject thing) => thing.GetComponent<Rigidbody2D>();

    static string Scene => SceneManager.GetActiveScene().name;

    static string PiecesLeft => Find("Canvas/Pieces").GetComponent<Text>().text;

    static GameObject[] Tools => Find("Game Manager").GetComponent<SpawnItems>().tools;

    // A fresh start: no progress saved and no menu music left from before.
    static void Play(string scene)
    {
        PlayerPrefs.DeleteAll();
        // The menu music object is not removed by a scene load
        // (MenuMusicLivesOnOnceAndItsButtonMutesIt checks that it is the same object afterwards),
        // so an earlier test could leave it behind.
        UnityEngine.Object.Destroy(Find("Audio(Clone)"));
        Scenes.Load(scene);
    }

    /// <summary>
    /// A button of -1 only moves the mouse. Any other value clicks that button for this one frame,
    /// since Input clears clicks when the frame ends.
    /// </summary>
    static void MouseAt(float x, float y, int button = -1)
    {
        Input.mousePosition = new Vector3(x, y, 5);
        if (button >= 0)
        {
            Input.Click(button);
        }
        Engine.Frame();
    }

    static void Place(string choose, float x, float y)
    {
        Scenes.Press("Game Manager", choose);
        MouseAt(x, y, 0);
    }

    static void Keys(params KeyCode[] keys)
    {
        foreach (var key in keys)
        {
            Input.Press(key);
            Engine.Frame();
        }
    }

    [Fact]
    public void ChoosingAToolShowsItsPreviewAndAClickPlacesIt()
    {
        Play("Level1");
        Scenes.Press("Game Manager", "ChoosePlank");
        MouseAt(2, 3);
        // The stub camera maps screen to world one to one, so the preview's x of 2 is the mouse's
        // x.
        Assert.Equal(2, Find("PlankPreview(Clone)").transform.position.x);
        // A scroll of 0.4 before the click shows up below as a 10 degree turn about z on the
        // placed plank. The plank lands at z 0 although the mouse was at z 5.
        Input.Scroll(0.4f);
        MouseAt(4, 1, 0);
        var plank = Find("Plank(Clone)");
        Assert.Equal((4f, 1f, 0f, 10f), (plank.transform.position.x, plank.transform.position.y, plank.transform.position.z, plank.transform.eulerAngles.z));
        Assert.Same(plank, Tools[0]);
        // Level1 starts with 5 pieces (checked in the next test), so one placed plank leaves 4.
        Assert.Equal("4", PiecesLeft);

        Scenes.Press("Game Manager", "ChooseBarrel");
        Assert.Null(Find("PlankPreview(Clone)"));
        Assert.NotNull(Find("BarrelPreview(Clone)"));
        // A right click drops the barrel preview without placing anything; the check comes after
        // one more frame.
        MouseAt(0, 0, 1);
        Engine.Frame();
        Assert.Null(Find("BarrelPreview(Clone)"));
    }

    [Fact]
    public void AtTheLimitNothingMoreIsPlacedAndThePiecesBurst()
    {
        Play("Level1");
        Assert.Equal("5", PiecesLeft);
        Scenes.Press("Game Manager", "ChooseBarrel");
        for (var n = 0; n < 5; n++)
        {
            MouseAt(n, 0, 0);
        }
        // Six more frames let CanPlay go back to false after the fifth barrel. A sixth click then
        // finds no pieces left and sets CanPlay again, which six frames later is off once more.
        Engine.Frame(6);
        var pieces = Find("Canvas/Pieces").GetComponent<Animator>();
        Assert.False(pieces.GetBool("CanPlay"));
        MouseAt(9, 0, 0);
        Assert.Equal("0", PiecesLeft);
        Assert.True(pieces.GetBool("CanPlay"));
        Engine.Frame(6);
        Assert.False(pieces.GetBool("CanPlay"));
    }

    [Fact]
    public void APreviewTouchingSomethingCannotBePlaced()
    {
        Play("Level1");
        Scenes.Press("Game Manager", "ChoosePlank");
        var preview = Find("PlankPreview(Clone)");
        var cross = Find("PlankPreview(Clone)/X").GetComponent<SpriteRenderer>();
        // While the preview touches the ground, a click places nothing and the preview's X stays
        // shown. Once the contact ends, the same click places the plank and hides the X.
        Scenes.Contact(preview, Find("Ground"), "OnTriggerEnter2D");
        MouseAt(1, 1, 0);
        Assert.Null(Find("Plank(Clone)"));
        Assert.True(cross.enabled);
        Scenes.Contact(preview, Find("Ground"), "OnTriggerExit2D");
        MouseAt(1, 1, 0);
        Assert.NotNull(Find("Plank(Clone)"));
        Assert.False(cross.enabled);

        // The NoGoZone branch as written: the sign's X is hidden inside the zone and shown once it leaves.
        Scenes.Press("Game Manager", "ChooseBoost");
        var sign = Find("signPreview(Clone)");
        Scenes.Contact(sign, Find("Canvas/NoGo Zone"), "OnTriggerEnter2D");
        MouseAt(2, 2, 0);
        Assert.Null(Find("sign(Clone)"));
        Scenes.Contact(sign, Find("Canvas/NoGo Zone"), "OnTriggerExit2D");
        Assert.True(Find("signPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void StartingTheRunHidesTheToolButtonsAndFreesBikeToolsAndBoulders()
    {
        Play("Level5");
        Place("ChooseBarrel", 1, 1);
        Scenes.Press("Game Manager", "StartSimulations");
        Assert.All(new[] { "Canvas/Boost", "Canvas/Plank", "Canvas/Barrel", "Canvas/NoGo Zone" }, button => Assert.Null(Find(button)));
        Assert.Equal(RigidbodyType2D.Dynamic, Body(Find("Bike")).bodyType);
        Assert.Equal(RigidbodyType2D.Dynamic, Body(Tools[0]).bodyType);
        // Of Boulder1 to Boulder15, only 1 to 10 and 15 turn Dynamic when the run starts. Boulders
        // 11 to 14 stay as they were.
        var falling = Enumerable.Range(1, 15).Where(n => Body(Find("Boulder" + n)).bodyType == RigidbodyType2D.Dynamic);
        Assert.Equal(Enumerable.Range(1, 10).Append(15), falling);
    }

    [Fact]
    public void TheBikeRidesUntilAnObstacleStopsItAndACrashBreaksItsJoints()
    {
        Play("Level5");
        var bike = Find("Bike");
        var audio = bike.GetComponent<AudioSource>();
        var movement = bike.GetComponent<BikeMovement>();
        Scenes.Press("Game Manager", "StartSimulations");
        Engine.Frame(8);
        // Eight frames after the start give 10 pushes of speed, and the engine sound's volume
        // follows at 9 pushes over 20. Both are compared to 4 decimal places.
        Assert.Equal(10 * Push, Body(bike).velocity.x, 4);
        Assert.Equal(9 * Push / 20, audio.volume, 4);

        // A hit on the bike itself only stops it (speed 0) and leaves canPass true. A hit on the
        // rider breaks every joint within two frames, clears canPass, halves timeScale and
        // silences the engine.
        Scenes.Contact(bike, Find("Boulder1"), "OnCollisionEnter2D");
        Assert.Equal((0f, true), (movement.speed, movement.canPass));

        Scenes.Contact(Find("Bike/Rider"), Find("Boulder1"), "OnCollisionEnter2D");
        Engine.Frame(2);
        Assert.Empty(bike.GetComponents<Joint2D>());
        Assert.Equal((0f, false, 0.5f, 0f), (movement.speed, movement.canPass, Time.timeScale, audio.volume));

        // The same ride at half the frame rate gains the same speed.
        Play("Level5");
        // At 30 frames per second the stub's deltaTime doubles to 1/30, so 3 frames must reach the
        // same 10 pushes as the ride above. The rate is set back to 60 because Application keeps
        // it for later tests.
        Application.targetFrameRate = 30;
        Scenes.Press("Game Manager", "StartSimulations");
        Engine.Frame(3);
        Application.targetFrameRate = 60;
        Assert.Equal(10 * Push, Body(Find("Bike")).velocity.x, 4);
    }

    [Fact]
    public void ABikePartInTheKillZoneCannotPassAndDoesNotWin()
    {
        Play("Level1");
        // Once the rider touches the kill zone, the bike can no longer pass: reaching the goal
        // afterwards neither wins nor saves the Level1 key.
        Scenes.Contact(Find("Kill Zone"), Find("Bike/Rider"), "OnTriggerEnter2D");
        Assert.False(Find("Bike").GetComponent<BikeMovement>().canPass);
        Scenes.Contact(Find("Goal"), Find("Bike"), "OnTriggerEnter2D");
        Assert.False(Find("Goal").GetComponent<Goal>().won);
        Assert.False(PlayerPrefs.HasKey("Level1"));
    }

    [Fact]
    public void PlacedToolsDoTheirWork()
    {
        Play("Level2");
        Place("ChooseBarrel", 1, 0);
        Place("ChooseBoost", 2, 0);
        Place("ChoosePlank", 3, 0);
        Place("ChoosePlank", 4, 0);
        var (ground, bike) = (Find("Ground"), Find("Bike"));
        // A barrel that hits the ground and a boost that touches it both turn Static. The boost
        // lifts the bike's speed from 650 to 3500 while the bike is inside it and restores 650
        // when the bike leaves.
        Scenes.Contact(Tools[0], ground, "OnCollisionEnter2D");
        Scenes.Contact(Tools[1], ground, "OnTriggerEnter2D");
        Assert.Equal((RigidbodyType2D.Static, RigidbodyType2D.Static), (Body(Tools[0]).bodyType, Body(Tools[1]).bodyType));
        Scenes.Contact(Tools[1], bike, "OnTriggerEnter2D");
        Assert.Equal(3500, bike.GetComponent<BikeMovement>().speed);
        Scenes.Contact(Tools[1], bike, "OnTriggerExit2D");
        Assert.Equal(650, bike.GetComponent<BikeMovement>().speed);

        // Each plank is held by its own ends, and only while both touch.
        Scenes.Contact(Tools[2].transform.FindChild("ColliderL").gameObject, ground, "OnTriggerEnter2D");
        Scenes.Contact(Tools[3].transform.FindChild("ColliderL").gameObject, ground, "OnTriggerEnter2D");
        Scenes.Contact(Tools[3].transform.FindChild("ColliderR").gameObject, ground, "OnTriggerEnter2D");
        Engine.Frame();
        Assert.Equal(RigidbodyConstraints2D.None, Body(Tools[2]).constraints);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, Body(Tools[3]).constraints);

        // The trapdoor falls when the bike hits it, and the troll face sprite appears.
        Scenes.Contact(Find("Trapdoor"), bike, "OnCollisionEnter2D");
        Assert.Equal(RigidbodyType2D.Dynamic, Body(Find("Trapdoor")).bodyType);
        Assert.True(Find("Trollface").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void TheBikeInTheGoalWinsSavesTheLevelAndFadesOut()
    {
        Play("Level1");
        Scenes.Press("Game Manager", "StartSimulations");
        Engine.Frame(30);
        var audio = Find("Bike").GetComponent<AudioSource>();
        Scenes.Contact(Find("Goal"), Find("Bike"), "OnTriggerEnter2D");
        Assert.True(Find("Goal").GetComponent<Goal>().won);
        Assert.NotNull(Find("Canvas/Next Level"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // The fade after the win lasts longer than 50 frames and ends within 65, when the engine
        // sound stops.
        Engine.Frame(50);
        Assert.True(audio.isPlaying);
        Engine.Frame(15);
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void NextLevelGoesOnInBuildOrderAndRestartCounts()
    {
        Play("Level1");
        Scenes.Press("Game Manager", "NextLevel");
        Assert.Equal("Level2", Scene);
        var bike = Find("Bike");
        // Two restarts reload Level2 and count 2 in TimesRestarted. The bike found afterwards is a
        // new object built by the reload.
        Scenes.Press("Game Manager", "StopSimulations");
        Scenes.Press("Game Manager", "StopSimulations");
        Assert.Equal(("Level2", 2), (Scene, PlayerPrefs.GetInt("TimesRestarted")));
        Assert.NotSame(bike, Find("Bike"));

        // NextLevel goes by build order, except that Level25 leads to Level Select and Level26 to
        // Credits.
        Scenes.Load("Level25");
        Scenes.Press("Game Manager", "NextLevel");
        Assert.Equal("Level Select", Scene);
        Scenes.Load("Level26");
        Scenes.Press("Game Manager", "NextLevel");
        Assert.Equal("Credits", Scene);
    }

    [Fact]
    public void LevelSelectLoadsLevelsAndOpensOnceLevels1To25AreDone()
    {
        Play("Level Select");
        Scenes.Press("Level Select", "Level3");
        Assert.Equal("Level3", Scene);

        // With levels 1 to 24 saved, level24's marker is shown and level25's is not. The barrier
        // still stands and level26 stays Kinematic.
        for (var n = 1; n <= 24; n++)
        {
            PlayerPrefs.SetInt("Level" + n, 1);
        }
        Scenes.Press("Game Manager", "LevelSelect");
        Assert.Equal((true, false), (Find("level24/health-normal").GetComponent<SpriteRenderer>().enabled, Find("level25/health-normal").GetComponent<SpriteRenderer>().enabled));
        Assert.True(Find("Barrier").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(RigidbodyType2D.Kinematic, Body(Find("level26")).bodyType);

        // With 25 and 26 also saved, reloading Level Select lowers the barrier, lets level26 fall
        // as a Dynamic body and hides its image.
        PlayerPrefs.SetInt("Level25", 1);
        PlayerPrefs.SetInt("Level26", 1);
        Scenes.Load("Level Select");
        Assert.False(Find("Barrier").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(RigidbodyType2D.Dynamic, Body(Find("level26")).bodyType);
        Assert.False(Find("level26/Image").GetComponent<Image>().enabled);
    }

    [Fact]
    public void MenuMusicLivesOnOnceAndItsButtonMutesIt()
    {
        // A frame rate of 0 before the menu loads ends up as 60 once it has loaded.
        Application.targetFrameRate = 0;
        Play("Main Menu");
        Assert.Equal(60, Application.targetFrameRate);
        var music = Find("Audio(Clone)");
        Func<string> label = () => Find("Canvas/music/Text").GetComponent<Text>().text;
        // Muting writes MusicOff as 1 and changes the button label. The label is still "off" after
        // a trip to Level Select and back, and a second press undoes all three.
        Scenes.Press("Menu", "MuteMusic");
        Assert.Equal((true, 1, "menu music: off"), (music.GetComponent<AudioSource>().mute, PlayerPrefs.GetInt("MusicOff"), label()));

        Scenes.Press("Menu", "LevelSelect");
        Assert.Same(music, Find("Audio(Clone)"));
        Scenes.Press("Level Select", "MainMenu");
        Assert.Equal("menu music: off", label());
        Scenes.Press("Menu", "MuteMusic");
        Assert.Equal((false, 0, "menu music: on"), (music.GetComponent<AudioSource>().mute, PlayerPrefs.GetInt("MusicOff"), label()));

        // The music is removed only at the end of the frame, when Engine.Frame clears its
        // destroyed list, so the check waits one frame.
        UnityEngine.Object.Destroy(music);
        Engine.Frame();
        Assert.Null(Find("Audio(Clone)"));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndEraseDeletesProgress()
    {
        Play("Main Menu");
        // The stub's OpenURL only prints the address, so the console is captured and then restored
        // before the assertions.
        var (stdout, output) = (Console.Out, new StringWriter());
        Console.SetOut(output);
        foreach (var link in new[] { "OpenWebsite", "OpenFacebook", "Donations" })
        {
            Scenes.Press("Menu", link);
        }
        Console.SetOut(stdout);
        Assert.Contains("OpenURL http://www.studio-site.example", output.ToString());
        Assert.Contains("OpenURL https://www.facebook.com/studiopage/", output.ToString());
        Assert.Contains("OpenURL https://www.paypal.com/", output.ToString());

        PlayerPrefs.SetInt("Level1", 1);
        var menu = Find("Menu");
        // EraseProgress deletes the saved keys and reloads the menu, so Find now returns a new
        // Menu object.
        Scenes.Press("Menu", "EraseProgress");
        Assert.False(PlayerPrefs.HasKey("Level1"));
        Assert.NotSame(menu, Find("Menu"));
    }

    [Fact]
    public void TheKonamiCodeShowsTheDevButtonsThatCompleteLevels()
    {
        Play("Main Menu");
        // The first nine keys of the code show nothing; only the closing A brings up the dev text
        // and buttons.
        Keys(Konami.SkipLast(1).ToArray());
        Assert.Null(Find("Canvas/Complete 1-25"));
        Keys(KeyCode.A);
        Assert.All(new[] { "Canvas/Dev Text", "Canvas/Complete 1-25", "Canvas/Complete 26", "Canvas/Erase All" }, shown => Assert.NotNull(Find(shown)));
        Scenes.Press("Menu", "Complete1to25");
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("Level1"), PlayerPrefs.GetInt("Level25"), PlayerPrefs.GetInt("Level26")));
        Scenes.Press("Menu", "Complete26");
        Assert.Equal(1, PlayerPrefs.GetInt("Level26"));
    }

    [Fact]
    public void TheKonamiCodeBrokenOffOrTooSlowShowsNothing()
    {
        Play("Main Menu");
        // A sequence broken by B and A after the downs shows nothing. Neither do the first four
        // keys followed by a 300 frame wait (five seconds at 60 frames per second) and then the
        // other six.
        Keys(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.B, KeyCode.A);
        Keys(Konami.Take(4).ToArray());
        Engine.Frame(300);
        Keys(Konami.Skip(4).ToArray());
        Assert.Null(Find("Canvas/Dev Text"));
    }

    [Fact]
    public void TheTutorialStepsThroughItsPagesAndOnceSkippedNeverShowsAgain()
    {
        Play("Level1");
        Assert.NotNull(Find("Canvas/Tutorial Background"));
        Assert.NotNull(Find("Canvas/Page1"));
        Assert.All(new[] { "Canvas/Start", "Canvas/Restart", "Canvas/Level Select" }, hidden => Assert.Null(Find(hidden)));
        // Each Next button hides the page before it and shows the next one, up to page 5.
        foreach (var (next, page) in new[] { ("NextToPlank", 2), ("NextToBarrel", 3), ("NextToBoost", 4), ("NextToFarewell", 5) })
        {
            Scenes.Press("Tutorial", next);
            Assert.Equal((false, true), (Find("Canvas/Page" + (page - 1)) != null, Find("Canvas/Page" + page) != null));
        }
        Scenes.Press("Tutorial", "PressSkip");
        Assert.Null(Find("Canvas/Page5"));
        Assert.All(new[] { "Canvas/Start", "Canvas/Restart", "Canvas/Level Select" }, shown => Assert.NotNull(Find(shown)));

        // After the tutorial has been skipped, a restart opens the level without page 1 and with
        // Start shown.
        Scenes.Press("Game Manager", "StopSimulations");
        Assert.Null(Find("Canvas/Page1"));
        Assert.NotNull(Find("Canvas/Start"));
    }

    [Fact]
    public void CreditsDropTheLogoAndGreetTheOneWhoBeatTheGame()
    {
        Play("Credits");
        // The win text stays empty until all 26 levels are saved. Then it quotes TimesRestarted,
        // here 3.
        Assert.Equal("", Find("Win Text").GetComponent<Text>().text);
        for (var n = 1; n <= 26; n++)
        {
            PlayerPrefs.SetInt("Level" + n, 1);
        }
        PlayerPrefs.SetInt("TimesRestarted", 3);
        Scenes.Load("Credits");
        Assert.Equal("You beat the game! You failed 3 times to make it here!", Find("Win Text").GetComponent<Text>().text);
        // Pressing Credits removes the title card barrier, so the logo becomes Dynamic and falls.
        Scenes.Press("Credits", "Credits");
        Assert.Null(Find("Title Card Barrier"));
        Assert.Equal(RigidbodyType2D.Dynamic, Body(Find("Logo")).bodyType);
    }
}
