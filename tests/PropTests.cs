/*
 * Checks the behaviour of level props. Each test builds a few GameObjects that carry the
 * components under test, then drives them through simulated triggers, collisions, frames, elapsed
 * seconds and key presses on Host. It then asserts on points, hitpoints, animator triggers, audio
 * play counts, physics state, scene loads and achievements. Some tests build their objects inside
 * a Level callback and start play after it. Others create objects directly in the running scene.
 * Every test ends by requiring Host.Errors to be empty, so anything recorded there during the run
 * fails the test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PropTests : LevelTest
{
    /// <summary>
    /// Creates an unparented object through Make and adds component T inside Make's callback, so
    /// setup can wire T's fields while the object is being built. The remaining types go to Make as
    /// further components, and the tag defaults to "Untagged".
    /// </summary>
    static GameObject Obj<T>(string name, Action<T> setup, string tag = "Untagged", params Type[] types) where T : Component =>
        Make(name, tag, null, g => setup(g.AddComponent<T>()), types);
    /// <summary>
    /// Looks the object up by name with GameObject.Find, which only sees active objects. If no
    /// active object has the name, Find returns null and GetComponent throws. If several share the
    /// name, whichever one Find returns is used.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>The level is lost: the arm rewinds to its start and the level loads again.</summary>
    static void AssertLost()
    {
        // The scene name and load count are read before waiting, so only loads that happen during
        // the three seconds are compared.
        string scene = SceneManager.GetActiveScene().name;
        int loads = Host.LoadedScenes.Count;
        Host.Seconds(3f);
        // Skip(loads) keeps only the entries added after the snapshot. If LoadedScenes held 2
        // names, it must now hold exactly 3, and the third must be the scene that was active
        // before. A second reload or a different scene fails the check.
        Assert.Equal(new[] { scene }, Host.LoadedScenes.Skip(loads));
    }

    [Fact]
    public void P1_Blender_RightFruitScoresWrongFruitLosesBladesTakeTheHand()
    {
        Level("Party1", 3, () =>
        {
            Obj("Smoothie", "Finish", null, typeof(Animator), typeof(AudioSource));
            var puna = Obj("Red", "Untagged", null, typeof(Animator));
            var kelta = Obj("Yellow", "Untagged", null, typeof(Animator));
            // The blender holds the Red and Yellow objects. The test later expects pineapple to
            // fire "blend" on Yellow, which marks pineapple as the scoring fruit in this setup.
            var blender = Obj<Blender>("Blender", b => { b.puna = puna; b.kelta = kelta; }, "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D));
            foreach (var fruit in new[] { "pineapple", "banana" })
                Obj(fruit, "CollusionFruit", null, typeof(Animator), typeof(PolygonCollider2D), typeof(Rigidbody2D), typeof(DraggableObjects)).GetComponent<Animator>().enabled = false;
            // The Blades component gets the Red object, the blender and two blood objects. Both
            // blood objects start inactive, so the later asserts can see them being switched on or
            // reparented.
            Obj<KäsiKatkeaa>("Blades", k =>
            {
                k.puna = puna;
                k.blenderi = blender;
                k.veriroiske = Obj("Blood", "Untagged", null);
                k.veriroiske2 = Obj("Blood2", "Untagged", null);
                k.veriroiske.SetActive(false);
                k.veriroiske2.SetActive(false);
            }, "Untagged", typeof(AudioSource), typeof(BoxCollider2D));
        });
        Go();
        var blenderGo = GameObject.Find("Blender");
        var pineapple = GameObject.Find("pineapple");
        // One pineapple trigger must add exactly one point, fire "1" on Smoothie and "blend" on
        // Yellow, and play the blender's audio once.
        Host.Trigger(blenderGo, pineapple);
        Assert.Equal(1, Points.tellPoints());
        Assert.True(Fired(GameObject.Find("Smoothie"), "1") && Fired(GameObject.Find("Yellow"), "blend"));
        Assert.Equal(1, Plays(blenderGo));
        Host.Seconds(0.2f);
        // The check relies on UnityEngine.Object's bool conversion, which turns false once the
        // object is destroyed. So the fruit must be gone within 0.2 seconds.
        Assert.False(pineapple);

        // Touching the blades hides the player sprite and deactivates the thumb. It also shows
        // Blood, reparents Blood2 under the player and switches off the blender's trigger
        // collider.
        Host.Trigger(GameObject.Find("Blades"), Player);
        Assert.False(Player.GetComponent<SpriteRenderer>().enabled);
        Assert.False(Hand.thumb.activeSelf);
        Assert.True(GameObject.Find("Blood").activeSelf);
        Assert.Equal(Player.transform, GameObject.Find("Blood2").transform.parent);
        Assert.False(blenderGo.GetComponent<BoxCollider2D>().enabled);

        // After the hand is lost, the wrong fruit leaves the score at 1, and the level must then
        // restart.
        Host.Trigger(blenderGo, GameObject.Find("banana"));
        Assert.Equal(1, Points.tellPoints());
        AssertLost();
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P2_WaterBalloon_TargetScoresWithCooldownRunningOutOfBalloonsShortLoses()
    {
        Level("Huvipuisto2", 20, () =>
        {
            // Two scorers are built. The 3 and 5 in their names match the point gains asserted
            // below.
            foreach (var n in new[] { "Pistelaskuri3", "Pistelaskuri5" })
                Obj(n, "Untagged", null, typeof(AudioSource), typeof(BoxCollider2D), typeof(HuviPisteet));
            Obj("Balloons", "SpiderZone");
            // Only one balloon exists, and every scoring hit below reuses it.
            Obj("WaterBalloon", "Untagged", null, typeof(CircleCollider2D));
        });
        Go();
        var balloon = GameObject.Find("WaterBalloon");
        var five = GameObject.Find("Pistelaskuri5");
        Host.Trigger(five, balloon);
        // Two hits in a row on the 5-scorer give 5 points and one sound, not 10 and two. The
        // second hit falls inside a cooldown.
        Host.Trigger(five, balloon);
        Assert.Equal(5, Points.tellPoints());
        Assert.Equal(1, Plays(five));
        Host.Seconds(1.6f);
        // After 1.6 seconds the cooldown has passed. The 5-scorer adds 5 (total 10) and the
        // 3-scorer adds 3, giving the 13 asserted below.
        Host.Trigger(five, balloon);
        Host.Trigger(GameObject.Find("Pistelaskuri3"), balloon);
        Assert.Equal(13, Points.tellPoints());

        // Removing the only SpiderZone-tagged object is what must end the level here.
        UnityEngine.Object.Destroy(GameObject.Find("Balloons"));
        AssertLost();
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P3_TyreGoal_TeeMakesTyreABallTwoBallsFillTheGoalRulerFalls()
    {
        Level("Huvipuisto3", 2, () =>
        {
            var wheel1 = Obj("Wheel1");
            var wheel2 = Obj("Wheel2");
            // Both background wheels start inactive. Because GameObject.Find skips inactive
            // objects, the later Find calls show which wheels the goal has switched on.
            wheel1.SetActive(false);
            wheel2.SetActive(false);
            Obj<RengasIlmestys>("wheel_goal", r => { r.taustawheel1 = wheel1; r.taustawheel2 = wheel2; }, "Untagged", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(GlowSpinner));
            Obj("Tee", "Untagged", null, typeof(TeePalloistaPalloja));
            Obj("Viivain", "Untagged", null, typeof(BoxCollider2D), typeof(HingeJoint2D), typeof(Outline), typeof(Viivainscripti));
            Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
            for (int i = 0; i < 2; i++) Obj("Rengas", "Untagged", null, typeof(CircleCollider2D), typeof(Rigidbody2D));
        });
        var goal = GameObject.Find("wheel_goal");
        // The goal is dimmed to alpha 0.3 first, so the later check for alpha 1 proves the goal
        // brightened on scoring.
        goal.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
        // Before the tee is used, a tyre entering the goal must score nothing.
        Host.Trigger(goal, GameObject.Find("Rengas"));
        Assert.Equal(0, Points.tellPoints());

        Get<TeePalloistaPalloja>("Tee").tee();
        // The tyre is looked up again after tee(), and that object is the one that must score and
        // be destroyed.
        var tyre = GameObject.Find("Rengas");
        Host.Trigger(goal, tyre);
        Assert.Equal(1, Points.tellPoints());
        Assert.Equal(1f, goal.GetComponent<SpriteRenderer>().color.a);
        // Destruction in Unity completes at the end of a frame, so one frame passes before the
        // tyre is expected to be gone.
        Host.Frame();
        Assert.False(tyre);
        // The first goal shows only Wheel1. Wheel2 must still be inactive at this point.
        Assert.True(GameObject.Find("Wheel1") && !GameObject.Find("Wheel2"));
        Get<TeePalloistaPalloja>("Tee").tee();
        Host.Trigger(goal, GameObject.Find("Rengas"));
        // The second scored tyre brings the total to 2, shows Wheel2 and destroys the goal within
        // 0.4 seconds.
        Host.Seconds(0.4f);
        Assert.Equal(2, Points.tellPoints());
        Assert.True(GameObject.Find("Wheel2"));
        Assert.False(goal);

        var ruler = GameObject.Find("Viivain");
        // Hitting a Scenery-tagged wall must leave the ruler's hinge in place.
        Host.Collide(ruler, GameObject.Find("Wall"));
        Host.Seconds(0.6f);
        Assert.True(ruler.GetComponent<HingeJoint2D>().enabled);
        // A Ballero-tagged ball is what releases the ruler: the hinge and the outline both switch
        // off.
        Host.Collide(ruler, Obj("Ball", "Ballero", null, typeof(CircleCollider2D), typeof(Rigidbody2D)));
        Host.Seconds(0.6f);
        Assert.False(ruler.GetComponent<HingeJoint2D>().enabled);
        Assert.False(ruler.GetComponent<Outline>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P4_HandHazards_BallHitsFootAndSawLoseSpiderTurnsRatFleesScissorsSnip()
    {
        Level("Bicycle2", 0, () =>
        {
            // The arm prefab is changed before the level starts. It gets a polygon collider and an
            // ObjectHand-tagged child with its own collider.
            var arm = Resources.Load<GameObject>("Prefabs/PivotChild");
            arm.AddComponent<PolygonCollider2D>();
            var objectHand = new GameObject("ObjectHand", typeof(PolygonCollider2D)) { tag = "ObjectHand" };
            objectHand.transform.SetParent(arm.transform, false);
            // The test later looks up an object named pain4 and counts one play on it, which ties
            // this pain setup to the foot hit.
            Obj<HandSounds>("Sounds", s => { s.crash = Sounds("crash", 1); s.pain = Sounds("pain", 5); });
            Obj("Foot", "Untagged", null, typeof(Animator), typeof(BoxCollider2D), typeof(Jalkaa)).GetComponent<Animator>().enabled = false;
            // wheel_goal carries two box colliders, but the Saw check only reads the first one
            // that GetComponent returns.
            Obj("wheel_goal", "Untagged", null, typeof(BoxCollider2D), typeof(BoxCollider2D));
            Obj<SAHA>("Saw", s => s.aanet = Obj("SawSounds", "Untagged", null, typeof(AudioSource), typeof(AudioSource)), "Untagged", typeof(AudioSource), typeof(BoxCollider2D));
            Obj<BalleroScript>("Ball", b => { b.rikki = Obj("Broken"); b.rikki.SetActive(false); }, "Ballero",
                typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(AudioSource));
            var spider = Obj("Spider", "Untagged", null, typeof(Rigidbody2D));
            // The spider is placed away from the origin before the Web stay trigger. That trigger
            // must leave the spider with a nonzero z angle.
            spider.transform.position = new Vector3(-3, -3, 0);
            Obj<SpiderScript>("Web", s => s.spida = spider, "SpiderZone", typeof(BoxCollider2D));
            Obj<SpiderScript>("RatRunneri", s => s.spida = Obj("Rat", "Untagged", null, typeof(Animator), typeof(AudioSource)), "SpiderZone", typeof(BoxCollider2D));
            Obj<Scissoring>("Scissors", s => s.saksimake = Obj("Snip", "Untagged", null, typeof(AudioSource)), "Tool", typeof(BoxCollider2D));
            Obj("Zone", "DangerZone", null, typeof(BoxCollider2D));
        });
        Go();
        var ball = GameObject.Find("Ball");
        // A ball hit takes hitpoints to 1 and starts the death rollback. The rollback must be over
        // two seconds later.
        Host.Trigger(ball, Player);
        Assert.Equal(1, Points.hitpoints);
        Assert.True(Arm.deathrollingback);
        Host.Seconds(2f);
        Assert.False(Arm.deathrollingback);

        Host.Trigger(GameObject.Find("Web"), Player, "Stay");
        Assert.NotEqual(0f, GameObject.Find("Spider").transform.eulerAngles.z);
        // The rat runner fires ScaryHuman on Rat. Within 3.1 seconds both the rat and its runner
        // are destroyed.
        Host.Trigger(GameObject.Find("RatRunneri"), Player);
        Assert.True(Fired(GameObject.Find("Rat"), "ScaryHuman"));
        Host.Seconds(3.1f);
        Assert.Null(GameObject.Find("Rat"));
        Assert.Null(GameObject.Find("RatRunneri"));
        // The scissors are first touched by the player and then enter a DangerZone-tagged object.
        // Only after both steps is Snip expected to play once.
        Host.Trigger(GameObject.Find("Scissors"), Player);
        Host.Trigger(GameObject.Find("Scissors"), GameObject.Find("Zone"));
        Assert.Equal(1, Plays(GameObject.Find("Snip")));

        // The saw breaks the ball. Its tag becomes Pushable, the Broken object appears, the ball's
        // sprite and collider switch off and the goal collider is disabled. The level is then
        // lost.
        Host.Collide(GameObject.Find("Saw"), ball);
        Assert.Equal("Pushable", ball.tag);
        Assert.True(GameObject.Find("Broken").activeSelf);
        Assert.False(ball.GetComponent<SpriteRenderer>().enabled || ball.GetComponent<CircleCollider2D>().enabled);
        Assert.False(GameObject.Find("wheel_goal").GetComponent<BoxCollider2D>().enabled);
        AssertLost();

        // A fresh round starts. A single foot hit is expected to bring hitpoints from the earlier
        // value of 1 down to 0, enable the foot's animator and play pain4 once.
        Go();
        var foot = GameObject.Find("Foot");
        Host.Trigger(foot, Player);
        Assert.Equal(0, Points.hitpoints);
        Assert.True(foot.GetComponent<Animator>().enabled);
        Assert.Equal(1, Plays(GameObject.Find("pain4")));
        AssertLost();
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P5_FailureTriggers_HoleSwingAndBottleLoseTheLevel()
    {
        Level("Treehouse2", 2, () =>
        {
            // Hole carries the Treehouse2 component. A KillsEverything crate entering it must lose
            // the level.
            Obj("Hole", "Untagged", null, typeof(BoxCollider2D), typeof(Treehouse2));
            Obj("Crate", "KillsEverything", null, typeof(BoxCollider2D));
            // The swing's edge collider must switch off on contact with a CollusionObject before
            // the level is lost.
            Obj("Swing", "Untagged", null, typeof(EdgeCollider2D), typeof(UudestaanUudestaan));
            Obj("Door", "CollusionObject", null, typeof(BoxCollider2D));
            // A bottle still tagged NotYetPullo that touches the crate is the third way this level
            // is lost.
            Obj("Bottle", "NotYetPullo", null, typeof(BoxCollider2D), typeof(TagChange));
        });
        // Each failure path gets its own round, and AssertLost confirms the reload before the next
        // round starts.
        Go();
        Host.Trigger(GameObject.Find("Hole"), GameObject.Find("Crate"));
        AssertLost();
        Go();
        Host.Trigger(GameObject.Find("Swing"), GameObject.Find("Door"));
        Assert.False(GameObject.Find("Swing").GetComponent<EdgeCollider2D>().enabled);
        AssertLost();
        Go();
        Host.Trigger(GameObject.Find("Bottle"), GameObject.Find("Crate"));
        AssertLost();
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P6_Achievements_GuyWakesPizzaSweptSecretExitToDiscoAndOn()
    {
        Level("Cinema2", 0, () =>
        {
            Obj("Guy", "Untagged", null, typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D), typeof(ÄijäScript));
            Obj("Popcorn", "CollusionObject", null, typeof(BoxCollider2D));
            Obj("pizzaBreakableD", "Untagged", null, typeof(BoxCollider2D));
            Obj("Checker", "Untagged", null, typeof(TsekkaaPommitJaSakset));
            Obj("Record", "Untagged", null, typeof(BoxCollider2D), typeof(GoToDisco));
        });
        // The existing builder is saved before it is replaced. This lets the new lambda pass on
        // every scene other than AnimalDisco without calling itself.
        var level = Host.SceneBuilder;
        // Loading AnimalDisco builds only a Disco object with GoToDisco. That object is what
        // responds to the Space press below.
        Host.SceneBuilder = name => { if (name == "AnimalDisco") Obj("Disco", "Untagged", null, typeof(GoToDisco)); else level(name); };
        Go();
        var guy = GameObject.Find("Guy");
        Host.Collide(guy, GameObject.Find("Popcorn"));
        // Two popcorn collisions fire UFF once and play one sound. Assert.Equal with an array
        // requires Wakemeup to be the only achievement so far.
        Host.Collide(guy, GameObject.Find("Popcorn"));
        Assert.True(Fired(guy, "UFF"));
        Assert.Equal(1, Plays(guy));
        Assert.Equal(new[] { "Wakemeup" }, SteamManager.achievements);

        UnityEngine.Object.Destroy(GameObject.Find("pizzaBreakableD"));
        // Destroy completes at the end of a frame, so two frames pass before the missing pizza can
        // be noticed and Pizzasweeper granted.
        Host.Frame(2);
        Assert.Contains("Pizzasweeper", SteamManager.achievements);

        Host.Trigger(GameObject.Find("Record"), Player);
        // The record switches scenes, and the new scene becomes active on the next frame.
        // Barnparty is granted and the player object no longer exists.
        Host.Frame();
        Assert.Equal("AnimalDisco", SceneManager.GetActiveScene().name);
        Assert.Contains("Barnparty", SteamManager.achievements);
        Assert.Null(Player);
        // Pressing Space in the disco moves on to MummolaNavetta.
        Host.Press(KeyCode.Space);
        Assert.Equal("MummolaNavetta", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P7_WedgeDoorBarrel_WedgeInPlaceStopsHatchAndLocksDoorStopperFreezesBarrelAndCart()
    {
        // Work1 is loaded without a builder. Every prop in this test is created after play starts.
        Level("Work1");
        Go();
        var wedge = Obj("Kiila", "Untagged", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Kiilaskripti));
        var catcher = Obj("Catch", "Untagged", null, typeof(BoxCollider2D), typeof(BlokkaaLuukku));
        var hatch = Obj("HatchSmall", "Untagged", null, typeof(Rigidbody2D), typeof(BoxCollider2D));
        var door = Obj("Door", "Untagged", null, typeof(BoxCollider2D));
        // DoorLock is built as a child of Door, and its OpenSomethingScript is pointed back at the
        // door.
        var doorLock = Make("DoorLock", "CollusionObject", door.transform, g => g.GetComponent<OpenSomethingScript>().puffORhatch = door,
            typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(DraggableObjects), typeof(OpenSomethingScript));
        // The door stop holds the lock, so wedge contact with it can change the lock's state code
        // asserted below.
        var doorStop = Obj<OVISTOP>("DoorStop", o => o.ovilukko = doorLock, "Untagged", typeof(BoxCollider2D));
        var hatchBody = hatch.GetComponent<Rigidbody2D>();
        hatchBody.velocity = new Vector2(0, -3);
        // One frame runs before the check that the wedge's Rigidbody2D mass is 8.
        Host.Frame();
        Assert.Equal(8f, wedge.GetComponent<Rigidbody2D>().mass);
        Host.Collide(wedge, hatch);
        // The wedge is not yet in place, so a collision with the hatch must not freeze it.
        Assert.False(hatchBody.isKinematic);

        Host.Trigger(catcher, wedge, "Stay");
        Host.Trigger(doorStop, wedge, "Stay");
        // With the wedge staying in both the catcher and the door stop, the lock's code becomes
        // 55.
        Assert.Equal(55, doorLock.GetComponent<OpenSomethingScript>().fridge1hatch2null3);
        // Pulling the blocked lock must not start opening. The door collider stays on and the lock
        // keeps Door as its parent.
        Pull(doorLock);
        Assert.False(doorLock.GetComponent<OpenSomethingScript>().openingthehatch);
        Assert.True(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(door.transform, doorLock.transform.parent);
        // Two seconds later the hand holds nothing and the arm is no longer rolling back, so the
        // failed pull has fully released.
        Host.Seconds(2f);
        Assert.Null(Hand.GrabThisObject);
        Assert.False(Arm.rollingback);
        Host.Collide(wedge, hatch);
        // With the wedge in place, the same collision now makes the hatch kinematic, zeroes its
        // velocity and freezes all its axes.
        Assert.True(hatchBody.isKinematic && hatchBody.velocity == Vector2.zero);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, hatchBody.constraints);
        Host.Trigger(catcher, wedge, "Exit");
        Host.Trigger(doorStop, wedge, "Exit");
        Assert.False(wedge.GetComponent<Kiilaskripti>().paikoillaan);
        // Leaving both zones clears the wedge's in-place flag and sets the lock code to 4.
        Assert.Equal(4, doorLock.GetComponent<OpenSomethingScript>().fridge1hatch2null3);

        var barrel = Obj("Barrel", "Untagged", null, typeof(Rigidbody2D), typeof(CircleCollider2D));
        var cart = Obj("Karry", "Untagged", null, typeof(Rigidbody2D), typeof(BoxCollider2D));
        cart.GetComponent<Rigidbody2D>().velocity = Vector2.left;
        // A StopBarrel hit on a barrel only freezes its X position.
        Host.Collide(Obj("BarrelStop", "Untagged", null, typeof(BoxCollider2D), typeof(StopBarrel)), barrel);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, barrel.GetComponent<Rigidbody2D>().constraints);
        // The same component on a cart makes it kinematic and zeroes the leftward velocity given
        // on the line above.
        Host.Collide(Obj("CartStop", "Untagged", null, typeof(BoxCollider2D), typeof(StopBarrel)), cart);
        Assert.True(cart.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(Vector2.zero, cart.GetComponent<Rigidbody2D>().velocity);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P8_BarriersAndBreaking_ToolClearsBarrierKnifeDropsBoxBinTipsBallBurnsBox()
    {
        // Four DangerZone objects are built. The barrier gets all four, and the birdhouse rope is
        // the first of them.
        var zones = Enumerable.Range(0, 4).Select(i => Obj("Zone" + i, "Untagged", null, typeof(DangerZone))).ToArray();
        var barrier = Obj<BlockObjectsUnlessTool>("Barrier", b => { b.one = zones[0]; b.two = zones[1]; b.three = zones[2]; b.four = zones[3]; }, "Untagged", typeof(BoxCollider2D));
        var birdhouse = Obj<Lintukoto>("Birdhouse", l => l.rope = zones[0], "Untagged", typeof(Rigidbody2D), typeof(BoxCollider2D));
        // The birdhouse starts kinematic, so the later check shows it was released when the
        // barrier was cleared.
        birdhouse.GetComponent<Rigidbody2D>().isKinematic = true;
        var bomb = Obj("Bomb", "TickingBomb", null, typeof(Rigidbody2D), typeof(CircleCollider2D));
        Host.Trigger(barrier, bomb);
        // A TickingBomb reaching the barrier has its position frozen on both axes.
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, bomb.GetComponent<Rigidbody2D>().constraints);
        Host.Trigger(barrier, Obj("Spoon", "CollusionObject", null, typeof(BoxCollider2D)));
        Host.Seconds(0.5f);
        // A CollusionObject spoon must not clear the barrier. All four zones are still alive half
        // a second later.
        Assert.True(zones.All(z => z));
        Host.Trigger(barrier, Obj("Saw", "Tool", null, typeof(BoxCollider2D)));
        Host.Seconds(0.05f);
        // A Tool-tagged saw releases the birdhouse within 0.05 seconds.
        Assert.False(birdhouse.GetComponent<Rigidbody2D>().isKinematic);
        Host.Seconds(0.9f);
        // After a further 0.9 seconds all four zones and the barrier itself are destroyed.
        Assert.True(zones.All(z => !z) && !barrier);

        var skewer = Obj("Skewer", "Tool", null, typeof(BoxCollider2D));
        // The glow is a child of the skewer, and the birdhouse colliding with the skewer must hide
        // it.
        var glow = Obj("Glow", "Untagged", skewer.transform, typeof(SpriteRenderer), typeof(GlowSpinner));
        Host.Collide(birdhouse, skewer);
        Assert.False(glow.GetComponent<SpriteRenderer>().enabled);

        var topBox = Obj("TopBox", "Untagged", null, typeof(DangerZone));
        Host.Trigger(Obj<KnifeDestroysTopBox>("Shelf", k => k.topBox = topBox, "Untagged", typeof(BoxCollider2D)), Obj("Knife", "Tool", null, typeof(BoxCollider2D)));
        Host.Seconds(0.2f);
        // A Tool-tagged knife reaching the shelf destroys the top box within 0.2 seconds.
        Assert.False(topBox);

        var bin = Obj<KaatuvaRoskis>("Bin", k => k.Jointti = Obj("Lid", "Untagged", null, typeof(HingeJoint2D)).GetComponent<HingeJoint2D>(),
            "Untagged", typeof(HingeJoint2D), typeof(Rigidbody2D), typeof(AudioSource), typeof(Outline), typeof(BoxCollider2D));
        var lid = GameObject.Find("Lid").GetComponent<HingeJoint2D>();
        // The lid hinge starts disabled with its motor on. The ball collision enables it, and 1.6
        // seconds later its motor is expected off.
        lid.enabled = false;
        lid.useMotor = true;
        var ball = Obj("Ball", "Ballero", null, typeof(CircleCollider2D), typeof(Rigidbody2D));
        Host.Collide(bin, ball);
        // The ball tips the bin: the lid joint switches on, the bin's own hinge motor runs and the
        // outline goes off.
        Assert.True(lid.enabled && bin.GetComponent<HingeJoint2D>().useMotor);
        Assert.False(bin.GetComponent<Outline>().enabled);
        Host.Seconds(1.6f);
        Assert.Equal(1, Plays(bin));
        Assert.False(lid.useMotor);
        // Once settled, the bin has played one sound and is frozen on every axis.
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, bin.GetComponent<Rigidbody2D>().constraints);

        // Each crate gets a Particles child, ten inactive Flame children and the next crate to set
        // alight.
        GameObject Burnable(string name, GameObject other) => Obj<BreakThisWithBallTouch>(name, b =>
        {
            Obj("Particles", "Untagged", b.transform);
            b.flames = Enumerable.Range(0, 10).Select(i => Obj("Flame", "Untagged", b.transform, typeof(SpriteRenderer), typeof(Animator))).ToArray();
            foreach (var f in b.flames) f.SetActive(false);
            b.ThisBurnsToo = other;
        }, "Untagged", typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
        // The crates are built from the end of the chain so each can reference the next: Crate
        // lights Crate2, Crate2 lights Crate3, and Crate3 lights nothing.
        var crate3 = Burnable("Crate3", null);
        var crate2 = Burnable("Crate2", crate3);
        var crate = Burnable("Crate", crate2);
        Host.Trigger(crate, ball);
        Host.Seconds(1f);
        // One ball touch on Crate starts Crate and Crate2 fading within a second, and Crate2 plays
        // one sound.
        Assert.True(crate.GetComponent<SpriteRenderer>().color.a < 1f && crate2.GetComponent<SpriteRenderer>().color.a < 1f);
        Assert.Equal(1, Plays(crate2));
        // A second touch, on Crate2, leads to all three crates being destroyed within two seconds.
        Host.Trigger(crate2, ball);
        Host.Seconds(2f);
        Assert.False(crate || crate2 || crate3);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P9_KnockBounceSlip_BallSlowsAndKnocksBottleHazardBouncesFloorPushes()
    {
        var ball = Obj("Ball", "Untagged", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(KnockPulloSlowDownThis));
        var bottle = Obj("Bottle", "NotYetPullo", null, typeof(Rigidbody2D), typeof(BoxCollider2D));
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        // Two collisions with a NotYetPullo bottle take the ball from (10, 0) to exactly (2, 0)
        // and set its drag to 0.9. The bottle must be pushed toward negative X.
        Host.Collide(ball, bottle);
        Host.Collide(ball, bottle);
        Assert.Equal(new Vector2(2, 0), ball.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0.9f, ball.GetComponent<Rigidbody2D>().drag);
        Assert.True(bottle.GetComponent<Rigidbody2D>().velocity.x < 0);

        var hazard = Obj("Hazard", "Untagged", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(BouncingHazard));
        var wall = Obj("Wall", "Scenery", null, typeof(BoxCollider2D));
        // One frame runs before the hazard hits the wall.
        Host.Frame();
        Host.Collide(hazard, wall);
        float speed = hazard.GetComponent<Rigidbody2D>().velocity.magnitude;
        // After the bounce, the hazard must be moving, at a speed no higher than 60.
        Assert.True(speed > 0 && speed <= 60);

        var floor = Obj("Floor", "Untagged", null, typeof(BoxCollider2D), typeof(Slippery));
        var crate = Obj("Crate", "Untagged", null, typeof(Rigidbody2D), typeof(BoxCollider2D));
        // Until OUJEAAA is called, a crate resting on the floor is not pushed.
        Host.Collide(floor, crate, "Stay");
        Assert.Equal(Vector2.zero, crate.GetComponent<Rigidbody2D>().velocity);
        floor.GetComponent<Slippery>().OUJEAAA();
        Host.Collide(floor, crate, "Stay");
        // After OUJEAAA, the same stay contact pushes the crate toward positive X.
        Assert.True(crate.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P10_CartStart_ReleasesCartAndHatchOrPushesOnceInHolidays3()
    {
        GameObject Cart() => Obj("Karry", "Untagged", null, typeof(Rigidbody2D), typeof(AudioSource));
        // A scene loaded with LoadScene only becomes active on the next frame, so a frame passes
        // before any objects are created.
        SceneManager.LoadScene("Work1");
        Host.Frame();
        var hatch = Obj("luukku", "Untagged", null, typeof(Rigidbody2D));
        var cart = Cart();
        // The hatch and the cart start kinematic and the cart is fully frozen, so the asserts show
        // the starter releasing both.
        hatch.GetComponent<Rigidbody2D>().isKinematic = cart.GetComponent<Rigidbody2D>().isKinematic = true;
        cart.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        // In Work1, starting the cart frees both bodies, sends the cart left and plays one sound.
        Obj<StarttaaKarry>("Starter", s => s.karry = cart).GetComponent<StarttaaKarry>().aloitappa();
        Assert.False(hatch.GetComponent<Rigidbody2D>().isKinematic || cart.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(cart.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(1, Plays(cart));

        SceneManager.LoadScene("Holidays3");
        Host.Frame();
        cart = Cart();
        var first = Obj<StarttaaKarry>("Starter1", s => s.karry = cart).GetComponent<StarttaaKarry>();
        // The two Holidays3 starters point at each other through toinen.
        var second = Obj<StarttaaKarry>("Starter2", s => { s.karry = cart; s.toinen = first.gameObject; }).GetComponent<StarttaaKarry>();
        first.toinen = second.gameObject;
        // The cart's X velocity is recorded after the first starter runs.
        first.aloitappa();
        float pushed = cart.GetComponent<Rigidbody2D>().velocity.x;
        // The second starter must leave that velocity unchanged and add no second sound, so only
        // one push happens in total.
        second.aloitappa();
        Assert.True(pushed > 0);
        Assert.Equal(pushed, cart.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(1, Plays(cart));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P11_SceneEvents_ChairReleasedQuietlyLeverSlidesBlocksElfPushedShelfSwappedTomatoSplatsFeatherDrifts()
    {
        var chair = Obj<Kiikkustuolissa>("Chair", k => k.kiikkutuali = Obj("Rocker", "Untagged", null, typeof(Rigidbody2D)), "Untagged", typeof(AudioSource), typeof(BoxCollider2D), typeof(DropSound));
        var rocker = GameObject.Find("Rocker").GetComponent<Rigidbody2D>();
        rocker.isKinematic = true;
        var floor = Obj("Floor", "Scenery", null, typeof(BoxCollider2D));
        // starttaile is called before the floor contact below, which must release the rocker
        // without any sound.
        chair.GetComponent<Kiikkustuolissa>().starttaile();
        Host.Collide(chair, floor);
        Assert.False(rocker.isKinematic);
        Assert.Equal(0, Plays(chair));
        Host.Seconds(1.1f);
        // A contact 1.1 seconds later plays the drop sound once, so landing noise waits for a
        // delay after release.
        Host.Collide(chair, floor);
        Assert.Equal(1, Plays(chair));

        var blocks = new[] { Obj("Block0"), Obj("Block1"), Obj("Block2") };
        var lever = Obj<ImportantVipuScript>("vipuimportant", v => { v.next0 = blocks[0]; v.next1 = blocks[1]; v.next2 = blocks[2]; }).GetComponent<ImportantVipuScript>();
        // Each movestuff call is followed by 31 frames.
        for (int i = 0; i < 3; i++)
        {
            lever.movestuff();
            Host.Frame(31);
        }
        // After three calls the blocks sit at -0.6, -1.2 and -1.8 on X. Rounding to two decimals
        // absorbs float drift from the frame-by-frame movement.
        Assert.Equal(new[] { -0.6f, -1.2f, -1.8f }, blocks.Select(b => (float)Math.Round(b.transform.position.x, 2)));
        // The lever renames itself to vipuused.
        Assert.Equal("vipuused", lever.name);

        // The drop object is registered under Prefabs/ElfDrop. Copies made with Instantiate get
        // Unity's "(Clone)" suffix, which is the name checked below.
        var elfDrop = Host.Asset("Prefabs/ElfDrop", new GameObject("ElfDrop"));
        var elf = Obj<SplatOnFall>("Elf", s => { s.splat = true; s.pisara = elfDrop; }, "Untagged", typeof(Rigidbody2D), typeof(TonttuScripti));
        var glow = Obj("Glow", "Untagged", elf.transform, typeof(SpriteRenderer), typeof(GlowSpinner));
        Host.Collide(elf, floor);
        // Pushing the elf must hide the glow on its child.
        elf.GetComponent<TonttuScripti>().HardToBeTonttu();
        Assert.False(glow.GetComponent<SpriteRenderer>().enabled);
        Host.Seconds(0.25f);
        // A quarter second later the elf moves at 50 on X and has one drop left.
        Assert.Equal(50f, elf.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(1, elf.GetComponent<SplatOnFall>().NumberOfDrops);
        Host.Collide(elf, floor);
        // A fall after the push leaves an ElfDrop copy in the scene.
        Assert.NotNull(GameObject.Find("ElfDrop(Clone)"));

        var drop = Host.Asset("Prefabs/Drop", new GameObject("Drop"));
        // The tomato is named "tomat (1)" and allows two drops.
        var tomato = Obj<SplatOnFall>("tomat (1)", t => { t.pisara = drop; t.NumberOfDrops = 2; }, "Untagged", typeof(CircleCollider2D));
        GameObject Hidden(string name) { var g = Obj(name); g.SetActive(false); return g; }
        var extra = Obj<MummolaExtra>("Kitchen", m =>
        {
            m.vanha = Obj("OldShelf", "Untagged", null, typeof(SpriteRenderer), typeof(PolygonCollider2D));
            m.hylly1 = Obj("Shelf1", "Untagged", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
            m.hylly2 = Obj("Shelf2", "Untagged", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
            m.uusi = Hidden("NewShelf");
            m.hylly1kaks = Hidden("Shelf1b");
            m.hylly2kaks = Hidden("Shelf2b");
        }).GetComponent<MummolaExtra>();
        Host.Collide(tomato, floor);
        // Before TuhoaVanha runs, the tomato falling on the floor must create no drop.
        Assert.Null(GameObject.Find("Drop(Clone)"));
        extra.TuhoaVanha();
        // TuhoaVanha hides the old shelf and removes its collision, turns off Shelf1's collider
        // and Shelf2's sprite, and activates the three replacements.
        Assert.False(extra.vanha.GetComponent<SpriteRenderer>().enabled || extra.vanha.GetComponent<PolygonCollider2D>().enabled);
        Assert.False(extra.hylly1.GetComponent<BoxCollider2D>().enabled || extra.hylly2.GetComponent<SpriteRenderer>().enabled);
        Assert.True(extra.uusi.activeSelf && extra.hylly1kaks.activeSelf && extra.hylly2kaks.activeSelf);
        Host.Collide(tomato, floor);
        Host.Collide(tomato, floor);
        // After the swap, two falls leave exactly two Drop copies, matching NumberOfDrops = 2.
        Assert.Equal(2, GameObject.FindObjectsOfType<Transform>().Count(t => t.name == "Drop(Clone)"));

        var feather = Obj("Feather", "Untagged", null, typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(featherscript));
        feather.GetComponent<featherscript>().StartFeathering();
        Assert.False(feather.GetComponent<PolygonCollider2D>().enabled);
        // Feathering switches off the collider and draws the feather at sorting order 99.
        Assert.Equal(99, feather.GetComponent<SpriteRenderer>().sortingOrder);
        Host.Frame(10);
        // Ten frames later the feather has drifted past x = 0.9. Eighty-five frames after that it
        // is destroyed.
        Assert.True(feather.transform.position.x > 0.9f);
        Host.Frame(85);
        Assert.False(feather);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P12_TrapsAndSpawners_PlayerSetsTrapDropsStartLateSparksFlyLeftRightDown()
    {
        var trap = Obj("Trap");
        trap.SetActive(false);
        var trigger = Obj<TrapActivate>("TrapTrigger", t => t.trap = trap.transform, "Untagged", typeof(BoxCollider2D));
        // A plain crate must not arm the trap.
        Host.Trigger(trigger, Obj("Crate", "Untagged", null, typeof(BoxCollider2D)));
        Assert.False(trap.activeSelf);
        // A Player-tagged hand activates the trap and deactivates the trigger object itself.
        Host.Trigger(trigger, Obj("Hand", "Player", null, typeof(PolygonCollider2D)));
        Assert.True(trap.activeSelf);
        Assert.False(trigger.activeSelf);

        var spark = Host.Asset("Prefabs/Spark", new GameObject("Spark", typeof(Rigidbody2D), typeof(SparkLauncher)));
        // The spawner starts disabled. The StartDrops component below holds it and an Animator
        // added to the same machine.
        var machine = Obj<ProjectileSpawner>("TrapMachine", p => { p.projectile = spark; p.enabled = false; });
        var drops = Obj<StartDrops>("Drops", d => { d.StartDelay = 2; d.aa = machine.AddComponent<Animator>(); d.bee = machine.GetComponent<ProjectileSpawner>(); });
        machine.GetComponent<Animator>().enabled = false;
        // At 1.9 seconds, before the 2-second StartDelay, both the spawner and the animator are
        // still off.
        Host.Seconds(1.9f);
        Assert.False(machine.GetComponent<ProjectileSpawner>().enabled || machine.GetComponent<Animator>().enabled);
        Host.Seconds(0.2f);
        // By 2.1 seconds the animator has been switched on.
        Assert.True(machine.GetComponent<Animator>().enabled);
        Host.Seconds(3f);
        // Three more seconds later, every SparkLauncher velocity is read in the order
        // FindObjectsOfType returns the launchers.
        var v = UnityEngine.Object.FindObjectsOfType<SparkLauncher>().Select(x => x.GetComponent<Rigidbody2D>().velocity).ToArray();
        Assert.Equal(3, v.Length);
        // Exactly three launchers exist. The first moves left and up, the second moves right and
        // up, and the third is at rest.
        Assert.True(v[0].x < 0 && v[0].y > 0 && v[1].x > 0 && v[1].y > 0);
        Assert.Equal(Vector2.zero, v[2]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P13_Billiards_CueHandPushesBallPocketSpawnsNewBallCushionClacks()
    {
        Level("Cinema1", 0, () =>
        {
            var arm = Resources.Load<GameObject>("Prefabs/PivotChild");
            // The cue behaviour is added to the arm prefab and uses the prefab's own
            // RollBackPositions and Animator.
            var cue = arm.AddComponent<BilliardBallScript>();
            cue.rollbackpositions = arm.GetComponent<RollBackPositions>();
            cue.animaattori = arm.GetComponent<Animator>();
            // The billiard ball uses the 3D Rigidbody, so the contacts below go through Collide3D.
            Obj("Pallo", "Ballero", null, typeof(Rigidbody), typeof(Animator), typeof(AudioSource));
            Obj("Pocket", "Scenery", null, typeof(Stopme));
            Obj("Cushion", "Untagged", null, typeof(Stopme));
        });
        Go();
        var ball = GameObject.Find("Pallo");
        // The push stops arm movement, fires PushBall and sets the ball's velocity to the arm's up
        // vector times 50.
        Host.Collide3D(Player, ball);
        Assert.False(Arm.movement.movementon);
        Assert.True(Fired(Player, "PushBall"));
        Assert.Equal(Player.transform.up * 50, ball.GetComponent<Rigidbody>().velocity);
        Host.Seconds(0.55f);
        // Arm movement is back on 0.55 seconds later.
        Assert.True(Arm.movement.movementon);

        Host.Collide3D(GameObject.Find("Cushion"), ball);
        // The cushion plays the ball's clack sound once.
        Assert.Equal(1, Plays(ball));
        Host.Collide3D(GameObject.Find("Pocket"), ball);
        // The pocket stops the ball, fires Kekkuulio and plays the fanfare once.
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
        Assert.True(Fired(ball, "Kekkuulio"));
        Assert.Equal(1, Arm.sounds.fanfare.plays);
        Host.Seconds(2.6f);
        Assert.False(ball);
        // About 2.6 seconds later the old ball is gone. A copy named "Pallo(Clone)" sits at (0, 0,
        // -2) and keeps the Ballero tag.
        var next = GameObject.Find("Pallo(Clone)");
        Assert.Equal(new Vector3(0, 0, -2), next.transform.position);
        Assert.Equal("Ballero", next.tag);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P14_Grill_FoodOnGrillGetsFixedAndGrilledForAPointFoodTakenOffDoesNot()
    {
        Level("Holidays2", 2, () =>
        {
            // Every food item is a Tool with dragging, ToolFickle and Outline, which are the parts
            // the grill switches.
            GameObject Food(string name) => Obj(name, "Tool", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D),
                typeof(Rigidbody2D), typeof(DraggableObjects), typeof(ToolFickle), typeof(Outline));
            Obj<GrillausScripti>("Grill", g => { g.maissi = Food("Corn"); g.varras = Food("Skewer"); g.kana = Food("Chicken"); },
                "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D)).GetComponent<Animator>().enabled = false;
            Obj("RuokaTappaja", "Untagged", null, typeof(AudioSource));
        });
        var grill = GameObject.Find("Grill");
        var corn = GameObject.Find("Corn");
        var chicken = GameObject.Find("Chicken");
        // Corn is dimmed to alpha 0.5, so the check for white shows the grill restored it.
        corn.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        Host.Trigger(grill, corn);
        Host.Trigger(grill, chicken);
        // Chicken enters and leaves again, so only corn is on the grill when the frame ends.
        Host.Trigger(grill, chicken, "Exit");
        Host.Frame();
        // A frame passes first because component removal completes at the end of a frame.
        Assert.Null(corn.GetComponent<DraggableObjects>());
        // Corn on the grill loses dragging but can still be taken. Its outline is on with color 1
        // and its sprite is white.
        Assert.True(corn.GetComponent<ToolFickle>().canTake && corn.GetComponent<Outline>().enabled);
        Assert.Equal(1, corn.GetComponent<Outline>().color);
        Assert.Equal(Color.white, corn.GetComponent<SpriteRenderer>().color);
        Assert.NotNull(chicken.GetComponent<DraggableObjects>());
        // Chicken, taken off the grill, keeps dragging and outline color 0.
        Assert.Equal(0, chicken.GetComponent<Outline>().color);

        grill.GetComponent<GrillausScripti>().NYRILLATAAN();
        Assert.True(grill.GetComponent<Animator>().enabled);
        Host.Seconds(3f);
        Assert.Equal(1, Points.tellPoints());
        // Grilling for three seconds gives one point and tints the corn's red channel to 214/255,
        // about 0.839, compared to three places.
        Assert.Equal(214 / 255f, corn.GetComponent<SpriteRenderer>().color.r, 3);
        Assert.True(Fired(grill, "RILLAAMORE"));
        // The RILLAAMORE trigger fires and the RuokaTappaja sound plays once.
        Assert.Equal(1, Plays(GameObject.Find("RuokaTappaja")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P15_LiftAndCrane_NutsLowerBarAndRaiseWallButtonLiftsCraneUntilWeightLeaves()
    {
        var bar = Obj("Bar");
        var wall = Obj("Wall", "Untagged", null, typeof(AudioSource));
        var nut1 = Obj("Nut1", "Untagged", null, typeof(CircleCollider2D));
        var nut2 = Obj("Nut2", "Untagged", null, typeof(CircleCollider2D));
        var lift = Obj<AutomaattiSeinännostaja>("Lift", a =>
        {
            a.gear1 = Obj("Gear1", "Untagged", null, typeof(Animator));
            a.gear2 = Obj("Gear2", "Untagged", null, typeof(Animator));
            a.gear3 = Obj("Gear3", "Untagged", null, typeof(Animator));
            a.nut1 = nut1; a.nut2 = nut2;
            a.bolt = Obj("Bolt", "Untagged", null, typeof(CircleCollider2D));
            a.hissitama = bar; a.hissituo = wall;
        }, "Untagged", typeof(BoxCollider2D));
        Host.Trigger(lift, nut1);
        // With one nut on the lift, 50 frames move the nut under the bar. The bar drops to -0.95,
        // the wall rises to 4.275 and Gear1 spins.
        Host.Frame(50);
        Assert.Equal(bar.transform, nut1.transform.parent);
        Assert.Equal(-0.95f, bar.transform.position.y, 3);
        // The wall's movement is 4.5 times the bar's: 0.95 × 4.5 = 4.275.
        Assert.Equal(4.275f, wall.transform.position.y, 3);
        Assert.True(Fired(GameObject.Find("Gear1"), "SPINME"));
        Host.Trigger(lift, nut1, "Exit");
        // When the nut leaves, 25 frames return the bar to 0.
        Host.Frame(25);
        Assert.Equal(0f, bar.transform.position.y, 3);
        Host.Trigger(lift, nut1);
        Host.Trigger(lift, nut2);
        Host.Frame(50);
        // With both nuts, both heights double: the bar is at -1.9 and the wall at 8.55, again a
        // ratio of 4.5. Each raise plays the wall sound, giving 2 plays.
        Assert.Equal(-1.9f, bar.transform.position.y, 3);
        Assert.Equal(8.55f, wall.transform.position.y, 3);
        Assert.Equal(2, Plays(wall));

        var crane = Obj("Crane", "Untagged", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(BoxCollider2D), typeof(BoxCollider2D));
        var winch = Obj("Winch", "Untagged", null, typeof(AudioSource));
        var weight = Obj("Weight", "Untagged", null, typeof(BoxCollider2D));
        var button = Obj<KytkinNappiJutskaPutska>("Button", k =>
        {
            k.nosturi = crane;
            k.nosturiChild = Obj("Hook", "Untagged", null, typeof(SpriteRenderer));
            // The button is given the weight's collider and its own collider.
            k.aktivaattori = weight.GetComponent<Collider2D>();
            k.thisone = k.GetComponent<Collider2D>();
            k.parent = winch.transform;
            k.rope1 = Obj("Rope1");
            k.rope2 = Obj("Rope2");
        }, "Untagged", typeof(BoxCollider2D), typeof(AudioSource));
        Host.Trigger(button, weight);
        Host.Seconds(0.4f);
        // With the weight on, within 0.4 seconds the crane rises above 0.5, the winch drops below
        // 0 and the button plays once.
        Assert.True(crane.transform.position.y > 0.5f && winch.transform.position.y < 0);
        Assert.Equal(1, Plays(button));
        Host.Trigger(button, weight, "Exit");
        Host.Seconds(0.2f);
        Host.Trigger(button, weight);
        // Taking the weight off lowers the crane for 0.2 seconds. Putting it back must raise the
        // crane again from that lowered height.
        float lowered = crane.transform.position.y;
        Host.Seconds(0.3f);
        Assert.True(crane.transform.position.y > lowered);
        Host.Trigger(button, weight, "Exit");
        Host.Seconds(0.6f);
        // Once the weight leaves, 0.6 seconds bring the crane and the winch back to 0. That makes
        // two winch plays and one crane play.
        Assert.Equal(0f, crane.transform.position.y, 3);
        Assert.Equal(0f, winch.transform.position.y, 3);
        Assert.Equal(2, Plays(winch));
        Assert.Equal(1, Plays(crane));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P16_HatchSlamBack_OpenedHatchHittingTheArmSwingsBackAndRelocks()
    {
        Level("Work1", 0, () =>
        {
            var hatch = Obj("Hatch", "Untagged", null, typeof(PolygonCollider2D), typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(HurtsTrail));
            hatch.GetComponent<HingeJoint2D>().useMotor = true;
            // The hatch starts on a motor with speed 100. The slam-back check expects the speed to
            // be negated to -100.
            hatch.GetComponent<HingeJoint2D>().motor = new JointMotor2D { motorSpeed = 100, maxMotorTorque = 1000 };
            hatch.GetComponent<Rigidbody2D>().isKinematic = true;
            Make("Handle", "CollusionObject", hatch.transform, g => g.GetComponent<OpenSomethingScript>().puffORhatch = hatch,
                typeof(BoxCollider2D), typeof(Outline), typeof(DraggableObjects), typeof(OpenSomethingScript));
            Obj("Hinge", "Untagged", hatch.transform);
        });
        // Play starts with the hatch set up as the level builder left it.
        Go();
        var hatch = GameObject.Find("Hatch");
        var handle = GameObject.Find("Handle");
        // The closed position is recorded before any movement, so the hatch must return exactly
        // here.
        Vector3 closedAt = hatch.transform.position;
        Host.Seconds(1f);
        Pull(handle);
        // Pulling the handle starts opening, and the handle is still the hatch's first child.
        Assert.True(handle.GetComponent<OpenSomethingScript>().openingthehatch);
        Assert.Same(handle.transform, hatch.transform.GetChild(0));
        Host.Seconds(2f);
        Assert.False(Arm.rollingback);

        // The hatch is made dynamic and is moved and turned 60 degrees, so it is away from its
        // closed pose when it hits the arm.
        hatch.GetComponent<Rigidbody2D>().isKinematic = false;
        hatch.transform.position += new Vector3(1, 1, 0);
        hatch.transform.Rotate(0, 0, 60);
        var trail = Arm.trailrender.trail;
        // The arm's trail is retagged HurtsArm so the hatch's HurtsTrail contact counts as hitting
        // the arm.
        trail.tag = "HurtsArm";
        Host.Collide(hatch, trail);
        Host.Seconds(0.1f);
        // Within 0.1 seconds the motor speed is negated and the hatch collider is switched off.
        Assert.Equal(-100f, hatch.GetComponent<HingeJoint2D>().motor.motorSpeed);
        Assert.False(hatch.GetComponent<PolygonCollider2D>().enabled);
        Host.Seconds(0.8f);
        // After a further 0.8 seconds the hatch is back at its closed position and rotation. Its
        // motor is off, it is kinematic again, and the handle's collider and outline are back on.
        Assert.Equal(closedAt, hatch.transform.position);
        Assert.Equal(Quaternion.identity, hatch.transform.rotation);
        Assert.False(hatch.GetComponent<HingeJoint2D>().useMotor);
        Assert.True(hatch.GetComponent<Rigidbody2D>().isKinematic && hatch.GetComponent<PolygonCollider2D>().enabled);
        Assert.True(handle.GetComponent<BoxCollider2D>().enabled && handle.GetComponent<Outline>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P17_DropZone_FallingThingsBreakBottleLosesAtticAchievements()
    {
        Level("AtticChild", 0, () =>
        {
            Obj<HitHeadScript>("Drop", h => h.splash = Obj("Splash", "Untagged", null, typeof(Animator)), "Untagged", typeof(AudioSource), typeof(AudioSource), typeof(BoxCollider2D));
            Obj("Web0", "SpiderZone", null, typeof(BoxCollider2D));
            Obj("Web1", "SpiderZone", null, typeof(BoxCollider2D));
            Obj("Ball", "Ballero", null, typeof(CircleCollider2D));
            Obj("Scissors", "Tool", null, typeof(BoxCollider2D));
            Obj("Bottle", "NotYetPullo", null, typeof(BoxCollider2D));
            // The fuse is built as a child of the bomb, and it must disappear before the bomb
            // does.
            Obj("Fuse", "Untagged", Obj("Bomb", "TickingBomb", null, typeof(CircleCollider2D)).transform);
        });
        Go();
        var drop = GameObject.Find("Drop");
        var ball = GameObject.Find("Ball");
        Host.Trigger(drop, ball);
        Host.Frame();
        // A ball landing in the drop zone loses its collider by the next frame, plays both drop
        // sounds and fires "set" on the splash.
        Assert.Null(ball.GetComponent<Collider2D>());
        Assert.True(drop.GetComponents<AudioSource>().All(a => a.plays > 0));
        Assert.True(Fired(GameObject.Find("Splash"), "set"));
        Host.Seconds(0.3f);
        // The ball is gone 0.3 seconds later, and no achievement has been granted.
        Assert.False(ball);
        Assert.Empty(SteamManager.achievements);

        Host.Trigger(drop, GameObject.Find("Scissors"));
        // Scissors reaching the zone grant Oncemoreplease and nothing else.
        Assert.Equal(new[] { "Oncemoreplease" }, SteamManager.achievements);
        UnityEngine.Object.Destroy(GameObject.Find("Web0"));
        // Web0 is one of two SpiderZone webs. Two frames after it is destroyed, Pyromaniac is
        // granted.
        Host.Frame(2);
        Assert.Contains("Pyromaniac", SteamManager.achievements);

        var bomb = GameObject.Find("Bomb");
        Host.Trigger(drop, bomb);
        Host.Frame();
        // The bomb's fuse is gone one frame after the bomb lands, and the bomb itself is gone 0.2
        // seconds later.
        Assert.Null(GameObject.Find("Fuse"));
        Host.Seconds(0.2f);
        Assert.False(bomb);

        // A NotYetPullo bottle landing in the zone loses the level.
        Host.Trigger(drop, GameObject.Find("Bottle"));
        AssertLost();
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void P18_Ambient_LightsFlickerThingsKeepUprightStarsFadeBirdsFlyLampFlickersThumbThuds()
    {
        Level("Treehouse1", 0, () =>
        {
            var magpie = Obj("Magpie", "HeavyBallero");
            // The magpie starts at x = 100, away from the flying objects. Moving it to 82 later is
            // what makes Raksa react.
            magpie.transform.position = new Vector3(100, 0, 0);
            Obj<ProjectorLights>("Projector", p => { p.light1 = Obj("Light1"); p.light2 = Obj("Light2"); });
            Obj("Leaf", "Untagged", Obj("Kite", "Untagged", null, typeof(LeijuSpinniScript)).transform, typeof(Animator));
            var wheel = Obj("Wheel");
            Obj("Candle", "Untagged", wheel.transform, typeof(WheelCandle));
            Obj("Sign", "Untagged", wheel.transform, typeof(KeepUp));
            Obj("Pointer", "tahtain", null, typeof(KeepUp));
            Obj("Star", "Untagged", null, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(STARMAN));
            Obj("Bird", "Untagged", null, typeof(Animator), typeof(BoxCollider2D), typeof(HarakkaKarkuun));
            Obj("Balloon", "Untagged", null, typeof(AudioSource), typeof(LentoScriptEsteille)).transform.position = new Vector3(95, 0, 0);
            Obj("Raksa", "Untagged", null, typeof(LentoScriptEsteille)).transform.position = new Vector3(80, 0, 0);
            Obj<LightsOut>("Lamp", l => { l.valot = Obj("Beams"); l.iani = Obj("Buzz", "Untagged", null, typeof(AudioSource)).GetComponent<AudioSource>(); }, "Untagged", typeof(SpriteRenderer));
            Obj("Thumb", "Untagged", null, typeof(AudioSource), typeof(BoxCollider2D), typeof(Treehouse1thumb));
        });
        // Two frames pass before the projector's lights are sampled.
        Host.Frame(2);
        var projector = Get<ProjectorLights>("Projector");
        var lights = new[] { projector.light1, projector.light2 };
        // Over 12 single frames, Light1's active state must take both values, so it flickers.
        Assert.True(Enumerable.Range(0, 12).Select(i => { Host.Frame(); return lights[0].activeSelf; }).Distinct().Count() == 2);
        // The two projector lights are always in opposite states at this point.
        Assert.True(lights[0].activeSelf != lights[1].activeSelf);
        // The leaf must receive exactly one of the five flutter triggers.
        Assert.Single(GameObject.Find("Leaf").GetComponent<Animator>().triggers, t => new[] { "F1", "F2", "F3", "F4", "F5" }.Contains(t));

        var balloon = GameObject.Find("Balloon");
        var raksa = GameObject.Find("Raksa");
        Assert.True(balloon.transform.position.y > 0);
        Assert.Equal(1, Plays(balloon));
        // Raksa holds its x of 80 while the magpie is far away.
        Assert.Equal(80f, raksa.transform.position.x);
        GameObject.Find("Magpie").transform.position = new Vector3(82, 0, 0);
        Host.Seconds(0.5f);
        // With the magpie at 82, within 0.5 seconds Raksa moves only slightly, to between 79.9 and
        // 79.95.
        Assert.InRange(raksa.transform.position.x, 79.9f, 79.95f);

        GameObject.Find("Wheel").transform.Rotate(0, 0, 90);
        Host.Frame(10);
        // After the wheel turns 90 degrees, 10 frames restore the candle's and the sign's world
        // rotation to identity. The pointer, tagged tahtain, must still tilt by more than 3
        // degrees.
        Assert.Equal(Quaternion.identity, GameObject.Find("Candle").transform.rotation);
        Assert.Equal(Quaternion.identity, GameObject.Find("Sign").transform.rotation);
        Assert.True(GameObject.Find("Pointer").transform.eulerAngles.z > 3);

        var star = GameObject.Find("Star");
        // The star rises while fading, and it is destroyed within 1.2 seconds.
        Assert.True(star.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.True(star.GetComponent<SpriteRenderer>().color.a < 1);
        Host.Seconds(1.2f);
        Assert.False(star);

        var bird = GameObject.Find("Bird");
        Host.Trigger(bird, Obj("Hand", "Player", null, typeof(PolygonCollider2D)));
        // The first touch by a Player-tagged hand fires GO.
        Assert.True(Fired(bird, "GO"));
        bird.GetComponent<Animator>().triggers.Clear();
        Host.Trigger(bird, GameObject.Find("Hand"));
        // The trigger list is cleared so that the second touch can be checked for firing nothing
        // more.
        Assert.Empty(bird.GetComponent<Animator>().triggers);
        // The bird is destroyed 7.1 seconds later.
        Host.Seconds(7.1f);
        Assert.False(bird);


        var lamp = GameObject.Find("Lamp").GetComponent<SpriteRenderer>();
        var beams = GameObject.Find("Beams").transform;
        bool dark = false;
        // The loop checks before each frame step, so at most 720 frames pass. It stops once the
        // lamp sprite is off and the beams have a nonzero Y angle.
        for (int i = 0; i < 720 && !dark; i++, Host.Frame()) dark = !lamp.enabled && beams.eulerAngles.y != 0;
        Assert.True(dark);
        Assert.True(Plays(GameObject.Find("Buzz")) > 0);

        var thumb = GameObject.Find("Thumb");
        // A ball hitting the thumb makes no sound.
        Host.Collide(thumb, Obj("Ball", "Untagged", null, typeof(CircleCollider2D)));
        Assert.Equal(0, Plays(thumb));
        // An object named rope_and_box_only_box makes the thumb play once.
        Host.Collide(thumb, Obj("rope_and_box_only_box", "Untagged", null, typeof(BoxCollider2D)));
        Assert.Equal(1, Plays(thumb));
        Assert.Empty(Host.Errors);
    }
}
