/*
 * Unlocks a level-select button at scene start according to a saved progress counter. On Start the
 * script caches the Button on its own GameObject, compares the object's name with "Kenttanappi2"
 * through "Kenttanappi45", and makes the button interactable when the PlayerPrefs integer
 * "levelselect" is at least one less than the number in that name. It only ever switches
 * interactable on and never off. Each button's locked state therefore comes from how it is set up
 * in the scene, and "levelselect" is the only saved value it reads.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Put one instance on each level button. The GameObject's name decides which threshold applies,
/// not any field, so renaming a button in the scene changes or removes its unlock rule.
/// </summary>
public class LevelLock : MonoBehaviour
{

    /// <summary>
    /// Filled in Start and used only there.
    /// </summary>
    private Button thisbutton;

    // Use this for initialization
    void Start()
    {
        // Needs a Button on this same GameObject. Without one the field stays null, and the first
        // matching name below throws when it sets interactable.
        thisbutton = gameObject.GetComponent<Button>();

        // Each check pairs one exact, case-sensitive name "KenttanappiN" with the threshold N-1.
        // With "levelselect" at 5, buttons 2 to 6 become interactable and 7 onward keep their
        // scene state. GetInt returns 0 for a missing key, so on a fresh save none of these pass.
        if (gameObject.name == "Kenttanappi2" && PlayerPrefs.GetInt("levelselect") >= 1)
        {
            // A name with no check, such as "Kenttanappi1", is never touched here. Such a button
            // must already be interactable in the scene to be pressable.
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi3" && PlayerPrefs.GetInt("levelselect") >= 2)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi4" && PlayerPrefs.GetInt("levelselect") >= 3)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi5" && PlayerPrefs.GetInt("levelselect") >= 4)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi6" && PlayerPrefs.GetInt("levelselect") >= 5)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi7" && PlayerPrefs.GetInt("levelselect") >= 6)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi8" && PlayerPrefs.GetInt("levelselect") >= 7)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi9" && PlayerPrefs.GetInt("levelselect") >= 8)
        {
            thisbutton.interactable = true;
        }
        // Names get two digits from here on. Matching is whole-string equality, so "Kenttanappi10"
        // never matches a shorter name, and each button passes at most one of these checks.
        if (gameObject.name == "Kenttanappi10" && PlayerPrefs.GetInt("levelselect") >= 9)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi11" && PlayerPrefs.GetInt("levelselect") >= 10)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi12" && PlayerPrefs.GetInt("levelselect") >= 11)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi13" && PlayerPrefs.GetInt("levelselect") >= 12)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi14" && PlayerPrefs.GetInt("levelselect") >= 13)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi15" && PlayerPrefs.GetInt("levelselect") >= 14)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi16" && PlayerPrefs.GetInt("levelselect") >= 15)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi17" && PlayerPrefs.GetInt("levelselect") >= 16)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi18" && PlayerPrefs.GetInt("levelselect") >= 17)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi19" && PlayerPrefs.GetInt("levelselect") >= 18)
        {
            thisbutton.interactable = true;
        }
        // The threshold 19 here is the same value at which MenuManager.Start grants
        // "Fasterthanwind", so that achievement and this button are unlocked by the same counter
        // value.
        if (gameObject.name == "Kenttanappi20" && PlayerPrefs.GetInt("levelselect") >= 19)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi21" && PlayerPrefs.GetInt("levelselect") >= 20)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi22" && PlayerPrefs.GetInt("levelselect") >= 21)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi23" && PlayerPrefs.GetInt("levelselect") >= 22)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi24" && PlayerPrefs.GetInt("levelselect") >= 23)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi25" && PlayerPrefs.GetInt("levelselect") >= 24)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi26" && PlayerPrefs.GetInt("levelselect") >= 25)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi27" && PlayerPrefs.GetInt("levelselect") >= 26)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi28" && PlayerPrefs.GetInt("levelselect") >= 27)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi29" && PlayerPrefs.GetInt("levelselect") >= 28)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi30" && PlayerPrefs.GetInt("levelselect") >= 29)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi31" && PlayerPrefs.GetInt("levelselect") >= 30)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi32" && PlayerPrefs.GetInt("levelselect") >= 31)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi33" && PlayerPrefs.GetInt("levelselect") >= 32)
        {
            thisbutton.interactable = true;
        }
        // The threshold 33 equals MenuManager's "Crocodilerock" threshold, so that achievement and
        // this button unlock from the same saved counter value.
        if (gameObject.name == "Kenttanappi34" && PlayerPrefs.GetInt("levelselect") >= 33)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi35" && PlayerPrefs.GetInt("levelselect") >= 34)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi36" && PlayerPrefs.GetInt("levelselect") >= 35)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi37" && PlayerPrefs.GetInt("levelselect") >= 36)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi38" && PlayerPrefs.GetInt("levelselect") >= 37)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi39" && PlayerPrefs.GetInt("levelselect") >= 38)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi40" && PlayerPrefs.GetInt("levelselect") >= 39)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi41" && PlayerPrefs.GetInt("levelselect") >= 40)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi42" && PlayerPrefs.GetInt("levelselect") >= 41)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi43" && PlayerPrefs.GetInt("levelselect") >= 42)
        {
            thisbutton.interactable = true;
        }
        if (gameObject.name == "Kenttanappi44" && PlayerPrefs.GetInt("levelselect") >= 43)
        {
            thisbutton.interactable = true;
        }
        // The last check unlocks "Kenttanappi45" at 44. Counter values above 44 unlock nothing
        // more in this script, though MenuManager still reads 45 for its final achievement.
        if (gameObject.name == "Kenttanappi45" && PlayerPrefs.GetInt("levelselect") >= 44)
        {
            thisbutton.interactable = true;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
