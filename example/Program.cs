// The start: plays the engine's part for the first screens. Each scene, as it loads, gets the
// objects its scene file would hold; the player presses a key and the menu's level-select button.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Make adds the components and runs setup while the object is inactive, so their Awake and
/// OnEnable wait for the final SetActive(true) and already see the fields that setup filled in.
/// </summary>
static class Program
{
    static GameObject Make(string name, Action<GameObject> setup = null, string tag = "Untagged", params Type[] components)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        foreach (var t in components) go.AddComponent(t);
        setup?.Invoke(go);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Builds three objects, PageSound1 to PageSound3, each with an AudioSource, and every call
    /// gives a fresh set for a pageSounds field.
    /// </summary>
    static GameObject[] PageSounds() => Enumerable.Range(1, 3).Select(i => Make("PageSound" + i, null, "Untagged", typeof(AudioSource))).ToArray();

    /// <summary>
    /// Every scene that is built gets a camera tagged MainCamera, with a Page child that holds an
    /// Animator and a SpriteRenderer.
    /// </summary>
    static void Camera()
    {
        var cam = Make("Main Camera", null, "MainCamera", typeof(Camera));
        Make("Page", g => g.transform.SetParent(cam.transform), "Untagged", typeof(Animator), typeof(SpriteRenderer));
    }

    /// <summary>
    /// Host.SceneBuilder calls this for each scene that loads, and a name that matches none of the
    /// branches gets only the camera and Page.
    /// </summary>
    static void Build(string scene)
    {
        Console.WriteLine("scene: " + scene);
        Camera();
        // The splash's movie and its audio clip are both given a length of 3 seconds before
        // ObvonoSplashPlay wakes.
        if (scene == "ObvonoSplash")
            Make("Splash", g => g.GetComponent<ObvonoSplashPlay>().movie = new MovieTexture { duration = 3f, audioClip = new AudioClip { length = 3f } },
                "Untagged", typeof(RawImage), typeof(AudioSource), typeof(ObvonoSplashPlay));
        else if (scene == "TitleScreen")
        {
            var prompt = Make("PressAnyKey");
            // The title's titteli field points at the PressAnyKey object made just above.
            Make("Title", g => g.GetComponent<FlashingTitleScreenText>().titteli = prompt, "Untagged", typeof(QuitApplication), typeof(FlashingTitleScreenText));
        }
        else if (scene == "TutorialScreen2")
        {
            var sounds = PageSounds();
            Make("Tutorial", g => g.GetComponent<TutorialShow>().pageSounds = sounds, "Untagged", typeof(TutorialShow));
        }
        else if (scene == "MainMenu")
        {
            Make("EventSystem", null, "Untagged", typeof(EventSystem), typeof(StandaloneInputModule));
            Make("Buttoni", null, "Buttoni", typeof(Button));
            var music = Make("MenuMusic", null, "Untagged", typeof(DontDestroy));
            Make("Musa", g => { g.transform.SetParent(music.transform); g.SetActive(false); }, "Untagged", typeof(AudioSource));
            // Key i gets keyType i + 1 and keys[i], so Key0 is keyType 1 with UpArrow and Key4 is
            // keyType 5 with Return.
            var keys = new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Return, KeyCode.Escape };
            for (int i = 0; i < keys.Length; i++)
            {
                // The lambda reads the loop variable i, but Make runs it at once inside this pass,
                // so it sees the current value.
                Make("Key" + i, g => { g.GetComponent<KeyBinding>().keyName = (keyType)(i + 1); g.GetComponent<KeyBinding>().thisKey = keys[i]; }, "Untagged", typeof(Button), typeof(KeyBinding));
            }
            Make("KeybindingManager", null, "Untagged", typeof(KeyBindingManager), typeof(DontDestroy));
            Make("SteamManager", null, "Untagged", typeof(SteamManager), typeof(DontDestroy));
            var sounds = PageSounds();
            Make("MenuManager", g => g.GetComponent<MenuManager>().pageSounds = sounds, "Untagged", typeof(MenuManager));
        }
        else if (scene == "Levels1-6")
            for (int i = 1; i <= 6; i++)
            {
                // Only Kenttanappi1 starts interactable, and the state printed at the end is what
                // each button holds after the scene's first frame.
                Make("Kenttanappi" + i, g => g.GetComponent<Button>().interactable = g.name == "Kenttanappi1", "Untagged", typeof(Button), typeof(LevelLock));
                // There is one Pituus and one Kuolemat label per level, and at the end only those
                // with non-empty text are printed.
                Make("Pituus" + i, null, "Untagged", typeof(Text), typeof(ButtonScoreTexts));
                Make("Kuolemat" + i, null, "Untagged", typeof(Text), typeof(ButtonScoreTexts));
            }
    }

    static void Until(string scene)
    {
        // Until runs at most 1200 frames, which is 20 seconds at 1/60 s each, and returns anyway
        // if the scene never becomes active.
        for (int i = 0; i < 1200 && SceneManager.GetActiveScene().name != scene; i++) Host.Frame();
    }

    static void Main()
    {
        // Reset clears objects, prefs and achievements, so the save below has to be written after
        // this call.
        Host.Reset();
        // SceneBuilder is set before the first LoadScene so that every scene, the splash included,
        // gets built.
        Host.SceneBuilder = Build;
        // A save from an earlier play: the tutorial seen, two levels cleared.
        PlayerPrefs.SetInt("EkaKerta", 1);
        PlayerPrefs.SetInt("levelselect", 2);
        PlayerPrefs.SetFloat("Baby1stretch", 7.25f);
        PlayerPrefs.SetInt("Baby1deaths", 1);
        PlayerPrefs.SetFloat("Baby2stretch", 12.5f);

        SceneManager.LoadScene("ObvonoSplash");
        Until("TitleScreen");
        // The title screen gets 30 frames, half a second, before the key press.
        Host.Frame(30);
        // Press holds Space for one frame and releases it on the next.
        Host.Press(KeyCode.Space);
        Until("TutorialScreen2");
        Host.Press(KeyCode.Space);
        Until("MainMenu");
        Host.Frame(10);
        // OpenLevelSelectOneTo is called directly, as the level-select button's click would call
        // it.
        UnityEngine.Object.FindObjectOfType<MenuManager>().OpenLevelSelectOneTo();
        Until("Levels1-6");
        // One more frame lets the new scene's behaviours run Start and their first Update before
        // the results are read.
        Host.Frame();

        foreach (var button in UnityEngine.Object.FindObjectsOfType<LevelLock>())
            Console.WriteLine(button.name + (button.GetComponent<Button>().interactable ? ": open" : ": locked"));
        foreach (var label in UnityEngine.Object.FindObjectsOfType<ButtonScoreTexts>().Where(l => l.GetComponent<Text>().text != ""))
            Console.WriteLine(label.name + ": " + label.GetComponent<Text>().text);
        Console.WriteLine("achievements: " + string.Join(", ", SteamManager.achievements));
        // The prefs printed are the seeded save plus whatever the scripts wrote during the run.
        foreach (var pref in PlayerPrefs.All) Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
    }
}
