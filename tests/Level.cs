// What a level scene and the arm prefab hold, built in code for the level and prop tests: the HUD
// and scripts object, the camera, the sound script, the key bindings carried over from the menu,
// the spawn point with the arm prefab (registered as a prefab, so Start instantiates it).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class LevelTest : EngineTest
{
    /// <summary>
    /// Backward is Escape, so Host.Press(Backward) in the tests is the pause key; Level binds these
    /// six keys in this order to KeyBinding objects.
    /// </summary>
    protected const KeyCode Up = KeyCode.UpArrow, Down = KeyCode.DownArrow, Left = KeyCode.LeftArrow, Right = KeyCode.RightArrow, Forward = KeyCode.F, Backward = KeyCode.Escape;

    /// <summary>
    /// Player is looked up by tag on every use, so after a restart or a new level it is the newly
    /// spawned arm; Arm and Hand are scripts on that arm.
    /// </summary>
    protected PointsScript Points => PointsScript.instance;
    protected GameObject Player => GameObject.FindGameObjectWithTag("Player");
    protected RollBackPositions Arm => Player.GetComponent<RollBackPositions>();
    protected HandCollide Hand => Player.GetComponent<HandCollide>();

    /// <summary>
    /// Obj is Make with no setup callback.
    /// </summary>
    protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, params Type[] types) => Make(name, tag, parent, null, types);
    /// <summary>
    /// Fired and Plays read the records the stub Animator and AudioSource keep: the set of trigger
    /// names and the count of started sounds.
    /// </summary>
    protected static bool Fired(GameObject go, string trigger) => go.GetComponent<Animator>().triggers.Contains(trigger);
    protected static int Plays(GameObject go) => go.GetComponent<AudioSource>().plays;

    /// <summary>
    /// Names run from name0 upward, e.g. Sounds("start", 3) gives start0, start1 and start2, each
    /// with one AudioSource.
    /// </summary>
    protected static GameObject[] Sounds(string name, int count, Transform parent = null) =>
        Enumerable.Range(0, count).Select(i => Make(name + i, "Untagged", parent, null, typeof(AudioSource))).ToArray();

    /// <summary>The arm prefab: the hand with its scripts, sprites, animator, grabber, two trails and sounds.</summary>
    protected static GameObject ArmPrefab(string name = "PivotChild")
    {
        // Registered under Prefabs/ plus the name, so PalmOnArm can load this same object and add
        // to it before SpawnPlayer instantiates it; the spawned arm then has the name with
        // (Clone), as L1 checks.
        var arm = Host.Asset("Prefabs/" + name, new GameObject(name) { tag = "Player" });
        arm.AddComponent<SpriteRenderer>();
        arm.AddComponent<Animator>();
        // The hand's collider is a trigger; L8 checks that a hit turns it off and that recovery
        // turns it back on.
        arm.AddComponent<PolygonCollider2D>().isTrigger = true;
        var movement = arm.AddComponent<MovementScript>();
        movement.speed = 0.1f;
        movement.turnspeed = 3.5f;
        var rollback = arm.AddComponent<RollBackPositions>();
        var hand = arm.AddComponent<HandCollide>();
        var sounds = arm.AddComponent<HandSounds>();
        // Children keep their default local values because worldPositionStays is false, and each
        // sits under the arm.
        GameObject Child(string childName, params Type[] types)
        {
            var child = new GameObject(childName, types);
            child.transform.SetParent(arm.transform, false);
            return child;
        }
        AudioSource Sound(string soundName) => Child(soundName, typeof(AudioSource)).GetComponent<AudioSource>();
        GameObject[] SoundSet(string soundName, int count) => Enumerable.Range(0, count).Select(i => Sound(soundName + i).gameObject).ToArray();

        rollback.movement = movement;
        rollback.handcollide = hand;
        rollback.sounds = sounds;
        rollback.hand = arm.transform;
        rollback.rendererpoint = Child("rendererpoint", typeof(SpriteRenderer));
        rollback.rendererpointGrab = Child("rendererpointGrab", typeof(SpriteRenderer));
        // The grab pointer starts hidden; L6 expects it shown while an object is being pulled.
        rollback.rendererpointGrab.GetComponent<SpriteRenderer>().enabled = false;
        rollback.wristbandonthishand = Child("wristband", typeof(SpriteRenderer));
        rollback.grabber = Child("grabber", typeof(GrabAndPull)).GetComponent<GrabAndPull>();
        rollback.trailrender = Child("trail", typeof(TrailRendererWith2DCollider)).GetComponent<TrailRendererWith2DCollider>();
        rollback.shadowRender = Child("shadow", typeof(TrailRendererWith2DCollider)).GetComponent<TrailRendererWith2DCollider>();
        hand.rollbackpositions = rollback;
        hand.handi = arm;
        hand.thumb = Child("thumb", typeof(SpriteRenderer), typeof(Animator));
        hand.bruise = Child("bruise", typeof(SpriteRenderer));
        // Each sound set is a row of children named with an index (crash0, crash1 and so on); L8
        // sums plays over crash and reads pain[0].
        sounds.crash = SoundSet("crash", 2);
        sounds.pain = SoundSet("pain", 3);
        sounds.sodaopen = SoundSet("sodaopen", 2);
        sounds.sodadrink = SoundSet("sodadrink", 2);
        sounds.sodaenjoy = SoundSet("sodaenjoy", 2);
        sounds.skid = Sound("skid");
        sounds.stretchtheme = Sound("stretch");
        sounds.stretchbacktheme = Sound("stretchback");
        sounds.fanfare = Sound("fanfare");
        sounds.success = Sound("success");
        return arm;
    }

    /// <summary>Loads the level scene: its standing objects, then what the test adds (build), as the scene file would hold them.</summary>
    protected void Level(string scene, int neededPoints = 0, Action build = null, string arm = "PivotChild")
    {
        // The builder ignores the scene name it is given, so every load while it stays set, such
        // as a restart or the next level, gets these same objects and a newly registered arm
        // prefab.
        Host.SceneBuilder = name =>
        {
            var prefab = ArmPrefab(arm);
            var keys = new[] { Up, Down, Left, Right, Forward, Backward };
            // keyType values follow the array, so Up is bound as 1 and Backward as 6; key is
            // copied on each pass so every callback keeps its own key.
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                Make("Key" + i, "Untagged", null, g => { g.GetComponent<KeyBinding>().keyName = (keyType)(i + 1); g.GetComponent<KeyBinding>().thisKey = key; }, typeof(KeyBinding));
            }
            Make("KeybindingManager", "Untagged", null, null, typeof(KeyBindingManager));
            Make("SteamManager", "Untagged", null, null, typeof(SteamManager));
            // Tagged MainCamera so Camera.main, a tag lookup in the stub, finds it.
            var cam = Make("Main Camera", "MainCamera", null, null, typeof(Camera), typeof(CameraScript), typeof(OutlineEffect));
            Make("Page", "Untagged", cam.transform, null, typeof(SpriteRenderer), typeof(Animator));
            var canvas = Make("Canvas", "Untagged", null, null, typeof(Canvas));
            // gamemusic is the manager's own AudioSource and the start and end sounds are child
            // objects, so L2 can skip the first AudioSource that GetComponentsInChildren returns
            // and count only start and end sounds.
            Make("SoundManager", "Untagged", null, g =>
            {
                var s = g.GetComponent<SoundScript>();
                s.gamemusic = g.GetComponent<AudioSource>();
                s.startsounds = Sounds("start", 3, g.transform);
                s.endsounds = Sounds("end", 3, g.transform);
            }, typeof(AudioSource), typeof(SoundScript));
            Make("Scripts", "ScriptsObject", null, g =>
            {
                // neededPoints is the total shown after the slash in the amount text, e.g. 2 gives
                // 0/2, then 1/2 and 2/2 in L4.
                var p = g.GetComponent<PointsScript>();
                p.neededPoints = neededPoints;
                p.collectibleindicator = Make("Indicator", "Untagged", canvas.transform, null, typeof(Image)).GetComponent<Image>();
                p.collectibleamount = Make("Amount", "Untagged", canvas.transform, null, typeof(Text)).GetComponent<Text>();
                p.PauseImage = Make("PauseImage", "Untagged", canvas.transform, x => x.SetActive(false), typeof(Animator));
                p.eventsystemi = Make("EventSystem", "Untagged", null, x => x.SetActive(false), typeof(EventSystem), typeof(StandaloneInputModule));
                p.ready = Make("Ready", "Untagged", canvas.transform, null, typeof(Animator), typeof(SpriteRenderer));
                p.grabit = Make("Grabit", "Untagged", canvas.transform, x => x.SetActive(false), typeof(Animator), typeof(SpriteRenderer));
                // N1 and N2 each get one child named Check, which L12 reads as GetChild(0) to see
                // whether a help is switched on.
                p.N1 = Make("N1", "Untagged", canvas.transform);
                p.N2 = Make("N2", "Untagged", canvas.transform);
                Make("Check", "Untagged", p.N1.transform);
                Make("Check", "Untagged", p.N2.transform);
                // Make ends with every object active; these start hidden in the scene.
                foreach (var hidden in new[] { p.PauseImage, p.eventsystemi, p.grabit }) hidden.SetActive(false);
            }, typeof(LocalMulti), typeof(PointsScript));
            // apparels and materials hold one entry each here, so a test that raises apparelNumber
            // must lengthen them too, as L1 does; L1 also expects age1babyJNE to show up on the
            // spawned arm's HandSounds.
            Make("Spawn", "Spawn", null, g =>
            {
                var s = g.GetComponent<SpawnPlayer>();
                s.spawnedPlayer = prefab;
                s.apparels = new[] { new Sprite() };
                s.materials = new[] { new Material() };
                s.age1babyJNE = 2;
            }, typeof(SpriteRenderer), typeof(SpawnPlayer));
            // Runs after the standing objects exist, so build can find and change them, e.g. L1
            // moves Spawn and L12 fills Points.numeroitavat.
            build?.Invoke();
        };
        // LoadScene only records the scene name; the frame after it lets Host load the scene and
        // run the builder above.
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>The hand takes the handle and pulls it into the arm for a few frames.</summary>
    protected void Pull(GameObject handle)
    {
        // An enter trigger between handle and arm, then Up held for exactly three frames and
        // released.
        Host.Trigger(handle, Player);
        Host.Hold(Up);
        Host.Frame(3);
        Host.Hold(Up, false);
    }

    /// <summary>Through the intro: waits for the ready prompt, presses up and waits until the arm moves.</summary>
    protected void Go()
    {
        // Two seconds cover the intro up to the ready prompt; the loop then waits at most 300
        // frames and does not fail if the arm never starts.
        Host.Seconds(2f);
        Host.Press(Up);
        for (int i = 0; i < 300 && !Arm.movement.movementon; i++) Host.Frame();
    }
}
