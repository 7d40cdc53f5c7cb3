/*
 * Keeps the stage's collectible score and its on-screen counter, handles pausing and resuming, and
 * runs the numbered helper mode. Update watches the Start and Command buttons and the backward
 * key. A press pauses the game by setting Paused, stopping time and running GoToMenu, and the next
 * press runs GoBackToGame, which restores time, player settings and the counter fade-in. HelpMe
 * puts a fading order number over each entry of numeroitavat, and each LaskeUudet call advances
 * nextLaskuri, marks finished slots with -99 and has ColoriChange move the osoitin pointer to the
 * new target. StrategyOn and GloveOn flip PlayerPrefs flags and reload the scene so Awake reads
 * them back, while GoToMainMenu picks a level-select scene from the player's scene name.
 */
using InControl;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Other scripts reach the live object through the static instance field, which every Awake
/// overwrites, so the most recently awoken copy is the one they see.
/// </summary>
public class PointsScript : MonoBehaviour
{
    public GameObject numero;              // Reference to the order number prefab
    /// <summary>
    /// Ordered helper-mode targets. The same GameObject may appear at several indices, and HelpMe
    /// lays out a second and a third occurrence side by side over that object.
    /// </summary>
    public GameObject[] numeroitavat;
    /// <summary>
    /// Current helper-mode target that ColoriChange points at. When it is null, ColoriChange erases
    /// the pointers instead.
    /// </summary>
    public GameObject nextKerattava;
    /// <summary>
    /// Number of times LaskeUudet has advanced. nextKerattava follows numeroitavat[nextLaskuri]
    /// while that index is inside the array.
    /// </summary>
    public int nextLaskuri;
    /// <summary>
    /// Pointer prefab, loaded from Resources in Awake, so any value set in the inspector is
    /// replaced there.
    /// </summary>
    public GameObject osoitin;
    public static PointsScript instance;
    private int points;                  // The player's score.
    /// <summary>
    /// Taken from the player's saved value when the stage starts in Mummola1Part2, and forced to 1
    /// by SmoothieWaitAndDie.
    /// </summary>
    public int hitpoints = 2;
    /// <summary>
    /// One-shot latch for the stage-complete check in Update. It starts true and is cleared the
    /// first time points equals neededPoints.
    /// </summary>
    private bool breaking = true;
    public int neededPoints;            // The total number of points to be won in this stage.
    public Image collectibleindicator;            // Reference to the UI's collectibleindicator.
    public Text collectibleamount;               // Reference to the UI's amount of collectibles.
    public bool Paused;                // For whether or not the game is paused.
    private bool collectiblesarehere;    // For whether or not the hero has to collect something.
    public GameObject PauseImage;         // Reference to the image that appears when you pause the game.
    public GameObject eventsystemi;
    public GameObject ready;              // Reference to the ready object.
    public GameObject grabit;             // Reference to the grabit object.
    private GameObject Playeri;           // Reference to the player, hero Nan.
    /// <summary>
    /// Time scale restored when leaving the pause menu or going to the main menu. StrategyOn and
    /// GloveOn reset it to 1.
    /// </summary>
    public float timetime = 1f;
    private Animator AnimaattoriOfCamera; // Reference to the camera's Animator.
    /// <summary>
    /// Raised by SmoothieWaitAndDie in matching scenes, read through DoIShowBubble, and cleared
    /// again by each pointsfadein run.
    /// </summary>
    private bool FruitBubbleShow = false;

	/// <summary>
	/// Help-menu state read from PlayerPrefs in Awake. A stored value of -1 sets the matching
	/// Tarjous flag, and GoToMenu shows N1 or N2 when its Tarjous flag or its On flag is true.
	/// </summary>
	public bool GloveHelpTarjous = false;
	public bool GloveHelpOn = false;
	public bool StrategyHelpTarjous = false;
	public bool HelpIsOn = false;
	/// <summary>
	/// Pause-menu entries whose first child acts as an on marker. Awake hides that child when the
	/// stored value is -1, and for N2 it also shows the child when the value is 1.
	/// </summary>
	public GameObject N1;
	public GameObject N2;

    void Awake()
    {
        // Assigned first so the rest of Awake, including the components added below, already sees
        // this object as the instance.
        instance = this;
        //recieve prefabs for insystem use
        osoitin = Resources.Load("Prefabs/osoitin", typeof(GameObject)) as GameObject;
        // Both prefabs must sit under a Resources folder; otherwise the as-cast leaves the field
        // null and later Instantiate calls throw.
        numero = Resources.Load("Prefabs/OrderNumber", typeof(GameObject)) as GameObject;
        //add removecorner component to check if there any need for it
        gameObject.AddComponent<HideCorner>();
        // BoxingGlove is added and queried straight away with CheckImprinted. GloveOn later
        // reaches the same component through instance.
        gameObject.AddComponent<BoxingGlove>();
        gameObject.GetComponent<BoxingGlove>().CheckImprinted();

		// GloveApu equal to -1 sets GloveHelpTarjous and hides N1's marker child. A missing key
		// skips this because of the HasKey guard.
		if (PlayerPrefs.HasKey("GloveApu") && PlayerPrefs.GetInt("GloveApu") == -1)
		{
			GloveHelpTarjous = true;
			N1.transform.GetChild(0).gameObject.SetActive(false);
		}
		// StrategiaApu is checked three times. A value of -1 sets StrategyHelpTarjous and hides
		// N2's marker, 1 turns HelpIsOn on and shows the marker, and any other stored value turns
		// HelpIsOn off. With no key at all, HelpIsOn keeps its field value.
		if (PlayerPrefs.HasKey("StrategiaApu") && PlayerPrefs.GetInt("StrategiaApu") == -1)
		{
			StrategyHelpTarjous = true;
			N2.transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("StrategiaApu") && PlayerPrefs.GetInt("StrategiaApu") == 1)
		{
			HelpIsOn = true;
			N2.transform.GetChild(0).gameObject.SetActive(true);
		}
		if (PlayerPrefs.HasKey("StrategiaApu") && PlayerPrefs.GetInt("StrategiaApu") != 1)
		{
			HelpIsOn = false;
		}


		Cursor.visible = false;
        points = 0;

        // Mummola1Part2 starts with one point already counted and takes hitpoints from the
        // player's movement saver. It also shows the counter at once at 0.8 alpha instead of
        // fading it in.
        if (SceneManager.GetActiveScene().name == "Mummola1Part2")
        {
			points = 1;
			hitpoints = GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().movement.saver;

			collectibleindicator.gameObject.SetActive(true);

			// The indicator borrows the sprite of the first object found with the Collectible tag.
			// If there is none, the indicator is hidden again below.
			if (GameObject.FindGameObjectWithTag("Collectible"))
			{
				collectiblesarehere = true;
				collectibleindicator.sprite = GameObject.FindGameObjectWithTag("Collectible").GetComponent<SpriteRenderer>().sprite;
			}



			if (collectiblesarehere)

			{
				collectibleindicator.sprite = collectibleindicator.sprite;
			}
			else
			{
				collectibleindicator.gameObject.SetActive(false);
			}

                // The counter reads points/neededPoints, e.g. "1/3" here when the stage needs
                // three.
                collectibleamount.text = "" + points + "/" + neededPoints;
			collectibleindicator.color = new Color(1f, 1f, 1f, 0.8f);
			collectibleamount.color = new Color(0f, 0f, 0f, 0.8f);
		}

    }
    private void OnDestroy()
    {
    }
    //helppimodeen:
    public void ColoriChange()
    {
        // Unity's overloaded null check treats a destroyed target as missing too, so that case
        // also ends in IndicatorErase.
        if (nextKerattava)
        {
            GameObject osoitinuusittu;
            //special cases that place the indicator at a helper object in certain scenes.
            if (nextKerattava.name == "DoorOpen" && SceneManager.GetActiveScene().name == "Party3")
            {
                // For these scene and target pairs the pointer is placed on a separately named
                // object (Apuri, VetoKahva, VetoKahva2, Handle) found with GameObject.Find, which
                // must exist in the scene. The pointer is still parented to the target, so it
                // moves and is destroyed with it.
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("Apuri").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "DoorOpen" && SceneManager.GetActiveScene().name == "Holidays3")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("Apuri").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "DoorOpen" && SceneManager.GetActiveScene().name == "Eldercare1")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("Apuri").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "Adult35_drawer" && SceneManager.GetActiveScene().name == "Work2")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("VetoKahva").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "Adult35_drawer" && SceneManager.GetActiveScene().name == "Holidays3")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("VetoKahva").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "Adult35_drawer (3)" && SceneManager.GetActiveScene().name == "Holidays3")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("VetoKahva2").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (nextKerattava.name == "ChairBack" && SceneManager.GetActiveScene().name == "Work2")
            {
                osoitinuusittu = Instantiate(osoitin, GameObject.Find("Handle").transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            else if (!nextKerattava.GetComponentInChildren<CollectScript>())
            {
                // GetComponentInChildren also checks the target itself, so only targets with no
                // CollectScript anywhere in their hierarchy get the pointer at their own position.
                osoitinuusittu = Instantiate(osoitin, nextKerattava.transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);
            }
            //Ropewings
            else if (nextKerattava.GetComponentInChildren<CollectScript>() && nextKerattava.name == "RopeThing")
            {
                // RopeThing has a CollectScript but still keeps the pointer on itself rather than
                // on a child.
                osoitinuusittu = Instantiate(osoitin, nextKerattava.transform.position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform);

            }
            else
            {
                // Any other collectible gets the pointer on its first child, which must exist.
                // Parenting to that child keeps the pointer attached to the child's own motion.
                osoitinuusittu = Instantiate(osoitin, nextKerattava.transform.GetChild(0).position, Quaternion.identity);
                osoitinuusittu.transform.SetParent(nextKerattava.transform.GetChild(0).transform);

            }
        }
        else
        {
            IndicatorErase();
        }
    }

    public void IndicatorErase() {
        // Every Find call in the loop returns the same set within this frame, because Destroy only
        // takes effect at the end of the frame, so each tagged object is visited once.
        if (GameObject.FindGameObjectWithTag("tahtain"))
        {
            for (int i = 0; i < GameObject.FindGameObjectsWithTag("tahtain").Length; i++)
            {
                Destroy(GameObject.FindGameObjectsWithTag("tahtain")[i]);
            }
            
        }
    }
    public void LaskeUudet()
    {
        // Old pointers are removed before advancing, so after ColoriChange only the new target's
        // pointer remains.
        IndicatorErase();

        nextLaskuri++;
        // Once at least two steps are done, numeroitavat[nextLaskuri - 2] is inspected; e.g.
        // nextLaskuri going from 2 to 3 inspects index 1. That index must be inside the array, and
        // the object must carry both OrderNumSohittu and OrderNumberSkripti, which HelpMe adds.
        if (nextLaskuri >= 2) {
            GameObject taa = numeroitavat[(nextLaskuri -2)];//edellinen objecti
            if (taa != null){ 
                // A counted slot is marked with -99 in pariorderi, pariorderi2 or pariorderi3,
                // chosen by sohimiskerrat against maximisohimiset. For an object listed once, a
                // count of 1 marks pariorderi.
                if (taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 1 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 1) {
                    print("Kakka"); 
                    taa.GetComponent<OrderNumberSkripti>().pariorderi = -99; 
                    } //ensimmäinen aina voittaa, eka
                
                //toka
                if (taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 1 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 2)
                    {
                        print("Kakka1");
                        // For an object listed twice, a count of 1 marks pariorderi. The else-if
                        // below marks pariorderi2 only when pariorderi already holds -99 and the
                        // count is 2, so the slots fill in order.
                        taa.GetComponent<OrderNumberSkripti>().pariorderi = -99;
                    }
                else if (taa.GetComponent<OrderNumberSkripti>().pariorderi == -99 && taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 2 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 2)
                    {
                        print("Kakka2");
                        taa.GetComponent<OrderNumberSkripti>().pariorderi2 = -99;
                    }
                //kolmas

                if (taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 1 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 3)
                    {
                        print("Kakka1");
                        // Objects listed three times follow the same chain, and pariorderi3 needs
                        // both earlier slots at -99 and a count of 3. Because these are else-ifs,
                        // one call marks at most one slot of this chain.
                        taa.GetComponent<OrderNumberSkripti>().pariorderi = -99;
                    }
                else if (taa.GetComponent<OrderNumberSkripti>().pariorderi == -99  && taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 2 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 3)
                    {
                        print("Kakka2");
                        taa.GetComponent<OrderNumberSkripti>().pariorderi2 = -99;
                    }
                else if (taa.GetComponent<OrderNumberSkripti>().pariorderi == -99 && taa.GetComponent<OrderNumberSkripti>().pariorderi2 == -99 && taa.GetComponent<OrderNumSohittu>().sohimiskerrat == 3 && taa.GetComponent<OrderNumSohittu>().maximisohimiset == 3)
                    {
                        print("Kakka3"); taa.GetComponent<OrderNumberSkripti>().pariorderi3 = -99;
                    }
            }
        }

        // Past the end of the list nextKerattava keeps its last value, so ColoriChange puts the
        // pointer on that last target again.
        if (nextLaskuri < numeroitavat.Length) { nextKerattava = numeroitavat[nextLaskuri]; }
        ColoriChange();
    }

    public void RemoveNumerot() {
        // Clears every number tagged Apunumero, including the tagged pilkku objects made in
        // HelpMe. The pilkku that is a child of a XXX0 number goes with its parent.
        for (int i = 0; i < GameObject.FindGameObjectsWithTag("Apunumero").Length; i++)
        {
            Destroy(GameObject.FindGameObjectsWithTag("Apunumero")[i]);
        }
    }

    public IEnumerator HelpMe() {
        //delay so canvas wont glitch
        if (!HelpIsOn)
        {
            // The first activation waits half a second of scaled time before setting HelpIsOn, and
            // that wait does not advance while timeScale is 0.
            yield return new WaitForSeconds(0.5f);
            HelpIsOn = true;
        }

        // With an empty list, help mode is switched back off instead of building numbers.
        if (numeroitavat.Length > 0)
        {
            // aloitus keeps the number created for each index, so the fade-ins start only after
            // every layout shift below is done.
            GameObject[] aloitus = new GameObject[numeroitavat.Length];
            for (int i = 0; i < numeroitavat.Length; i++)
            {
                //siirto scripti numeroitavat scriptistä
                if (!numeroitavat[i].GetComponent<OrderNumberSkripti>()) { numeroitavat[i].AddComponent<OrderNumberSkripti>(); numeroitavat[i].GetComponent<OrderNumberSkripti>().pariorderi = i; }
                //numero aloittamaan
                GameObject numero4 = Instantiate(numero, numeroitavat[i].transform.position, Quaternion.identity);
                // OrderNumberSkripti is added only for the first occurrence of an object, so
                // pariorderi keeps that first index. Each new number starts fully transparent and
                // is parented to its target, and numeronakyviin fades it in later.
                numero4.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.0f);
                numero4.transform.rotation = new Quaternion(0, 0, 0, 0);
                numero4.transform.SetParent(numeroitavat[i].transform);
                // Trash cans get the number 0.2 units lower. knife_holder is lowered 0.45 only in
                // Party2; elsewhere it stays at the target's position.
                if (numeroitavat[i].name == "trashcan")
                {
                    numero4.transform.position = new Vector3(numeroitavat[i].transform.position.x, numeroitavat[i].transform.position.y - 0.2f, numeroitavat[i].transform.position.z);
                }
                else if (numeroitavat[i].name == "knife_holder")
                {
                    if (SceneManager.GetActiveScene().name == "Party2")
                    {
                        numero4.transform.position = new Vector3(numeroitavat[i].transform.position.x, numeroitavat[i].transform.position.y - 0.45f, numeroitavat[i].transform.position.z);
                    }
                }

                //special cases that place the number at a helper object in certain scenes.
                else if (numeroitavat[i].name == "DoorOpen" && SceneManager.GetActiveScene().name == "Party3")
                {
                    // These pairs match ColoriChange, so the number sits on the same named helper
                    // object as the pointer.
                    numero4.transform.position = GameObject.Find("Apuri").transform.position;
                }
                else if (numeroitavat[i].name == "DoorOpen" && SceneManager.GetActiveScene().name == "Eldercare1")
                {
                    numero4.transform.position = GameObject.Find("Apuri").transform.position;
                }
                else if (numeroitavat[i].name == "DoorOpen" && SceneManager.GetActiveScene().name == "Holidays3")
                {
                    numero4.transform.position = GameObject.Find("Apuri").transform.position;
                }
                else if (numeroitavat[i].name == "Adult35_drawer" && SceneManager.GetActiveScene().name == "Work2")
                {
                    numero4.transform.position = GameObject.Find("VetoKahva").transform.position;
                }
                else if (numeroitavat[i].name == "Adult35_drawer" && SceneManager.GetActiveScene().name == "Holidays3")
                {
                    numero4.transform.position = GameObject.Find("VetoKahva").transform.position;
                }
                else if (numeroitavat[i].name == "Adult35_drawer (3)" && SceneManager.GetActiveScene().name == "Holidays3")
                {
                    numero4.transform.position = GameObject.Find("VetoKahva2").transform.position;
                }
                else if (numeroitavat[i].name == "ChairBack" && SceneManager.GetActiveScene().name == "Work2")
                {
                    numero4.transform.position = GameObject.Find("Handle").transform.position;
                }



                // The sprite name is the 1-based position, so index 0 loads Sprites/HelpNumbers/1
                // and index 4 loads Sprites/HelpNumbers/5.
                numero4.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/HelpNumbers/" + (i + 1), typeof(Sprite)) as Sprite;
                // The name and tag both matter. A later occurrence of the same object finds this
                // number by the name tekstixyz, and RemoveNumerot finds it by the tag.
                numero4.name = "tekstixyz";
                numero4.tag = "Apunumero";
                //jos alemmat objectit jo lyöty, luo lisää osoittimia. tarkista ensin pitääkö lisätä.
                if (!numeroitavat[i].GetComponent<OrderNumSohittu>()) { numeroitavat[i].AddComponent<OrderNumSohittu>(); numeroitavat[i].GetComponent<OrderNumberSkripti>().monestikoMax = 1; numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset = 1; }
                else if (numeroitavat[i].GetComponent<OrderNumSohittu>() && numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset == 1)
                {
                    // On the second occurrence of an object, it gets pariorderi2 and its count
                    // goes to 2. The new number moves 0.3 right and the earlier one 0.25 left. The
                    // pilkku is created at the earlier number's old spot before that move, so it
                    // ends up between the two; e.g. an object at indices 1 and 4 shows 2, pilkku,
                    // 5.
                    numeroitavat[i].GetComponent<OrderNumberSkripti>().pariorderi2 = i;
                    numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset++;
                    numeroitavat[i].GetComponent<OrderNumberSkripti>().monestikoMax = numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset;

                    // The earlier number is found by the name tekstixyz as a direct child. It is
                    // then renamed XXX0 and the new one XXX1, so a third occurrence can find both.
                    GameObject lapsi1 = numeroitavat[i].transform.Find("tekstixyz").gameObject;
					GameObject pilkku = Instantiate(numero, lapsi1.transform.position, Quaternion.identity);

				
                    numero4.transform.position = new Vector2(numero4.transform.position.x + 0.3f, numero4.transform.position.y);
                    lapsi1.transform.position = new Vector2(lapsi1.transform.position.x - 0.25f, lapsi1.transform.position.y);

                    numero4.name = "XXX1";
                    lapsi1.name = "XXX0";
					pilkku.transform.parent = lapsi1.transform;
                    pilkku.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/HelpNumbers/pilkku", typeof(Sprite)) as Sprite;
                }

                else if (numeroitavat[i].GetComponent<OrderNumSohittu>() && numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset == 2)
                {
                    //yx, joka siirretään toiseen kulmaan, rb toinen.
                    GameObject rb = numeroitavat[i].transform.Find("XXX0").gameObject;
                    // A third occurrence relies on the XXX0 and XXX1 children made by the second
                    // occurrence, and both must still exist.
                    GameObject up = numeroitavat[i].transform.Find("XXX1").gameObject;

                    GameObject yk = Instantiate(numero, numero4.transform.position, Quaternion.identity);

                    rb.transform.position = new Vector3(rb.transform.position.x - 0.25f, rb.transform.position.y, rb.transform.position.z);
                    up.transform.position = new Vector3(up.transform.position.x - 0.25f, up.transform.position.y, up.transform.position.z);

                    // Worked example with the target at x: XXX0 goes from x-0.25 to x-0.5, XXX1
                    // from x+0.3 to x+0.05, and the new number lands at x+0.65. The first pilkku
                    // rides along with XXX0 from x to x-0.25.
                    numero4.transform.position = new Vector3(numero4.transform.position.x + 0.65f, numero4.transform.position.y, numero4.transform.position.z);

                    numeroitavat[i].GetComponent<OrderNumberSkripti>().pariorderi3 = i;
                    numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset++;
                    numeroitavat[i].GetComponent<OrderNumberSkripti>().monestikoMax = numeroitavat[i].GetComponent<OrderNumSohittu>().maximisohimiset;
                    // The second pilkku sits 0.25 right of the target, between XXX1 and the new
                    // number. It is tagged so RemoveNumerot clears it.
                    yk.transform.position = new Vector3(numeroitavat[i].transform.position.x + 0.25f, numeroitavat[i].transform.position.y, numeroitavat[i].transform.position.z);
                    yk.transform.parent = numeroitavat[i].transform;
                    yk.tag = "Apunumero";
                    yk.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/HelpNumbers/pilkku", typeof(Sprite)) as Sprite;
                }
                aloitus[i] = numero4;
				
            }
			// Helper mode restarts pointing at the first entry, while nextLaskuri is left
			// unchanged here.
			nextKerattava = numeroitavat[0];
			for (int i = 0; i < aloitus.Length; i++)
            {
                StartCoroutine(numeronakyviin(aloitus[i]));
            }
        }
        else
        {
            HelpIsOn = false;
        }
    }

    private IEnumerator numeronakyviin(GameObject taa) {
        // Alpha rises by 0.07 per step until it reaches 0.8. Eleven steps give 0.77, so the
        // twelfth ends near 0.84. Each 0.01 s wait lasts at least a frame, so this takes at least
        // twelve frames.
        while (taa.GetComponent<SpriteRenderer>().color.a < 0.8f) {
            yield return new WaitForSeconds(0.01f);
            taa.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, taa.GetComponent<SpriteRenderer>().color.a + 0.07f);
        }
    }
    void Start()
    {
        // The Animator is looked up in Camera.main's children. Update retries the lookup while it
        // is still null.
        if (AnimaattoriOfCamera == null) {
            AnimaattoriOfCamera = Camera.main.GetComponentInChildren<Animator>();
        }
    }

    /// <summary>
    /// Shows the counter for a stage with collectibles. The indicator copies the first
    /// Collectible's sprite, and pointsfadein then animates it in.
    /// </summary>
    public void makePreparations() {
        //collectibles
        collectibleindicator.gameObject.SetActive(true);
        if (GameObject.FindGameObjectWithTag("Collectible"))
        {
            collectiblesarehere = true;
            collectibleindicator.sprite = GameObject.FindGameObjectWithTag("Collectible").GetComponent<SpriteRenderer>().sprite;
        }
        StartCoroutine(pointsfadein());
    }

    private IEnumerator pointsfadein() {
        // Each fade-in also clears the bubble flag raised by SmoothieWaitAndDie.
        FruitBubbleShow = false;
        if (collectiblesarehere)
        {
            collectibleindicator.gameObject.SetActive(true);
            collectibleindicator.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            collectibleamount.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            collectibleindicator.sprite = collectibleindicator.sprite;
        }
        else
        {
            collectibleindicator.gameObject.SetActive(false);
        }
        collectibleamount.text = "" + points + "/" + neededPoints;
        // Eleven steps set alpha to i*0.08 (0, 0.08 … 0.8), 0.02 s of scaled time apart, and then
        // both colours are pinned at 0.8.
        for (int i = 0; i <= 10; i++)
        {
            yield return new WaitForSeconds(0.02f);
            collectibleindicator.color = new Color(1.0f, 1.0f, 1.0f, (i * 0.08f));
            collectibleamount.color = new Color(0.0f, 0.0f, 0.0f, (i * 0.08f));
        }
        collectibleindicator.color = new Color(1.0f, 1.0f, 1.0f, 0.8f);
        collectibleamount.color = new Color(0.0f, 0.0f, 0.0f, 0.8f);
        yield break;
    }

    void Update()
    {
        // Camera animator and player are retried every frame while still null.
        if (AnimaattoriOfCamera == null)
        {
            AnimaattoriOfCamera = Camera.main.GetComponentInChildren<Animator>();
        }
        if (Playeri == null)
        {
            Playeri = GameObject.FindGameObjectWithTag("Player");
        }
        if (!Paused)
        {
            // A press opens the pause menu only if the outline effect is on or the player's
            // pausetusok allows it, the player is not in a death roll-back, and the pause image is
            // not already up.
            if (InputManager.ActiveDevice.GetControl(InputControlType.Start).WasPressed ||
                InputManager.ActiveDevice.GetControl(InputControlType.Command).WasPressed || KeyBindingManager.GetKeyDown(keyType.backward))
            {
                if (Camera.main.GetComponent<OutlineEffect>().enabled || Playeri.GetComponent<RollBackPositions>().pausetusok)
                {
                    if (!Playeri.GetComponent<RollBackPositions>().deathrollingback && !PauseImage.activeSelf)
                    {
                        // If a Sarjis object exists it must not be showing. Without one, the
                        // branch below pauses the same way.
                        if (GameObject.Find("Sarjis") && !GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().showing)
                        {
                            //tutorialcard animaattori aina pois tullessa pausemodeen

                            GameObject[] kortit = GameObject.FindGameObjectsWithTag("TutorialCard");
                            // Only the first two TutorialCard objects found are hidden.
                            if (kortit.Length > 0)
                            {
                                kortit[0].SetActive(false);
                                if (kortit.Length > 1)
                                {
                                    kortit[1].SetActive(false);
                                }
                            }
                            SoundScript.instance.MusicFade();
                            eventsystemi.SetActive(true);
                            // Disabling the outline also keeps the first pause condition false
                            // until GoBackToGame turns it back on.
                            Camera.main.GetComponent<OutlineEffect>().enabled = false;
                            Paused = true;
                            // With timeScale 0, coroutines waiting on WaitForSeconds stall until a
                            // resume path restores timetime.
                            Time.timeScale = 0;
                            StartCoroutine(GoToMenu());

                        }
                        else if (!GameObject.Find("Sarjis"))
                        {
                            GameObject[] kortit = GameObject.FindGameObjectsWithTag("TutorialCard");
                            if (kortit.Length > 0)
                            {
                                kortit[0].SetActive(false);
                                if (kortit.Length > 1)
                                {
                                    kortit[1].SetActive(false);
                                }
                            }
                            SoundScript.instance.MusicFade();
                            eventsystemi.SetActive(true);
                            Camera.main.GetComponent<OutlineEffect>().enabled = false;
                            Paused = true;
                            Time.timeScale = 0;
                            StartCoroutine(GoToMenu());

                        }
                    }
                }
            }
        }
        else
        {
            // While paused, the same inputs start GoBackToGame.
            if (InputManager.ActiveDevice.GetControl(InputControlType.Start).WasPressed || KeyBindingManager.GetKeyDown(keyType.backward) ||
               InputManager.ActiveDevice.GetControl(InputControlType.Command).WasPressed)
            {
                StartCoroutine(GoBackToGame());
            }
        }

        // This fires once per instance, because breaking is cleared on the first frame that points
        // equals neededPoints. With neededPoints 0 that happens on the first frame and no sound
        // plays; Mummola1Part2 is silent as well.
        if (points == neededPoints && breaking)
        {
            if (neededPoints != 0)
            {
                if (SceneManager.GetActiveScene().name != "Mummola1Part2")
                {
                   GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().sounds.PlaySuccessSound();
                }       
            }
            breaking = false;
        }
    }



    public void StartGoToMenu()
    {
        // The Button component on ExitButton is disabled, so it takes no further clicks while the
        // 0.76 s transition runs.
        StartCoroutine(GoToMainMenu());
        if (GameObject.Find("ExitButton"))
        {
            GameObject.Find("ExitButton").GetComponent<Button>().enabled = false;
        }
    }

    public void StartGoBack()
    {
        StartCoroutine(GoBackToGame());
    }

    // Goes to the main menu scene.
    private IEnumerator GoToMainMenu()
    {
        Cursor.visible = false;
        Playeri.GetComponent<RollBackPositions>().movement.SetVelocityZero();
        // Time scale must be restored before the WaitForSeconds below, which counts scaled time
        // and would never finish at 0.
        Time.timeScale = timetime;
        Playeri.GetComponent<RollBackPositions>().StopAllCoroutines();
        // Random.Range with ints excludes the upper bound, so one of endsounds 0 to 2 plays, and
        // the array needs at least three entries.
        SoundScript.instance.endsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();

        PauseImage.GetComponent<Animator>().SetTrigger("GoToMenu");
        yield return new WaitForSeconds(0.76f);

        PlayerPrefs.SetInt("startanimation", 1);
        PlayerPrefs.Save();

        PlayerPrefs.SetFloat("venypituus", PlayerPrefs.GetFloat("venypituus") + (Playeri.GetComponent<RollBackPositions>().venypituusfloat / 100));
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("startanimation", 1);
        PlayerPrefs.Save();
        //the reset of tutorials
        PlayerPrefs.SetInt("StrategiaApu", 0);
        PlayerPrefs.SetInt("GloveApu", 0);
        PlayerPrefs.Save();

        // The level-select scene follows the player's HandCollide.nameofscene, not the active
        // scene's name. Any unlisted name falls back to Levels1-6.
        if (Playeri.GetComponent<HandCollide>().nameofscene == "Baby1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Baby2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Baby3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Olohuone1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Olohuone2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Olohuone3")
        {
			SceneManager.LoadScene("Levels1-6");
        }
        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Rattaissa1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Rattaissa2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Rattaissa3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Mummola1Part2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Mummola1Part1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "AtticChild" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "MummolaNavetta")
        {
			SceneManager.LoadScene("Levels7-12");
        }


        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Huvipuisto1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Huvipuisto2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Huvipuisto3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Treehouse1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Treehouse2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Treehouse3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "ChildBoss")
        {
			SceneManager.LoadScene("Levels13-18");
        }

        else if (Playeri.GetComponent<HandCollide>().nameofscene == "School1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "School2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "School3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Bicycle1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Bicycle2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Bicycle3")
        {
			SceneManager.LoadScene("Levels20-25");
        }


        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Cinema1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Cinema2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Sewer2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Sewer1")
        {
			SceneManager.LoadScene("Levels26-31");
        }

        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Party1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Party2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Party3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "YoungBoss" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Work1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Work2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Work3")
        {
			SceneManager.LoadScene("Levels30-35");
        }


        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Holidays1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Holidays2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Holidays3" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Dementia1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Dementia2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Dementia3")
        {
			SceneManager.LoadScene("Levels37-42");
        }


        else if (Playeri.GetComponent<HandCollide>().nameofscene == "Eldercare1" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "Eldercare2" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "OldBoss")
        {
			SceneManager.LoadScene("Levels43-45");
        }

        else
        {
			SceneManager.LoadScene("Levels1-6");
        }


        // LoadScene completes on a later frame and Destroy at the end of this one, so the Player
        // is still found on the next lines when its trail and shadow objects are looked up.
        // ScriptsObject is destroyed after a 1 s delay.
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        Destroy(GameObject.FindGameObjectWithTag("ScriptsObject"), 1f);

        Destroy(GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().trailrender.trail.gameObject);
        Destroy(GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().shadowRender.trail.gameObject);

        Destroy(SoundScript.instance.gameObject);
        Destroy(GameObject.FindGameObjectWithTag("SaveMe"));
        GameObject[] destroythese = GameObject.FindGameObjectsWithTag("SaveMe2");

        for (int i = 0; i < destroythese.Length; i++)
        {
            Destroy(destroythese[i]);
        }



    }

    // When pause is turned off, returns to the game.
    private IEnumerator GoBackToGame()
    {
        // Paused is cleared before the 1 s wait, but the outline returns only after it, so during
        // that second a new pause depends on the player's pausetusok.
        SoundScript.instance.MusicFadeBack();
        eventsystemi.SetActive(false);
        Cursor.visible = false;
        // The camera Animator's object is off during the first second. It is switched back on
        // below with its Collectibles bool refreshed.
        AnimaattoriOfCamera.gameObject.SetActive(false);
        SoundScript.instance.endsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
        //ready activeksi
        if (ready.activeSelf) { ready.GetComponent<SpriteRenderer>().enabled = true; }
        if (grabit.activeSelf) { grabit.GetComponent<SpriteRenderer>().enabled = true; }
        PauseImage.GetComponent<Animator>().SetTrigger("BackToGame");

        // Velocity is zeroed unless a roll-back is running, which keeps its own motion.
        if (!Playeri.GetComponent<RollBackPositions>().rollingback)
                Playeri.GetComponent<RollBackPositions>().movement.SetVelocityZero();

        Paused = false;

        float speedmuuttuja = 0;

        // In the three boss scenes the HeavyBallero's speed is saved and set to 0 for the wait,
        // then restored afterwards. Elsewhere speedmuuttuja stays 0 and is not used.
        if (Playeri.GetComponent<HandCollide>().nameofscene == "OldBoss" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "ChildBoss" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "YoungBoss")
        {
            speedmuuttuja = GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed;
            GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed = 0;
        }

        // Time must run again before the WaitForSeconds(1f) below, which uses scaled time.
        Time.timeScale = timetime;

        if (Playeri.GetComponent<RollBackPositions>().rollingback)
        {
            Playeri.GetComponent<RollBackPositions>().sounds.StretchBackMusicOn();
        }
        yield return new WaitForSeconds(1f);
        // After the wait, the code resets roll-back speed, the physics step (0.025 s, i.e. 40
        // steps per second), turn speed and the outline, and grants continuepermission.
        Playeri.GetComponent<RollBackPositions>().HowFastRollBack = 1;
        Time.fixedDeltaTime = 0.025f;
        Playeri.GetComponent<RollBackPositions>().movement.turnspeed = 3.5f;
        Camera.main.GetComponent<OutlineEffect>().enabled = true;
        Playeri.GetComponent<RollBackPositions>().continuepermission = true;

        AnimaattoriOfCamera.gameObject.SetActive(true);

        // Collectibles is false only when the stage needs no points.
        if (neededPoints == 0)
        {
            AnimaattoriOfCamera.SetBool("Collectibles", false);
        }
        else
        {
            AnimaattoriOfCamera.SetBool("Collectibles", true);
        }
        // Movement restarts only outside a roll-back and only when letsrock is set.
        if (!Playeri.GetComponent<RollBackPositions>().rollingback && Playeri.GetComponent<RollBackPositions>().letsrock)
        {
            Playeri.GetComponent<RollBackPositions>().movement.StartTheDamnThing();
        }
        if (Playeri.GetComponent<HandCollide>().nameofscene == "OldBoss" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "ChildBoss" ||
            Playeri.GetComponent<HandCollide>().nameofscene == "YoungBoss") { GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed = speedmuuttuja; }

        // The counter fades back in, and the pause image is hidden 0.2 s later.
        StartCoroutine(pointsfadein());
        yield return new WaitForSeconds(0.2f);
        PauseImage.SetActive(false);
    }

	
	/// <summary>
	/// Toggles StrategiaApu: any value but 1, including a missing key read as 0, becomes 1, and 1
	/// becomes -1. Time is reset to 1, the player's escape runs, and the scene reloads so Awake
	/// applies the new value.
	/// </summary>
	public void StrategyOn()
	{
		if (PlayerPrefs.GetInt("StrategiaApu") != 1) {
			Time.timeScale = 1f;
			timetime = 1f;
			PlayerPrefs.SetInt("StrategiaApu", 1);
			PlayerPrefs.Save();
		}

		else if (PlayerPrefs.GetInt("StrategiaApu") == 1) {
			Time.timeScale = 1f;
			timetime = 1f;
			PlayerPrefs.SetInt("StrategiaApu", -1);
			PlayerPrefs.Save();
		
		}
		GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().escape();

		SceneManager.LoadScene(SceneManager.GetActiveScene().name);

	}

	/// <summary>
	/// Toggles GloveApu: from -1 it stores 0 and calls ImprintSceneName on the BoxingGlove. From
	/// any other value it stores -1 and calls FinalGloveOff. The scene then reloads the same way as
	/// in StrategyOn.
	/// </summary>
	public void GloveOn()
	{
		if (PlayerPrefs.GetInt("GloveApu") == -1) {
			Time.timeScale = 1f;
			timetime = 1f;
			PlayerPrefs.SetInt("GloveApu", 0);
			PlayerPrefs.Save();

			instance.GetComponent<BoxingGlove>().ImprintSceneName();
		}

		else {

			Time.timeScale = 1f;
			timetime = 1f;
			PlayerPrefs.SetInt("GloveApu", -1);
			PlayerPrefs.Save();

			instance.GetComponent<BoxingGlove>().FinalGloveOff();
		}

		GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().escape();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}



	// Yanks the playerimages from behind the pause menu curtains.
	private IEnumerator GoToMenu()
    {

        // Stretch-back music is stopped for a roll-back in progress, and GoBackToGame turns it
        // back on in the same case.
        if (Playeri.GetComponent<RollBackPositions>().rollingback)
        {
            Playeri.GetComponent<RollBackPositions>().sounds.StretchBackMusicOff();
        }
        //active "deactive"
        if (ready.activeSelf) { ready.GetComponent<SpriteRenderer>().enabled = false; }
        if (grabit.activeSelf) { grabit.GetComponent<SpriteRenderer>().enabled = false; }
        SoundScript.instance.endsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
        // The counter is hidden while paused and comes back through pointsfadein in GoBackToGame.
        instance.collectibleindicator.gameObject.SetActive(false);
        PauseImage.SetActive(true);

		// N1 is shown when GloveHelpTarjous or GloveHelpOn is set, and N2 when StrategyHelpTarjous
		// or HelpIsOn is set.
		if (GloveHelpTarjous || GloveHelpOn)
		{
			N1.SetActive(true);
		}
		else
		{
			N1.SetActive(false);
		}
		if (StrategyHelpTarjous || HelpIsOn)
		{
			N2.SetActive(true);
		}
		else
		{
			N2.SetActive(false);
		}
	

        // Selecting the object tagged Buttoni gives controller navigation a starting button.
        // Update enabled the EventSystem object just before this coroutine started.
        eventsystemi.GetComponent<EventSystem>().SetSelectedGameObject(GameObject.FindGameObjectWithTag("Buttoni"));
        GameObject.Find("KeybindingManager").GetComponent<KeyBindingManager>().MagicalHack();
        yield return new WaitForSeconds(0f);


    }

    // Adds one to the point count.
    public void addPoints()
    {
        // The counter text is rebuilt on every change; e.g. reaching 2 of 3 shows "2/3".
        points = points + 1;
        collectibleamount.text = "" + points + "/" + neededPoints;
    }

    // Subtracts one to the point count.
    public void removePoints()
    {
        // Mirrors addPoints in the other direction, rebuilding the text from the new value.
        points = points - 1;
        collectibleamount.text = "" + points + "/" + neededPoints;
    }

    // Tells the player's score.
    public int tellPoints()
    {
        return points;
    }

    /// <summary>
    /// Fruit must arrive in a fixed order by name: pineapple at 0 points, strawberry_box at 1 and
    /// banana at 2. Each correct fruit fires the Finish object's trigger "1" to "3", plays its
    /// sound and adds a point. Anything else, e.g. banana at 1 point, starts SmoothieWaitAndDie.
    /// </summary>
    public void SmoothiePoints(GameObject fruit)
    {
        if (points == 0 && fruit.name == "pineapple")
        {
            GameObject.FindGameObjectWithTag("Finish").GetComponent<Animator>().SetTrigger("1");
            GameObject.FindGameObjectWithTag("Finish").GetComponent<AudioSource>().Play();
            addPoints();
        }
        else if (points == 1 && fruit.name == "strawberry_box")
        {
            GameObject.FindGameObjectWithTag("Finish").GetComponent<Animator>().SetTrigger("2");
            GameObject.FindGameObjectWithTag("Finish").GetComponent<AudioSource>().Play();
            addPoints();
        }
        else if (points == 2 && fruit.name == "banana")
        {
            GameObject.FindGameObjectWithTag("Finish").GetComponent<Animator>().SetTrigger("3");
            GameObject.FindGameObjectWithTag("Finish").GetComponent<AudioSource>().Play();
            addPoints();
        }
        else
        {
            StartCoroutine(SmoothieWaitAndDie());
        }

    }
    /// <summary>
    /// Hit points drop to 1, and the bubble flag is raised only if HeavyBallero exists and the
    /// player's scene is neither ChildBoss nor YoungBoss. The player, which Update must already
    /// have found, stops and plays Point, and after 0.4 s immortality and the losing roll-back
    /// begin.
    /// </summary>
    public IEnumerator SmoothieWaitAndDie()
    {
        hitpoints = 1;
        if (!FruitBubbleShow && GameObject.FindGameObjectWithTag("HeavyBallero") && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "ChildBoss" && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "YoungBoss")
        {
            FruitBubbleShow = true;
        }
        Playeri.GetComponent<RollBackPositions>().movement.SetVelocityZero();
        Playeri.GetComponent<RollBackPositions>().handcollide.animaattori.SetTrigger("Point");

        yield return new WaitForSeconds(0.4f);
        Playeri.GetComponent<RollBackPositions>().StartImmortalityWait();
        Playeri.GetComponent<RollBackPositions>().handcollide.StartLoseRollBack(true);

    }

    /// <summary>
    /// Reports the bubble flag, which stays true until the next pointsfadein clears it.
    /// </summary>
    public bool DoIShowBubble()
    {
        return FruitBubbleShow;
    }
}
