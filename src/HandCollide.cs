/*
 * Handles contact events for a player hand and runs the coroutines that rewind it along its
 * recorded path. Collision and trigger callbacks decide whether a contact hurts, and every hurting
 * contact goes through StartLoseRollBack. StartLoseRollBack decrements
 * PointsScript.instance.hitpoints and starts either TakeHitRollBack (a short rewind, then play
 * resumes) or rollbackhand (a full rewind, then a respawn or a scene reload). StartVictoryRollBack
 * runs VICTORYrollbackhand, which rewinds fully, saves records and level progress to PlayerPrefs
 * and loads the next scene; GimmeABreak releases a held object with a short rewind. Each rewind
 * steps back through PopStack, and the rollingback and deathrollingback flags on rollbackpositions
 * keep most contact handling from starting another rewind while one runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Needs rollbackpositions, bruise, thumb and handi assigned in the inspector, since Awake, Update
/// and the contact handlers dereference them without checks.
/// </summary>
public class HandCollide : MonoBehaviour
{
    /// <summary>
    /// Loop flag for the rewind coroutines. Their pop loops run while it is 0, and rollbackhand and
    /// VICTORYrollbackhand set it to 1 once rotationstack is empty. TakeHitRollBack and the
    /// multiplayer path of rollbackhand put it back to 0 so the next rewind can loop again.
    /// </summary>
    int counter;

    Vector3[] PositionalArray;
    Quaternion[] RotationalArray;

    /// <summary>
    /// RollBackPositions whose recorded rotation stack, trail, rewind flags, movement, sounds and
    /// renderers this component drives.
    /// </summary>
    public RollBackPositions rollbackpositions;

    /// <summary>
    /// While true, OnTriggerStay2D and the HurtsArm and fallback branches of OnTriggerEnter2D do
    /// not hurt the hand; GimmeABreak clears it when it releases an object.
    /// </summary>
    public bool touchMe;
    /// <summary>
    /// Object the hand holds, read and cleared by GimmeABreak; null means GimmeABreak has nothing
    /// to release and skips straight to the touchingobject check.
    /// </summary>
    public GameObject GrabThisObject;
    /// <summary>
    /// Receives the Hurt, PushBall and BackToBusiness triggers and the Grab integer.
    /// </summary>
    public Animator animaattori;
    public GameObject thumb;
    /// <summary>
    /// Set by StartGimmeABreak before it starts GimmeABreak, so further calls are ignored until
    /// GimmeABreak clears it after its 0.9 second release wait.
    /// </summary>
    public bool gimmeabreaksingleton;
    /// <summary>
    /// While true, trigger contacts with walls and HurtsArm objects do not start a rollback;
    /// OnCollisionEnter2D does not read it, so a solid Scenery collision still hurts.
    /// </summary>
    bool dontDieFromWalls;
    /// <summary>
    /// Set by SykkiTrue and TakeHitRollBack; once true, Update pulses the colors of handi, thumb
    /// and traili every frame, and no method here sets it back to false.
    /// </summary>
    bool sykkimys;
    /// <summary>
    /// Build index one past the active scene, set in Awake and loaded by the common ending of
    /// VICTORYrollbackhand.
    /// </summary>
    public int nextscene;
    /// <summary>
    /// Per-frame color step for the pulse. Update flips its sign at the bounds, so only its
    /// magnitude of 0.002 from Awake stays fixed.
    /// </summary>
    float ix;

    /// <summary>
    /// Hidden in Awake and at every hit, and shown again at the end of TakeHitRollBack.
    /// </summary>
    public GameObject bruise;
    /// <summary>
    /// Cleared before each end-screen wait in VICTORYrollbackhand and set by the confirm press.
    /// TakeHitRollBack and rollbackhand declare a local of the same name for their help prompts.
    /// </summary>
    public bool canIContinue;

    /// <summary>
    /// HurtsArm object chosen by TakeHitRollBack through its material name; when it is set, Update
    /// tints its material along with the hand.
    /// </summary>
    GameObject traili;

    /// <summary>
    /// Scene name used in every scene comparison and in per-scene PlayerPrefs keys. Awake replaces
    /// any inspector value with the active scene's name, and VICTORYrollbackhand briefly swaps it
    /// to "Pff" or "Aff" so it can leave its confirm loop in the boss scenes.
    /// </summary>
    public string nameofscene = string.Empty;
    /// <summary>
    /// Captured by StartVictoryRollBack; VICTORYrollbackhand reads its name to pick the levelselect
    /// unlock.
    /// </summary>
    Scene scenenimi;

    /// <summary>
    /// Set after the first Explosion hit, so the HURTME counter rises at most once per instance of
    /// this component.
    /// </summary>
    bool pommiachi;

    /// <summary>
    /// Sprite whose blue channel drives the pulse in Update; thumb and traili take colors derived
    /// from it.
    /// </summary>
    public GameObject handi;

    /// <summary>
    /// Tints the first SpriteRenderer on this object or its children, and the thumb, to (1, 0.8,
    /// 0.8), then sets sykkimys so Update starts pulsing from a blue value of 0.8.
    /// </summary>
    public void SykkiTrue()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 0.8f, 0.8f);
        thumb.GetComponent<SpriteRenderer>().color = new Color(1, 0.8f, 0.8f);
        sykkimys = true;
    }

    /// <summary>
    /// Prepares references and the scene data before any contact handler or rewind runs.
    /// </summary>
    void Awake()
    {
        // Starts hidden; TakeHitRollBack shows it after the first hit has been rewound.
        bruise.SetActive(false);
        animaattori = rollbackpositions.hand.gameObject.GetComponent<Animator>();
        // Example: in the scene at build index 5, nextscene becomes 6, which the victory path
        // loads.
        nextscene = SceneManager.GetActiveScene().buildIndex + 1;

        // This lookup replaces the Animator taken from rollbackpositions.hand on the line above,
        // so the triggers go to the first Animator on this object or its children.
        animaattori = GetComponentInChildren<Animator>();

        // Keeps nameofscene equal to the loaded scene, so the name comparisons in this class and
        // the PlayerPrefs keys built from it refer to the scene actually running.
        if (nameofscene != SceneManager.GetActiveScene().name)
        {
            nameofscene = SceneManager.GetActiveScene().name;
        }

        // With this step, blue moves between about 0.59 and 0.8 in roughly 105 frames each way
        // ((0.8 - 0.59) / 0.002).
        ix = 0.002f;
    }

    /// <summary>
    /// Returns dontDieFromWalls as stored, so true means that wall contacts are ignored.
    /// </summary>
    public bool CanIDieFromWalls()
    {
        return dontDieFromWalls;
    }

    public void DieFromWalls()
    {
        dontDieFromWalls = false;
    }

    public void DontDieFromWalls()
    {
        dontDieFromWalls = true;
    }

	// Update is called once per frame
	void Update ()
	{
	// While Mummola1Part2 is active the cursor is hidden on every frame it is visible, so anything
	// that shows it there is undone on the next frame.
	if (SceneManager.GetActiveScene ().name == "Mummola1Part2") {

		if (Cursor.visible) {
			Cursor.visible = false;
		}
	}

	// Pulse: blue bounces between 0.59 and 0.8. Starting from 0.8, the test 0.8 > 0.8 is false, so
	// blue falls by 0.002 per frame until it drops below 0.59. Then ix turns negative and blue
	// climbs until it passes 0.8.
	if (sykkimys) {
		if (handi.GetComponent<SpriteRenderer> ().color.b < 0.59f) {
			ix = -ix;
		}

		if (handi.GetComponent<SpriteRenderer> ().color.b > 0.8f) {
			ix = -ix;
		}

		// Red stays 1, and green and blue are both set to the old blue minus ix, so the pink
		// deepens and fades as blue moves.
		handi.GetComponent<SpriteRenderer> ().color = new Color (1f, handi.GetComponent<SpriteRenderer> ().color.b - ix, handi.GetComponent<SpriteRenderer> ().color.b - ix, 1);

		// Reads handi's already updated color, so the thumb runs one ix step ahead of the hand.
		thumb.GetComponent<SpriteRenderer> ().color = new Color (1f, handi.GetComponent<SpriteRenderer> ().color.b - ix, handi.GetComponent<SpriteRenderer> ().color.b - ix, 1);


		// traili can stay null when TakeHitRollBack finds no matching object, hence the check.
		if (traili != null) {
			traili.GetComponent<MeshRenderer> ().material.color = new Color (1f, handi.GetComponent<SpriteRenderer> ().color.b - ix, handi.GetComponent<SpriteRenderer> ().color.b - ix, 1);
		}
	}
	}

	/// <summary>
	/// A solid collision with Scenery hurts unless a rewind is running; the two flags keep contacts
	/// made during a rewind from starting another one.
	/// </summary>
	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "Scenery" && !rollbackpositions.rollingback && !rollbackpositions.deathrollingback)
		{
			StartLoseRollBack (false);
		}

		// Any solid contact makes a HurtsArm object dynamic, so physics moves it from then on.
		if (collision.gameObject.tag == "HurtsArm") {
			collision.gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}

	void OnCollisionStay2D (Collision2D other)
	{
	}

	/// <summary>
	/// Runs on every physics step while an overlap lasts, so it also catches a hand that is still
	/// inside a wall when a rewind ends or when touchMe or dontDieFromWalls is cleared.
	/// OnTriggerEnter2D does not fire again in that case.
	/// </summary>
	void OnTriggerStay2D (Collider2D other)
	{
		if (!rollbackpositions.deathrollingback && !rollbackpositions.rollingback && !touchMe && !dontDieFromWalls) {
			// Overlaps that hurt are Scenery, layer 9, Untagged objects, and HurtsArm in single
			// player only; in multiplayer a HurtsArm overlap is ignored here.
			if (other.gameObject.tag == "Scenery" || other.gameObject.layer == 9 || other.gameObject.tag == "Untagged" || (other.gameObject.tag == "HurtsArm" && !LocalMulti.instance.multiplayer)) {
				if (other.gameObject.tag == "HurtsArm") {
					other.gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
				}
				print ("Staying inside wall or arm");
				StartLoseRollBack (false);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Checked before the rewind-flag test below, so an explosion hurts even during a rewind.
		// Setting hitpoints to 1 makes the decrement in StartLoseRollBack reach 0, which selects
		// the full rollbackhand: for example, 3 hitpoints become 1 here and then 0.
		if (other.gameObject.tag == "Explosion") {
			PointsScript.instance.hitpoints = 1;
			SykkiTrue ();
			StartLoseRollBack (false);

			// On this instance's first explosion hit, HURTME in PlayerPrefs goes up by one. From a
			// count of 3 onward, the SteamManager object is asked for the Safetyfirst achievement
			// on each such hit.
			if (!pommiachi) {
				if (!PlayerPrefs.HasKey ("HURTME")) {
					PlayerPrefs.SetInt ("HURTME", 0);
				}

				PlayerPrefs.SetInt ("HURTME", PlayerPrefs.GetInt ("HURTME") + 1);


				if (PlayerPrefs.GetInt ("HURTME") >= 3) {
					GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Safetyfirst");
				}
				pommiachi = true;
			}
		}

		// StartLoseRollBack sets deathrollingback, so after an explosion hit above, this whole
		// chain is skipped for the same contact.
		if (!rollbackpositions.deathrollingback && !rollbackpositions.rollingback) {
			// Empty branches stop the chain for these tags before it reaches the final else, which
			// would hurt the hand.
			if (other.tag == "Collectible") {
			} else if (other.tag == "Pullo") {
			} else if (other.tag == "HeavyBallero" && (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
				// Boss-scene catch. It fires "eipulloa" on harakka1's Animator, moves pulleropullo
				// under this hand, hides its sprite and shows the sprite on the ukulele object. It
				// then retags pulleropullo Pullo and passes this hand's collider to its
				// DraggableObjects.OnTriggerEnter2D. The retag has to come first so that
				// FindGameObjectWithTag("Pullo") can return that object.
				print ("Xööö");

				other.gameObject.GetComponent<HarakanLiikuttaja> ().harakka1.GetComponent<Animator> ().SetTrigger ("eipulloa");
				other.gameObject.GetComponent<HarakanLiikuttaja> ().pulleropullo.transform.SetParent (transform);
				other.gameObject.GetComponent<HarakanLiikuttaja> ().pulleropullo.GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("ukulele").GetComponent<SpriteRenderer> ().enabled = true;
				other.gameObject.GetComponent<HarakanLiikuttaja> ().pulleropullo.tag = "Pullo";
				GameObject.FindGameObjectWithTag ("Pullo").GetComponent<DraggableObjects> ().OnTriggerEnter2D (gameObject.GetComponent<Collider2D> ());

				// Achievements are requested only while GloveHelpOn is off, and the scene picks
				// which one.
				if (!PointsScript.instance.GloveHelpOn) {
					if (nameofscene == "ChildBoss") {
						GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Birdcatcher");
					}

					if (nameofscene == "YoungBoss") {

						GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Crocodiledundee");
					}
				}
			} else if (other.tag == "NotYetPullo" && (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
				// Same sequence for a NotYetPullo contact, except that the HarakanLiikuttaja comes
				// from the object named Harakanliikutin rather than from the touched object.
				GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().harakka1.GetComponent<Animator> ().SetTrigger ("eipulloa");
				GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().pulleropullo.transform.SetParent (transform);
				GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().pulleropullo.GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("ukulele").GetComponent<SpriteRenderer> ().enabled = true;

				GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().pulleropullo.tag = "Pullo";

				GameObject.FindGameObjectWithTag ("Pullo").GetComponent<DraggableObjects> ().OnTriggerEnter2D (gameObject.GetComponent<Collider2D> ());


				if (!PointsScript.instance.GloveHelpOn) {
					if (nameofscene == "ChildBoss") {
						GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Birdcatcher");
					}

					if (nameofscene == "YoungBoss") {

						GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Crocodiledundee");
					}
				}
			} else if (other.gameObject.tag == "Player") {
			} else if (other.gameObject.tag == "DangeZone") {
				// A DangeZone contact hurts with the crash and pain sounds.
				print (other.ToString ());
				StartLoseRollBack (false);
			} else if (other.gameObject.tag == "WebZone") {
			} else if (other.gameObject.tag == "SpiderZone") {
			} else if (other.gameObject.tag == "TickingBomb") {
			} else if (other.gameObject.tag == "Explosion") {
				StartLoseRollBack (false);
			} else if (other.gameObject.tag == "Pushable") {
			} else if (other.gameObject.tag == "Ballero") {

				// Plays the ball's sound and hands the push to PushBallWait. That coroutine runs
				// on this component, so StopAllCoroutines in StartLoseRollBack cancels a push in
				// progress.
				other.GetComponent<BalleroScript> ().playSound ();
				StartCoroutine (PushBallWait (other.gameObject));
			} else if (other.tag == "CollusionObject" || other.tag == "Tool" || other.tag == "CollusionFruit") {
			} else if (other.tag == "HitWater") {
				// StartLoseRollBack(true) counts a Totaldeaths and skips the crash and pain
				// sounds, so the pain sound is played here instead.
				StartLoseRollBack (true);
				rollbackpositions.sounds.PlayPainSound ();
			} else if (other.tag == "HurtsArm" && !LocalMulti.instance.multiplayer) {
				// In single player, HurtsArm hurts only while touchMe and dontDieFromWalls are
				// both off; the multiplayer branch below leaves it alone.
				if (!touchMe && !dontDieFromWalls) {
					print ("Osui: " + other.ToString ());
					StartLoseRollBack (false);
				}
			} else if (other.tag == "HurtsArm" && LocalMulti.instance.multiplayer) {

			} else if ((LocalMulti.instance.multiplayer && other.gameObject.tag == "Player" && (other.gameObject.GetComponent<RollBackPositions> ().deathrollingback || other.gameObject.GetComponent<RollBackPositions> ().rollingback))) {

			} else if (LocalMulti.instance.multiplayer && other.gameObject.tag == "ObjectHand" && (other.gameObject.GetComponentInParent<RollBackPositions> ().deathrollingback || other.gameObject.GetComponentInParent<RollBackPositions> ().rollingback)) {

			} else {
				// Fallback for all other tags. It also covers a player or ObjectHand that is not
				// rewinding; in multiplayer, the two branches just above skip a player or hand
				// that is already rewinding. Unless protected, this hand is hurt, and so is the
				// HandCollide on the touched object or its parents, so two hands that meet both
				// lose a hit.
				if (!touchMe && !dontDieFromWalls) {
					print ("Osui: " + other.ToString ());

					if (other.gameObject.GetComponent<HandCollide> ()) {
						other.gameObject.GetComponent<HandCollide> ().StartLoseRollBack (false);

					} else if (other.gameObject.GetComponentInParent<HandCollide> ()) {
						other.gameObject.GetComponentInParent<HandCollide> ().StartLoseRollBack (false);
					}

					StartLoseRollBack (false);
				}


			}
		}
	}

	/// <summary>
	/// Pushes a Ballero object along this hand's transform.up. The force depends on the ball's
	/// halved speed, and the help-mode bookkeeping depends on whether this ball is the next in
	/// order.
	/// </summary>
	IEnumerator PushBallWait (GameObject oz)
	{
		oz.GetComponent<Rigidbody2D> ().isKinematic = false;


		// Leaves slow mode: 3.5 and 0.025 are the normal turn speed and physics step used
		// throughout this class, and 2.1 and 0.011 below are the slow pair.
		if (rollbackpositions.movement.turnspeed != 3.5f) {
			Time.fixedDeltaTime = 0.025f;
			rollbackpositions.movement.turnspeed = 3.5f;
		}

		// The glow stays off through the push and the 0.4 second wait.
		oz.GetComponent<BalleroScript> ().balleroGlow = false;

		// Outside a rewind the hand is stopped and the full push sequence runs; during a
		// rollingback rewind only the plain 300 push at the end is applied.
		if (!rollbackpositions.rollingback) {
			rollbackpositions.movement.SetVelocityZero ();

			// In help mode, pushing the ball stored as PointsScript.instance.nextKerattava adds
			// one to its sohimiskerrat and runs LaskeUudet.
			if (PointsScript.instance.HelpIsOn && (oz.GetComponent<OrderNumSohittu> () == true && oz == PointsScript.instance.nextKerattava)) {

				oz.GetComponent<OrderNumSohittu> ().sohimiskerrat++;
				PointsScript.instance.LaskeUudet ();

			} else if (PointsScript.instance.HelpIsOn && (oz.GetComponent<OrderNumberSkripti> () == true && oz != PointsScript.instance.nextKerattava)) {
				//nyt sohitaan väärää palloa

				if (oz.GetComponent<OrderNumSohittu> ().maximisohimiset == 1 && oz.GetComponent<OrderNumberSkripti> ().pariorderi > PointsScript.instance.nextLaskuri) {
					print ("lopeta 1");
					oz.GetComponent<OrderNumberSkripti> ().Lopeta ();
				}




				// With the check above, Lopeta runs for a wrong ball whose pariorderi is above
				// nextLaskuri when maximisohimiset is 1, or when it is 2 or 3 and sohimiskerrat is
				// at most 1. Example: maximisohimiset 2, sohimiskerrat 1, pariorderi 5 and
				// nextLaskuri 3 give Lopeta; with sohimiskerrat 2 nothing happens.
				if (oz.GetComponent<OrderNumSohittu> ().maximisohimiset == 2 && oz.GetComponent<OrderNumSohittu> ().sohimiskerrat <= 1 && oz.GetComponent<OrderNumberSkripti> ().pariorderi > PointsScript.instance.nextLaskuri) {
					print ("lopeta 1");
					oz.GetComponent<OrderNumberSkripti> ().Lopeta ();
				}

				if (oz.GetComponent<OrderNumSohittu> ().maximisohimiset == 3 && oz.GetComponent<OrderNumSohittu> ().sohimiskerrat <= 1 && oz.GetComponent<OrderNumberSkripti> ().pariorderi > PointsScript.instance.nextLaskuri) {
					print ("lopeta 1");
					oz.GetComponent<OrderNumberSkripti> ().Lopeta ();
				}


			}


			animaattori.SetTrigger ("PushBall");

			// Velocity is halved first, so the 0.5 threshold applies to the halved speed. A speed
			// of 0.8 becomes 0.4 and gets the 260 push; 1.2 becomes 0.6 and gets 170.
			oz.GetComponent<Rigidbody2D> ().velocity = oz.GetComponent<Rigidbody2D> ().velocity / 2;

			if (oz.GetComponent<Rigidbody2D> ().velocity.magnitude < 0.5) {

				// A slow ball also has its constraints cleared before the bigger push; a faster
				// one keeps its constraints.
				oz.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				oz.GetComponent<Rigidbody2D> ().AddForce (transform.up * 260f);
				yield return new WaitForSeconds (0.01f);
			} else {

				oz.GetComponent<Rigidbody2D> ().AddForce (transform.up * 170f);
				yield return new WaitForSeconds (0.01f);
			}

			// The glow comes back 0.4 seconds after the push.
			yield return new WaitForSeconds (0.4f);
			oz.GetComponent<BalleroScript> ().balleroGlow = true;

			// If the right bumper, Action3 or the down key is still held, slow mode is entered
			// again, undoing the reset at the start of this coroutine.
			if (InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.RightBumper).IsPressed ||InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.Action3).IsPressed || KeyBindingManager.GetKey(keyType.down))
			{
				Time.fixedDeltaTime = 0.011f;
				rollbackpositions.movement.turnspeed = 2.1f;
			}
			// StartTheDamnThing runs only on this non-rewind path, after the slow-mode check.
			rollbackpositions.movement.StartTheDamnThing ();
		} else if (rollbackpositions.rollingback) {

			// During a rewind the ball is freed and pushed with 300, with no wait and no help-mode
			// checks.
			oz.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			oz.GetComponent<Rigidbody2D> ().AddForce (transform.up * 300f);
		}

	}

	/// <summary>
	/// Starts GimmeABreak at most once until gimmeabreaksingleton is cleared.
	/// </summary>
	public void StartGimmeABreak ()
	{

		if (!gimmeabreaksingleton) {
			gimmeabreaksingleton = true;
			StartCoroutine (GimmeABreak ());
		}
	}


	/// <summary>
	/// Releases GrabThisObject and rewinds the hand a short way.
	/// </summary>
	public IEnumerator GimmeABreak ()
	{
		// Leaves slow mode with the same normal pair used elsewhere.
		rollbackpositions.movement.turnspeed = 3.5f;
		Time.fixedDeltaTime = 0.025f;

		// Only rollbackpositions' coroutines are stopped; coroutines on this component keep
		// running.
		rollbackpositions.StopAllCoroutines ();

		// The held object's glow and outline are turned off and its body is made kinematic, so it
		// stays in place during the waits below.
		if (GrabThisObject != null) {
			if (GrabThisObject.GetComponentInChildren<GlowSpinner> ()) {
				GrabThisObject.GetComponentInChildren<GlowSpinner> ().KillGlow ();
			}

			// In Mummola1Part1, releasing the FridgeHandle clone destroys the first child of the
			// object named FridgeHandle.
			if (nameofscene == "Mummola1Part1" && GrabThisObject.name == "FridgeHandle(Clone)") {
				Destroy (GameObject.Find ("FridgeHandle").transform.GetChild (0).gameObject);
			}

			if (GrabThisObject.GetComponent<Outline> ()) {
				GrabThisObject.GetComponent<Outline> ().enabled = false;
			}

			if (GrabThisObject.GetComponent<Rigidbody2D> ()) {
				GrabThisObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			}

			// For the listed scene and object pairs, the coroutine waits here in one-second steps
			// for as long as GrabThisObject stays that object. It moves on only when other code
			// sets GrabThisObject to null or to another object, or when the coroutine is stopped.
			while ((nameofscene == "Mummola1Part1" && GrabThisObject != null && GrabThisObject.name == "FridgeHandle(Clone)") || (nameofscene == "Treehouse2" && GrabThisObject != null && GrabThisObject.name == "Vipu(Clone)") || (nameofscene == "Party3" && GrabThisObject != null && GrabThisObject.name == "Kahva(Clone)") || (nameofscene == "Holidays3" && GrabThisObject != null && GrabThisObject.name == "Kahva(Clone)") || (nameofscene == "Eldercare1" && GrabThisObject != null && GrabThisObject.name == "GEEZE(Clone)")) {
				yield return new WaitForSeconds (1f);
				print ("En päästä irti ikinä!");
			}


			// The guard is cleared 0.9 seconds later. This happens only when GrabThisObject was
			// set at the start.
			yield return new WaitForSeconds (0.9f);
			gimmeabreaksingleton = false;
		}


		// The release and the short rewind run only while rollbackpositions.touchingobject is
		// false.
		if (!rollbackpositions.touchingobject) {

			// Re-enables colliders on the OpenSomethingScript target puffORhatch that match the
			// collider types on the held object. For a box collider this is a child BoxCollider2D,
			// or, for ChairBack, the BoxCollider2D on the object named Handle.
			if (GrabThisObject && GrabThisObject.GetComponent<OpenSomethingScript> ()) {


				if (GrabThisObject.GetComponent<BoxCollider2D> ()) {
					if (GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.name != "ChairBack") {
						GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.GetComponentInChildren<BoxCollider2D> ().enabled = true;
					} else if (GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.name == "ChairBack") {
						GameObject.Find ("Handle").GetComponent<BoxCollider2D> ().enabled = true;
					}

				}

				if (GrabThisObject.GetComponent<PolygonCollider2D> ()) {

					// Polygon case: skipped when puffORhatch is missing or named explosion, or
					// when the scene is Work3.
					if (GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch && GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.name != "explosion" && nameofscene != "Work3") {
						GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.GetComponentInChildren<PolygonCollider2D> ().enabled = true;
					}

					// When ONLYVENDINGVIPU is set, its own PolygonCollider2D is turned off and its
					// first child's is turned on.
					if (GrabThisObject.GetComponent<OpenSomethingScript> ().ONLYVENDINGVIPU != null) {
						GrabThisObject.GetComponent<OpenSomethingScript> ().ONLYVENDINGVIPU.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
						GrabThisObject.GetComponent<OpenSomethingScript> ().ONLYVENDINGVIPU.GetComponent<PolygonCollider2D> ().enabled = false;
					}
				}

				if (GrabThisObject.GetComponent<EdgeCollider2D> ()) {
					GrabThisObject.GetComponent<OpenSomethingScript> ().puffORhatch.GetComponentInChildren<EdgeCollider2D> ().enabled = true;
				}


			}


			// Dynamic and unconstrained again, so the released object falls under physics.
			if (GrabThisObject && GrabThisObject.GetComponent<Rigidbody2D> ()) {
				GrabThisObject.GetComponent<Rigidbody2D> ().isKinematic = false;
			}

			if (GrabThisObject && GrabThisObject.GetComponent<Rigidbody2D> ()) {
				GrabThisObject.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			}



			// cancelsoundsforasec runs on this component, so StopAllCoroutines in
			// StartLoseRollBack also stops it.
			if (GrabThisObject && GrabThisObject.GetComponent<DropSound> ()) {
				StartCoroutine (GrabThisObject.GetComponent<DropSound> ().cancelsoundsforasec ());
			}
			// Puts the hand back into its empty state: Grab 0, rendererpoint shown and
			// rendererpointGrab hidden.
			GrabThisObject = null;
			animaattori.SetInteger ("Grab", 0);
			rollbackpositions.rendererpoint.GetComponent<SpriteRenderer> ().enabled = true;

			rollbackpositions.rendererpointGrab.GetComponent<SpriteRenderer> ().enabled = false;

			touchMe = false;



			// rollingback keeps the contact handlers from starting a rewind during this short one.
			rollbackpositions.rollingback = true;

			// The loop runs, one PopStack per frame, until trailrender.centerPositions.Count is at
			// most kerrat - 30 or rotationstack is empty. For example, 200 positions at the start
			// stop at 170 or fewer.
			int kerrat = rollbackpositions.trailrender.centerPositions.Count;


			while (rollbackpositions.trailrender.centerPositions.Count > kerrat - 30 && rollbackpositions.rotationstack.Count > 0) {

				PopStack ();


				yield return new WaitForSeconds (0f);
			}

			// Once the short rewind ends, StartImmortalityWait runs on rollbackpositions.
			rollbackpositions.rollingback = false;
			rollbackpositions.StartImmortalityWait ();



		}
	}

	/// <summary>
	/// Common entry for a hit. With noHurtSound true, the hit counts toward Totaldeaths and the
	/// crash and pain sounds are skipped, so the caller plays any sound itself.
	/// </summary>
	public void StartLoseRollBack (bool noHurtSound)
	{

		if (noHurtSound) {
			
			PlayerPrefs.SetInt ("Totaldeaths", PlayerPrefs.GetInt ("Totaldeaths") + 1);
			PlayerPrefs.Save ();
		}

		// Leaves slow mode.
		Time.fixedDeltaTime = 0.025f;
		rollbackpositions.movement.turnspeed = 3.5f;


		// The decrement comes before the branch at the end, and only an exact 0 afterward selects
		// rollbackhand.
		PointsScript.instance.hitpoints--;

		// Stops any TakeHitRollBack, GimmeABreak, PushBallWait or other coroutine on this
		// component, so a new hit restarts the rewind instead of running alongside one already in
		// progress; rollbackpositions' coroutines are stopped too.
		StopAllCoroutines ();



		rollbackpositions.StopAllCoroutines ();

		rollbackpositions.movement.SetVelocityZero ();

		bruise.SetActive (false);

		// Hands whose object name contains Glove skip the Hurt animation and keep their thumb.
		if (!gameObject.name.Contains ("Glove")) {	
			animaattori.SetTrigger ("Hurt");
		}

		if (!gameObject.name.Contains ("Glove")) {
			thumb.SetActive (false);
		}

		if (!noHurtSound) {
			rollbackpositions.sounds.PlayCrashSound ();
			rollbackpositions.sounds.PlayPainSound ();
		}

		// Set before any wait, so the contact handlers stop starting rewinds at once.
		rollbackpositions.deathrollingback = true;


		rollbackpositions.grabber.DropObject ();


		// For the rewind, rendererpointGrab is shown and rendererpoint hidden; TakeHitRollBack
		// swaps them back at its end.
		rollbackpositions.rendererpointGrab.GetComponent<SpriteRenderer> ().enabled = true;

		rollbackpositions.rendererpoint.GetComponent<SpriteRenderer> ().enabled = false;

		// The collider stays off for the rewind. TakeHitRollBack's resume and the multiplayer path
		// of rollbackhand turn it back on; a scene reload leaves it off.
		GetComponent<PolygonCollider2D> ().enabled = false;

		// The music fades only on a single-player final hit.
		if (!LocalMulti.instance.multiplayer && PointsScript.instance.hitpoints == 0) {

			SoundScript.instance.MusicFade ();
		}

		// For example, 2 hitpoints become 1 and TakeHitRollBack runs; 1 becomes 0 and rollbackhand
		// runs.
		if (PointsScript.instance.hitpoints == 0) {
			StartCoroutine (rollbackhand ());
		} else {
			StartCoroutine (TakeHitRollBack ());
		}

	}

	/// <summary>
	/// Short rewind after a non-final hit, followed by a resume; in boss scenes, while
	/// Harakanliikutin is active, it ends the attempt instead.
	/// </summary>
	public IEnumerator TakeHitRollBack ()
	{

		Time.fixedDeltaTime = 0.025f;
		rollbackpositions.movement.turnspeed = 3.5f;
		// Non-glove hands take the pink tint, start the pulse and look for a trail to tint, then
		// wait 0.65 seconds; gloves wait only 0.1 seconds.
		if (!gameObject.name.Contains ("Glove")) {
			GetComponentInChildren<SpriteRenderer> ().color = new Color (1, 0.8f, 0.8f);
			thumb.GetComponent<SpriteRenderer> ().color = new Color (1, 0.8f, 0.8f);
			sykkimys = true;

			// traili becomes the first HurtsArm object with a MeshRenderer whose material name
			// equals "Käs (Instance)". Each non-matching object before it sets traili to null, and
			// with no HurtsArm objects traili keeps its old value.
			if (GameObject.FindGameObjectsWithTag ("HurtsArm").Length > 0) {
				for (int a = 0; a < GameObject.FindGameObjectsWithTag ("HurtsArm").Length; a++) {
					if (GameObject.FindGameObjectsWithTag ("HurtsArm") [a].GetComponent<MeshRenderer> () && GameObject.FindGameObjectsWithTag ("HurtsArm") [a].GetComponent<MeshRenderer> ().material.name == "Käs (Instance)") {
						traili = GameObject.FindGameObjectsWithTag ("HurtsArm") [a];
						break;
					} else {
						traili = null;
					}
				}
			}

			yield return new WaitForSeconds (0.65f);
		} else {
			yield return new WaitForSeconds (0.1f);

		}
		rollbackpositions.deathrollingback = true;


		// In boss scenes, the skid sound plays only while Harakanliikutin exists and its
		// karkuunmen is false, the same test that later turns the hit into a level loss.
		if (nameofscene == "ChildBoss" || nameofscene == "YoungBoss" || nameofscene == "OldBoss") {
			if (GameObject.Find ("Harakanliikutin") && !GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().karkuunmen) {
				rollbackpositions.sounds.PlaySkidSound ();
			}
		}
		rollbackpositions.sounds.StretchMusicOn ();


		// Seven stack entries per PopStack call during this rewind.
		rollbackpositions.HowFastRollBack = 7;

		int countogodown;

		// Target stack size: 49 entries back for a hand, 70 for a glove in a boss scene and 35 for
		// other gloves. At 7 per call that is 7, 10 or 5 passes; for example, 300 entries fall
		// through 293 and so on down to 251. With fewer entries than the offset the target is
		// negative, and the Count > 0 test ends the loop at empty.
		if (!gameObject.name.Contains ("Glove")) {

			countogodown = rollbackpositions.rotationstack.Count - 49;

		} else {
			if (gameObject.name.Contains ("Glove") && (nameofscene == "ChildBoss" || nameofscene == "YoungBoss" || nameofscene == "OldBoss")) {
				countogodown = rollbackpositions.rotationstack.Count - 70;
			} else {
				countogodown = rollbackpositions.rotationstack.Count - 35;

			}
		}


		// One pass every 0.017 seconds.
		while (counter == 0 && (rollbackpositions.rotationstack.Count > countogodown && rollbackpositions.rotationstack.Count > 0)) {
			if (rollbackpositions.rotationstack.Count > countogodown) {
				PopStack ();
			}
			else {
				counter = 1;
			}
			yield return new WaitForSeconds (0.017f);
		}

		// In a boss scene where Harakanliikutin exists and karkuunmen is false, any hit ends the
		// attempt. Leveldeaths rises, the help prompt may appear, and the scene reloads, skipping
		// the resume steps below.
		if (nameofscene == "ChildBoss" || nameofscene == "YoungBoss" || nameofscene == "OldBoss") {

			if (GameObject.Find ("Harakanliikutin") && !GameObject.Find ("Harakanliikutin").GetComponent<HarakanLiikuttaja> ().karkuunmen) {

				print ("harakkakuolema");

				// Keeps stretchtheme stopped for as long as the skid sound plays.
				while (rollbackpositions.sounds.skid.isPlaying) {
					rollbackpositions.sounds.stretchtheme.Stop ();
					yield return new WaitForSeconds (0f);
				}

				yield return new WaitForSeconds (0.1f);

				PlayerPrefs.SetInt ("Leveldeaths", PlayerPrefs.GetInt ("Leveldeaths") + 1);
				PlayerPrefs.Save ();


				// The help prompt appears only on exactly the seventh Leveldeaths, and only while
				// GloveHelpOn is off.
				if (PlayerPrefs.GetInt ("Leveldeaths") == 7 && !PointsScript.instance.GloveHelpOn) {

					print ("HALUATSÄ APUA!" + PlayerPrefs.GetInt ("Leveldeaths"));

					Cursor.visible = true;
				
					// The event system is moved under Canvas and enabled, and the APUA prefab is
					// loaded from Resources and instantiated under Canvas.
					PointsScript.instance.eventsystemi.transform.SetParent (GameObject.Find ("Canvas").transform);
					PointsScript.instance.eventsystemi.SetActive (true);
					GameObject apuri = Instantiate (Resources.Load ("Prefabs/APUA", typeof(GameObject)) as GameObject, GameObject.Find ("Canvas").transform, false);
				
					Camera.main.GetComponent<OutlineEffect> ().enabled = false;
					apuri.gameObject.GetComponent<Animator> ().SetTrigger ("getu");

					yield return new WaitForSeconds (0.5f);
					bool canIContinue = false;

					// Selects the first button so that controller navigation starts on it.
					PointsScript.instance.eventsystemi.GetComponent<UnityEngine.EventSystems.EventSystem> ().firstSelectedGameObject = apuri.GetComponent<Avunkyselija> ().b1.gameObject;
					PointsScript.instance.eventsystemi.GetComponent<UnityEngine.EventSystems.EventSystem> ().SetSelectedGameObject (apuri.GetComponent<Avunkyselija> ().b1.gameObject);

				
					// The speed of HeavyBallero's HarakanLiikuttaja drops to 0.1 while the prompt
					// is open.
					GameObject.FindGameObjectWithTag ("HeavyBallero").GetComponent<HarakanLiikuttaja> ().speed = 0.1f;
					apuri.GetComponent<Avunkyselija> ().b1.gameObject.tag = "Buttoni";
					GameObject.Find ("KeybindingManager").GetComponent<KeyBindingManager> ().MagicalHack ();
					// Polls Avunkyselija.jatka once per frame with no time limit.
					while (!canIContinue) {
						if (apuri.GetComponent<Avunkyselija> ().jatka) {
							canIContinue = true;
						}
						yield return new WaitForSeconds (0f);
					}


					GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;






					// Random.Range(0, 3) on integers gives 0, 1 or 2, so endsounds needs at least
					// three entries.
					SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
					GameObject.FindGameObjectWithTag ("Player").GetComponent<RollBackPositions>().pagepage.GetComponent<SpriteRenderer> ().enabled = true;
					PointsScript.instance.collectibleindicator.gameObject.SetActive (false);






					// The prompt gets its "godo" trigger 0.85 seconds before the reload.
					apuri.gameObject.GetComponent<Animator> ().SetTrigger ("godo");

					yield return new WaitForSeconds (0.85f);

					Cursor.visible = true;

					PointsScript.instance.eventsystemi.SetActive (false);
				}

				// escape runs before LoadScene reloads the same scene, and yield break keeps the
				// resume steps from running.
				rollbackpositions.escape ();
				SceneManager.LoadScene (nameofscene);
				yield break;
			}

		}
		// Resume: the collider is back on, counter is reset for the next rewind and the stretch
		// music is turned off.
		GetComponent<PolygonCollider2D> ().enabled = true;
		counter = 0;
		rollbackpositions.sounds.StretchMusicOff ();
		// rollbackpositions' coroutines are stopped before ImmortalityWait starts. The wait is
		// started on this component, so that stop does not affect it, but a later
		// StopAllCoroutines in StartLoseRollBack does.
		rollbackpositions.StopAllCoroutines ();



		StartCoroutine (rollbackpositions.ImmortalityWait ());
		yield return new WaitForSeconds (0.3f);
		if (!gameObject.name.Contains ("Glove")) {
			animaattori.SetTrigger ("BackToBusiness");
		}

		thumb.SetActive (true);

		bruise.SetActive (true);

		// Back to one stack entry per PopStack call for the next rewind.
		rollbackpositions.HowFastRollBack = 1;

		rollbackpositions.rendererpoint.GetComponent<SpriteRenderer> ().enabled = true;
		rollbackpositions.rendererpointGrab.GetComponent<SpriteRenderer> ().enabled = false;


	}


	/// <summary>
	/// Leaves slow mode, stores the active scene in scenenimi for the progress unlocks, stops the
	/// hand and fades the music, then starts VICTORYrollbackhand.
	/// </summary>
	public void StartVictoryRollBack ()
	{
		rollbackpositions.movement.turnspeed = 3.5f;
		Time.fixedDeltaTime = 0.025f;

		scenenimi = SceneManager.GetActiveScene ();
		rollbackpositions.movement.SetVelocityZero ();

		SoundScript.instance.MusicFade ();


		StartCoroutine (VICTORYrollbackhand ());
	}


	/// <summary>
	/// Runs HowFastRollBack steps. On each step, if rotationstack is not empty, it moves the camera
	/// when its CameraScript is enabled, steps the trail and shadow meshes back, pops the top
	/// rotation and sets the position from trailrender.centerPositions. With HowFastRollBack 7, one
	/// call undoes up to seven recorded steps; with an empty stack it does nothing.
	/// </summary>
	public void PopStack ()
	{
		for (int a = 0; a < rollbackpositions.HowFastRollBack; a++) {
			if (rollbackpositions.rotationstack.Count != 0) {
				if(Camera.main.GetComponent<CameraScript>().enabled){
					Camera.main.GetComponent<CameraScript> ().moveCamera ();
				}



				rollbackpositions.trailrender.TryReverseAddVertices ();
				rollbackpositions.trailrender.SetMesh ();
				rollbackpositions.shadowRender.TryReverseAddVertices ();
				rollbackpositions.shadowRender.SetMesh ();


				transform.rotation = rollbackpositions.rotationstack.Pop();
				// The position is read after TryReverseAddVertices, so it takes whatever first
				// entry the trail holds after that call.
				transform.position = rollbackpositions.trailrender.centerPositions.First.Value;
			}
		}
	}

	/// <summary>
	/// Full rewind after the final hit, followed by a respawn in multiplayer or a scene reload in
	/// single player.
	/// </summary>
	public IEnumerator rollbackhand ()
	{
		// In Sewer2, the PolygonCollider2D on every HurtsArm object is turned off before the
		// rewind.
		for (int a = 0; a < GameObject.FindGameObjectsWithTag ("HurtsArm").Length; a++) {
			GameObject hand = null;
			if (GameObject.FindGameObjectsWithTag ("HurtsArm") [a]) {
				hand = GameObject.FindGameObjectsWithTag ("HurtsArm") [a];
			}

			if (hand.GetComponent<PolygonCollider2D> () && nameofscene == "Sewer2") {
				hand.GetComponent<PolygonCollider2D> ().enabled = false;
			}
		}
		// Leveldeaths and the running venypituus total are saved first; for example, a
		// venypituusfloat of 350 adds 3.5.
		PlayerPrefs.SetInt ("Leveldeaths", PlayerPrefs.GetInt ("Leveldeaths") + 1);
		PlayerPrefs.Save ();



		PlayerPrefs.SetFloat ("venypituus", PlayerPrefs.GetFloat ("venypituus") + (rollbackpositions.venypituusfloat / 100));
		PlayerPrefs.Save ();

		yield return new WaitForSeconds (0.65f);
		// The full rewind starts 0.65 seconds after the hit, at 13 entries per PopStack call.
		rollbackpositions.deathrollingback = true;

		rollbackpositions.sounds.PlaySkidSound ();
		rollbackpositions.sounds.StretchMusicOn ();

		rollbackpositions.HowFastRollBack = 13;

		// Pops until rotationstack is empty, then counter becomes 1.
		while (counter == 0) {
			if (rollbackpositions.rotationstack.Count != 0) {
				PopStack ();
			}
			else {
				counter = 1;
			}
			yield return new WaitForSeconds (0.017f);
		}
		// In multiplayer the hand returns to play without a reload: collider, animation, thumb and
		// single-step speed are restored, immortality starts and counter is reset.
		if (LocalMulti.instance.multiplayer) {
			rollbackpositions.HowFastRollBack = 1;
			GetComponent<PolygonCollider2D> ().enabled = true;
			animaattori.SetTrigger ("BackToBusiness");
			thumb.SetActive (true);
			rollbackpositions.StartImmortalityWait ();

			counter = 0;

			rollbackpositions.sounds.StretchMusicOff ();
		} else {

			// Keeps stretchtheme stopped for as long as the skid sound plays.
			while (rollbackpositions.sounds.skid.isPlaying) {
				rollbackpositions.sounds.stretchtheme.Stop ();
				yield return new WaitForSeconds (0f);
			}

			yield return new WaitForSeconds (0.1f);

			// When DoIShowBubble returns true, the HeavyBallero-tagged object is shown, animated
			// and played for 1.5 seconds. Its Animator then gets the next trigger, and 0.5 more
			// seconds pass.
			if (PointsScript.instance.DoIShowBubble()) {
				GameObject bubble = GameObject.FindGameObjectWithTag ("HeavyBallero");
				bubble.GetComponent<SpriteRenderer> ().enabled = true;
				bubble.GetComponent<Animator> ().enabled = true;
				bubble.GetComponent<AudioSource> ().Play ();
				yield return new WaitForSeconds (1.5f);

				bubble.GetComponent<Animator> ().SetTrigger ("DownSyndrome");

				yield return new WaitForSeconds (0.5f);
			}
				
			// Same help prompt as in TakeHitRollBack, at exactly seven Leveldeaths without
			// GloveHelpOn; here stretchtheme is stopped, and the HeavyBallero speed is left
			// unchanged.
			if (PlayerPrefs.GetInt ("Leveldeaths") == 7 && !PointsScript.instance.GloveHelpOn) {

				print ("HALUATSÄ APUA!" + PlayerPrefs.GetInt ("Leveldeaths"));

				Cursor.visible = true;
				PointsScript.instance.eventsystemi.transform.SetParent (GameObject.Find ("Canvas").transform);
				PointsScript.instance.eventsystemi.SetActive (true);
				GameObject apuri = Instantiate (Resources.Load ("Prefabs/APUA", typeof(GameObject)) as GameObject, GameObject.Find ("Canvas").transform, false);
				Camera.main.GetComponent<OutlineEffect> ().enabled = false;
				apuri.gameObject.GetComponent<Animator> ().SetTrigger ("getu");

				yield return new WaitForSeconds (0.5f);
				bool canIContinue = false;

				apuri.GetComponent<Avunkyselija> ().b1.gameObject.tag = "Buttoni";

				PointsScript.instance.eventsystemi.GetComponent<UnityEngine.EventSystems.EventSystem> ().firstSelectedGameObject = apuri.GetComponent<Avunkyselija> ().b1.gameObject;
				PointsScript.instance.eventsystemi.GetComponent<UnityEngine.EventSystems.EventSystem> ().SetSelectedGameObject (apuri.GetComponent<Avunkyselija> ().b1.gameObject);

				rollbackpositions.sounds.stretchtheme.Stop ();
				GameObject.Find ("KeybindingManager").GetComponent<KeyBindingManager> ().MagicalHack ();
				while (!canIContinue) {
					if (apuri.GetComponent<Avunkyselija> ().jatka) {
						canIContinue = true;
					}
					yield return new WaitForSeconds (0f);
				}

				GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;





				SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
				GameObject.FindGameObjectWithTag ("Player").GetComponent<RollBackPositions> ().pagepage.GetComponent<SpriteRenderer> ().enabled = true;
				PointsScript.instance.collectibleindicator.gameObject.SetActive (false);



				apuri.gameObject.GetComponent<Animator> ().SetTrigger ("godo");

				yield return new WaitForSeconds (0.85f);

				Cursor.visible = true;

				PointsScript.instance.eventsystemi.SetActive (false);
			}

			// escape runs, then the same scene reloads.
			rollbackpositions.escape ();
			SceneManager.LoadScene (nameofscene);

		}
	}

	/// <summary>
	/// Level-complete sequence: it saves records and totals, rewinds the whole path, unlocks
	/// progress and shows the end screen, then loads the next scene.
	/// </summary>
	public IEnumerator VICTORYrollbackhand ()
	{
		for (int a = 0; a < GameObject.FindGameObjectsWithTag ("HurtsArm").Length; a++) {
			GameObject hand = null;
			if (GameObject.FindGameObjectsWithTag ("HurtsArm") [a]) {
				hand = GameObject.FindGameObjectsWithTag ("HurtsArm") [a];
			}

			if (hand.GetComponent<PolygonCollider2D> () && nameofscene == "Sewer2") {
				hand.GetComponent<PolygonCollider2D> ().enabled = false;
			}
		}

		// The per-scene record nameofscene + "deaths" is overwritten only when this run's
		// Leveldeaths is lower than the stored value.
		if (PlayerPrefs.GetInt ("Leveldeaths") < PlayerPrefs.GetInt (nameofscene + "deaths")) {
			print ("UUSI ENNÄTYS kuolemissa!");
			print ("Died a total of " + PlayerPrefs.GetInt ("Leveldeaths") + " times!");
			PlayerPrefs.SetInt (nameofscene + "deaths", PlayerPrefs.GetInt ("Leveldeaths"));
			PlayerPrefs.Save ();
		}

		// Same rule for nameofscene + "stretch", with venypituusfloat / 100 as this run's value.
		if ((rollbackpositions.venypituusfloat / 100) < PlayerPrefs.GetFloat (nameofscene + "stretch")) {
			print ("UUSI ENNÄTYS venymisessä!");
			print ("Arm stretched only a total of " + (rollbackpositions.venypituusfloat / 100) + " meters!");
			PlayerPrefs.SetFloat (nameofscene + "stretch", (rollbackpositions.venypituusfloat / 100));
			PlayerPrefs.Save ();
		}

		// The running total grows whether or not a record was set.
		PlayerPrefs.SetFloat ("venypituus", PlayerPrefs.GetFloat ("venypituus") + (rollbackpositions.venypituusfloat / 100));
		PlayerPrefs.Save ();

		yield return new WaitForSeconds (1.5f);
		// The victory rewind sets rollingback rather than deathrollingback and runs at 12 entries
		// per call.
		rollbackpositions.rollingback = true;

		rollbackpositions.sounds.PlaySkidSound ();
		rollbackpositions.sounds.StretchMusicOn ();

		rollbackpositions.HowFastRollBack = 12;

		// Lets the end cue below fire only once.
		bool PlayStuff = true;
		while (counter == 0) {
			if (rollbackpositions.rotationstack.Count != 0) {
				PopStack ();

				// In Treehouse3, if ComingOfAgeFanfare is not playing during a pass, the whole
				// ending runs from inside the rewind loop: progress 18, the magpie, the end texts
				// and the confirm wait, and then ChildBoss loads. The object named
				// ComingOfAgeFanfare has to exist in that scene for this lookup.
				if (nameofscene == "Treehouse3" && !GameObject.Find ("ComingOfAgeFanfare").GetComponent<AudioSource> ().isPlaying) {
					if (scenenimi.name == "Treehouse3" && PlayerPrefs.GetInt ("levelselect") < 18) {
						PlayerPrefs.SetInt ("levelselect", 18);
						PlayerPrefs.Save ();
					}

					GameObject.Find ("magpie").GetComponent<Animator> ().SetTrigger ("Start");
					GameObject.Find ("magpie").GetComponent<AudioSource> ().Play ();


					yield return new WaitForSeconds (2f);

					GameObject inconf = GameObject.Find ("Clear");
					Camera.main.GetComponent<OutlineEffect> ().enabled = false;


					inconf.GetComponent<MakeEndTexts> ().maketexts ();
					inconf.GetComponent<Animator> ().SetTrigger ("getu");

					yield return new WaitForSeconds (0.5f);
					canIContinue = false;

					rollbackpositions.sounds.stretchtheme.Stop ();
					// In Treehouse3, nameofscene matches neither boss name, so only the confirm
					// press ends this wait.
					while (!canIContinue || (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
						print (nameofscene);

						if (InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
						{
							canIContinue = true;
							if (nameofscene == "ChildBoss" || nameofscene == "YoungBoss") {
								nameofscene = "Pff";
							}
						}
						yield return new WaitForSeconds (0f);
					}





					GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;


					SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
					rollbackpositions.pagepage.GetComponent<SpriteRenderer> ().enabled = true;
					PointsScript.instance.collectibleindicator.gameObject.SetActive (false);

					Camera.main.GetComponentInChildren<Animator> ().SetTrigger ("PageEnd");


					yield return new WaitForSeconds (0.85f);

					// FinalGloveOff runs when this scene is the stored HelpLevelName; otherwise
					// SetGloveOff runs.
					if (nameofscene == PlayerPrefs.GetString ("HelpLevelName")) {
						PointsScript.instance.GetComponent<BoxingGlove> ().FinalGloveOff ();
					} else {
						PointsScript.instance.GetComponent<BoxingGlove> ().SetGloveOff ();
					}


					PlayerPrefs.SetInt ("startanimation", 1);
					PlayerPrefs.Save ();

					PlayerPrefs.SetInt ("startanimation", 1);
					PlayerPrefs.Save ();

					PlayerPrefs.SetInt ("StrategiaApu", 0);
					PlayerPrefs.SetInt ("GloveApu", 0);
					PlayerPrefs.Save ();
					if (nameofscene == "Treehouse3") {
						SceneManager.LoadScene ("ChildBoss");
					}
					if (nameofscene == "Party3") {
						SceneManager.LoadScene ("YoungBoss");
					}
					if (nameofscene == "Eldercare2") {
						SceneManager.LoadScene ("OldBoss");
					}

					// LoadScene completes at the end of the frame, so the Destroy and escape after
					// it still run.
					Destroy (SoundScript.instance.gameObject);
					rollbackpositions.escape ();
				}

				// With 20 or fewer entries left, the end cue starts once. In scenes other than
				// Party3 and Treehouse3, the music drops to zero volume and Clear's AudioSource
				// plays; in Party3 with an ERROR object, the music is turned off and that object
				// plays. At 12 entries per call, a stack of 100 reaches 16 after seven passes.
				if (PlayStuff && rollbackpositions.rotationstack.Count <= 20 && (nameofscene != "Party3" && nameofscene != "Treehouse3")) {
					PlayStuff = false;
					SoundScript.instance.MusicZeroVolume ();
					GameObject.Find ("Clear").GetComponent<AudioSource> ().Play ();

				} else if (PlayStuff && rollbackpositions.rotationstack.Count <= 20 && (nameofscene == "Party3" && GameObject.Find ("ERROR") != null)) {

					PlayStuff = false;
					SoundScript.instance.MusicOff ();
					GameObject.Find ("ERROR").GetComponent<AudioSource> ().Play ();
				}
			}
			else {
				counter = 1;
			}
			yield return new WaitForSeconds (0.017f);
		}




		// After the rewind the stretch theme stops and the Pullo-tagged object is destroyed.
		rollbackpositions.sounds.stretchtheme.Stop ();

		GameObject pp = GameObject.FindGameObjectWithTag ("Pullo");
		Destroy (pp);

		yield return new WaitForSeconds (0.5f);
		// Waits for ComingOfAgeFanfare to finish when that object exists.
		if (GameObject.Find ("ComingOfAgeFanfare")) {
			while (GameObject.Find ("ComingOfAgeFanfare").GetComponent<AudioSource> ().isPlaying) {
				yield return new WaitForSeconds (0f);
			}
		}






		// Level unlocks: levelselect only rises, to the number tied to the completed scene, so
		// replaying an earlier level never lowers it. Both Mummola1 parts give 10.
		if (scenenimi.name == "Baby1" && PlayerPrefs.GetInt ("levelselect") < 1) {
			PlayerPrefs.SetInt ("levelselect", 1);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Baby2" && PlayerPrefs.GetInt ("levelselect") < 2) {
			PlayerPrefs.SetInt ("levelselect", 2);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Baby3" && PlayerPrefs.GetInt ("levelselect") < 3) {
			PlayerPrefs.SetInt ("levelselect", 3);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Olohuone1" && PlayerPrefs.GetInt ("levelselect") < 4) {
			PlayerPrefs.SetInt ("levelselect", 4);
			PlayerPrefs.Save ();
		}

		if (scenenimi.name == "Olohuone2" && PlayerPrefs.GetInt ("levelselect") < 5) {
			PlayerPrefs.SetInt ("levelselect", 5);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Olohuone3" && PlayerPrefs.GetInt ("levelselect") < 6) {
			PlayerPrefs.SetInt ("levelselect", 6);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Rattaissa1" && PlayerPrefs.GetInt ("levelselect") < 7) {
			PlayerPrefs.SetInt ("levelselect", 7);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Rattaissa2" && PlayerPrefs.GetInt ("levelselect") < 8) {
			PlayerPrefs.SetInt ("levelselect", 8);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Rattaissa3" && PlayerPrefs.GetInt ("levelselect") < 9) {
			PlayerPrefs.SetInt ("levelselect", 9);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Mummola1Part1" && PlayerPrefs.GetInt ("levelselect") < 10) {
			PlayerPrefs.SetInt ("levelselect", 10);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Mummola1Part2" && PlayerPrefs.GetInt ("levelselect") < 10) {
			PlayerPrefs.SetInt ("levelselect", 10);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "AtticChild" && PlayerPrefs.GetInt ("levelselect") < 11) {
			PlayerPrefs.SetInt ("levelselect", 11);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "MummolaNavetta" && PlayerPrefs.GetInt ("levelselect") < 12) {
			PlayerPrefs.SetInt ("levelselect", 12);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Huvipuisto1" && PlayerPrefs.GetInt ("levelselect") < 13) {
			PlayerPrefs.SetInt ("levelselect", 13);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Huvipuisto2" && PlayerPrefs.GetInt ("levelselect") < 14) {
			PlayerPrefs.SetInt ("levelselect", 14);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Huvipuisto3" && PlayerPrefs.GetInt ("levelselect") < 15) {
			PlayerPrefs.SetInt ("levelselect", 15);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Treehouse1" && PlayerPrefs.GetInt ("levelselect") < 16) {
			PlayerPrefs.SetInt ("levelselect", 16);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Treehouse2" && PlayerPrefs.GetInt ("levelselect") < 17) {
			PlayerPrefs.SetInt ("levelselect", 17);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Treehouse3" && PlayerPrefs.GetInt ("levelselect") < 18) {
			PlayerPrefs.SetInt ("levelselect", 18);
			PlayerPrefs.Save ();
		}
		// Fasterthanwind is requested only on the completion that raises levelselect to 19, not on
		// replays; the same holds for Crocodilerock at 33.
		if (scenenimi.name == "ChildBoss" && PlayerPrefs.GetInt ("levelselect") < 19) {

			GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Fasterthanwind");
			PlayerPrefs.SetInt ("levelselect", 19);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "School1" && PlayerPrefs.GetInt ("levelselect") < 20) {
			PlayerPrefs.SetInt ("levelselect", 20);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "School2" && PlayerPrefs.GetInt ("levelselect") < 21) {
			PlayerPrefs.SetInt ("levelselect", 21);
			PlayerPrefs.Save ();
		}
		// Scissorsaver is requested on every School3 completion while an object named Scissors
		// exists.
		if (scenenimi.name == "School3") {
			if (GameObject.Find ("Scissors")) {
				GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Scissorsaver");
			}
		}
		if (scenenimi.name == "School3" && PlayerPrefs.GetInt ("levelselect") < 22) {
			PlayerPrefs.SetInt ("levelselect", 22);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Bicycle1" && PlayerPrefs.GetInt ("levelselect") < 23) {
			PlayerPrefs.SetInt ("levelselect", 23);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Bicycle2" && PlayerPrefs.GetInt ("levelselect") < 24) {
			PlayerPrefs.SetInt ("levelselect", 24);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Bicycle3" && PlayerPrefs.GetInt ("levelselect") < 25) {
			PlayerPrefs.SetInt ("levelselect", 25);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Cinema1" && PlayerPrefs.GetInt ("levelselect") < 26) {
			PlayerPrefs.SetInt ("levelselect", 26);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Cinema2" && PlayerPrefs.GetInt ("levelselect") < 27) {
			PlayerPrefs.SetInt ("levelselect", 27);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Sewer1" && PlayerPrefs.GetInt ("levelselect") < 28) {
			PlayerPrefs.SetInt ("levelselect", 28);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Sewer2" && PlayerPrefs.GetInt ("levelselect") < 29) {
			PlayerPrefs.SetInt ("levelselect", 29);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Party1" && PlayerPrefs.GetInt ("levelselect") < 30) {
			PlayerPrefs.SetInt ("levelselect", 30);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Party2" && PlayerPrefs.GetInt ("levelselect") < 31) {
			PlayerPrefs.SetInt ("levelselect", 31);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Party3" && PlayerPrefs.GetInt ("levelselect") < 32) {
			PlayerPrefs.SetInt ("levelselect", 32);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "YoungBoss" && PlayerPrefs.GetInt ("levelselect") < 33) {

			GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Crocodilerock");
			PlayerPrefs.SetInt ("levelselect", 33);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Work1" && PlayerPrefs.GetInt ("levelselect") < 34) {
			PlayerPrefs.SetInt ("levelselect", 34);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Work2" && PlayerPrefs.GetInt ("levelselect") < 35) {
			PlayerPrefs.SetInt ("levelselect", 35);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Work3" && PlayerPrefs.GetInt ("levelselect") < 36) {
			PlayerPrefs.SetInt ("levelselect", 36);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Holidays1" && PlayerPrefs.GetInt ("levelselect") < 37) {
			PlayerPrefs.SetInt ("levelselect", 37);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Holidays2" && PlayerPrefs.GetInt ("levelselect") < 38) {
			PlayerPrefs.SetInt ("levelselect", 38);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Holidays3" && PlayerPrefs.GetInt ("levelselect") < 39) {
			PlayerPrefs.SetInt ("levelselect", 39);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Dementia1" && PlayerPrefs.GetInt ("levelselect") < 40) {
			PlayerPrefs.SetInt ("levelselect", 40);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Dementia2" && PlayerPrefs.GetInt ("levelselect") < 41) {
			PlayerPrefs.SetInt ("levelselect", 41);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Dementia3" && PlayerPrefs.GetInt ("levelselect") < 42) {
			PlayerPrefs.SetInt ("levelselect", 42);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Eldercare1" && PlayerPrefs.GetInt ("levelselect") < 43) {
			PlayerPrefs.SetInt ("levelselect", 43);
			PlayerPrefs.Save ();
		}
		if (scenenimi.name == "Eldercare2" && PlayerPrefs.GetInt ("levelselect") < 44) {
			PlayerPrefs.SetInt ("levelselect", 44);
			PlayerPrefs.Save ();
		}

		// FinalGloveOff runs when the completed scene is the stored HelpLevelName; otherwise
		// SetGloveOff runs.
		if (scenenimi.name == PlayerPrefs.GetString ("HelpLevelName")) {
			PointsScript.instance.GetComponent<BoxingGlove> ().FinalGloveOff ();
		} else {
			PointsScript.instance.GetComponent<BoxingGlove> ().SetGloveOff ();
		}




		// Common ending for scenes other than Treehouse3 and Party3: the end texts, then a wait
		// for the confirm press.
		if (nameofscene != "Treehouse3" && nameofscene != "Party3") {
			GameObject incon = GameObject.Find ("Clear");
			Camera.main.GetComponent<OutlineEffect> ().enabled = false;


			incon.GetComponent<MakeEndTexts> ().maketexts ();
			incon.GetComponent<Animator> ().SetTrigger ("getu");

			yield return new WaitForSeconds (0.5f);
			canIContinue = false;

			rollbackpositions.sounds.stretchtheme.Stop ();
			// In ChildBoss or YoungBoss, the boss name alone would keep this loop running after
			// the press. The press therefore renames nameofscene to Pff or Aff, which ends the
			// loop, and the lines after restore the real name.
			while (!canIContinue || (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
				if (InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
				{
					canIContinue = true;
					if (nameofscene == "ChildBoss") {
						nameofscene = "Pff";
					}
					if (nameofscene == "YoungBoss") {
						nameofscene = "Aff";
					}
				}
				yield return new WaitForSeconds (0f);
			}



			if (nameofscene == "Pff") {
				nameofscene = "ChildBoss";
			}

			if (nameofscene == "Aff") {
				nameofscene = "YoungBoss";
			}
		}


		GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;

		if (nameofscene != "Treehouse3" && nameofscene != "Party3") {

			rollbackpositions.sounds.PlayBottleOpenSound ();

			// The page animation runs only while startanimation is 0, and startanimation is then
			// set to 1.
			if (PlayerPrefs.GetInt ("startanimation") == 0) {




				SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
				rollbackpositions.pagepage.GetComponent<SpriteRenderer> ().enabled = true;
				PointsScript.instance.collectibleindicator.gameObject.SetActive (false);

				Camera.main.GetComponentInChildren<Animator> ().SetTrigger ("PageEnd");


				yield return new WaitForSeconds (0.85f);

				PlayerPrefs.SetInt ("startanimation", 1);
				PlayerPrefs.Save ();
			}


			// After 2.4 seconds the help flags are cleared and the next build index loads.
			yield return new WaitForSeconds (2.4f);
			rollbackpositions.HowFastRollBack = 1;

			PlayerPrefs.SetInt ("startanimation", 1);
			PlayerPrefs.Save ();

			PlayerPrefs.SetInt ("StrategiaApu", 0);
			PlayerPrefs.SetInt ("GloveApu", 0);
			PlayerPrefs.Save ();
			SceneManager.LoadScene (nextscene);
			Destroy (SoundScript.instance.gameObject);
			rollbackpositions.escape ();
		} else if (nameofscene == "Treehouse3") {

			// Treehouse3 after the rewind: the same ending as the in-loop branch, loading
			// ChildBoss, and an object named Ambient is destroyed when it exists.
			GameObject.Find ("magpie").GetComponent<Animator> ().SetTrigger ("Start");
			GameObject.Find ("magpie").GetComponent<AudioSource> ().Play ();


			yield return new WaitForSeconds (2f);

			GameObject inconf = GameObject.Find ("Clear");
			Camera.main.GetComponent<OutlineEffect> ().enabled = false;


			inconf.GetComponent<MakeEndTexts> ().maketexts ();
			inconf.GetComponent<Animator> ().SetTrigger ("getu");

			yield return new WaitForSeconds (0.5f);
			canIContinue = false;

			rollbackpositions.sounds.stretchtheme.Stop ();
			while (!canIContinue || (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
				print (nameofscene);

				if (InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
				{
					canIContinue = true;
					if (nameofscene == "ChildBoss") {
						nameofscene = "Pff";
					}
					if (nameofscene == "YoungBoss") {
						nameofscene = "Aff";
					}
				}
				yield return new WaitForSeconds (0f);
			}



			if (nameofscene == "Pff") {
				nameofscene = "ChildBoss";
			}

			if (nameofscene == "Aff") {
				nameofscene = "YoungBoss";
			}


			GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;


			SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
			rollbackpositions.pagepage.GetComponent<SpriteRenderer> ().enabled = true;
			PointsScript.instance.collectibleindicator.gameObject.SetActive (false);

			Camera.main.GetComponentInChildren<Animator> ().SetTrigger ("PageEnd");


			yield return new WaitForSeconds (0.85f);

			PlayerPrefs.SetInt ("startanimation", 1);
			PlayerPrefs.SetInt ("StrategiaApu", 0);
			PlayerPrefs.SetInt ("GloveApu", 0);

			PlayerPrefs.Save ();

			SceneManager.LoadScene ("ChildBoss");
			Destroy (SoundScript.instance.gameObject);
			if (GameObject.Find ("Ambient")) {
				Destroy (GameObject.Find ("Ambient"));
			}
			rollbackpositions.escape ();
		} else if(nameofscene == "Party3")
		{
			// Party3: the same end screen, then the Plumps sound plays for one second before
			// YoungBoss loads and any Ambient object is destroyed.
			GameObject inconf = GameObject.Find ("Clear");
			Camera.main.GetComponent<OutlineEffect> ().enabled = false;


			inconf.GetComponent<MakeEndTexts> ().maketexts ();
			inconf.GetComponent<Animator> ().SetTrigger ("getu");

			yield return new WaitForSeconds (0.5f);
			canIContinue = false;

			rollbackpositions.sounds.stretchtheme.Stop ();
			while (!canIContinue || (nameofscene == "ChildBoss" || nameofscene == "YoungBoss")) {
				print (nameofscene);

				if (InControl.InputManager.ActiveDevice.GetControl (InControl.InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
				{
					canIContinue = true;
					if (nameofscene == "ChildBoss") {
						nameofscene = "Pff";
					}
					if (nameofscene == "YoungBoss") {
						nameofscene = "Aff";
					}
				}
				yield return new WaitForSeconds (0f);
			}



			if (nameofscene == "Pff") {
				nameofscene = "ChildBoss";
			}

			if (nameofscene == "Aff") {
				nameofscene = "YoungBoss";
			}


			GameObject.Find ("Canvas").GetComponent<Canvas> ().sortingOrder = -1;


			SoundScript.instance.endsounds [Random.Range (0, 3)].GetComponent<AudioSource> ().Play ();
			rollbackpositions.pagepage.GetComponent<SpriteRenderer> ().enabled = true;
			PointsScript.instance.collectibleindicator.gameObject.SetActive (false);

			Camera.main.GetComponentInChildren<Animator> ().SetTrigger ("PageEnd");
			PlayerPrefs.SetInt ("startanimation", 1);
			PlayerPrefs.Save ();

			yield return new WaitForSeconds (0.85f);

			GameObject.Find ("Plumps").GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (1f);


			PlayerPrefs.SetInt ("startanimation", 1);
			PlayerPrefs.Save ();
			PlayerPrefs.SetInt ("StrategiaApu", 0);
			PlayerPrefs.SetInt ("GloveApu", 0);
			PlayerPrefs.Save ();
			SceneManager.LoadScene ("YoungBoss");
			Destroy (SoundScript.instance.gameObject);
			if (GameObject.Find ("Ambient")) {
				Destroy (GameObject.Find ("Ambient"));
			}
			rollbackpositions.escape ();
		}

	}
}
