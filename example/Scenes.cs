/*
 * Builds every scene and prefab of the game as plain objects and hands their builders to Engine.
 * Register records the scene order, one builder per scene name and one factory per prefab path.
 * Engine then calls a scene builder when that level loads and a prefab factory when Resources.Load
 * asks for its path. Each builder makes objects through Thing, Button and Text, which set the
 * position and whether a renderer and a collider are on. It then attaches the game's scripts
 * through Add or Menu and fills the public fields that tie them to one another, while Clip
 * components send each named event on a timer. Register must run after Engine.Reset, which clears
 * both tables, and before the first LoadLevel.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part for every scene: the objects that the engine's scenes and prefabs would hold,
/// with the scripts' fields wired. Art and sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The position in this list is the level index: LoadLevel(0) in Program builds Preloader,
        // and level 1, whose stream progress Download reports, is Play. Each name must match a
        // RegisterScene name for LoadScene to find a builder; a name with none still loads, as an
        // empty scene.
        Engine.SetSceneOrder("Preloader", "Play", "Mode", "Game", "GameMemory", "Achivments");
        Engine.RegisterScene("Preloader", Preloader);
        Engine.RegisterScene("Play", Play);
        Engine.RegisterScene("Mode", Mode);
        Engine.RegisterScene("Game", Game);
        Engine.RegisterScene("GameMemory", GameMemory);
        Engine.RegisterScene("Achivments", Achivments);
        foreach (string kind in new[] { "Dog", "Cat", "Pig", "Cow", "Chicken", "Rabbit" })
        {
            // Each pass makes a fresh lambda over its own kind, so "Prefabs/Cat" makes a Cat and
            // "Prefabs/CatMemory" a CatMemory with AnimalClickMemory instead of AnimalClick; every
            // call of a factory makes a new object.
            Engine.RegisterPrefab("Prefabs/" + kind, () => Animal<AnimalClick>(kind, true));
            Engine.RegisterPrefab("Prefabs/" + kind + "Memory", () => Animal<AnimalClickMemory>(kind + "Memory", true));
        }
        // The help chicken is made with its collider off, so Engine.Clickable rejects it while
        // that collider stays off.
        Engine.RegisterPrefab("Prefabs/ChickenHelp", () => Animal<ChikenClickHelp>("ChickenHelp", false));
        Engine.RegisterPrefab("Clock", Clock);
        Engine.RegisterPrefab("Clock_help", ClockHelp);
        // Seconds, Money and MoneyMemory end a one-second clip on destroyObject, while the effects
        // below end a half-second clip on DestroyObject; each string is the event name its Clip
        // sends.
        Engine.RegisterPrefab("Seconds", () => Popup<Seconds>("Seconds", 1, "destroyObject"));
        Engine.RegisterPrefab("Money", () => Popup<Money>("Money", 1, "destroyObject"));
        Engine.RegisterPrefab("HelpGame", HelpGame);
        // MoneyMemory carries the Money script under its own name.
        Engine.RegisterPrefab("MoneyMemory", () => Popup<Money>("MoneyMemory", 1, "destroyObject"));
        Engine.RegisterPrefab("MemoryHelp", MemoryHelp);
        // With length 0.5 and one event, Clip sends it in the first Update where Time.time is at
        // least 0.4999 past its start; if Time.time advances 0.02 a frame, that is 25 frames after
        // the popup's first Update.
        foreach (string effect in new[] { "Flash", "Fireworks", "Watch", "Repeat", "Wrong",
            "Exellent", "Nice", "Cool", "Beautiful", "Amazing", "Wonderful", "Great" })
            Engine.RegisterPrefab(effect, () => Popup<DeleteObject>(effect, 0.5f, "DestroyObject"));
    }

    /// <summary>
    /// Download with seconds 3 reports level 1 as Time.time / 3, capped at 1: 0.5 at 1.5 s and
    /// complete from 3 s on.
    /// </summary>
    static void Preloader()
    {
        new GameObject("Global").AddComponent<Global>();
        new GameObject("Download").AddComponent<Download>().seconds = 3;
        Preloader preloader = new GameObject("Preloader").AddComponent<Preloader>();
        preloader.bg = Thing("Background", 0, 0, true).transform;
        preloader.loadingbar = new GameObject("LoadingBar").AddComponent<LoadingBar>();
        preloader.loadingbar.bar = Thing("Bar", 0, -2, true).transform;
        // The bar starts 4 units wide, which Program's Label prints as "Bar (4 wide)". Parenting
        // it under LoadingBar means a doomed LoadingBar takes the bar with it, since Engine.Step
        // removes every object under a doomed one.
        preloader.loadingbar.bar.localScale = new Vector3(4, 1, 1);
        preloader.loadingbar.bar.parent = preloader.loadingbar.transform;
        SiteLock siteLock = new GameObject("SiteLock").AddComponent<SiteLock>();
        siteLock.mcamera = new GameObject("Camera").AddComponent<Camera>();
        // SiteLock's camera is off, but the engine's Camera.main returns the first object holding
        // any Camera, so in this scene it is the one found.
        siteLock.mcamera.enabled = false;
    }

    static void Play()
    {
        new GameObject("Global").AddComponent<Global>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // The camera sits at x 0; View measures each cloud's x against Camera.main and sends
        // OnBecameInvisible when a cloud goes from within 6 units to beyond.
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject music = new GameObject("Music");
        // The AudioSource is added first, then Add<Music> fills Music's Sprite and AudioClip
        // fields, so the source holds a clip named bluz, the name Program prints after "music:"
        // while it plays.
        music.AddComponent<AudioSource>().clip = Add<Music>(music).bluz;
        // MusicButton goes through Add rather than Menu, so it gets no Button script and no
        // AudioSource of its own.
        Add<MusicButton>(Button("MusicButton", 4, 3, true, true));
        foreach (float x in new[] { -2f, 3f })
        {
            GameObject cloud = Thing("Cloud", x, 3, true);
            cloud.AddComponent<CloudMove>().speedMove = 0.5f;
            cloud.AddComponent<View>();
        }

        GameObject logo = Thing("Logo", 0, 2, true);
        Menu<PlayBtnPlay>("PlayBtnPlay", 0, 0, true, true);
        Menu<PlaySurvival>("PlaySurvival", 0, -1, true, true);
        Menu<BtnAchiv>("BtnAchiv", -2, -2, true, true);
        Menu<BtnMore>("BtnMore", 2, -2, true, true);
        Credits credits = Menu<Credits>("Credits", -4, -3, true, true);
        credits.Logo = logo;
        // CreditsBack starts hidden with its collider off; Credits holds it as Cred, and both hold
        // the same logo.
        CreditsBack back = Menu<CreditsBack>("CreditsBack", 0, 0, false, false);
        back.Logo = logo;
        credits.Cred = back.gameObject;

        CameraMove arrow = Menu<CameraMove>("Arrow", 4, 0, true, true);
        // The survival and memory play buttons sit at x 7.59 and 11.59, right of the camera's x 0,
        // shown but unclickable while their colliders are off; CameraMove holds both.
        arrow.colliderSurvival = Menu<PlayBtnSurvival>("PlayBtnSurvival", 7.59f, 0, true, false).gameObject;
        arrow.colliderMemory = Menu<PlayBtnMemory>("PlayBtnMemory", 11.59f, 0, true, false).gameObject;
    }

    static void GameMemory()
    {
        // One gray backdrop, hidden and unclickable, is shared by the manager, the pause button
        // and the resume button, so all three hold the same object.
        GameObject grayFon = Button("gray_fon", 0, 0, false, false);
        GameObject complete = Thing("DlgComplete", 0, 0, false);
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<AudioSource>();
        GameManagerMemory memory = Add<GameManagerMemory>(manager);
        memory.gameScore = Text("GameScore", -3, 3, "00000", true);
        memory.gameLevel = Text("GameLevel", 0, 3, "0", true);
        memory.gameComplete = complete;
        memory.dialogGrayFon = grayFon;

        // Only BtnPause starts shown and clickable; the pause dialog and its three buttons start
        // hidden with colliders off, and the resume button holds every one of them and BtnPause
        // too.
        GameObject pause = Button("BtnPause", 4, 3, true, true);
        GameObject dialog = Thing("DlgPause", 0, 0, false);
        GameObject play = Button("PauseBtnPlay", -1, -1, false, false);
        GameObject main = Button("PauseBtnMain", 0, -1, false, false);
        GameObject restart = Button("PauseBtnRestart", 1, -1, false, false);
        GameMemoryPause pauseButton = Add<GameMemoryPause>(pause);
        pauseButton.dialogPause = dialog;
        pauseButton.dialogGrayFonPause = grayFon;
        GameMemoryDlgPause pauseDialog = dialog.AddComponent<GameMemoryDlgPause>();
        pauseDialog.gamePauseBtnPlay = play;
        pauseDialog.gamePauseBtnMain = main;
        pauseDialog.gamePauseBtnRestart = restart;
        GameMemoryBtnPlay playButton = Add<GameMemoryBtnPlay>(play);
        playButton.dialogPause = dialog;
        playButton.dialogGrayFonPause = grayFon;
        playButton.gamePauseBtnPlay = play;
        playButton.gamePauseBtnMain = main;
        playButton.gamePauseBtnRestart = restart;
        playButton.gameBtnPause = pause;
        Add<GameMemoryBtnMainMenu>(main);
        Add<GameMemoryBtnRestart>(restart);

        // The complete dialog reuses the pause buttons' scripts for its own main-menu and restart
        // buttons, and end.gameScore is the same text object the manager holds.
        complete.AddComponent<AudioSource>();
        GameDlgCompleteMemory end = complete.AddComponent<GameDlgCompleteMemory>();
        end.gameScore = memory.gameScore.gameObject;
        end.gameCompleteScore = Text("CompleteScore", 0, 0.5f, "", false).gameObject;
        end.gameCompleteBestScore = Text("CompleteBestScore", 0, -0.5f, "", false).gameObject;
        end.gamePauseBtnMain = Button("CompleteBtnMain", -1, -2, false, false);
        Add<GameMemoryBtnMainMenu>(end.gamePauseBtnMain);
        end.gamePauseBtnRestart = Button("CompleteBtnRestart", 0, -2, false, false);
        Add<GameMemoryBtnRestart>(end.gamePauseBtnRestart);
        end.gamePauseBtnVideo = Button("BtnVideo", 1, -2, false, false);
        end.gamePauseBtnVideo.AddComponent<BtnVideo>();
        end.gameStar1 = Thing("Star1", -1, 1.5f, false);
        end.gameStar2 = Thing("Star2", 0, 1.5f, false);
        end.gameStar3 = Thing("Star3", 1, 1.5f, false);
    }

    static void Achivments()
    {
        new GameObject("Achivments").AddComponent<Achivments>();
        Menu<BtnBackAchiv>("BtnBackAchiv", -4, 3, true, true);
        Menu<RestoreHightScore>("RestoreHightScore", 4, 3, true, true);
    }

    /// <summary>
    /// Only the easy mode button is clickable at first; the normal and hard buttons are built
    /// hidden with colliders off and handed to their dialogs as Collider.
    /// </summary>
    static void Mode()
    {
        new GameObject("Global").AddComponent<Global>();

        ModeDlgEasy easy = Add<ModeDlgEasy>(Thing("DlgEasy", -3, 0, true));
        easy.BestScore = Thing("EasyBest", -3, -1, false);
        easy.gameScore = Text("EasyScore", -3, -1.5f, "", false);
        Add<ModeBtnEasy>(Button("ModeBtnEasy", -3, 0, true, true));

        ModeDlgNormal normal = Add<ModeDlgNormal>(Thing("DlgNormal", 0, 0, true));
        normal.BestScore = Thing("NormalBest", 0, -1, false);
        normal.gameScore = Text("NormalScore", 0, -1.5f, "", false);
        normal.Collider = Button("ModeBtnNormal", 0, 0, false, false);
        Add<ModeBtnNormal>(normal.Collider);

        ModeDlgHard hard = Add<ModeDlgHard>(Thing("DlgHard", 3, 0, true));
        hard.BestScore = Thing("HardBest", 3, -1, false);
        hard.gameScore = Text("HardScore", 3, -1.5f, "", false);
        hard.Collider = Button("ModeBtnHard", 3, 0, false, false);
        Add<ModeBtnHard>(hard.Collider);

        Add<ModeBtnBack>(Button("ModeBtnBack", -4, 3, true, true));
    }

    static void Game()
    {
        // The timer text starts at "01:04" and carries TimeCoundown; the manager, the pause button
        // and the resume button all hold this same object as the game time.
        TextMesh score = Text("GameScore", -3, 3, "00000", true);
        TextMesh time = Text("GameTime", 3, 3, "01:04", true);
        GameObject grayFon = Button("gray_fon", 0, 0, false, false);
        GameObject complete = Thing("DlgComplete", 0, 0, false);
        new GameObject("Group");

        TimeCoundown timer = time.gameObject.AddComponent<TimeCoundown>();
        timer.dialogGrayFonPause = grayFon;
        timer.dialogGameComplete = complete;
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.gameScore = score.gameObject;
        manager.gameTime = time.gameObject;

        GameObject pause = Button("BtnPause", 4, 3, true, true);
        GameObject dialog = Thing("DlgPause", 0, 0, false);
        GameObject play = Button("PauseBtnPlay", -1, -1, false, false);
        GameObject main = Button("PauseBtnMain", 0, -1, false, false);
        GameObject restart = Button("PauseBtnRestart", 1, -1, false, false);
        GameBtnPause pauseButton = Add<GameBtnPause>(pause);
        pauseButton.dialogPause = dialog;
        pauseButton.dialogGrayFonPause = grayFon;
        pauseButton.dialogGameTime = time.gameObject;
        GameDlgPause pauseDialog = dialog.AddComponent<GameDlgPause>();
        pauseDialog.gamePauseBtnPlay = play;
        pauseDialog.gamePauseBtnMain = main;
        pauseDialog.gamePauseBtnRestart = restart;
        GameDlgBtnPlay playButton = Add<GameDlgBtnPlay>(play);
        playButton.dialogPause = dialog;
        playButton.dialogGrayFonPause = grayFon;
        playButton.dialogGameTime = time.gameObject;
        playButton.gamePauseBtnPlay = play;
        playButton.gamePauseBtnMain = main;
        playButton.gamePauseBtnRestart = restart;
        playButton.gameBtnPause = pause;
        Add<GameDlgBtnMain>(main);
        Add<GameBtnRestart>(restart);

        complete.AddComponent<AudioSource>();
        // Laid out as in GameMemory's complete dialog, with this scene's scripts.
        GameDlgComplete end = complete.AddComponent<GameDlgComplete>();
        end.gameScore = score.gameObject;
        end.gameCompleteScore = Text("CompleteScore", 0, 0.5f, "", false).gameObject;
        end.gameCompleteBestScore = Text("CompleteBestScore", 0, -0.5f, "", false).gameObject;
        end.gamePauseBtnMain = Button("CompleteBtnMain", -1, -2, false, false);
        Add<GameDlgBtnMain>(end.gamePauseBtnMain);
        end.gamePauseBtnRestart = Button("CompleteBtnRestart", 0, -2, false, false);
        Add<GameBtnRestart>(end.gamePauseBtnRestart);
        end.gamePauseBtnVideo = Button("BtnVideo", 1, -2, false, false);
        end.gamePauseBtnVideo.AddComponent<BtnVideo>();
        end.gameStar1 = Thing("Star1", -1, 1.5f, false);
        end.gameStar2 = Thing("Star2", 0, 1.5f, false);
        end.gameStar3 = Thing("Star3", 1, 1.5f, false);
    }

    /// <summary>
    /// An animal that jumps and booms, with the events that its clips send.
    /// </summary>
    static GameObject Animal<T>(string name, bool clickable) where T : MonoBehaviour
    {
        // A Clip with a flag calls GetBool on the Animator with no null check, so the Animator has
        // to be there. Once a script sets Jump true, the Jump clip sends endJumpAnim 0.5 s later
        // and then nothing until Jump turns false and true again; turning false before then does
        // not stop the event. Boom works the same with destroyAnimal.
        GameObject animal = Button(name, 0, 0, true, clickable);
        animal.AddComponent<Animator>();
        animal.AddComponent<AudioSource>();
        animal.AddComponent<T>();
        Clip.Add(animal, "Jump", 0.5f, "endJumpAnim");
        Clip.Add(animal, "Boom", 0.5f, "destroyAnimal");
        return animal;
    }

    /// <summary>
    /// A rising label, or a flash, a firework, a prompt or a praise (these go 2 s after they came):
    /// its clip ends with the event that removes it.
    /// </summary>
    static GameObject Popup<T>(string name, float length, string end) where T : MonoBehaviour
    {
        // A popup has no Animator, so its Clip starts in its first Update and, never seeing its
        // bool go off, runs only once.
        GameObject popup = Thing(name, 0, 0, true);
        popup.AddComponent<T>();
        Clip.Add(popup, null, length, end);
        return popup;
    }

    static GameObject Clock()
    {
        GameObject clock = Button("Clock", 0, 0, true, true);
        clock.AddComponent<AudioSource>();
        clock.AddComponent<Clock>();
        // The clock's clip sends DestroyClock 3 s after the clock's first Update.
        Clip.Add(clock, null, 3, "DestroyClock");
        return clock;
    }

    static GameObject ClockHelp()
    {
        // Clock_help gets no Clip, so no timed event reaches it.
        GameObject clock = Button("Clock_help", 0, 0, true, true);
        clock.AddComponent<AudioSource>();
        clock.AddComponent<Clock_help>();
        return clock;
    }

    static GameObject HelpGame()
    {
        // The help object is shown, but its collider is off.
        GameObject help = Button("HelpGame", 0, 0, true, false);
        help.AddComponent<HelpClose>();
        GameObject hand = Thing("Hand", 0, 0, false);
        // The hand and its three sprites hang under the help object, so removing the help object
        // in Engine.Step takes them all.
        hand.transform.parent = help.transform;
        hand.AddComponent<Animator>().enabled = false;
        hand.AddComponent<AudioSource>();
        HelpHand helpHand = hand.AddComponent<HelpHand>();
        helpHand.sprite1 = Thing("HandSprite1", -1, -0.5f, false);
        helpHand.sprite2 = Thing("HandSprite2", 1, -0.5f, false);
        helpHand.sprite3 = Thing("HandSprite3", -1, -0.5f, false);
        // A chained assignment: all three sprites get the hand as parent.
        helpHand.sprite1.transform.parent = helpHand.sprite2.transform.parent = helpHand.sprite3.transform.parent = hand.transform;
        // The hand's Animator starts disabled, and a Clip without a flag waits for it: enabled at
        // time t, it sends flash1 at t+1, flash2 at t+2, flash3 at t+3 and endHelpF at t+4, at
        // most one event a frame.
        Clip.Add(hand, null, 1, "flash1", "flash2", "flash3", "endHelpF");
        return help;
    }

    static GameObject MemoryHelp()
    {
        GameObject help = Thing("MemoryHelp", 0, 0, true);
        GameObject hand = Thing("Hand", 0, 0, true);
        // As in HelpGame, the disabled Animator holds back the hand's Clip: enabled at t,
        // jumpAnimal1, 2 and 3, EndMemoryHelp and endHelpF come at t+1 through t+5.
        hand.AddComponent<Animator>().enabled = false;
        hand.AddComponent<AudioSource>();
        HandMemory memory = hand.AddComponent<HandMemory>();
        memory.nadpis1 = Thing("nadpis1", 0, 2, false);
        memory.nadpis2 = Thing("nadpis2", 0, 2, false);
        memory.nadpis3 = Thing("nadpis3", 0, 2, false);
        memory.num1 = Thing("num1", -1, 1, false);
        memory.num2 = Thing("num2", 0, 1, false);
        memory.num3 = Thing("num3", 1, 1, false);
        memory.arrow1 = Thing("arrow1", -0.5f, 0, false);
        memory.arrow2 = Thing("arrow2", 0.5f, 0, false);
        memory.gray = Button("HelpGray", 0, 0, false, false);
        memory.gray.AddComponent<GrayHelp>();
        // Each help animal is a full clickable Animal with its own Jump and Boom clips.
        for (int i = 0; i < 3; i++) memory.mas[i] = Animal<AnimalMemoryHelp>("HelpAnimal" + (i + 1), true);
        // The numbers' AudioSources start disabled.
        foreach (GameObject part in new[] { memory.num1, memory.num2, memory.num3 })
            part.AddComponent<AudioSource>().enabled = false;
        // Every part, help animals included, hangs under the help object, so removing that one
        // object clears the whole help; the help object carries no script itself.
        foreach (GameObject part in new[] { hand, memory.nadpis1, memory.nadpis2, memory.nadpis3, memory.num1, memory.num2,
            memory.num3, memory.arrow1, memory.arrow2, memory.gray, memory.mas[0], memory.mas[1], memory.mas[2] })
            part.transform.parent = help.transform;
        Clip.Add(hand, null, 1, "jumpAnimal1", "jumpAnimal2", "jumpAnimal3", "EndMemoryHelp", "endHelpF");
        return help;
    }

    /// <summary>
    /// A button of the menu or the achievements screen: its script, its sound, and Button, which
    /// swaps its sprites.
    /// </summary>
    static T Menu<T>(string name, float x, float y, bool shown, bool clickable) where T : MonoBehaviour
    {
        // The object gets an AudioSource, then Button and the script T, both filled by Add.
        GameObject button = Button(name, x, y, shown, clickable);
        button.AddComponent<AudioSource>();
        Add<Button>(button);
        return Add<T>(button);
    }

    /// <summary>
    /// A script with its sprites and sounds: blank placeholders named after their fields.
    /// </summary>
    static T Add<T>(GameObject target) where T : MonoBehaviour
    {
        // typeof(T).GetFields() lists public fields only, inherited ones too; each whose type is
        // exactly Sprite or AudioClip gets a new blank named after the field, so Music.bluz
        // becomes a clip named bluz. Fields of other types, arrays of sprites among them, keep
        // their values.
        T script = target.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        }
        return script;
    }

    public static GameObject Thing(string name, float x, float y, bool shown)
    {
        // shown sets only the SpriteRenderer's enabled flag, which decides whether Program lists
        // the object under "shown:".
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        thing.AddComponent<SpriteRenderer>().enabled = shown;
        return thing;
    }

    public static GameObject Button(string name, float x, float y, bool shown, bool clickable)
    {
        // clickable sets only the collider's enabled flag; Engine.Clickable also needs the object
        // active and not destroyed but ignores whether it is shown, so a hidden button with its
        // collider on can be clicked.
        GameObject button = Thing(name, x, y, shown);
        button.AddComponent<Collider2D>().enabled = clickable;
        return button;
    }

    public static TextMesh Text(string name, float x, float y, string text, bool shown)
    {
        // A text gets a MeshRenderer and no SpriteRenderer, so Program prints its text while that
        // renderer is on but never lists it under "shown:" or, with no collider, as clickable.
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        thing.AddComponent<MeshRenderer>().enabled = shown;
        TextMesh mesh = thing.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }
}
