/*
 * Drives the game's menu, options, level-select, comic and music scripts through a simulated
 * engine host, and checks what each one shows, saves or loads. Each test builds its objects
 * directly, or through Host.SceneBuilder so that every scene load rebuilds them. It then advances
 * frames, seconds or input presses and asserts on the active scene, PlayerPrefs, component state
 * and counted sound plays. Timed behaviour is bracketed from both sides, such as no load at 0.5
 * seconds and a load at 0.56. The helpers at the top assemble shared pieces: the camera with its
 * page animator, the main menu with its kept objects, and numbered sets of sound sources.
 */
using System;
using System.Linq;
using InControl;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Steps inside one test share PlayerPrefs and static state, so their order matters. For example,
/// the second pass of M4 relies on the first pass having stored EkaKerta as 1.
/// </summary>
public class MenuTests : EngineTest
{
    /// <summary>
    /// Name of the active scene, read after a step to see whether a delayed load has happened yet.
    /// </summary>
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>Loads a scene and runs its first frame (the Starts, the end-of-frame destroys).</summary>
    static void Enter(string scene)
    {
        SceneManager.LoadScene(scene);
        // Assertions follow straight after Enter, so the scene's objects must already have run
        // Start by then.
        Host.Frame(2);
    }

    /// <summary>
    /// Makes count separate objects named name1, name2 and so on, each with an AudioSource. With
    /// the default of 3, "PageSound" gives PageSound1 to PageSound3.
    /// </summary>
    static GameObject[] Sounds(string name, int count = 3) =>
        Enumerable.Range(1, count).Select(i => Make(name + i, "Untagged", null, null, typeof(AudioSource))).ToArray();

    /// <summary>
    /// Adds up the plays counters of every given source. A result of 1 over a set means one of them
    /// played, without saying which; passing a single element, as M16 does with pain[0], pins down
    /// which one.
    /// </summary>
    static int Plays(params GameObject[] sounds) => sounds.Sum(s => s.GetComponent<AudioSource>().plays);

    /// <summary>The main camera with the page-turn animator (and its sprite) as a child.</summary>
    static Animator CameraPage(params Type[] extra)
    {
        // The camera is tagged MainCamera so Camera.main finds it; M5 and M15 use that to reach
        // the page animator.
        var cam = Make("Main Camera", "MainCamera", null, null, new[] { typeof(Camera) }.Concat(extra).ToArray());
        return Make("Page", "Untagged", cam.transform, null, typeof(Animator), typeof(SpriteRenderer)).GetComponent<Animator>();
    }

    /// <summary>A menu scene; the kept objects (music faded by a level, key bindings, Steam) only once.</summary>
    static MenuManager MainMenu()
    {
        // The music, key-binding and Steam objects carry DontDestroy and survive loads. When
        // Host.SceneBuilder calls this helper on every load, this check keeps them from being made
        // twice.
        if (!GameObject.Find("MenuMusic"))
        {
            var music = Make("MenuMusic", "Untagged", null, null, typeof(DontDestroy));
            // The child starts inactive at a volume of 0.2/16 = 0.0125. M5 expects the menu to
            // find it under MenuMusic and raise it back to 0.2.
            Make("Musa", "Untagged", music.transform, g => g.GetComponent<AudioSource>().volume = 0.2f / 16, typeof(AudioSource)).SetActive(false);
            Make("KeybindingManager", "Untagged", null, null, typeof(KeyBindingManager), typeof(DontDestroy));
            Make("SteamManager", "Untagged", null, null, typeof(SteamManager), typeof(DontDestroy));
        }
        Make("EventSystem", "Untagged", null, null, typeof(EventSystem), typeof(StandaloneInputModule));
        Make("Buttoni", "Buttoni", null, null, typeof(Button));
        CameraPage();
        var sounds = Sounds("PageSound");
        // pageSounds is set before the menu's first frame, when M5 expects one of them to play.
        return Make<MenuManager>("MenuManager", m => m.pageSounds = sounds);
    }

    [Fact]
    public void M1_Splash_FirstRunGoesFullscreenPlaysLogoThenLoadsTitle()
    {
        // A leftover MenuMusic object; the splash is expected to destroy it on its first frame.
        var music = Make("MenuMusic");
        // The logo movie and its audio both last 3 seconds, which sets when the title screen
        // loads.
        var movie = new MovieTexture { duration = 3f, audioClip = new AudioClip { length = 3f } };
        var splash = Make("Splash", "Untagged", null, g => g.GetComponent<ObvonoSplashPlay>().movie = movie,
            typeof(RawImage), typeof(AudioSource), typeof(ObvonoSplashPlay));
        Host.Frame();
        // With no resolution saved yet, the first run switches to 1920 by 1080 fullscreen and
        // stores "full".
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("full", PlayerPrefs.GetString("resolution"));
        Assert.Same(movie, splash.GetComponent<RawImage>().texture);
        Assert.True(movie.isPlaying && splash.GetComponent<AudioSource>().isPlaying);
        Assert.True(music == null);
        // One frame plus 2.9 seconds is still short of the 3-second movie, so nothing may load
        // yet; the next 0.2 seconds passes the end and TitleScreen loads.
        Host.Seconds(2.9f);
        Assert.Empty(Host.LoadedScenes);
        Host.Seconds(0.2f);
        Assert.Equal("TitleScreen", Active);
    }

    [Fact]
    public void M2_TitleScreen_PromptBlinksInputLoadsTutorialOrQuits()
    {
        var prompt = Make("PressAnyKey");
        Make("Title", "Untagged", null, g => g.GetComponent<FlashingTitleScreenText>().titteli = prompt,
            typeof(QuitApplication), typeof(FlashingTitleScreenText));
        Host.Frame();
        // The prompt starts hidden and is shown again by 0.75 seconds.
        Assert.False(prompt.activeSelf);
        Host.Seconds(0.75f);
        Assert.True(prompt.activeSelf);
        // Action1 on a controller counts as a key and moves on to TutorialScreen2 at once, with no
        // delay.
        Host.Press(InputControlType.Action1);
        Assert.Equal("TutorialScreen2", Active);

        // A second object with QuitApplication and an AudioSource. It plays its sound once on its
        // first frame and quits about 0.2 seconds after a key is pressed.
        var quitScreen = Make("QuitScreen", "Untagged", null, null, typeof(AudioSource), typeof(QuitApplication), typeof(FlashingTitleScreenText));
        Host.Frame();
        Assert.Equal(1, Plays(quitScreen));
        Host.Press(KeyCode.Space);
        Assert.False(Application.quitRequested);
        Host.Seconds(0.2f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void M3_Quit_QuitsAfterDelayAndOnClick()
    {
        var quit = Make<QuitApplication>("Quit");
        quit.Quit();
        // The quit follows Quit() after a delay between 0.1 and 0.25 seconds, and these two steps
        // bracket it.
        Host.Seconds(0.1f);
        Assert.False(Application.quitRequested);
        Host.Seconds(0.15f);
        Assert.True(Application.quitRequested);

        // Clears the flag so the CloseGame check starts with no quit requested.
        Application.quitRequested = false;
        Make<CloseGame>("Close");
        // A left mouse click quits at once, without the delay that Quit() uses.
        Host.Press(KeyCode.Mouse0);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void M4_TextPages_ScrollThenAfterTheLockAKeyLeavesByScene()
    {
        Enter("TutorialScreen");
        var text = Make("Text");
        var music = Make("Musa", "Untagged", null, g => g.GetComponent<AudioSource>().clip = new AudioClip { length = 60f }, typeof(AudioSource));
        music.GetComponent<AudioSource>().Play();
        Make<TutorialShow>("Tutorial", t => { t.teksti = text; t.musat = music; });
        // After ten frames the text has scrolled to y = 0.2, checked to three decimals.
        Host.Frame(10);
        Assert.Equal(0.2f, text.transform.position.y, 3);
        // A key pressed before the lock ends leaves the scene in place; after ten more seconds, a
        // key loads ObvonoSplash.
        Host.Press(KeyCode.Space);
        Assert.Equal("TutorialScreen", Active);
        Host.Seconds(10f);
        Host.Press(KeyCode.Space);
        Assert.Equal("ObvonoSplash", Active);

        // In the first pass, EkaKerta 0 marks a first play and the page turn leads to Baby1. In
        // the second pass, the first pass has already stored 1, so the same turn leads to
        // MainMenu.
        foreach (var (firstTime, next) in new[] { (true, "Baby1"), (false, "MainMenu") })
        {
            if (firstTime) PlayerPrefs.SetInt("EkaKerta", 0);
            Enter("TutorialScreen2");
            var page = CameraPage();
            var sounds = Sounds("PageSound");
            Make<TutorialShow>("Tutorial", t => t.pageSounds = sounds);
            Host.Frame();
            Host.Press(KeyCode.Space);
            // The key adds a page sound to the one played when the screen opened, giving two plays
            // over the set.
            Assert.Equal(2, Plays(sounds));
            Assert.Contains("PageChange", page.triggers);
            // 0.56 seconds is just past the page-turn delay that M5 brackets between 0.5 and 0.56.
            Host.Seconds(0.56f);
            Assert.Equal(next, Active);
            Assert.Equal(1, PlayerPrefs.GetInt("EkaKerta"));
        }
    }

    [Fact]
    public void M5_MainMenu_StartSelectsRestoresMusicAndUnlocksAchievements()
    {
        // A saved progress of 33; with it, the menu unlocks exactly the two achievements listed
        // below.
        PlayerPrefs.SetInt("levelselect", 33);
        var menu = MainMenu();
        Host.Frame();
        // The first frame selects the button tagged Buttoni and hides the cursor.
        Assert.Same(GameObject.FindGameObjectWithTag("Buttoni"), EventSystem.current.currentSelectedGameObject);
        Assert.False(Cursor.visible);
        var music = GameObject.Find("MenuMusic/Musa");
        Assert.NotNull(music);
        Assert.Equal(0.2f, music.GetComponent<AudioSource>().volume, 4);
        Assert.Equal(new[] { "Fasterthanwind", "Crocodilerock" }, SteamManager.achievements);
        Assert.Equal(1, PlayerPrefs.GetInt("startanimation"));
        Assert.Equal(1, Plays(menu.pageSounds));
    }

    [Fact]
    public void M5_MainMenu_PageButtonsTurnThePageThenLoad_FirstPlayTutorial_BackToMenu()
    {
        // Every scene load, including each level scene, rebuilds the menu, so the button loop
        // below always finds a MenuManager to click.
        Host.SceneBuilder = scene => MainMenu();
        // Clicked before the menu's first frame and with no EkaKerta saved, the first level button
        // sends a new player to TutorialScreen2 within one frame. It also saves EkaKerta as 0.
        MainMenu().OpenLevelSelectOneTo();
        Host.Frame();
        Assert.Equal("TutorialScreen2", Active);
        Assert.True(PlayerPrefs.HasKey("EkaKerta") && PlayerPrefs.GetInt("EkaKerta") == 0);

        // With the tutorial now marked as seen, each button loads its own scene.
        PlayerPrefs.SetInt("EkaKerta", 1);
        var buttons = new (Action<MenuManager> click, string scene)[]
        {
            (m => m.OpenLevelSelectOneTo(), "Levels1-6"), (m => m.OpenLevelSelectSevenTo(), "Levels7-12"),
            (m => m.OpenLevelSelectThirteenTo(), "Levels13-18"), (m => m.OpenLevelSelectTwentyTo(), "Levels20-25"),
            (m => m.OpenLevelSelectTwentySixTo(), "Levels26-31"), (m => m.OpenLevelSelectThirtyTo(), "Levels30-35"),
            (m => m.OpenLevelSelectThirtySevenTo(), "Levels37-42"), (m => m.OpenLevelSelectFortyThreeTo(), "Levels43-45"),
            (m => m.OpenLevelSelectEAEndScreen(), "LevelsEAEnd"), (m => m.OpenOptions(), "Options"),
            (m => m.OpenCreditsHere(), "CREDITMENUSTA"), (m => m.OpenEnd(), "EndScreen"),
            (m => m.LoadLevelOne(), "Baby1"), (m => m.LoadLevelTwentyEight(), "Sewer1"), (m => m.LoadLevelFortyFive(), "OldBoss"),
        };
        foreach (var (click, scene) in buttons)
        {
            // One frame runs the rebuilt menu's Start, which plays the first page sound.
            Host.Frame();
            var menu = UnityEngine.Object.FindObjectOfType<MenuManager>();
            click(menu);
            // Start played one sound and the click played another. The load then waits between 0.5
            // and 0.56 seconds for the page-turn animation.
            Assert.Equal(2, Plays(menu.pageSounds));
            Assert.Contains("PageChange", Camera.main.GetComponentInChildren<Animator>().triggers);
            Host.Seconds(0.5f);
            Assert.NotEqual(scene, Active);
            Host.Seconds(0.06f);
            Assert.Equal(scene, Active);
        }

        // In the last scene loaded, OldBoss, Start on a controller turns back to MainMenu after
        // the same delay.
        Host.Press(InputControlType.Start);
        Host.Seconds(0.56f);
        Assert.Equal("MainMenu", Active);
        // Escape on the main menu itself loads nothing, so the count of loads stays the same.
        int loads = Host.LoadedScenes.Count;
        Host.Press(KeyCode.Escape);
        Host.Seconds(0.6f);
        Assert.Equal(loads, Host.LoadedScenes.Count);
    }

    [Fact]
    public void M6_LevelLock_ButtonNOpensWhenLevelselectReachesNMinus1()
    {
        // For every level button from 2 to 45, the lock stays shut at levelselect n-2 and opens at
        // n-1. Each pass adds a new button named after its level.
        for (int n = 2; n <= 45; n++)
            foreach (int cleared in new[] { n - 2, n - 1 })
            {
                PlayerPrefs.SetInt("levelselect", cleared);
                // Each button starts non-interactable, so a true result can only come from
                // LevelLock.
                var button = Make("Kenttanappi" + n, "Untagged", null, g => g.GetComponent<Button>().interactable = false,
                    typeof(Button), typeof(LevelLock)).GetComponent<Button>();
                Host.Frame();
                Assert.True(button.interactable == (cleared == n - 1), button.name + " at levelselect " + cleared);
            }
    }

    [Fact]
    public void M7_LevelSelectRecords_ShowClearedLevelsAndUntouchableWithoutDeaths()
    {
        // A Steam manager is present while the score texts run; any achievements they unlock are
        // read back from SteamManager.achievements.
        Make<SteamManager>("SteamManager");
        PlayerPrefs.SetFloat("Baby1stretch", 7.25f);
        PlayerPrefs.SetInt("Baby1deaths", 1);
        PlayerPrefs.SetFloat("Baby2stretch", 999f); // started, not cleared
        PlayerPrefs.SetInt("Baby2deaths", 999);
        PlayerPrefs.SetFloat("OldBossstretch", 3.5f);
        PlayerPrefs.SetInt("OldBossdeaths", 0);
        // The number in each label name selects the level: 1 reads Baby1, 2 reads Baby2 and 45
        // reads OldBoss.
        var labels = new[] { "Pituus1", "Kuolemat1", "Pituus2", "Kuolemat2", "Pituus45", "Kuolemat45" }
            .Select(n => Make(n, "Untagged", null, null, typeof(Text), typeof(ButtonScoreTexts)).GetComponent<Text>()).ToArray();
        Host.Frame();
        // Length prints with two decimals and " m", so 3.5 gives "3.50 m". Baby2's 999 values
        // leave both of its labels empty, while zero deaths still prints "0".
        Assert.Equal(new[] { "7.25 m", "1", "", "", "3.50 m", "0" }, labels.Select(l => l.text));
        // Not every level has zero deaths, so Untouchable stays locked.
        Assert.Empty(SteamManager.achievements);

        PlayerPrefs.DeleteAll(); // a fresh save: no level cleared yet
        Make("Pituus3", "Untagged", null, null, typeof(Text), typeof(ButtonScoreTexts));
        Host.Frame();
        Assert.Empty(SteamManager.achievements);

        // Stores zero deaths for every scene from Baby1 to the end of scenes.txt; names listed
        // before Baby1 are skipped.
        foreach (var level in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "scenes.txt")).SkipWhile(s => s != "Baby1"))
            PlayerPrefs.SetInt(level + "deaths", 0);
        Make("Pituus4", "Untagged", null, null, typeof(Text), typeof(ButtonScoreTexts));
        Host.Frame();
        // Only now, with every level at zero deaths, does a score text unlock Untouchable.
        Assert.Equal(new[] { "Untouchable" }, SteamManager.achievements);
    }

    [Fact]
    public void M8_Options_ResolutionsGrabToggleHelpImageNavigationAndBack()
    {
        var mixer = new AudioMixer();
        // A saved mixer level of -12, which the options screen should copy onto its music slider.
        mixer.SetFloat("musicVol", -12f);
        OptionsManager options = null;
        // Runs on every load, so Options, and later KeybindingsScene and MainMenu, all get these
        // objects; options always points at the newest OptionsManager.
        Host.SceneBuilder = scene =>
        {
            var levels = Make<SetAudioLevels>("UIUI", l => l.mainMixer = mixer);
            var slider = Make<Slider>("MusicSlider", s => { s.minValue = -80f; s.maxValue = 0f; });
            var help = Make("Ohjekuva");
            help.SetActive(false);
            var grabImage = Make<Image>("Kekkuulio");
            CameraPage();
            var sounds = Sounds("PageSound");
            options = Make<OptionsManager>("OptionsManager", o =>
            {
                o.UIUI = levels.gameObject; o.slide = slider; o.ohjekuva = help; o.kekkuulio = grabImage; o.pageSounds = sounds;
            });
        };
        Enter("Options");
        // On opening, the slider follows the mixer, GrabToggle defaults to 0 with its image shown,
        // and one page sound plays.
        Assert.Equal(-12f, options.slide.value);
        Assert.Equal(0, PlayerPrefs.GetInt("GrabToggle"));
        Assert.True(options.kekkuulio.gameObject.activeSelf);
        Assert.Equal(1, Plays(options.pageSounds));

        // Two rounds check that each button still applies after the other one has, not only on the
        // first switch.
        for (int i = 0; i < 2; i++)
        {
            options.SetFullscreen();
            Assert.Equal((1920, 1080, true, "full"), (Screen.width, Screen.height, Screen.fullScreen, PlayerPrefs.GetString("resolution")));
            options.Set600();
            // The 600 button sets 852 by 480 windowed and saves "480".
            Assert.Equal((852, 480, false, "480"), (Screen.width, Screen.height, Screen.fullScreen, PlayerPrefs.GetString("resolution")));
        }

        // GrabToggleMode flips the stored value between 0 and 1, and hides the image while it is
        // 1.
        options.GrabToggleMode();
        Assert.Equal((1, false), (PlayerPrefs.GetInt("GrabToggle"), options.kekkuulio.gameObject.activeSelf));
        options.GrabToggleMode();
        Assert.Equal((0, true), (PlayerPrefs.GetInt("GrabToggle"), options.kekkuulio.gameObject.activeSelf));

        options.Ohjeetkuva();
        Assert.True(options.ohjekuva.activeSelf);
        // Space pressed right after opening leaves the help image up; after a second, Space closes
        // it.
        Host.Press(KeyCode.Space);
        Assert.True(options.ohjekuva.activeSelf);
        Host.Seconds(1f);
        Host.Press(KeyCode.Space);
        Assert.False(options.ohjekuva.activeSelf);

        // Keybindings opens after the page-turn delay, and Escape there returns to MainMenu after
        // the same delay.
        options.GoToKeybindings();
        Host.Seconds(0.56f);
        Assert.Equal("KeybindingsScene", Active);
        Host.Frame();
        Host.Press(KeyCode.Escape);
        Host.Seconds(0.56f);
        Assert.Equal("MainMenu", Active);
    }

    [Fact]
    public void M9_ResolutionDropdown_OpensEasesAndTogglesItsButtons()
    {
        // The container starts inactive and the five resolution buttons start non-interactable,
        // which is the closed state.
        var container = (RectTransform)new GameObject("Container", typeof(RectTransform)).transform;
        container.gameObject.SetActive(false);
        var buttons = Enumerable.Range(0, 5).Select(i => Make<Button>("Resolution" + i, b => b.interactable = false)).ToArray();
        var dropdown = Make<Dropdown>("Dropdown", d =>
        {
            d.container = container; d.FullScreenButton = buttons[0]; d.FullHDButton = buttons[1];
            d.AlmostFullHDButton = buttons[2]; d.LowQualButton = buttons[3]; d.LowestQualButton = buttons[4];
        });
        Host.Frame();
        // After the first frame, the closed dropdown has a scale of 0.
        Assert.Equal(0f, container.localScale.x);

        dropdown.OpenDropdown();
        Assert.True(container.gameObject.activeSelf && buttons.All(b => b.interactable));
        Host.Frame();
        // The scale eases toward 1: part of the way after one frame, and at 1 within ten more.
        Assert.InRange(container.localScale.x, 0.5f, 0.99f);
        Host.Frame(10);
        Assert.Equal(1f, container.localScale.x, 3);

        // A second OpenDropdown closes the list, turns the buttons off and eases the scale back to
        // 0.
        dropdown.OpenDropdown();
        Host.Frame();
        Assert.True(buttons.All(b => !b.interactable));
        Host.Frame(10);
        Assert.Equal(0f, container.localScale.x, 3);
    }

    [Fact]
    public void M10_AudioLevels_SlidersSetTheMixerAndKeepTheirValuesAcrossScreens()
    {
        var mixer = new AudioMixer();
        Slider music = null, sfx = null;
        Host.SceneBuilder = scene =>
        {
            // Only Options gets sliders, so in MainMenu the saved prefs are what carry the values.
            if (scene != "Options") return;
            var levels = Make<SetAudioLevels>("UIUI", l => l.mainMixer = mixer);
            // Each slider spans -80 to 0 and passes every new value to the given SetAudioLevels
            // method.
            Slider Bar(string name, Action<float> set) => Make<Slider>(name, s => { s.minValue = -80f; s.maxValue = 0f; s.onValueChanged.AddListener(set); });
            music = Bar("MusicSlider", levels.SetMusicLevel);
            sfx = Bar("SFXSlider", levels.SetSfxLevel);
            Make<MusicVolumeSliderSave>("MusicSave", m => m.MusicSlider = music);
            Make<SFXVolumeSliderSave>("SFXSave", m => m.SFXSlider = sfx);
        };
        Enter("Options");
        // Setting value fires onValueChanged, which writes musicVol and sfxVol on the mixer.
        music.value = -20f;
        sfx.value = -5f;
        Assert.True(mixer.GetFloat("musicVol", out float m) && m == -20f);
        Assert.True(mixer.GetFloat("sfxVol", out float s) && s == -5f);

        Enter("MainMenu");
        // Leaving Options has stored both values in PlayerPrefs.
        Assert.Equal((-20f, -5f), (PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SFXVolume")));
        // The mixer is reset to 0 so the next check shows the value coming back from PlayerPrefs
        // through the slider.
        mixer.SetFloat("musicVol", 0f);
        Enter("Options");
        // Reopening Options restores both sliders from the prefs, and the slider listener puts -20
        // back on the mixer.
        Assert.Equal((-20f, -5f), (music.value, sfx.value));
        Assert.True(mixer.GetFloat("musicVol", out m) && m == -20f);
    }

    [Fact]
    public void M11_KeyBindings_ReadRebindListenerAndInputModes()
    {
        var keys = new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
        // keyType values 1 to 4 pair with the arrow keys in order. Index 2, LeftArrow, is read
        // back for keyType.left, and index 0 is the binding for keyType.up.
        var bindings = keys.Select((k, i) => Make<KeyBinding>("Key" + i, b => { b.keyName = (keyType)(i + 1); b.thisKey = k; })).ToArray();
        var events = Make("EventSystem", "Untagged", null, null, typeof(EventSystem), typeof(StandaloneInputModule));
        Make("Buttoni", "Buttoni", null, null, typeof(Button));
        var manager = Make("KeybindingManager", "Untagged", null, null, typeof(KeyBindingManager), typeof(DontDestroy)).GetComponent<KeyBindingManager>();
        var boxes = Enumerable.Range(1, 4).Select(i => Make("Box" + i)).ToArray();
        Make<Listener>("Listener", l => { l.box1 = boxes[0]; l.box2 = boxes[1]; l.box3 = boxes[2]; l.box4 = boxes[3]; });
        Assert.Equal(KeyCode.LeftArrow, KeyBindingManager.GetKeyCode(keyType.left));

        // Holding down for one frame reports it as held and pressed; releasing it reports it as
        // up.
        Host.Hold(KeyCode.DownArrow);
        Host.Frame();
        Assert.True(KeyBindingManager.GetKey(keyType.down) && KeyBindingManager.GetKeyDown(keyType.down));
        Host.Hold(KeyCode.DownArrow, false);
        Host.Frame();
        Assert.True(KeyBindingManager.GetKeyUp(keyType.down));
        // After down was used, box 2 is hidden and the other three still show.
        Assert.Equal(new[] { true, false, true, true }, boxes.Select(b => b.activeSelf));

        // ChangeKey waits for the next key press. W then becomes both the binding's key and what
        // the manager returns for up.
        bindings[0].ChangeKey();
        Host.Press(KeyCode.W);
        Assert.Equal((KeyCode.W, KeyCode.W), (bindings[0].thisKey, KeyBindingManager.GetKeyCode(keyType.up)));
        // Pressing the new up key hides box 1, just as the arrow press hid box 2.
        Host.Press(KeyCode.W);
        Assert.False(boxes[0].activeSelf);

        var module = events.GetComponent<StandaloneInputModule>();
        // MouseOn acts as a mode. Submit sets 2, hiding and locking the cursor and selecting
        // Buttoni. Action1 sets 3 and turns the input module off. Mouse movement sets 1, showing
        // the cursor, turning the module on and clearing the selection.
        Host.Press("Submit");
        Assert.Equal((2, false, CursorLockMode.Locked), (manager.MouseOn, Cursor.visible, Cursor.lockState));
        Assert.Equal("Buttoni", EventSystem.current.currentSelectedGameObject.name);
        Host.Press(InputControlType.Action1);
        Assert.Equal((3, false), (manager.MouseOn, module.enabled));
        Host.Axis("mouse x", 1f);
        Host.Frame();
        Host.Axis("mouse x", 0f);
        Assert.Equal((1, true, true), (manager.MouseOn, Cursor.visible, module.enabled));
        Assert.Null(EventSystem.current.currentSelectedGameObject);

        // With a controller connected, entering a scene hides the cursor, turns the module off and
        // selects Buttoni.
        Host.Joysticks = new[] { "Pad" };
        Host.SceneBuilder = scene =>
        {
            Make("EventSystem", "Untagged", null, null, typeof(EventSystem), typeof(StandaloneInputModule));
            Make("Buttoni", "Buttoni", null, null, typeof(Button));
        };
        Enter("Options");
        module = EventSystem.current.GetComponent<StandaloneInputModule>();
        Assert.Equal((false, false), (Cursor.visible, module.enabled));
        Assert.Same(GameObject.FindGameObjectWithTag("Buttoni"), EventSystem.current.currentSelectedGameObject);
        Host.Joysticks = new string[0];
        // Once the pad is gone, MagicalHack turns the module back on.
        manager.MagicalHack();
        Assert.True(module.enabled);
    }

    [Fact]
    public void M12_PersistentObjects_SurviveLoadsAndSetTheCursorByMouseOn()
    {
        // MouseOn 2, set at creation, hides the cursor, and switching it to 1 shows the cursor;
        // both are checked as later objects are made.
        var manager = Make<KeyBindingManager>("KeybindingManager", k => k.MouseOn = 2);
        var music = Make("MenuMusic", "Untagged", null, null, typeof(DontDestroy));
        Assert.False(Cursor.visible);
        var child = Make("Musa", "Untagged", music.transform);
        manager.MouseOn = 1;
        var steam = Make("SteamManager", "Untagged", null, null, typeof(DontDestroy));
        Assert.True(Cursor.visible);
        var plain = Make("SceneObject");
        Enter("Options");
        // Objects with DontDestroy, and the children under them, survive the load; a plain object
        // is destroyed.
        Assert.True(music && child && steam);
        Assert.True(plain == null);
    }

    [Fact]
    public void M13_Letterboxing_KeepsSixteenByNineOnNarrowerScreens()
    {
        var cam = Make("Main Camera", "MainCamera", null, null, typeof(Camera), typeof(Letterboxing)).GetComponent<Camera>();
        Screen.SetResolution(1280, 1024, false);
        Host.Frame();
        // On a 1280 by 1024 screen, the aspect of 1.25 against 16/9 ≈ 1.778 gives full width at
        // height ≈ 0.703, centred at y ≈ 0.148.
        float height = (1280f / 1024f) / (16f / 9f);
        Assert.Equal((0f, (1 - height) / 2, 1f, height), (cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height));
        // At 1920 by 1080, exactly 16:9, the full rect comes back.
        Screen.SetResolution(1920, 1080, false);
        Host.Frame();
        Assert.Equal((0f, 0f, 1f, 1f), (cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height));
    }

    [Fact]
    public void M14_EndingSlideshow_FadesThePicturesThenEndScreen_LastPhotoAfterAllLevels()
    {
        Enter("Loppukuvat");
        // Six sprites; the last is the one given as whitespace.
        var pictures = Enumerable.Range(1, 6).Select(i => Make<SpriteRenderer>("Kuva" + i)).ToArray();
        Make<Loppukuvat>("Loppukuvat", l =>
        {
            l.one = pictures[0]; l.two = pictures[1]; l.three = pictures[2]; l.four = pictures[3]; l.five = pictures[4]; l.whitespace = pictures[5];
        });
        // After 2 seconds all six are opaque; by 7.1 seconds, whitespace has faded out and the
        // first picture has begun to fade.
        Host.Seconds(2f);
        Assert.All(pictures, p => Assert.Equal(1f, p.color.a));
        Host.Seconds(5.1f);
        Assert.True(pictures[5].color.a <= 0 && pictures[0].color.a < 1);
        // Allows up to 3000 frames for the slideshow to reach EndScreen.
        for (int i = 0; i < 3000 && Active != "EndScreen"; i++) Host.Frame();
        Assert.Equal("EndScreen", Active);
        // At the end, the first four pictures have faded, the fifth stays fully opaque and
        // whitespace is back at about half.
        Assert.All(pictures.Take(4), p => Assert.True(p.color.a <= 0));
        Assert.Equal(1f, pictures[4].color.a);
        Assert.InRange(pictures[5].color.a, 0.5f, 0.51f);

        // Each photo starts transparent; ViimenenFoto shows it at levelselect 45 and leaves it
        // hidden at 44.
        GameObject Photo() => Make("Foto", "Untagged", null, g => g.GetComponent<Image>().color = new Color(1, 1, 1, 0), typeof(Image), typeof(ViimenenFoto));
        PlayerPrefs.SetInt("levelselect", 44);
        var hidden = Photo();
        Host.Frame();
        PlayerPrefs.SetInt("levelselect", 45);
        var shown = Photo();
        Host.Frame();
        Assert.Equal((0f, 1f), (hidden.GetComponent<Image>().color.a, shown.GetComponent<Image>().color.a));
    }

    /// <summary>A level's objects that the comic page reads: camera and page, music, HUD, the arm, the comic.</summary>
    static SarjakuvaScripti ComicLevel()
    {
        // This camera also carries OutlineEffect, and its page animator is the one
        // RollBackPositions gets as pagepage.
        var page = CameraPage(typeof(OutlineEffect));
        GameObject[] start = Sounds("PageStart"), end = Sounds("PageEnd");
        Make("GameMusic", "Untagged", null, g =>
        {
            var music = g.GetComponent<SoundScript>();
            music.gamemusic = g.GetComponent<AudioSource>();
            music.gamemusic.clip = new AudioClip { length = 100f };
            music.startsounds = start;
            music.endsounds = end;
        }, typeof(AudioSource), typeof(SoundScript)).GetComponent<SoundScript>().MusicOn();
        var indicator = Make<Image>("CollectibleIndicator");
        Make<PointsScript>("Scripts", p => { p.enabled = false; p.collectibleindicator = indicator; });
        var trails = new[] { Make<TrailRendererWith2DCollider>("Trail"), Make<TrailRendererWith2DCollider>("Shadow") };
        Make<RollBackPositions>("Player", r => { r.enabled = false; r.pagepage = page.gameObject; r.trailrender = trails[0]; r.shadowRender = trails[1]; }, "Player");
        Make("KeybindingManager", "Untagged", null, null, typeof(KeyBindingManager), typeof(DontDestroy));
        // Clear is an object the end credits are expected to destroy.
        Make("Clear");
        GameObject text = Make("Teksti"), text2 = Make("Teksti2"), comic2 = Make("Sarjis2");
        // The second comic and text start hidden; the end credits show them.
        text2.SetActive(false);
        comic2.SetActive(false);
        return Make("Sarjis", "Untagged", null, g =>
        {
            var s = g.GetComponent<SarjakuvaScripti>();
            // The comic sprite starts disabled, and Show enables it.
            s.sarjis = g.GetComponent<SpriteRenderer>(); s.sarjis.enabled = false; s.teksti = text; s.tektsi2 = text2; s.sarjis2 = comic2;
        }, typeof(SpriteRenderer), typeof(AudioSource), typeof(SarjakuvaScripti)).GetComponent<SarjakuvaScripti>();
    }

    [Fact]
    public void M15_EndCreditsGoToTutorialScreen_ComicPageKeyStartsTheIntro()
    {
        var comic = ComicLevel();
        var page = Camera.main.GetComponentInChildren<Animator>();
        var music = SoundScript.instance;
        var player = GameObject.FindGameObjectWithTag("Player");
        comic.showENDCREDITS();
        // The credits stop the music at once.
        Assert.False(music.gamemusic.isPlaying);
        Host.Seconds(1.5f);
        // By 1.5 seconds, the second comic and text are showing, Clear is gone, the page has
        // started and one start sound has played.
        Assert.True(comic.sarjis2.activeSelf && comic.tektsi2.activeSelf && GameObject.Find("Clear") == null);
        Assert.Contains("PageStart", page.triggers);
        Assert.Equal(1, Plays(music.startsounds));
        Host.Seconds(1f);
        // A key pressed one second later plays an end sound and turns the page; 0.85 seconds after
        // that, TutorialScreen loads.
        Host.Press(KeyCode.Space);
        Assert.Equal(1, Plays(music.endsounds));
        Assert.Contains("PageEnd", page.triggers);
        Host.Seconds(0.85f);
        Assert.Equal("TutorialScreen", Active);
        // The player, the music and the key-binding manager are all gone after the move.
        Assert.True(player == null && music == null && GameObject.Find("KeybindingManager") == null);

        comic = ComicLevel();
        page = Camera.main.GetComponentInChildren<Animator>();
        // Show displays the comic and its text at once, and within five frames the comic counts as
        // showing.
        comic.Show();
        Assert.True(comic.sarjis.enabled && comic.teksti.activeSelf);
        Host.Frame(5);
        Assert.True(comic.showing);
        // The key marks the comic as seen, saves startanimation as 1, plays an end sound, turns
        // the page and hides the collectible indicator.
        Host.Press(KeyCode.Space);
        Assert.True(comic.seenalready);
        Assert.Equal(1, PlayerPrefs.GetInt("startanimation"));
        Assert.Equal(1, Plays(SoundScript.instance.endsounds));
        Assert.Contains("PageEnd", page.triggers);
        Assert.False(PointsScript.instance.collectibleindicator.gameObject.activeSelf);
        Host.Seconds(0.85f);
        Assert.False(comic.showing || comic.sarjis.enabled || comic.teksti.activeSelf);
        Assert.True(page.GetBool("Collectibles")); // the level intro has started
    }

    [Fact]
    public void M16_MusicKeptAcrossScenesAndSwitchedOnANewClip_ArmSounds()
    {
        AudioClip first = new AudioClip { length = 100f }, second = new AudioClip { length = 100f };
        // Builds a GameMusic object with the given clip; SoundScript.instance is read back after
        // each load.
        void Music(AudioClip clip) => Make("GameMusic", "Untagged", null, g =>
        {
            g.GetComponent<AudioSource>().clip = clip;
            g.GetComponent<SoundScript>().gamemusic = g.GetComponent<AudioSource>();
        }, typeof(AudioSource), typeof(SoundScript));
        GameObject ambient = null;
        // Olohuone1 gets no music object. Baby3 gets the second clip and an object tagged Ambient.
        // Every other scene gets the first clip.
        Host.SceneBuilder = scene =>
        {
            if (scene == "Olohuone1") return;
            if (scene == "Baby3") ambient = Make("Ambient", "Ambient", null, null, typeof(AudioSource));
            Music(scene == "Baby3" ? second : first);
        };
        Enter("Baby1");
        var kept = SoundScript.instance;
        // MusicFade is called after MusicOn; by the next level, the volume is back at 1.
        kept.MusicOn();
        kept.MusicFade();
        Enter("Baby2");
        // With the same clip in Baby2, the first SoundScript is kept, leaving only one.
        Assert.Same(kept, SoundScript.instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundScript>());
        Assert.True(kept.gamemusic.isPlaying);
        Assert.Equal(1f, kept.gamemusic.volume);
        // MusicOff followed by a reload still leaves the kept music playing.
        kept.MusicOff();
        Enter("Baby2");
        Assert.True(kept.gamemusic.isPlaying);

        // A different clip in Baby3 replaces the kept music with the new one.
        Enter("Baby3");
        var next = SoundScript.instance;
        Assert.True(kept == null && !kept.gamemusic.isPlaying);
        Assert.True(next.gamemusic.isPlaying && next.gamemusic.clip == second);
        // A scene with no music object keeps Baby3's music playing, and the Ambient object is
        // still there.
        Enter("Olohuone1");
        Assert.True(next && next.gamemusic.isPlaying);
        Assert.True(ambient, "the new music keeps its scene's ambient sound");

        var points = Make<PointsScript>("Scripts", p => p.enabled = false);
        GameObject[] crash = Sounds("Crash"), pain = Sounds("Pain"), open = Sounds("Open"), drink = Sounds("Drink"), enjoy = Sounds("Enjoy");
        var arm = Make<HandSounds>("Arm", h => { h.crash = crash; h.pain = pain; h.sodaopen = open; h.sodadrink = drink; h.sodaenjoy = enjoy; });
        // Before hitpoints is set to 0, the pain sound is pain[0]; at 0, it is one of pain[1] and
        // pain[2].
        arm.PlayCrashSound();
        arm.PlayPainSound();
        Assert.Equal((1, 1), (Plays(crash), Plays(pain[0])));
        points.hitpoints = 0;
        arm.PlayPainSound();
        Assert.Equal((1, 1), (Plays(pain[0]), Plays(pain[1], pain[2])));
        // Opening a bottle plays the open sound at once, the drink sound within 0.3 seconds and
        // the enjoy sound within 1.3 seconds.
        arm.PlayBottleOpenSound();
        Assert.Equal((1, 0), (Plays(open), Plays(drink)));
        Host.Seconds(0.3f);
        Assert.Equal((1, 0), (Plays(drink), Plays(enjoy)));
        Host.Seconds(1f);
        Assert.Equal(1, Plays(enjoy));
    }
}
