// Plays the engine's part for the scripts: builds the three scenes in code and wires their fields
// as the editor would, then turns typed commands into key presses, input axes, contacts and button
// clicks, one frame after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and writes each one's output, until input ends or a script
/// calls Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        string line;
        // The quit flag is checked before the next read, so a command that makes a script quit
        // ends the loop without waiting for another line.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(Game.Run(line));
        }
    }
}

public static class Game
{
    /// <summary>
    /// Layer 8 gives the mask 1 &lt;&lt; 8 = 256, used both for the player's private ground field
    /// and for the collider's touchingLayers, so IsTouchingLayers(256) sees the ground exactly
    /// while groundOn holds.
    /// </summary>
    const int groundLayer = 8;
    /// <summary>
    /// Kept across scene loads: CreateLevel applies it to each new player, so a "ground off" typed
    /// in one level still holds for the player of the next.
    /// </summary>
    static bool groundOn;

    /// <summary>
    /// Registers the scenes in build order, loads the menu and runs one frame.
    /// </summary>
    public static void Start()
    {
        // Must come first, since Reset also empties the scene list; adding scenes before it would
        // lose them.
        Engine.Reset();
        groundOn = true;
        SceneManager.AddScene("Menu", CreateMenu);
        SceneManager.AddScene("Level1", CreateLevel1);
        SceneManager.AddScene("Level2", CreateLevel2);
        // LoadScene only marks the menu as pending; LoadPending creates its objects now, so the
        // first Frame runs their Start and then their Update.
        SceneManager.LoadScene(0);
        SceneManager.LoadPending();
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // Repeated spaces give no empty words; a blank line runs no frame and prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        // Commands that break out of the switch run one frame, or the count given to "frame";
        // those that return early (show, axis, ground) run none.
        int frames = 1;
        // Any failure inside the switch, such as a missing word, a bad number or an exception from
        // a script method it calls, becomes a printed message, and no frame runs.
        try
        {
            switch (words[0])
            {
                case "show":
                    return Show();
                case "axis":
                    // The axis keeps its value on every later frame, so "axis horizontal 1" keeps
                    // pushing until it is set back to 0.
                    Input.SetAxis(words[1] == "horizontal" ? "Horizontal" : words[1] == "jump" ? "Jump" : throw new ArgumentException("no axis " + words[1]), float.Parse(words[2]));
                    return "";
                case "ground":
                    // Changes the current player at once, if there is one; levels created later
                    // read groundOn in CreateLevel.
                    groundOn = OnOff(words[1]);
                    if (GameObject.Find("Player") is GameObject player)
                    {
                        SetGround(player);
                    }
                    return "";
                case "frame":
                    // A count of zero or less runs no frame.
                    frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                    break;
                case "key":
                    // The pressed set is cleared at the end of each frame, so GetKeyDown sees the
                    // key only in the one frame run after this command.
                    Input.PressKey(words[1] == "escape" ? KeyCode.Escape : throw new ArgumentException("no key " + words[1]));
                    break;
                case "touch":
                    // Calls OnTriggerEnter2D, private or not, on every MonoBehaviour of the named
                    // object, passing the player's collider as the other collider.
                    Find(words[1]).SendMessage("OnTriggerEnter2D", Find("Player").GetComponent<Collider2D>());
                    break;
                case "hit":
                    // One contact whose normal is the two numbers; "hit 0 1" gives a normal
                    // pointing straight up.
                    Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D(new Vector2(float.Parse(words[1]), float.Parse(words[2]))));
                    break;
                case "click":
                    Menu menu = Find("Menu").GetComponent<Menu>();
                    (typeof(Menu).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) ?? throw new ArgumentException("no button " + words[1])).Invoke(menu, null);
                    break;
                case "hover":
                    MenuButtonHighlight highlight = Find(words[1]).GetComponent<MenuButtonHighlight>();
                    if (OnOff(words[2]))
                    {
                        highlight.OnPointerEnter(new PointerEventData());
                    }
                    else
                    {
                        highlight.OnPointerExit(new PointerEventData());
                    }
                    break;
                case "toggle":
                    // The handler fires only on a change, and toggles start on, so "toggle X on"
                    // on a fresh toggle does nothing.
                    Find(words[1]).GetComponent<Toggle>().isOn = OnOff(words[2]);
                    break;
                case "slider":
                    // The slider starts at 0, so setting 0 fires no handler.
                    Find("VolumeSlider").GetComponent<Slider>().value = float.Parse(words[1]);
                    break;
                default:
                    throw new ArgumentException("no command " + words[0]);
            }
        }
        catch (Exception e)
        {
            return "cannot run '" + line + "': " + e.Message + "\n";
        }
        // When a frame loads a scene, an extra frame runs, so "frame 2" can run up to four frames.
        for (int i = 0; i < frames; i++)
        {
            if (Engine.Frame())
            {
                // The scene loaded at the end of that frame starts and updates in the next.
                Engine.Frame();
            }
        }
        return Application.quitRequested ? "quit\n" : "";
    }

    static bool OnOff(string word)
    {
        return word == "on" ? true : word == "off" ? false : throw new ArgumentException("on or off, not " + word);
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no object " + name + " in this scene");
    }

    /// <summary>
    /// Prints the active scene, the public fields of the GlobalData instance, then each live object
    /// in creation order with only the parts that differ from their defaults.
    /// </summary>
    static string Show()
    {
        var text = new StringBuilder();
        Scene scene = SceneManager.GetActiveScene();
        text.AppendLine("scene " + scene.buildIndex + " " + scene.name);
        IEnumerable<string> data = typeof(GlobalData).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Select(field => field.GetValue(GlobalData.Instance) switch
            {
                List<string> list => field.Name + " [" + string.Join(" ", list) + "]",
                var value => field.Name + " " + value,
            });
        text.AppendLine("GlobalData: " + string.Join(", ", data));
        foreach (GameObject obj in Engine.objects)
        {
            var parts = new List<string>();
            Vector3 position = obj.transform.position;
            Quaternion rotation = obj.transform.rotation;
            // Zero positions and rotations with w of 1, such as the identity, are left out to keep
            // the lines short.
            if (position.x != 0 || position.y != 0 || position.z != 0)
            {
                parts.Add("position " + position);
            }
            if (rotation.w != 1)
            {
                parts.Add("rotation " + rotation);
            }
            if (obj.GetComponent<Rigidbody2D>() is Rigidbody2D body)
            {
                // Every Rigidbody2D created here is on a player, which also gets a SpriteRenderer.
                parts.Add("velocity " + body.velocity + " flipX " + obj.GetComponent<SpriteRenderer>().flipX);
            }
            if (obj.GetComponent<Animator>() is Animator animator)
            {
                parts.Add("animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value)));
            }
            if (obj.GetComponent<Text>() is Text label)
            {
                // The colour is shown only once a script has set one other than the all-zero
                // default.
                parts.Add("text '" + label.text + "'" + (label.color.Equals(default(Color)) ? "" : " color " + label.color));
            }
            if (obj.GetComponent<Canvas>() is Canvas panel)
            {
                parts.Add(panel.enabled ? "shown" : "hidden");
            }
            if (obj.GetComponent<Toggle>() is Toggle toggle)
            {
                parts.Add("on " + toggle.isOn);
            }
            if (obj.GetComponent<Slider>() is Slider slider)
            {
                parts.Add("value " + slider.value);
            }
            // Menu music or game music; an object has at most one of the two here.
            AudioSource[] sources = obj.GetComponent<PlayAudioMenu>()?.audioSource ?? obj.GetComponent<PlayAudioGame>()?.audioSource;
            if (sources != null)
            {
                parts.Add("music " + string.Join(", ", sources.Select(s => (s.isPlaying ? "playing" : "stopped") + " volume " + s.volume)));
            }
            text.AppendLine(obj.name + (parts.Count > 0 ? ": " + string.Join("; ", parts) : ""));
        }
        return text.ToString();
    }

    /// <summary>
    /// The object joins the active scene and the component's Awake runs inside AddComponent, before
    /// the caller sets any fields, so wired fields are first visible to Start in the next frame.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Runs inside LoadPending, after every object not kept by DontDestroyOnLoad is removed, so the
    /// scene starts from the kept objects plus these.
    /// </summary>
    static void CreateMenu()
    {
        Add<GlobalData>("GlobalData");
        Menu menu = Add<Menu>("Menu");
        menu.panelSettings = Add<Canvas>("PanelSettings").gameObject;
        menu.panelGameOver = Add<Canvas>("PanelGameOver").gameObject;
        menu.panelSaved = Add<Canvas>("PanelSaved").gameObject;
        menu.levelText = Add<Text>("LevelText").gameObject;
        menu.levelScores = Add<Text>("LevelScores").gameObject;
        menu.levelLives = Add<Text>("LevelLives").gameObject;
        // Five is the number of coins created over both levels: three in Level1 and two in Level2.
        menu.totalGameScores = 5;
        PlayAudioMenu music = Add<PlayAudioMenu>("MenuMusic");
        music.audioSource = Tracks(music.gameObject);

        Toggle gameToggle = Add<Toggle>("MusicGameToggle");
        SettingsPlayGame playGame = gameToggle.gameObject.AddComponent<SettingsPlayGame>();
        playGame.toggle = gameToggle.gameObject;
        // The handler ignores the new value and passes the toggle itself, which the script reads.
        gameToggle.onValueChanged = on => playGame.valueChanged(gameToggle);
        Toggle menuToggle = Add<Toggle>("MusicMenuToggle");
        SettingsPlayMenu playMenu = menuToggle.gameObject.AddComponent<SettingsPlayMenu>();
        playMenu.toggle = menuToggle.gameObject;
        menuToggle.onValueChanged = on => playMenu.valueChanged(menuToggle);

        Slider slider = Add<Slider>("VolumeSlider");
        SettingsVolume volume = Add<Text>("VolumeText").gameObject.AddComponent<SettingsVolume>();
        volume.slider = slider.gameObject;
        slider.onValueChanged = volume.OnSliderValueChanged;
        foreach (string button in new[] { "StartGame", "Save", "Load", "Settings", "ExitGame" })
        {
            Text label = Add<Text>(button);
            // Each button label gets a highlight that changes its own Text.
            label.gameObject.AddComponent<MenuButtonHighlight>().text = label;
        }
    }

    static void CreateLevel1()
    {
        // Build index 1, as registered in Start.
        GameObject player = CreateLevel("Coin1", "Coin2", "Coin3");
        Add<Animator>("Trampoline").gameObject.AddComponent<Trampoline>().player = player;
        Add<Restarter>("Spikes");
        GameOver water = Add<GameOver>("Water");
        water.playerX = -6f;
        water.playerY = 1f;
        Add<NextLevel2>("ExitToLevel2");
        Add<FlyingPlatform>("FlyingPlatform").transform.position = new Vector3(4f, 1f);
        Add<Platform>("RotatingPlatform").transform.position = new Vector3(10f, 2f);
        CameraMovements movements = CreateCamera().AddComponent<CameraMovements>();
        movements.player = player;
        movements.minLeft = -15f;
        movements.maxRight = 50f;
        movements.minBottom = -6f;
        movements.maxTop = 12f;
    }

    static void CreateLevel2()
    {
        GameObject player = CreateLevel("Coin4", "Coin5");
        Add<PrevLevel1>("BackToLevel1");
        NextLevel exit = Add<NextLevel>("Exit");
        // Scene 1 is Level1 in the build order registered in Start.
        exit.loadScene = 1;
        exit.currentScene = 1;
        exit.playerX = 20f;
        exit.playerY = 3f;
        Add<NextLevel1>("ExitToLevel1");
        Add<NextLevel3>("ExitToLevel2");
        CameraBehaviour behaviour = CreateCamera().AddComponent<CameraBehaviour>();
        // The camera follows the player's transform.
        behaviour._gameObject = player.transform;
        behaviour.minX = -5f;
        behaviour.maxX = 30f;
        behaviour.minY = 0f;
        behaviour.maxY = 8f;
    }

    /// <summary>
    /// What both levels hold: the shared data's copy, the player, the level info with its coins
    /// and the game music.
    /// </summary>
    static GameObject CreateLevel(params string[] coins)
    {
        Add<GlobalData>("GlobalData");
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        Player script = player.AddComponent<Player>();
        script.player = player;
        // The field is private, so reflection sets it to the ground mask 256.
        typeof(Player).GetField("ground", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, (LayerMask)(1 << groundLayer));
        player.AddComponent<PlayerMenu>().player = player;
        SetGround(player);

        LevelInfo info = Add<LevelInfo>("LevelInfo");
        info.levelNumber = Add<Text>("LevelNumber").gameObject;
        info.levelScores = Add<Text>("LevelScores").gameObject;
        info.levelLives = Add<Text>("LevelLives").gameObject;
        // Each coin is its own object with a collider; the Coins script is added after the array
        // is built, so its Awake already finds the collider.
        info.coins = coins.Select(name => Add<Collider2D>(name).gameObject).ToArray();
        foreach (GameObject coin in info.coins)
        {
            coin.AddComponent<Coins>();
        }
        PlayAudioGame music = Add<PlayAudioGame>("GameMusic");
        music.audioSource = Tracks(music.gameObject);
        return player;
    }

    static void SetGround(GameObject player)
    {
        // Either 256, the ground layer, or 0, touching nothing.
        player.GetComponent<Collider2D>().touchingLayers = groundOn ? 1 << groundLayer : 0;
    }

    static GameObject CreateCamera()
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        // With 800 by 600 pixels, ScreenToWorldPoint uses a half width of 5 * 800 / 600, about
        // 6.667 units, and maps the screen centre (400, 300) to the camera's position.
        camera.orthographicSize = 5f;
        camera.pixelWidth = 800;
        camera.pixelHeight = 600;
        camera.nearClipPlane = 0.3f;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        return camera.gameObject;
    }

    /// <summary>
    /// Two tracks of a few seconds each.
    /// </summary>
    static AudioSource[] Tracks(GameObject music)
    {
        AudioSource first = music.AddComponent<AudioSource>();
        AudioSource second = music.AddComponent<AudioSource>();
        // At 1/60 s a frame, the tracks play for 180 and 120 frames.
        first.clipLength = 3f;
        second.clipLength = 2f;
        return new[] { first, second };
    }
}
