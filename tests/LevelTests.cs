/*
 * Each test loads a level through LevelTest.Level with a build action that adds the objects under
 * test, starts the arm with Go, then drives the Host clock, keys, triggers and collisions and
 * asserts on scene objects, PlayerPrefs, achievements and the scene list. PlayerPrefs values are
 * set before Level so the scripts can read them when the level loads. Host.LoadedScenes counts
 * loads, so Single means the first level is still up and a count of 2 means a restart or a change
 * of scene happened. Level's builder stays set across those loads, so a restarted or next level
 * gets the same objects again; tests null it before a load that should not be built this way.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : LevelTest
{
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>The arm prefab's rigidbody and its palm: a child collider tagged ObjectHand.</summary>
    static void PalmOnArm(string arm = "PivotChild")
    {
        // Loads the arm prefab that Level's builder has just registered, so this must run inside
        // build; the rigidbody and palm go on the prefab, and the spawned arm carries them.
        var prefab = Resources.Load<GameObject>("Prefabs/" + arm);
        prefab.AddComponent<Rigidbody2D>().isKinematic = true;
        var palm = new GameObject("ObjectHand", typeof(PolygonCollider2D)) { tag = "ObjectHand" };
        palm.transform.SetParent(prefab.transform, false);
    }
    /// <summary>
    /// The palm is found by name under the spawned arm; it is the collider that the pickup and ball
    /// tests touch with Host.Trigger.
    /// </summary>
    GameObject Palm => Player.transform.Find("ObjectHand").gameObject;

    /// <summary>The level's bottle and its "Clear" end card with the texts.</summary>
    static GameObject BottleAndClear(string tag = "Pullo")
    {
        // MakeEndTexts writes into ClearText, whose text L10 checks.
        Make("Clear", "Untagged", null, g => g.GetComponent<MakeEndTexts>().teksti = Obj("ClearText", "Untagged", g.transform, typeof(Text)).GetComponent<Text>(),
            typeof(Animator), typeof(AudioSource), typeof(MakeEndTexts));
        // The tag defaults to Pullo, the goal the arm wins by touching; the boss levels pass
        // Untagged because there the magpie's bottle becomes the goal.
        return Make("Bottle", tag, null, g => g.transform.position = new Vector3(0, 8, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DraggableObjects));
    }

    /// <summary>A pickup with its glow, as the level holds it.</summary>
    static GameObject Collectible(string name, Vector3 at)
    {
        // The regrow sound is the pickup's own AudioSource, so Plays counts both the pickup sound
        // and the regrow sound: L4 sees 1 after the pickup and 2 after the rewind brings it back.
        var c = Make(name, "Collectible", null, g =>
        {
            g.transform.position = at;
            g.GetComponent<CollectScript>().regrowsound = g.GetComponent<AudioSource>();
        }, typeof(SpriteRenderer), typeof(EdgeCollider2D), typeof(AudioSource), typeof(CollectScript));
        Obj("Glow", "Untagged", c.transform, typeof(SpriteRenderer), typeof(GlowSpinner));
        return c;
    }

    /// <summary>
    /// Steps one frame at a time until done holds or the frames run out (1200 by default), then
    /// asserts, so a condition that never holds fails the test instead of looping forever.
    /// </summary>
    static void Until(Func<bool> done, int frames = 1200)
    {
        for (int i = 0; i < frames && !done(); i++) Host.Frame();
        Assert.True(done());
    }

    [Fact]
    public void L1_Spawn_ArmPrefabMadeDressedSizedAndDroppedIn()
    {
        Sprite band = new Sprite();
        Material sleeve = new Material();
        Level("Baby1", 0, () =>
        {
            var spawn = GameObject.Find("Spawn");
            spawn.transform.position = new Vector3(2, -3, 0);
            var s = spawn.GetComponent<SpawnPlayer>();
            s.apparels = new[] { new Sprite(), band };
            s.materials = new[] { new Material(), sleeve };
            s.apparelNumber = 1;
            s.sleevesize = 1.5f;
        });
        Host.Frame(3);
        Assert.Equal("PivotChild(Clone)", Player.name);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Same(band, Arm.wristbandonthishand.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(sleeve, Arm.sleeve);
        Assert.Equal(1.5f, Arm.trailrender.widthStart);
        Assert.True(Arm.trailrender.colliderEnabled);
        Assert.Equal(2, Arm.sounds.age1baby2kid3adult4oldie);
        Assert.False(GameObject.Find("Spawn").GetComponent<SpriteRenderer>().enabled);
        // Half a second after spawning, the arm stands one unit above the spawn point: spawn y -3
        // gives y -2.
        Host.Seconds(0.5f);
        Assert.Equal(new Vector3(2, -2, 0), Player.transform.position);

        Go();
        Assert.Null(GameObject.Find("Spawn"));
        Assert.True(Player.transform.position.y < -2.5f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L2_Intro_PageCardsHelpStripMapPreviewThenSpawnAndStart()
    {
        // HANSKAT 1 is read when the level loads and is reset to 0 once the intro ends, as
        // asserted below.
        PlayerPrefs.SetInt("HANSKAT", 1);
        Level("Baby1", 0, () =>
        {
            Host.Asset("Prefabs/ApuStripe", new GameObject("ApuStripe")).AddComponent<AudioSource>();
            Host.Asset("Prefabs/STAR", new GameObject("STAR")).AddComponent<SpriteRenderer>();
            // The ready prompt starts hidden so the test can see the intro show it only after the
            // card closes.
            Points.ready.SetActive(false);
            Obj("Card", "TutorialCard", null, typeof(Animator));
            // With the camera at x 4 and offsetX 6, the map preview made by holding Left ends at x
            // -6, and starting the level brings the camera back to 4.
            GameObject.Find("Main Camera").transform.position = new Vector3(4, 0, -10);
            GameObject.Find("Main Camera").GetComponent<CameraScript>().offsetX = 6;
        });
        Host.Frame(2);
        var page = GameObject.Find("Page");
        Assert.True(page.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Fired(page, "PageStart"));
        Assert.True(page.GetComponent<Animator>().GetBool("Collectibles"));
        // Skip(1) drops the manager's own source, the music, so this counts start and end sounds:
        // exactly one start sound has played.
        Assert.Equal(1, GameObject.Find("SoundManager").GetComponentsInChildren<AudioSource>().Skip(1).Sum(a => a.plays));
        Assert.False(Camera.main.GetComponent<OutlineEffect>().enabled);

        var card = GameObject.Find("Card");
        // After 2 s the tutorial card opens and the music starts; the ready prompt stays hidden,
        // even 1 s later, until Up closes the card.
        Host.Seconds(2f);
        Assert.True(Fired(card, "getu"));
        Assert.Equal(1, SoundScript.instance.gamemusic.plays);
        Assert.False(Points.ready.activeSelf);
        Host.Seconds(1f);
        Assert.False(Points.ready.activeSelf);
        Host.Press(Up);
        Assert.True(Fired(card, "godo"));
        // 1.5 s after the card closes: ready prompt, help strip sound, five stars and the outline
        // effect, and HANSKAT has been used up.
        Host.Seconds(1.5f);
        Assert.True(Points.ready.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("startanimation"));
        var strip = GameObject.Find("ApuStripe(Clone)").GetComponent<AudioSource>();
        Assert.Equal("Sprites/HelpNumbers/powerup", strip.clip.name);
        Assert.Equal(1, strip.plays);
        Assert.Equal(5, GameObject.FindObjectsOfType<SpriteRenderer>().Count(r => r.name == "STAR(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("HANSKAT"));
        Assert.True(Camera.main.GetComponent<OutlineEffect>().enabled);

        // Holding Left for 1 s is the map preview: the ready prompt fades and the arm does not
        // start.
        Host.Hold(Left);
        Host.Seconds(1f);
        Host.Hold(Left, false);
        Assert.True(Fired(Points.ready, "Fade"));
        Assert.Equal(-6f, Camera.main.transform.position.x, 3);
        Assert.False(Arm.letsrock);
        Assert.False(Arm.movement.movementon);

        // Up ends the preview and starts the level; the arm moves 0.8 s after letsrock.
        Host.Press(Up);
        Until(() => Arm.letsrock);
        Assert.Equal(4f, Camera.main.transform.position.x, 3);
        Assert.True(Fired(Points.ready, "Fadeback") && Fired(Points.ready, "Remove"));
        Host.Seconds(0.8f);
        Assert.True(Points.grabit.activeSelf);
        Assert.True(Arm.movement.movementon);
        Assert.Null(GameObject.Find("Spawn"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L3_Stretching_ArmAdvancesTurnsAndCountsStretch()
    {
        Level("Baby1");
        Go();
        Assert.True(Arm.movement.movementon);
        Vector3 start = Player.transform.position;
        // One second of movement raises the arm by more than one unit and adds stretch; then half
        // a second of Left turns it by more than 10 degrees.
        Host.Seconds(1f);
        Assert.True(Player.transform.position.y > start.y + 1f);
        Assert.True(Arm.venypituusfloat > 0);
        float z = Player.transform.eulerAngles.z;
        Host.Hold(Left);
        Host.Seconds(0.5f);
        Assert.True(Player.transform.eulerAngles.z > z + 10);
        Assert.True(Arm.trailrender.centerPositions.Count > 50);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L4_Collectibles_PickupCountsRewindTakesItBackLastPlaysSuccess()
    {
        // Two coins with neededPoints 2; the wall gives the arm something to crash into.
        Level("Baby1", 2, () =>
        {
            PalmOnArm();
            Collectible("Coin1", new Vector3(0, 3, 0));
            Collectible("Coin2", new Vector3(0, 5, 0));
            Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
        });
        Go();
        Host.Seconds(0.5f);
        var coin = GameObject.Find("Coin1");
        // The pickup counts only on the palm; it hides the coin, its collider and its glow and
        // plays its sound once.
        Host.Trigger(coin, Palm);
        Assert.Equal(1, Points.tellPoints());
        Assert.Equal("1/2", Points.collectibleamount.text);
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled || coin.GetComponent<EdgeCollider2D>().enabled);
        Assert.False(coin.transform.Find("Glow").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Plays(coin));

        // Hitting the wall rewinds the arm past the pickup, so after 1 s the point is taken back
        // and the coin is shown again, its regrow sound being the second play.
        Host.Trigger(Player, GameObject.Find("Wall"));
        Host.Seconds(1f);
        Assert.Equal(0, Points.tellPoints());
        Assert.Equal("0/2", Points.collectibleamount.text);
        Assert.True(coin.GetComponent<SpriteRenderer>().enabled && coin.GetComponent<EdgeCollider2D>().enabled);
        Assert.True(coin.transform.Find("Glow").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(2, Plays(coin));

        // 1.5 s more lets the arm move again before both coins are taken; the second one completes
        // the set and plays success once.
        Host.Seconds(1.5f);
        Host.Trigger(coin, Palm);
        Host.Trigger(GameObject.Find("Coin2"), Palm);
        Host.Frame();
        Assert.Equal("2/2", Points.collectibleamount.text);
        Assert.Equal(1, Arm.sounds.success.plays);
        // 4 s later the collected coin is destroyed and the count holds at 2.
        Host.Seconds(4f);
        Assert.Null(GameObject.Find("Coin1"));
        Assert.Equal(2, Points.tellPoints());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L5_GoalUnlock_BottleAndHandleOpenWithPointsAndCloseAgain()
    {
        // neededPoints 1, so the single coin unlocks the goal; the bottle and handle start under
        // NotYet tags with their glows inactive.
        Level("Baby2", 1, () =>
        {
            PalmOnArm();
            Collectible("Coin", new Vector3(0, 3, 0));
            Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
            var bottleGlow = Obj("BottleGlow");
            bottleGlow.SetActive(false);
            Make("Bottle", "NotYetPullo", null, g => g.GetComponent<TagChange>().glow = bottleGlow, typeof(BoxCollider2D), typeof(TagChange));
            var lever = Obj("Lever", "Untagged", null, typeof(Outline));
            lever.GetComponent<Outline>().enabled = false;
            var handleGlow = Obj("HandleGlow");
            handleGlow.SetActive(false);
            Make("Handle", "NotYetKahva", null, g =>
            {
                g.GetComponent<TagChange>().glow = handleGlow;
                g.GetComponent<OpenSomethingScript>().vipu = lever;
            }, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(OpenSomethingScript), typeof(TagChange));
        });
        Go();
        var bottle = GameObject.Find("Bottle");
        var handle = GameObject.Find("Handle");
        Host.Seconds(0.2f);
        Assert.Equal("NotYetPullo", bottle.tag);
        Assert.Equal("NotYetKahva", handle.tag);

        Host.Trigger(GameObject.Find("Coin"), Palm);
        Host.Seconds(0.1f);
        // One point turns the bottle to Pullo and the handle to CollusionObject, shows both glows
        // and outlines the lever.
        Assert.Equal("Pullo", bottle.tag);
        Assert.Equal("CollusionObject", handle.tag);
        Assert.True(GameObject.Find("BottleGlow") && GameObject.Find("HandleGlow"));
        Assert.True(GameObject.Find("Lever").GetComponent<Outline>().enabled);

        // The rewind after the wall hit loses the point and reverses every one of those changes.
        Host.Trigger(Player, GameObject.Find("Wall"));
        Host.Seconds(1f);
        Assert.Equal(0, Points.tellPoints());
        Assert.Equal("NotYetPullo", bottle.tag);
        Assert.Equal("NotYetKahva", handle.tag);
        Assert.False(GameObject.Find("BottleGlow") || GameObject.Find("HandleGlow"));
        Assert.False(GameObject.Find("Lever").GetComponent<Outline>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L6_Grab_HoldPullsBackAlongTrailFasterOnDownReleaseOrSecondPressDrops()
    {
        Level("Baby1", 0, () =>
        {
            // The block sits under Shelf, so a drop can be checked by its parent going back to
            // Shelf.
            var shelf = Obj("Shelf");
            Make("Block", "CollusionObject", shelf.transform, g => g.transform.position = new Vector3(0, 5, 0),
                typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(DraggableObjects));
        });
        Go();
        Host.Seconds(2f);
        var block = GameObject.Find("Block");
        var shelf = GameObject.Find("Shelf").transform;
        int stretched = Arm.rotationstack.Count;
        // Enter then Exit shows that the hand forgets the block when contact ends; a second enter
        // sets it up for the grab.
        Host.Trigger(block, Player);
        Assert.True(Hand.touchMe);
        Assert.Same(block, Hand.GrabThisObject);
        Host.Trigger(block, Player, "Exit");
        Assert.False(Hand.touchMe);
        Assert.Null(Hand.GrabThisObject);
        Host.Trigger(block, Player);

        // Holding Up on a touched object grabs it: the block goes under the grabber and turns
        // kinematic, and the arm rolls back along its path, losing 10 to 20 rotation entries in
        // 0.3 s while sitting on the trail's first point.
        Host.Hold(Up);
        Host.Seconds(0.3f);
        Assert.True(Arm.rollingback);
        Assert.False(Arm.movement.movementon);
        Assert.Same(Arm.grabber.transform, block.transform.parent);
        Assert.True(block.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(Arm.rendererpointGrab.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Player.GetComponent<Animator>().GetInteger("Grab"));
        int pulled = Arm.rotationstack.Count;
        Assert.InRange(pulled, stretched - 20, stretched - 10);
        Assert.Equal(Arm.trailrender.centerPositions.First.Value, Player.transform.position);
        Assert.True(block.transform.position.y < 5f);

        // Down while pulling sets HowFastRollBack to 4 and more than 15 entries go in 0.1 s;
        // releasing Down returns it to 1 a frame later.
        Host.Hold(Down);
        Host.Seconds(0.1f);
        Assert.Equal(4, Arm.HowFastRollBack);
        Assert.True(Arm.rotationstack.Count < pulled - 15);
        Host.Hold(Down, false);
        Host.Frame();
        Assert.Equal(1, Arm.HowFastRollBack);

        // Releasing Up drops the block back under Shelf, dynamic again, and clears the hand; the
        // arm moves again within 0.8 s.
        Host.Hold(Up, false);
        Host.Frame();
        Assert.Same(shelf, block.transform.parent);
        Assert.False(block.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Null(Hand.GrabThisObject);
        Assert.False(Hand.touchMe);
        Host.Seconds(0.8f);
        Assert.True(Arm.movement.movementon);
        Assert.False(Arm.rollingback);

        // With grabToggle set, one press of Up grabs and the next press drops.
        Arm.grabToggle = true;
        Host.Seconds(0.3f);
        Host.Trigger(block, Player);
        Host.Press(Up);
        Host.Seconds(0.3f);
        Assert.Same(Arm.grabber.transform, block.transform.parent);
        Host.Press(Up);
        Assert.Same(shelf, block.transform.parent);
        Assert.Null(Hand.GrabThisObject);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L7_LetGo_GrabbedHandleOpensIsLetGoAfterAWhileAndTheArmRecoils()
    {
        Level("Baby1", 0, () =>
        {
            // The lid's collider closes the hatch; opening it turns the collider off and letting
            // go turns it back on.
            var hatch = Obj("Hatch");
            Obj("HatchLid", "Untagged", hatch.transform, typeof(BoxCollider2D));
            var handle = Make("Kahva", "CollusionObject", null, g =>
            {
                g.transform.position = new Vector3(0, 5, 0);
                g.GetComponent<OpenSomethingScript>().puffORhatch = hatch;
            }, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Outline), typeof(AudioSource), typeof(DropSound), typeof(OpenSomethingScript), typeof(DraggableObjects));
            Obj("Glow", "Untagged", handle.transform, typeof(SpriteRenderer), typeof(GlowSpinner));
            Obj("Floor", "Scenery", null, typeof(BoxCollider2D));
        });
        Go();
        Host.Seconds(1f);
        var handle = GameObject.Find("Kahva");
        var lid = GameObject.Find("HatchLid").GetComponent<BoxCollider2D>();
        // Pulling the handle opens the hatch, unparents the handle, hides its glow and outline and
        // makes it kinematic; held keeps the trail length at that moment.
        Pull(handle);
        Assert.True(handle.GetComponent<OpenSomethingScript>().openingthehatch);
        Assert.False(lid.enabled);
        Assert.Null(handle.transform.parent);
        Assert.True(Hand.gimmeabreaksingleton);
        Assert.False(handle.transform.Find("Glow").GetComponent<SpriteRenderer>().enabled);
        Assert.False(handle.GetComponent<Outline>().enabled);
        Assert.True(handle.GetComponent<Rigidbody2D>().isKinematic);
        int held = Arm.trailrender.centerPositions.Count;

        // The handle stays held through 0.8 s and is let go within the next 0.15 s.
        Host.Seconds(0.8f);
        Assert.Same(handle, Hand.GrabThisObject);
        Assert.False(Arm.movement.movementon);
        Host.Seconds(0.15f);
        Assert.Null(Hand.GrabThisObject);
        Assert.False(Hand.touchMe);
        Assert.True(lid.enabled);
        Assert.False(handle.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(RigidbodyConstraints2D.None, handle.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(0, Player.GetComponent<Animator>().GetInteger("Grab"));
        // A floor hit right after the release plays no drop sound; the same hit 1.4 s later plays
        // it once.
        Host.Collide(handle, GameObject.Find("Floor"));
        Assert.Equal(0, Plays(handle));

        // 0.6 s after the release the trail is 30 points shorter than when held, and the recoil
        // has ended.
        Host.Seconds(0.6f);
        Assert.Equal(held - 30, Arm.trailrender.centerPositions.Count);
        Assert.False(Arm.rollingback);
        Host.Seconds(0.8f);
        Assert.True(Arm.movement.movementon);
        Host.Collide(handle, GameObject.Find("Floor"));
        Assert.Equal(1, Plays(handle));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L8_Hit_CostsAHitPointRewindsAndTheArmRecovers()
    {
        Level("Baby1", 0, () => Obj("Wall", "Scenery", null, typeof(BoxCollider2D)));
        Go();
        Host.Seconds(1f);
        int stretched = Arm.rotationstack.Count;
        // The first hit takes hitpoints from 2 to 1, starts the death rollback, hides the thumb,
        // turns off the arm's collider and plays one crash and the first pain sound.
        Host.Collide(Player, GameObject.Find("Wall"));
        Assert.Equal(1, Points.hitpoints);
        Assert.True(Arm.deathrollingback);
        Assert.False(Arm.movement.movementon);
        Assert.True(Fired(Player, "Hurt"));
        Assert.False(Hand.thumb.activeSelf);
        Assert.False(Player.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(1, Arm.sounds.crash.Sum(Plays));
        Assert.Equal(1, Plays(Arm.sounds.pain[0]));

        // A second hit during the rollback costs nothing.
        Host.Collide(Player, GameObject.Find("Wall"));
        Assert.Equal(1, Points.hitpoints);
        // After 1 s the rollback has removed 49 rotation entries and the collider is back; 0.8 s
        // later the arm recovers with the bruise shown.
        Host.Seconds(1f);
        Assert.Equal(stretched - 49, Arm.rotationstack.Count);
        Assert.Equal(Arm.trailrender.centerPositions.First.Value, Player.transform.position);
        Assert.False(Arm.deathrollingback);
        Assert.True(Player.GetComponent<PolygonCollider2D>().enabled);
        Host.Seconds(0.8f);
        Assert.True(Fired(Player, "BackToBusiness"));
        Assert.True(Hand.thumb.activeSelf && Hand.bruise.activeSelf);
        Assert.True(Arm.movement.movementon);
        Assert.Equal(1, Points.hitpoints);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L9_Death_LastHitPointRestartsCountsDeathsAndTheSeventhOffersHelp()
    {
        // Leveldeaths 6 makes this death the seventh, which is when the help offer appears.
        PlayerPrefs.SetInt("startanimation", 0);
        PlayerPrefs.SetInt("Leveldeaths", 6);
        Level("Baby1", 0, () =>
        {
            var offer = Host.Asset("Prefabs/APUA", new GameObject("APUA"));
            offer.AddComponent<Animator>();
            offer.AddComponent<AudioSource>();
            offer.AddComponent<Avunkyselija>();
            foreach (var b in new[] { "Strategy", "Glove", "None" }) new GameObject(b, typeof(Button)).transform.SetParent(offer.transform, false);
            Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
        });
        Go();
        Host.Seconds(1f);
        // Two hits 1.5 s apart use up both hitpoints.
        Host.Collide(Player, GameObject.Find("Wall"));
        Host.Seconds(1.5f);
        Host.Collide(Player, GameObject.Find("Wall"));
        Assert.Equal(0, Points.hitpoints);
        Assert.Equal(7, PlayerPrefs.GetInt("Leveldeaths"));
        Assert.True(PlayerPrefs.GetFloat("venypituus") > 0);

        // The offer is instantiated under Canvas with the cursor shown; the level does not restart
        // while it waits, so LoadedScenes stays at one.
        Until(() => GameObject.Find("APUA(Clone)"));
        var offer = GameObject.Find("APUA(Clone)");
        Assert.Same(GameObject.Find("Canvas").transform, offer.transform.parent);
        Assert.Empty(Arm.rotationstack);
        Assert.True(Fired(offer, "getu"));
        Assert.True(Cursor.visible);
        Host.Seconds(1f);
        Assert.Equal("Buttoni", offer.GetComponent<Avunkyselija>().b1.tag);
        Assert.Same(offer.GetComponent<Avunkyselija>().b1.gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        Assert.Single(Host.LoadedScenes);

        // Choosing strategy help closes the offer and restarts the level with StrategiaApu 1, and
        // only one ScriptsObject exists after the reload.
        offer.GetComponent<Avunkyselija>().StrategiaApu();
        Host.Seconds(0.5f);
        Assert.True(Fired(offer, "godo"));
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Baby1", Active);
        Assert.Equal(1, PlayerPrefs.GetInt("StrategiaApu"));
        Assert.True(Points.HelpIsOn);
        Assert.Single(GameObject.FindGameObjectsWithTag("ScriptsObject"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L10_Won_BottleSavesRecordsUnlocksShowsTextsAndLoadsTheNextLevel()
    {
        // A stored record of 0.01 and 5 deaths: winning resets the deaths to 0 and leaves this
        // stretch record at 0.01, while venypituus takes this run's stretch.
        PlayerPrefs.SetFloat("Baby1stretch", 0.01f);
        PlayerPrefs.SetInt("Baby1deaths", 5);
        Level("Baby1", 0, () => BottleAndClear());
        Go();
        Host.Seconds(1f);
        Host.Trigger(GameObject.Find("Bottle"), Player);
        // stretch is venypituusfloat over 100, the value saved in venypituus.
        float stretch = Arm.venypituusfloat / 100;
        Assert.False(Arm.movement.movementon);
        Assert.Equal(0, PlayerPrefs.GetInt("Baby1deaths"));
        Assert.Equal(0.01f, PlayerPrefs.GetFloat("Baby1stretch"));
        Assert.Equal(stretch, PlayerPrefs.GetFloat("venypituus"));

        var clear = GameObject.Find("Clear");
        Until(() => Fired(clear, "getu"));
        Assert.Empty(Arm.rotationstack);
        Assert.Equal(1, Plays(clear));
        Assert.Equal(0f, SoundScript.instance.gamemusic.volume);
        Assert.Null(GameObject.Find("Bottle"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelselect"));
        // The end text is the stretch in #.## format, then " M", two line breaks and 0; e.g. a
        // stretch of 1.234 gives "1.23 M" on its first line.
        Assert.Equal(stretch.ToString("#.##") + " M \n \n0", GameObject.Find("ClearText").GetComponent<Text>().text);
        Host.Seconds(2f);
        // Nothing loads until Up is pressed on the end card.
        Assert.Single(Host.LoadedScenes);

        // Up drops the canvas behind the page, plays the page end and the three soda sounds once
        // each, sets startanimation and then loads Baby2.
        Host.Press(Up);
        Assert.Equal(-1, GameObject.Find("Canvas").GetComponent<Canvas>().sortingOrder);
        Assert.True(Fired(GameObject.Find("Page"), "PageEnd"));
        Host.Seconds(1.5f);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Arm.sounds.sodaopen, Arm.sounds.sodadrink, Arm.sounds.sodaenjoy }.Select(set => set.Sum(Plays)));
        Assert.Equal(1, PlayerPrefs.GetInt("startanimation"));
        Assert.Empty(Host.Errors);
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Baby2", Active);
        // Baby2 is built by the same builder, and its arm records the new scene name.
        Host.Frame(2);
        Assert.Equal("Baby2", GameObject.FindGameObjectsWithTag("Player").Single().GetComponent<HandCollide>().nameofscene);
    }

    [Fact]
    public void L11_Pause_StopsTimeResumeRestartsQuitGoesToLevelSelect()
    {
        Level("Baby1");
        Go();
        Host.Seconds(0.5f);
        Assert.False(Points.PauseImage.activeSelf);
        // Backward pauses: time stops, the pause image and event system show, the help buttons and
        // collectible indicator hide, the music drops to 0.25, and the arm does not move in 1 s.
        Host.Press(Backward);
        Assert.True(Points.Paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Points.PauseImage.activeSelf && Points.eventsystemi.activeSelf);
        Assert.False(Points.N1.activeSelf || Points.N2.activeSelf);
        Assert.False(Points.collectibleindicator.gameObject.activeSelf);
        Assert.Equal(0.25f, SoundScript.instance.gamemusic.volume);
        Vector3 at = Player.transform.position;
        Host.Seconds(1f);
        Assert.Equal(at, Player.transform.position);

        // The second press resumes: time scale and music go back to 1, and the pause image is
        // hidden 1.3 s later.
        Host.Press(Backward);
        Assert.False(Points.Paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, SoundScript.instance.gamemusic.volume);
        Assert.True(Fired(Points.PauseImage, "BackToGame"));
        Host.Seconds(1.3f);
        Assert.False(Points.PauseImage.activeSelf);
        Assert.True(Arm.movement.movementon);
        Assert.True(Player.transform.position.y > at.y);

        // StartGoToMenu puts the time scale back to 1 before leaving; with the builder cleared,
        // the menu scene loads without a player.
        Host.Press(Backward);
        Assert.Equal(0f, Time.timeScale);
        Points.StartGoToMenu();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Fired(Points.PauseImage, "GoToMenu"));
        Host.SceneBuilder = null;
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Levels1-6", Active);
        Assert.Equal(1, PlayerPrefs.GetInt("startanimation"));
        Assert.True(PlayerPrefs.GetFloat("venypituus") > 0);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L12_NumberedHelp_ToggledOnNumbersThenPointerFollowsBallsAndPickupsInOrderWrongOneEndsIt()
    {
        // With StrategiaApu at -1 the pause menu shows N2 with its check hidden; StrategyOn sets
        // it to 1 and restarts the level.
        PlayerPrefs.SetInt("StrategiaApu", -1);
        Level("Baby1", 0, () =>
        {
            PalmOnArm();
            var number = Host.Asset("Prefabs/OrderNumber", new GameObject("OrderNumber"));
            number.AddComponent<SpriteRenderer>();
            var pointer = Host.Asset("Prefabs/osoitin", new GameObject("osoitin") { tag = "tahtain" });
            pointer.AddComponent<SpriteRenderer>();
            pointer.AddComponent<KeepUp>();
            // Four items at x 1 to 4, y 4: odd i gives a ball (Ball1, Ball3) and even i a coin
            // (Coin2, Coin4), in the order the help numbers them.
            Points.numeroitavat = Enumerable.Range(1, 4).Select(i => i % 2 == 0 ? Collectible("Coin" + i, new Vector3(i, 4, 0)) : Make("Ball" + i, "Ballero", null, g => g.transform.position = new Vector3(i, 4, 0),
                typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(AudioSource), typeof(BalleroScript))).ToArray();
        });
        Go();
        Host.Press(Backward);
        Assert.True(Points.N2.activeSelf);
        Assert.False(Points.N2.transform.GetChild(0).gameObject.activeSelf);
        Points.StrategyOn();
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal(1, PlayerPrefs.GetInt("StrategiaApu"));
        Assert.True(Points.HelpIsOn);
        Assert.True(Points.N2.transform.GetChild(0).gameObject.activeSelf);

        // Two seconds after the reload each item has a tekstixyz child with sprite 1 to 4, its
        // order index and one allowed touch.
        Host.Seconds(2f);
        var balls = Points.numeroitavat;
        var numbers = GameObject.FindGameObjectsWithTag("Apunumero");
        Assert.Equal(4, numbers.Length);
        for (int i = 0; i < 4; i++)
        {
            var n = balls[i].transform.Find("tekstixyz");
            Assert.Equal("Sprites/HelpNumbers/" + (i + 1), n.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(n.GetComponent<SpriteRenderer>().color.a >= 0.8f);
            Assert.Equal(i, balls[i].GetComponent<OrderNumberSkripti>().pariorderi);
            Assert.Equal(1, balls[i].GetComponent<OrderNumSohittu>().maximisohimiset);
        }
        Assert.Same(balls[0], Points.nextKerattava);

        // Starting the arm removes the numbers and puts the pointer, turned, under the first ball.
        Host.Press(Up);
        Until(() => Arm.movement.movementon);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Apunumero"));
        var pointer = GameObject.FindGameObjectWithTag("tahtain");
        Assert.Same(balls[0].transform, pointer.transform.parent);
        Assert.True(pointer.transform.eulerAngles.z > 0);

        // Touching the items in order moves nextKerattava on; the pointer for the coin sits under
        // its first child, the Glow that Collectible makes.
        Host.Trigger(balls[0], Palm);
        Assert.True(Fired(Player, "PushBall"));
        Host.Frame();
        Assert.Same(balls[1], Points.nextKerattava);
        Assert.Same(balls[1].transform.GetChild(0), GameObject.FindGameObjectsWithTag("tahtain").Single().transform.parent);
        Host.Trigger(balls[1], Palm);
        Host.Frame();
        Assert.Equal(1, balls[1].GetComponent<OrderNumSohittu>().sohimiskerrat);
        Assert.Same(balls[2], Points.nextKerattava);
        Host.Seconds(0.5f);
        // Skipping balls[2] for balls[3] ends the help: no next item, no pointer, and no hitpoint
        // lost.
        Host.Trigger(balls[3], Palm);
        Host.Frame();
        Assert.Null(Points.nextKerattava);
        Assert.Empty(GameObject.FindGameObjectsWithTag("tahtain"));
        Assert.Equal(2, Points.hitpoints);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L13_GloveHelp_ToggledOnGloveArmSurvivesHitsUntilTheLevelIsWon()
    {
        // With GloveApu at -1 the glove help stays off until GloveOn, which restarts the level
        // with HelpLevelName set to Baby1.
        PlayerPrefs.SetInt("GloveApu", -1);
        Level("Baby1", 0, () =>
        {
            // The glove arm is registered in build so that the restarted level can spawn it.
            ArmPrefab("PivotGloveChild");
            BottleAndClear();
            Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
        });
        Go();
        Host.Press(Backward);
        Assert.True(Points.N1.activeSelf);
        Points.GloveOn();
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Baby1", PlayerPrefs.GetString("HelpLevelName"));
        Assert.True(Points.GloveHelpOn);
        // Go again after the restart: the glove arm spawns with 9999 hitpoints.
        Go();
        Assert.Equal("PivotGloveChild(Clone)", Player.name);
        Assert.Equal(9999, Points.hitpoints);

        Host.Seconds(1f);
        int stretched = Arm.rotationstack.Count;
        // A hit costs one point without Hurt and without hiding the thumb, and the rollback
        // removes 35 entries in 0.5 s.
        Host.Collide(Player, GameObject.Find("Wall"));
        Assert.Equal(9998, Points.hitpoints);
        Assert.False(Fired(Player, "Hurt"));
        Assert.True(Hand.thumb.activeSelf);
        Host.Seconds(0.5f);
        Assert.Equal(stretched - 35, Arm.rotationstack.Count);
        Host.Seconds(0.6f);
        Assert.True(Arm.movement.movementon);

        // Winning clears the glove help, setting HelpLevelName to EMTPTY as written.
        Host.Trigger(GameObject.Find("Bottle"), Player);
        Until(() => Fired(GameObject.Find("Clear"), "getu"));
        Assert.Equal("EMTPTY", PlayerPrefs.GetString("HelpLevelName"));
        Assert.False(Points.GloveHelpOn);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L14_HintsAndCorner_BubbleShowsAtReadyAndGoesNearCornerFadesNearTheArm()
    {
        Level("Baby1", 0, () =>
        {
            // The hint at y 9 holds the bubble; the Collectibles corner under Canvas sits at y
            // 3.5.
            var bubble = Obj("Bubble", "Untagged", null, typeof(Animator));
            Make("Hint", "Tutorial", null, g => { g.transform.position = new Vector3(0, 9, 0); g.GetComponent<TutorialBubble>().bubble = bubble; }, typeof(TutorialBubble));
            var corner = Make("Collectibles", "Untagged", GameObject.Find("Canvas").transform, g => g.transform.position = new Vector3(0, 3.5f, 0));
            Obj("CornerText", "Untagged", corner.transform, typeof(Text));
        });
        // The bubble is not found before Go and appears after it.
        Host.Frame(2);
        Assert.Null(GameObject.Find("Bubble"));
        var page = GameObject.Find("Page");
        Host.Seconds(1f);
        Assert.True(page.GetComponent<Animator>().enabled);
        Go();
        var bubble = GameObject.Find("Bubble");
        Assert.NotNull(bubble);
        Assert.False(Fired(bubble, "Kill"));

        // dd comes from HideCorner and must be between 0 and 5; the corner text and the page both
        // get alpha dd / 2, e.g. dd 1 gives 0.5, and the page animator is off while the arm is
        // this near.
        var corner = Points.GetComponent<HideCorner>();
        Assert.InRange(corner.dd, 0f, 5f);
        Assert.False(page.GetComponent<Animator>().enabled);
        Assert.Equal(corner.dd / 2, GameObject.Find("CornerText").GetComponent<Text>().color.a, 3);
        Assert.Equal(corner.dd / 2, page.GetComponent<SpriteRenderer>().color.a, 3);

        // The bubble is killed once the arm passes y 4.2, and past y 9 the page animator is back
        // on.
        Until(() => Player.transform.position.y > 4.2f);
        Host.Seconds(0.05f);
        Assert.True(Fired(bubble, "Kill"));
        Until(() => Player.transform.position.y > 9f);
        Assert.True(page.GetComponent<Animator>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L15_BallPush_PalmPushesTheBallAlongTheArmWhichWaitsThenGoesOn()
    {
        Level("Baby1", 0, () =>
        {
            PalmOnArm();
            // The ball starts kinematic and frozen, so the push is what frees it.
            Make("Ball", "Ballero", null, g => { g.transform.position = new Vector3(0, 3, 0); g.GetComponent<Rigidbody2D>().isKinematic = true; g.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll; },
                typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(AudioSource), typeof(BalleroScript));
        });
        Go();
        Host.Seconds(0.3f);
        var ball = GameObject.Find("Ball");
        var body = ball.GetComponent<Rigidbody2D>();
        // The palm pushes the ball straight up (y speed over 1, x under 0.01), plays its sound,
        // stops the arm and hides the ball's glow without costing a hitpoint.
        Host.Trigger(ball, Palm);
        Assert.Equal(1, Plays(ball));
        Assert.False(body.isKinematic);
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
        Assert.True(body.velocity.y > 1f && Math.Abs(body.velocity.x) < 0.01f);
        Assert.True(Fired(Player, "PushBall"));
        Assert.False(Arm.movement.movementon);
        Assert.False(ball.GetComponent<BalleroScript>().balleroGlow);
        Assert.Equal(2, Points.hitpoints);
        Assert.False(Arm.deathrollingback);

        // 0.5 s later the glow is back and the arm moves on.
        Host.Seconds(0.5f);
        Assert.True(ball.GetComponent<BalleroScript>().balleroGlow);
        Assert.True(Arm.movement.movementon);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L16_Explosion_KillsTheArmAndTheThirdTimeUnlocksSafetyFirst()
    {
        // HURTME 2 makes this explosion the third, which raises it to 3 and unlocks Safetyfirst.
        PlayerPrefs.SetInt("HURTME", 2);
        Level("Baby1", 0, () => Obj("Boom", "Explosion", null, typeof(CircleCollider2D)));
        Go();
        Host.Seconds(0.5f);
        // The explosion takes every hitpoint at once, tints the arm and restarts the level with
        // one death counted.
        Host.Trigger(GameObject.Find("Boom"), Player);
        Assert.Equal(0, Points.hitpoints);
        Assert.True(Arm.deathrollingback);
        Assert.Equal(new Color(1, 0.8f, 0.8f), Player.GetComponent<SpriteRenderer>().color);
        Assert.Equal(3, PlayerPrefs.GetInt("HURTME"));
        Assert.Equal(new[] { "Safetyfirst" }, SteamManager.achievements);
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Baby1", Active);
        Assert.Equal(1, PlayerPrefs.GetInt("Leveldeaths"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>The boss level's magpie (tagged HeavyBallero) carrying the bottle along its numbered points.</summary>
    static GameObject Magpie(float speed, Vector3 escape, params Vector3[] points)
    {
        // The magpie starts at (0, 5); its fruit points are named 1 (1), 1 (2) and so on in the
        // order given and tagged CollusionFruit, and karkupaikka is placed at escape.
        var magpie = Make("Harakanliikutin", "HeavyBallero", null, g => g.transform.position = new Vector3(0, 5, 0), typeof(AudioSource), typeof(CircleCollider2D), typeof(HarakanLiikuttaja));
        var bird = Obj("harakka1", "Untagged", magpie.transform, typeof(Animator), typeof(AudioSource));
        Obj("Wings", "Untagged", magpie.transform, typeof(Animator));
        var bottle = Obj("pullo2", "NotYetPullo", magpie.transform, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(BoxCollider2D), typeof(TagChange), typeof(DraggableObjects));
        var flying = Obj("harakka2", "Untagged", null, typeof(AudioSource));
        flying.SetActive(false);
        var m = magpie.GetComponent<HarakanLiikuttaja>();
        m.speed = speed;
        m.kuinkausein = 999;
        m.harakka1 = bird;
        m.harakka2 = flying;
        m.pulleropullo = bottle;
        m.karkupaikka = Make("Karkupaikka", "Untagged", null, g => g.transform.position = escape);
        for (int i = 0; i < points.Length; i++)
        {
            var at = points[i];
            Make("1 (" + (i + 1) + ")", "CollusionFruit", null, g => g.transform.position = at, typeof(SpriteRenderer), typeof(AudioSource), typeof(CrocoTurner));
        }
        Obj("ukulele", "Untagged", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        Camera.main.GetComponent<CameraScript>().offsetX = 1000;
        return magpie;
    }

    [Fact]
    public void L17_BossChase_MagpieFliesTheCourseCameraFollowsCatchingItWinsTheBottle()
    {
        Level("ChildBoss", 0, () =>
        {
            // Speed 0.1 over points (3, 5) and (400, 5) with escape at (500, 5); the first point
            // turns by 90.
            Magpie(0.1f, new Vector3(500, 5, 0), new Vector3(3, 5, 0), new Vector3(400, 5, 0));
            GameObject.Find("1 (1)").GetComponent<CrocoTurner>().howmuch = 90;
            BottleAndClear("Untagged");
            var croc = Obj("Croco", "Untagged", null, typeof(Animator));
            Make("Jaws", "Untagged", null, g => g.GetComponent<Purase>().krokotiilikrokotiili = croc, typeof(BoxCollider2D), typeof(AudioSource), typeof(Purase));
            var splash = Obj("Splash", "Untagged", null, typeof(SpriteRenderer));
            Obj("Drops", "Untagged", splash.transform, typeof(SpriteRenderer));
            splash.SetActive(false);
            Make("Ves", "Untagged", null, g => g.GetComponent<Purase>().krokotiilikrokotiili = splash, typeof(BoxCollider2D), typeof(AudioSource), typeof(Purase));
        });
        Go();
        var magpie = GameObject.Find("Harakanliikutin");
        var bird = GameObject.Find("harakka1");
        Assert.False(GameObject.Find("1 (1)").GetComponent<SpriteRenderer>().enabled);
        Host.Seconds(1.5f);
        Assert.True(Fired(bird, "START"));
        // After turning past 89 degrees at the first point, the magpie is beyond x 3 and the
        // camera stays 3 units behind it.
        Until(() => magpie.transform.eulerAngles.z > 89f);
        Assert.True(magpie.transform.position.x > 3f);
        Assert.Equal(magpie.transform.position.x - 3f, Camera.main.transform.position.x, 3);
        // The jaws bite the carried bottle once; the water splash then resets within 1.2 s to its
        // surface position, inactive and fully opaque.
        Host.Trigger(GameObject.Find("Jaws"), GameObject.Find("pullo2"));
        Assert.True(Fired(GameObject.Find("Croco"), "BITE"));
        Assert.Equal(1, Plays(GameObject.Find("Jaws")));
        var water = GameObject.Find("Ves");
        var splash = water.GetComponent<Purase>().krokotiilikrokotiili;
        Vector3 surface = splash.transform.position;
        Host.Trigger(water, GameObject.Find("pullo2"));
        Host.Seconds(1.2f);
        Assert.False(splash.activeSelf);
        Assert.Equal(surface, splash.transform.position);
        Assert.Equal(1f, splash.GetComponent<SpriteRenderer>().color.a);

        var bottle = GameObject.Find("pullo2");
        // Catching the magpie hands the bottle to the arm, hidden and tagged Pullo, and shows the
        // ukulele; touching the bottle wins and unlocks Birdcatcher.
        Host.Trigger(Player, magpie);
        Assert.True(Fired(bird, "eipulloa"));
        Assert.Same(Player.transform, bottle.transform.parent);
        Assert.False(bottle.GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("ukulele").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("Pullo", bottle.tag);
        Assert.False(Arm.movement.movementon);
        Host.Trigger(bottle, Player);
        Assert.Equal(Arm.venypituusfloat / 100, PlayerPrefs.GetFloat("venypituus"));
        Assert.Equal(new[] { "Birdcatcher" }, SteamManager.achievements);

        // The win sets levelselect to 19 and adds Fasterthanwind; Up continues to School1 once the
        // builder is cleared.
        Until(() => Fired(GameObject.Find("Clear"), "getu"));
        Assert.Equal(19, PlayerPrefs.GetInt("levelselect"));
        Assert.Contains("Fasterthanwind", SteamManager.achievements);
        Host.Seconds(1f);
        Host.Press(Up);
        Assert.True(Hand.canIContinue);
        Assert.Equal("ChildBoss", Hand.nameofscene);
        Assert.Empty(Host.Errors);
        Host.SceneBuilder = null;
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("School1", Active);
    }

    [Fact]
    public void L18_FinalEnding_SlowsToAStopSavesUnlocksAllAndGoesToTheEndPictures()
    {
        Level("OldBoss", 0, () =>
        {
            // Speed 0.5 with one point at (2, 5) and escape at (4, 5).
            Magpie(0.5f, new Vector3(4, 5, 0), new Vector3(2, 5, 0));
            var strip = Obj("Strip", "Untagged", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            strip.color = new Color(1, 1, 1, 0);
            Make("ENDER", "Untagged", null, g => g.GetComponent<ENDSCRIPTI>().STRAIP = strip, typeof(AudioSource), typeof(ENDSCRIPTI));
            Obj("Cloth", "Untagged", null, typeof(AudioSource));
            Obj("Test_stage2_frames", "Untagged", null, typeof(PolygonCollider2D));
            BottleAndClear("Untagged");
        });
        Go();
        var ender = GameObject.Find("ENDER");
        // The ender's sound starts the ending; 2 s later time runs slow, matching Points.timetime,
        // the music is quieter and the strip fades in.
        Until(() => Plays(ender) > 0);
        Assert.True(Fired(GameObject.Find("harakka1"), "PUFF"));
        Host.Seconds(2f);
        Assert.True(Time.timeScale < 1f);
        Assert.Equal(Time.timeScale, Points.timetime);
        Assert.True(SoundScript.instance.gamemusic.volume < 1f);
        Assert.True(GameObject.Find("Strip").GetComponent<SpriteRenderer>().color.a > 0.1f);

        var clear = GameObject.Find("Clear");
        // Up to 3000 frames for the slow ending; at the end card time is back to 1, levelselect is
        // 45 and Strongerthandeath is the only achievement.
        Until(() => Fired(clear, "getu"), 3000);
        Assert.Equal(1, Plays(ender));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("Test_stage2_frames").GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(45, PlayerPrefs.GetInt("levelselect"));
        Assert.Equal(new[] { "Strongerthandeath" }, SteamManager.achievements);
        Assert.Equal(0, PlayerPrefs.GetInt("OldBossdeaths"));
        Assert.Equal(Arm.venypituusfloat / 100, PlayerPrefs.GetFloat("OldBossstretch"), 3);
        Host.Seconds(1f);
        Assert.Single(Host.LoadedScenes);

        // Up hides the indicator, fires dissaus and loads Loppukuvat.
        Host.Press(Up);
        Assert.False(Points.collectibleindicator.gameObject.activeSelf);
        Assert.True(Fired(clear, "dissaus"));
        Host.SceneBuilder = null;
        Until(() => Host.LoadedScenes.Count == 2);
        Assert.Equal("Loppukuvat", Active);
        Assert.Equal(1, PlayerPrefs.GetInt("startanimation"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Empty(Host.Errors);
    }
}
