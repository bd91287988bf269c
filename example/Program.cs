// Does Unity's part, as the stand-in for its player: builds the menu and game scenes in code (the
// objects that the scripts' fields name), wires the buttons, runs the frames and feeds typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Drives the engine from text commands: Run registers both scene builders and starts the engine,
/// then Execute turns each input line into a button press, a mouse click, touches or waited frames.
/// The buttons table is cleared and refilled by whichever builder ran last, so only buttons of the
/// current scene can be pressed.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame at 60 frames a second; each command advances game time by this much per frame,
    /// scaled by Time.timeScale inside Engine.Frame.
    /// </summary>
    const float FrameTime = 1f / 60f;

    // A button's name, with its int where the handler takes one, to the buttons that bear it.
    static readonly Dictionary<string, List<KeyValuePair<GameObject, Action>>> buttons = new Dictionary<string, List<KeyValuePair<GameObject, Action>>>();

    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        // Registration order fixes the build indexes: Menu is 0 and Game is 1, and Engine.Start
        // loads index 0.
        SceneManager.AddScene("Menu", BuildMenu);
        SceneManager.AddScene("Game", BuildGame);
        // Set before Start because the builders run inside Start, and BuildGame reads the screen
        // size through Camera.main to lay out its zones.
        Screen.SetResolution(1280, 720, false);
        // Loads the menu at once, running BuildMenu and then the menu scripts' Awake and Start
        // before the first command is read.
        Engine.Start();
        string line;
        // Reading stops at the end of the stream or at a line that is quit once trimmed; every
        // other line, blank ones included, goes to Execute.
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // Repeated spaces are dropped, so "click  10   20" still yields three words; an empty line
        // gives an empty command and falls through to the usage line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // For press, word 1 is the button name and only a later word is numeric; for the other
        // commands numbers start at word 1. Example: "press SelectArena_Bttn 3" gives n = {3}.
        int first = command == "press" ? 2 : 1;
        float[] n = new float[Math.Max(words.Length - first, 0)];
        bool numbers = true;
        for (int i = 0; i < n.Length; i++)
        {
            // Parsing uses the invariant culture, so "click 1,5 2" fails, numbers turns false and
            // the usage line is printed without running a frame.
            numbers &= float.TryParse(words[first + i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
        }
        // A press takes a name alone or a name and one numeric word; these are rejoined with a
        // space to match keys built as name + " " + index, so "press SelectArena_Bttn 3" looks up
        // "SelectArena_Bttn 3".
        if (command == "press" && (words.Length == 2 || (words.Length == 3 && numbers)))
        {
            Press(string.Join(" ", words, 1, words.Length - 1));
        }
        else if (command == "click" && n.Length == 2 && numbers)
        {
            // The press lasts for the one frame run next, because Engine.Frame ends with
            // Input.EndFrame, which clears it.
            Input.PressMouse(n[0], n[1]);
            Engine.Frame(FrameTime);
        }
        else if (command == "touch" && (n.Length == 2 || n.Length == 4) && numbers)
        {
            // Two or four numbers make one or two touches, paired as x then y: "touch 100 200 900
            // 300" begins fingers at (100, 200) and (900, 300).
            Vector2[] points = new Vector2[n.Length / 2];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new Vector2(n[2 * i], n[2 * i + 1]);
            }
            Input.BeginTouches(points);
            Engine.Frame(FrameTime);
        }
        else if (command == "wait" && n.Length == 1 && numbers)
        {
            // Seconds are rounded to whole frames: "wait 1.5" runs 90 frames, while "wait 0.001"
            // rounds to 0 and, like any negative wait, runs none.
            for (int frame = (int)Math.Round(n[0] * 60f); frame > 0; frame--)
            {
                Engine.Frame(FrameTime);
            }
        }
        else
        {
            Console.WriteLine("commands: press NAME [N], click X Y, touch X Y [X2 Y2], wait S, quit");
        }
    }

    // A button can be pressed only while it is showing; its listeners run, then the frame.
    static void Press(string name)
    {
        // Names shared by several buttons, such as CloseDialog_Btn on each dialog, are tried in
        // registration order, and only the first whose object is active in the hierarchy runs.
        if (buttons.TryGetValue(name, out List<KeyValuePair<GameObject, Action>> found))
        {
            foreach (KeyValuePair<GameObject, Action> button in found)
            {
                if (button.Key.activeInHierarchy)
                {
                    button.Value();
                    // Running a frame after the handler lets Update, due invokes and any scene
                    // load the handler asked for happen before the next command is read.
                    Engine.Frame(FrameTime);
                    return;
                }
            }
        }
        // Printed both for a name never registered and for one whose every button is hidden.
        Console.WriteLine(name + " is not showing");
    }

    /// <summary>
    /// Activity is set after parenting, so a child made active under a hidden parent, such as a
    /// button on selectArenaScreen, stays out of the hierarchy until its parent is shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Names are suffixed with a space and a zero-based index: MakeMany("liveSign", 3, ...) gives
    /// "liveSign 0" to "liveSign 2".
    /// </summary>
    static GameObject[] MakeMany(string name, int count, GameObject parent, bool active)
    {
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objs[i] = Make(name + " " + i, parent, active);
        }
        return objs;
    }

    // Registers an object as a button under each of its listeners' names.
    static GameObject Button(GameObject obj, Action run, params string[] names)
    {
        // Each name gets its own list, made on first use, and the same object and action go into
        // every list; the hat Back button is stored under both Back_Hat_Btn and
        // Back_AnySelection_Btn. Whether the object is showing is checked only when pressed.
        foreach (string name in names)
        {
            if (!buttons.ContainsKey(name))
            {
                buttons[name] = new List<KeyValuePair<GameObject, Action>>();
            }
            buttons[name].Add(new KeyValuePair<GameObject, Action>(obj, run));
        }
        return obj;
    }

    /// <summary>
    /// A button that is its own active object, registered under the object's name, so it can be
    /// pressed exactly while its parent shows.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action run)
    {
        return Button(Make(name, parent, true), run, name);
    }

    /// <summary>
    /// Creates a bare asset of type T with only its name set; the new() constraint lets it be built
    /// without a loader.
    /// </summary>
    static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        T asset = new T();
        asset.name = name;
        return asset;
    }

    /// <summary>
    /// Names follow the MakeMany pattern, "arena 0" to "arena 8" for nine.
    /// </summary>
    static T[] NamedMany<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        T[] assets = new T[count];
        for (int i = 0; i < count; i++)
        {
            assets[i] = Named<T>(name + " " + i);
        }
        return assets;
    }

    /// <summary>
    /// Returns the text component rather than its object, so a script field of that type takes it
    /// directly.
    /// </summary>
    static TextMeshProUGUI Text(string name, GameObject parent)
    {
        return Make(name, parent, true).AddComponent<TextMeshProUGUI>();
    }

    static AudioSource Source(string name)
    {
        return Make(name, null, true).AddComponent<AudioSource>();
    }

    /// <summary>
    /// Runs inside Engine.Load with logging off, before any Awake or Start; it fills the
    /// ButtonManager_Menu fields with new objects and wires each menu button to its handler. Of the
    /// four screens only menuScreen starts active, so only its buttons can be pressed at first.
    /// </summary>
    static void BuildMenu()
    {
        // Drops the previous scene's buttons, whose objects Engine.Load has just discarded.
        buttons.Clear();
        ButtonManager_Menu m = Make("ButtonManager_Menu", null, true).AddComponent<ButtonManager_Menu>();
        m.menuScreen = Make("menuScreen", null, true);
        m.selectArenaScreen = Make("selectArenaScreen", null, false);
        m.customizeScreen = Make("customizeScreen", null, false);
        m.settingScreen = Make("settingScreen", null, false);

        Button("Play_Menu_Btn", m.menuScreen, m.Play_Menu_Btn);
        Button("Customize_Menu_Btn", m.menuScreen, m.Customize_Menu_Btn);
        Button("Setting_Menu_Btn", m.menuScreen, m.Setting_Menu_Btn);
        Button("ShowRewardedAd", m.menuScreen, m.ShowRewardedAd);
        Button("RateUs_Brn", m.menuScreen, m.RateUs_Brn);
        Button("Share_Btn", m.menuScreen, m.Share_Btn);
        Button("More_Btn", m.menuScreen, m.More_Btn);
        Button("ShareViaShareSheet", m.menuScreen, m.ShareViaShareSheet);
        Button("ShareScreenshotOnFB", m.menuScreen, m.ShareScreenshotOnFB);

        // The arena screen: nine arenas, six locks on the paid ones 3 to 8, Play and Buy.
        for (int i = 0; i < 9; i++)
        {
            // A for loop shares one variable across its iterations, so without this copy all nine
            // lambdas would pass 9; with it, "SelectArena_Bttn 4" passes 4.
            int arena = i;
            Button("SelectArena_Bttn " + i, m.selectArenaScreen, () => m.SelectArena_Bttn(arena));
        }
        m.selectedBorder_Arena = MakeMany("selectedBorder_Arena", 9, m.selectArenaScreen, false);
        m.purchasedArena = MakeMany("purchasedArena", 6, m.selectArenaScreen, false);
        // Play and Buy start hidden and are registered under their handler names rather than their
        // object names; they can be pressed only once made active.
        m.playButton_arena = Button(Make("playButton_arena", m.selectArenaScreen, false), m.Play_Arena_Btn, "Play_Arena_Btn");
        m.buyButton_arena = Button(Make("buyButton_arena", m.selectArenaScreen, false), m.Buy_Arena_Btn, "Buy_Arena_Btn");
        Button("Back_Arena_Btn", m.selectArenaScreen, m.Back_Arena_Btn);

        // The customize screen: a panel of kinds, and a sub-screen for each kind.
        m.selection_Items = Make("selection_Items", m.customizeScreen, true);
        Button("Hat_Selection_Btn", m.selection_Items, m.Hat_Selection_Btn);
        Button("Shirts_Selection_Btn", m.selection_Items, m.Shirts_Selection_Btn);
        Button("Glasses_Selection_Btn", m.selection_Items, m.Glasses_Selection_Btn);
        Button("Face_Selection_Btn", m.selection_Items, m.Face_Selection_Btn);
        Button("Back_Customize_Btn", m.customizeScreen, m.Back_Customize_Btn);
        m.hat_Selection = Make("hat_Selection", m.customizeScreen, false);
        m.shirts_Selection = Make("shirts_Selection", m.customizeScreen, false);
        m.glasses_Selection = Make("glasses_Selection", m.customizeScreen, false);
        m.face_Selection = Make("face_Selection", m.customizeScreen, false);
        m.hair_Selection = Make("hair_Selection", m.customizeScreen, false);
        m.shoes_Selection = Make("shoes_Selection", m.customizeScreen, false);
        // The shoes and hair kinds get empty arrays, so the script sees zero items for them rather
        // than null.
        m.shoes_Items = m.hair_Items = m.shoes_Selection_Border = m.hair_Selection_Border = m.shoes_Items_Price = m.hair_Items_Price = new GameObject[0];

        // Items sit hidden at the scene root, outside the customize screen, while borders and
        // prices are children of their kind's sub-screen; each kind has nine items but seven
        // prices.
        m.hat_Items = MakeMany("hat_Items", 9, null, false);
        m.hat_Selection_Border = MakeMany("hat_Selection_Border", 9, m.hat_Selection, false);
        m.hat_Items_Price = MakeMany("hat_Items_Price", 7, m.hat_Selection, false);
        m.buy_Hat_Button = Button(Make("buy_Hat_Button", m.hat_Selection, false), m.Buy_Hat_Btn, "Buy_Hat_Btn");
        // One press runs both handlers in this order. All four Back buttons share
        // Back_AnySelection_Btn, so that name runs whichever Back button is showing, the first
        // registered if several are.
        Button(Make("Back_Hat_Btn", m.hat_Selection, true), () => { m.Back_Hat_Btn(); m.Back_AnySelection_Btn(); }, "Back_Hat_Btn", "Back_AnySelection_Btn");

        m.shirt_Items = MakeMany("shirt_Items", 9, null, false);
        m.shirt_Selection_Border = MakeMany("shirt_Selection_Border", 9, m.shirts_Selection, false);
        m.shirt_Items_Price = MakeMany("shirt_Items_Price", 7, m.shirts_Selection, false);
        m.buy_Shirt_Button = Button(Make("buy_Shirt_Button", m.shirts_Selection, false), m.Buy_Shirt_Btn, "Buy_Shirt_Btn");
        Button(Make("Back_Shirt_Btn", m.shirts_Selection, true), () => { m.Back_Shirt_Btn(); m.Back_AnySelection_Btn(); }, "Back_Shirt_Btn", "Back_AnySelection_Btn");

        m.glasses_Items = MakeMany("glasses_Items", 9, null, false);
        m.glasses_Selection_Border = MakeMany("glasses_Selection_Border", 9, m.glasses_Selection, false);
        m.glasses_Items_Price = MakeMany("glasses_Items_Price", 7, m.glasses_Selection, false);
        m.buy_Glasses_Button = Button(Make("buy_Glasses_Button", m.glasses_Selection, false), m.Buy_Glasses_Btn, "Buy_Glasses_Btn");
        Button(Make("Back_Glasses_Btn", m.glasses_Selection, true), () => { m.Back_Glasses_Btn(); m.Back_AnySelection_Btn(); }, "Back_Glasses_Btn", "Back_AnySelection_Btn");

        m.face_Items = MakeMany("face_Items", 9, null, false);
        m.face_Selection_Border = MakeMany("face_Selection_Border", 9, m.face_Selection, false);
        m.face_Items_Price = MakeMany("face_Items_Price", 7, m.face_Selection, false);
        m.buy_Face_Button = Button(Make("buy_Face_Button", m.face_Selection, false), m.Buy_Face_Btn, "Buy_Face_Btn");
        Button(Make("Back_Face_Btn", m.face_Selection, true), () => { m.Back_Face_Btn(); m.Back_AnySelection_Btn(); }, "Back_Face_Btn", "Back_AnySelection_Btn");

        for (int i = 0; i < 9; i++)
        {
            int item = i;
            // Each kind's item buttons are children of its sub-screen, so "press Hat_Seleted_Btn
            // 4" works only while hat_Selection is active.
            Button("Hat_Seleted_Btn " + i, m.hat_Selection, () => m.Hat_Seleted_Btn(item));
            Button("Shirts_Seleted_Btn " + i, m.shirts_Selection, () => m.Shirts_Seleted_Btn(item));
            Button("Glasses_Seleted_Btn " + i, m.glasses_Selection, () => m.Glasses_Seleted_Btn(item));
            Button("Face_Seleted_Btn " + i, m.face_Selection, () => m.Face_Seleted_Btn(item));
        }

        // The dialogs, each with its close button; the coins panel.
        m.errorDialogBox_Arena = Make("errorDialogBox_Arena", null, false);
        m.errorDialogBox_FBShare = Make("errorDialogBox_FBShare", null, false);
        m.sucessfullyBought_Arena = Make("sucessfullyBought_Arena", null, false);
        m.sucessfullyGotCoins = Make("sucessfullyGotCoins", null, false);
        foreach (GameObject dialog in new GameObject[] { m.errorDialogBox_Arena, m.errorDialogBox_FBShare, m.sucessfullyBought_Arena, m.sucessfullyGotCoins })
        {
            // Four buttons under one name and one handler; Press runs the one whose dialog is
            // showing.
            Button("CloseDialog_Btn", dialog, m.CloseDialog_Btn);
        }
        m.coins = Make("coins", null, true);
        m.coinsText = Text("coinsText", m.coins);

        // Settings: the button showing for the stored state turns it the other way.
        m.soundOnButton = Button(Make("soundOnButton", m.settingScreen, true), m.SoundOff_Btn, "SoundOff_Btn");
        m.soundOffButton = Button(Make("soundOffButton", m.settingScreen, true), m.SoundOn_Btn, "SoundOn_Btn");
        m.musicOnButton = Button(Make("musicOnButton", m.settingScreen, true), m.MusicOff_Btn, "MusicOff_Btn");
        m.musicOffButton = Button(Make("musicOffButton", m.settingScreen, true), m.MusicOn_Btn, "MusicOn_Btn");
        Button("Back_Setting_Btn", m.settingScreen, m.Back_Setting_Btn);

        m.audioSource = Source("audioSource");
        m.audioSource_BG = Source("audioSource_BG");
        m.buttonClick = Named<AudioClip>("buttonClick");
    }

    /// <summary>
    /// Builds the game scene around one GameController object holding three scripts, then six touch
    /// zones each with an enemy, the player's parts, and the pause and game-over screens with their
    /// buttons.
    /// </summary>
    static void BuildGame()
    {
        buttons.Clear();
        GameObject controller = Make("GameController", null, true);
        GameController game = controller.AddComponent<GameController>();
        InputController input = controller.AddComponent<InputController>();
        ButtonManager manager = controller.AddComponent<ButtonManager>();
        // One audio source is shared by GameController, InputController and, below, every enemy.
        game.audioSource = input.audioSource = Source("audioSource");
        game.audioSource_BG = Source("audioSource_BG");
        input.shoot_Sound = Named<AudioClip>("shoot_Sound");
        input.gameController = controller;

        // Six zones covering the screen, each with its enemy as first child.
        Vector3 corner = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
        string[] rows = { "top", "mid", "bottom" };
        game.enemies = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            bool left = i < 3;
            GameObject zone = Make((left ? "Left" : "Right") + "_Box_" + rows[i % 3], null, true);
            zone.tag = left ? "Left" : "Right";
            // Left zones centre at -corner.x / 2 and right ones at +corner.x / 2; rows centre at
            // 2/3, 0 and -2/3 of corner.y. Left_Box_top sits at about (-4.44, 3.33), and its box
            // of about 8.89 by 3.33 spans x from -8.89 to 0 and y from 1.67 to 5, so the six boxes
            // tile the view.
            zone.transform.position = new Vector3((left ? -0.5f : 0.5f) * corner.x, (2f - 2f * (i % 3)) * corner.y / 3f, 0f);
            zone.AddComponent<BoxCollider2D>().size = new Vector2(corner.x, 2f * corner.y / 3f);

            GameObject enemy = Make(zone.name + "_Enemy", zone, true);
            // The enemy sits 5 units from its zone's centre toward the screen edge on its side.
            enemy.transform.localPosition = new Vector3(left ? -5f : 5f, 0f, 0f);
            EnemyController e = enemy.AddComponent<EnemyController>();
            e.left = left;
            e.right = !left;
            e.idel = Make("idel", enemy, true);
            e.shoot = Make("shoot", enemy, true);
            e.die = Make("die", enemy, true);
            e.blood = Make("blood", enemy, true);
            e.blood.AddComponent<Animator>().length = 0.4f;
            // KillPlayer is on the same object as the shoot Animator, where the event named below
            // is looked for.
            e.shoot.AddComponent<KillPlayer>();
            // The shoot clip kills the player when it ends.
            Animator shootClip = e.shoot.AddComponent<Animator>();
            shootClip.length = shootClip.eventTime = 1.5f;
            shootClip.eventFunction = "KillPlayer1";
            // Both references point at the one object that holds GameController and
            // InputController alike.
            e.gameController = e.inputController = controller;
            e.audioSource = game.audioSource;
            e.shoot_Sound = input.shoot_Sound;
            game.enemies[i] = enemy;
        }

        // Nine background sprites, one per arena, matching the nine arenas of the menu.
        game.backGroundSprits = NamedMany<Sprite>("arena", 9);
        game.bg = Make("bg", null, true).AddComponent<UnityEngine.UI.Image>();
        game.score = Text("score", null);
        game.hat_Items = MakeMany("hat_Items", 9, null, false);
        game.shirt_Items = MakeMany("shirt_Items", 9, null, false);
        game.glasses_Items = MakeMany("glasses_Items", 9, null, false);
        game.face_Items = MakeMany("face_Items", 9, null, false);
        // Empty arrays again for shoes and hair, so these kinds have zero items rather than null.
        game.shoes_Items = game.hair_Items = new GameObject[0];

        // The player: head, death body, arms with guns, blood effects and live signs.
        input.playerHead = Make("playerHead", null, true);
        input.playerDeathBody = Make("playerDeathBody", null, false);
        input.playerLeftArm = Make("playerLeftArm", null, true);
        input.playerRightArm = Make("playerRightArm", null, true);
        input.leftArm = Make("leftArm", input.playerLeftArm, true);
        input.rightArm = Make("rightArm", input.playerRightArm, true);
        // Each arm has its own 0.3-second clip, separate from the 0.4-second blood and 1.5-second
        // shoot clips.
        input.leftArm.AddComponent<Animator>().length = 0.3f;
        input.rightArm.AddComponent<Animator>().length = 0.3f;
        input.leftGun = Make("leftGun", input.leftArm, true).AddComponent<SpriteRenderer>();
        input.leftFadeGun = Make("leftFadeGun", input.leftArm, true).AddComponent<SpriteRenderer>();
        input.rightGun = Make("rightGun", input.rightArm, true).AddComponent<SpriteRenderer>();
        input.rightFadeGun = Make("rightFadeGun", input.rightArm, true).AddComponent<SpriteRenderer>();
        input.leftGunPositions = NamedMany<Sprite>("leftGunPositions", 4);
        input.rightGunPositions = NamedMany<Sprite>("rightGunPositions", 4);
        input.leftGunFlashPos = Make("leftGunFlashPos", input.leftArm, true);
        input.rightGunFlashPos = Make("rightGunFlashPos", input.rightArm, true);
        input.playerBloodLeft = Make("playerBloodLeft", null, false);
        input.playerBloodRight = Make("playerBloodRight", null, false);
        // Three live signs, all hidden when the scene is built.
        input.liveSign = MakeMany("liveSign", 3, null, false);
        // Prefabs: copied where the scripts place them.
        input.muzzelFlashLeft = Make("muzzelFlashLeft", null, true);
        input.muzzelFlashRight = Make("muzzelFlashRight", null, true);
        input.wrongHit = Make("wrongHit", null, true);

        // The screens and their buttons.
        manager.pausedScreen = Make("pausedScreen", null, false);
        // The one game-over object is held by both ButtonManager and GameController, and its three
        // texts are its children, so they show only with it.
        manager.gameOverScreen = game.gameOverScreen = Make("gameOverScreen", null, false);
        manager.errorDialogBox_FBShare = Make("errorDialogBox_FBShare", null, false);
        game.gameScoreText = Text("gameScoreText", game.gameOverScreen);
        game.highScoreText = Text("highScoreText", game.gameOverScreen);
        game.coinsText = Text("coinsText", game.gameOverScreen);
        // Paused_Btn and this share button sit at the root and show throughout the scene; Resume
        // shows only with the paused screen.
        Button("Paused_Btn", null, manager.Paused_Btn);
        Button("ShareScreenshotOnFB", null, manager.ShareScreenshotOnFB);
        Button("Resume_Btn", manager.pausedScreen, manager.Resume_Btn);
        foreach (GameObject screen in new GameObject[] { manager.pausedScreen, manager.gameOverScreen })
        {
            // PlayAgain_Btn and Menu_Btn exist on both screens; the paused copies are registered
            // first, so they win if both screens show.
            Button("PlayAgain_Btn", screen, manager.PlayAgain_Btn);
            Button("Menu_Btn", screen, manager.Menu_Btn);
        }
        // The dialog's close button can be pressed only while errorDialogBox_FBShare is active.
        Button("Close_Dialog_Btn", manager.errorDialogBox_FBShare, manager.Close_Dialog_Btn);
    }
}
