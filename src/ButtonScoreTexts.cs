/*
 * Fills one score label from values saved in PlayerPrefs, and calls Achieve with "Untouchable" on
 * the scene's SteamManager when the saved death counts of all 45 stages add up to zero. Each
 * object carrying this component runs Start once, and the object's own name picks which of 90
 * branches applies. A "PituusN" name shows that stage's stretch as a two-decimal length in metres,
 * and a "KuolematN" name shows its death count. N runs from 1 to 45 in the same stage order as the
 * sum. Both kinds of label depend on the stage's stretch key, and nothing is written back to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Declares no fields: all input comes from PlayerPrefs and all output goes to the Text component
/// on the same object, so one copy of the script can sit on every score label and each copy chooses
/// its own value by the object's name.
/// </summary>
public class ButtonScoreTexts : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        // Each of the 45 death counts is read with a fallback of 999, so any stage whose key was
        // never saved adds 999 and keeps the total above zero. With non-negative stored counts,
        // the sum equals 0 only when every key exists and holds 0. For example, 44 stages at 0
        // plus one missing key gives 999, and no call is made. With every key missing the total is
        // 45 × 999 = 44955, well inside int range. The 45 keys list the same stages, in the same
        // order, as the label pairs below, so a new stage belongs in both places.
        if (PlayerPrefs.GetInt("Baby1deaths", 999) + PlayerPrefs.GetInt("Baby2deaths", 999) + PlayerPrefs.GetInt("Baby3deaths", 999) + PlayerPrefs.GetInt("Olohuone1deaths", 999) + PlayerPrefs.GetInt("Olohuone2deaths", 999) + PlayerPrefs.GetInt("Olohuone3deaths", 999) + PlayerPrefs.GetInt("Rattaissa1deaths", 999) + PlayerPrefs.GetInt("Rattaissa2deaths", 999) + PlayerPrefs.GetInt("Rattaissa3deaths", 999) + PlayerPrefs.GetInt("Mummola1Part1deaths", 999) + PlayerPrefs.GetInt("AtticChilddeaths", 999) + PlayerPrefs.GetInt("MummolaNavettadeaths", 999) + PlayerPrefs.GetInt("Huvipuisto1deaths", 999) + PlayerPrefs.GetInt("Huvipuisto2deaths", 999) + PlayerPrefs.GetInt("Huvipuisto3deaths", 999) + PlayerPrefs.GetInt("Treehouse1deaths", 999) + PlayerPrefs.GetInt("Treehouse2deaths", 999) + PlayerPrefs.GetInt("Treehouse3deaths", 999) + PlayerPrefs.GetInt("ChildBossdeaths", 999) + PlayerPrefs.GetInt("School1deaths", 999) + PlayerPrefs.GetInt("School2deaths", 999) + PlayerPrefs.GetInt("School3deaths", 999) + PlayerPrefs.GetInt("Bicycle1deaths", 999) + PlayerPrefs.GetInt("Bicycle2deaths", 999) + PlayerPrefs.GetInt("Bicycle3deaths", 999) + PlayerPrefs.GetInt("Cinema1deaths", 999) + PlayerPrefs.GetInt("Cinema2deaths", 999) + PlayerPrefs.GetInt("Sewer1deaths", 999) + PlayerPrefs.GetInt("Sewer2deaths", 999) + PlayerPrefs.GetInt("Party1deaths", 999) + PlayerPrefs.GetInt("Party2deaths", 999) + PlayerPrefs.GetInt("Party3deaths", 999) + PlayerPrefs.GetInt("YoungBossdeaths", 999) + PlayerPrefs.GetInt("Work1deaths", 999) + PlayerPrefs.GetInt("Work2deaths", 999) + PlayerPrefs.GetInt("Work3deaths", 999) + PlayerPrefs.GetInt("Holidays1deaths", 999) + PlayerPrefs.GetInt("Holidays2deaths", 999) + PlayerPrefs.GetInt("Holidays3deaths", 999) + PlayerPrefs.GetInt("Dementia1deaths", 999) + PlayerPrefs.GetInt("Dementia2deaths", 999) + PlayerPrefs.GetInt("Dementia3deaths", 999) + PlayerPrefs.GetInt("Eldercare1deaths", 999) + PlayerPrefs.GetInt("Eldercare2deaths", 999) + PlayerPrefs.GetInt("OldBossdeaths", 999) == 0)
        {
            // GameObject.Find only searches active objects, so an active object named SteamManager
            // holding a SteamManager component must exist when this Start runs; otherwise the
            // chained GetComponent call has nothing to act on. Because the check sits in every
            // instance's Start, each label on the screen reaches this call again whenever the sum
            // is zero.
            GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Untouchable");
        }
        // Each block compares the object's name with one fixed string. An object has a single
        // name, so at most one of the 90 blocks changes its text. A name matching none of them
        // leaves the text exactly as it was set in the scene.
        if (this.gameObject.name == "Pituus1")
        {
            // GetFloat with no default returns 0 for a key that was never saved, so this test
            // skips both a missing Baby1stretch and a stored 0.
            if (PlayerPrefs.GetFloat("Baby1stretch") != 0)
            {
                // A stored value of 999 or more also leaves the scene text in place; only values
                // in the open range below 999, other than 0, are written.
                if (PlayerPrefs.GetFloat("Baby1stretch") < 999)
                {
                    // F2 rounds to two decimals with the current culture's separator, so a stored
                    // 1.5 shows as "1.50 m" and 2.347 shows as "2.35 m". The Text component is
                    // fetched on each use, so the object must carry one.
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Baby1stretch").ToString("F2") + " m";
                }
            }
        }
        // The death label is gated on the stage's stretch key, not on its own death key. Kuolemat1
        // therefore stays untouched until Baby1stretch is saved as non-zero, whatever Baby1deaths
        // holds.
        if (this.gameObject.name == "Kuolemat1")
        {
            if (PlayerPrefs.GetFloat("Baby1stretch") != 0)
            {
                // This GetInt has no fallback, unlike the sum above. A missing Baby1deaths reads
                // as 0 and passes the test, so with a saved stretch the label shows "0".
                if (PlayerPrefs.GetInt("Baby1deaths") < 999)
                {
                    // The count is written as a bare integer such as "12", with no unit suffix,
                    // unlike the stretch label.
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Baby1deaths").ToString();
                }
            }
        }
        // Pituus2 repeats the three steps for Baby2stretch: skip when absent or zero, skip when
        // 999 or more, otherwise format. A stored 0.25 becomes "0.25 m".
        if (this.gameObject.name == "Pituus2")
        {
            if (PlayerPrefs.GetFloat("Baby2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Baby2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Baby2stretch").ToString("F2") + " m";
                }
            }
        }
        // With Baby2stretch at 0.8 and Baby2deaths at 3 this label reads "3". With Baby2deaths at
        // 999 the text stays as set in the scene, even though the stretch is present.
        if (this.gameObject.name == "Kuolemat2")
        {
            if (PlayerPrefs.GetFloat("Baby2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Baby2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Baby2deaths").ToString();
                }
            }
        }
        // Only zero and values from 999 upward are filtered. Tracing a stored -1 for Baby3stretch:
        // it is not 0 and is below 999, so the label reads "-1.00 m".
        if (this.gameObject.name == "Pituus3")
        {
            if (PlayerPrefs.GetFloat("Baby3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Baby3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Baby3stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat3 reads Baby3deaths but checks Baby3stretch first. A stored 998 passes the < 999
        // test and is shown as "998".
        if (this.gameObject.name == "Kuolemat3")
        {
            if (PlayerPrefs.GetFloat("Baby3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Baby3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Baby3deaths").ToString();
                }
            }
        }
        // Pituus4 starts the Olohuone stages. N counts stages across all groups, so N = 4 is
        // Olohuone1, not a fourth Baby stage.
        if (this.gameObject.name == "Pituus4")
        {
            if (PlayerPrefs.GetFloat("Olohuone1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Olohuone1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Olohuone1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat4 pairs with Olohuone1deaths, and its gate is Olohuone1stretch. Renaming either
        // key in only one of the two blocks would split the pair.
        if (this.gameObject.name == "Kuolemat4")
        {
            if (PlayerPrefs.GetFloat("Olohuone1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Olohuone1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Olohuone1deaths").ToString();
                }
            }
        }
        // Pituus5 maps to Olohuone2stretch. The float is compared with the int literal 999 after
        // implicit conversion, so 998.9 passes and 999.0 does not.
        if (this.gameObject.name == "Pituus5")
        {
            if (PlayerPrefs.GetFloat("Olohuone2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Olohuone2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Olohuone2stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat5 shows Olohuone2deaths once Olohuone2stretch is non-zero. A count of 0 stored
        // alongside a stretch of 4.1 shows "0".
        if (this.gameObject.name == "Kuolemat5")
        {
            if (PlayerPrefs.GetFloat("Olohuone2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Olohuone2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Olohuone2deaths").ToString();
                }
            }
        }
        // Pituus6 closes the Olohuone group with Olohuone3stretch. A value such as 998.996 passes
        // the < 999 test yet rounds under F2 to "999.00 m".
        if (this.gameObject.name == "Pituus6")
        {
            if (PlayerPrefs.GetFloat("Olohuone3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Olohuone3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Olohuone3stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat6 reads Olohuone3deaths. Olohuone3deaths is also one of the 45 terms of the sum,
        // so the value shown here is the same number that sum receives once the key exists.
        if (this.gameObject.name == "Kuolemat6")
        {
            if (PlayerPrefs.GetFloat("Olohuone3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Olohuone3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Olohuone3deaths").ToString();
                }
            }
        }
        // Pituus7 starts the three Rattaissa stages, N = 7 to 9. The numbering still advances in
        // steps of three stages per group up to here.
        if (this.gameObject.name == "Pituus7")
        {
            if (PlayerPrefs.GetFloat("Rattaissa1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Rattaissa1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Rattaissa1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat7 follows the same gate: no text change until Rattaissa1stretch is non-zero,
        // then Rattaissa1deaths is shown if below 999.
        if (this.gameObject.name == "Kuolemat7")
        {
            if (PlayerPrefs.GetFloat("Rattaissa1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Rattaissa1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Rattaissa1deaths").ToString();
                }
            }
        }
        // Pituus8 reads Rattaissa2stretch. A stored 12 is formatted with padding to "12.00 m",
        // because F2 always prints exactly two decimals.
        if (this.gameObject.name == "Pituus8")
        {
            if (PlayerPrefs.GetFloat("Rattaissa2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Rattaissa2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Rattaissa2stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat8 pairs with Rattaissa2deaths. An existing Rattaissa2deaths key with no
        // Rattaissa2stretch key leaves this label unchanged.
        if (this.gameObject.name == "Kuolemat8")
        {
            if (PlayerPrefs.GetFloat("Rattaissa2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Rattaissa2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Rattaissa2deaths").ToString();
                }
            }
        }
        // Pituus9 finishes the Rattaissa group with Rattaissa3stretch.
        if (this.gameObject.name == "Pituus9")
        {
            if (PlayerPrefs.GetFloat("Rattaissa3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Rattaissa3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Rattaissa3stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat9 reads Rattaissa3deaths. A stored 1000 fails the < 999 test, and the scene text
        // remains.
        if (this.gameObject.name == "Kuolemat9")
        {
            if (PlayerPrefs.GetFloat("Rattaissa3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Rattaissa3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Rattaissa3deaths").ToString();
                }
            }
        }
        // Pituus10 maps to Mummola1Part1stretch. From here the groups no longer come in threes, so
        // the key for a given N has to be read from these blocks rather than computed.
        if (this.gameObject.name == "Pituus10")
        {
            if (PlayerPrefs.GetFloat("Mummola1Part1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Mummola1Part1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Mummola1Part1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat10 uses Mummola1Part1deaths behind the Mummola1Part1stretch gate.
        if (this.gameObject.name == "Kuolemat10")
        {
            if (PlayerPrefs.GetFloat("Mummola1Part1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Mummola1Part1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Mummola1Part1deaths").ToString();
                }
            }
        }
        // Pituus11 is a single-stage entry using AtticChildstretch.
        if (this.gameObject.name == "Pituus11")
        {
            if (PlayerPrefs.GetFloat("AtticChildstretch") != 0)
            {
                if (PlayerPrefs.GetFloat("AtticChildstretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("AtticChildstretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat11 shows AtticChilddeaths. Like every death label, it needs the matching stretch
        // key to be non-zero first.
        if (this.gameObject.name == "Kuolemat11")
        {
            if (PlayerPrefs.GetFloat("AtticChildstretch") != 0)
            {
                if (PlayerPrefs.GetInt("AtticChilddeaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("AtticChilddeaths").ToString();
                }
            }
        }
        // Pituus12 maps to MummolaNavettastretch, the last entry before the Huvipuisto group.
        if (this.gameObject.name == "Pituus12")
        {
            if (PlayerPrefs.GetFloat("MummolaNavettastretch") != 0)
            {
                if (PlayerPrefs.GetFloat("MummolaNavettastretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("MummolaNavettastretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat12 reads MummolaNavettadeaths under the MummolaNavettastretch gate.
        if (this.gameObject.name == "Kuolemat12")
        {
            if (PlayerPrefs.GetFloat("MummolaNavettastretch") != 0)
            {
                if (PlayerPrefs.GetInt("MummolaNavettadeaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("MummolaNavettadeaths").ToString();
                }
            }
        }
        // Pituus13 to Pituus15 cover Huvipuisto1 to Huvipuisto3 stretch values. A stored 3.005 may
        // show as "3.00 m" or "3.01 m" depending on its float representation.
        if (this.gameObject.name == "Pituus13")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Huvipuisto1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Huvipuisto1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat13 reads Huvipuisto1deaths. Because the gate is a float key and the value is an
        // int key, the two are stored and read as different types.
        if (this.gameObject.name == "Kuolemat13")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Huvipuisto1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Huvipuisto1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus14")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Huvipuisto2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Huvipuisto2stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat14 pairs with Huvipuisto2deaths, gated on Huvipuisto2stretch.
        if (this.gameObject.name == "Kuolemat14")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Huvipuisto2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Huvipuisto2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus15")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Huvipuisto3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Huvipuisto3stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat15 pairs with Huvipuisto3deaths, gated on Huvipuisto3stretch.
        if (this.gameObject.name == "Kuolemat15")
        {
            if (PlayerPrefs.GetFloat("Huvipuisto3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Huvipuisto3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Huvipuisto3deaths").ToString();
                }
            }
        }
        // Pituus16 to Pituus18 cover the three Treehouse stages with Treehouse1 to Treehouse3
        // stretch keys.
        if (this.gameObject.name == "Pituus16")
        {
            if (PlayerPrefs.GetFloat("Treehouse1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Treehouse1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Treehouse1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat16 reads Treehouse1deaths once Treehouse1stretch is non-zero. A count of 7
        // appears as "7".
        if (this.gameObject.name == "Kuolemat16")
        {
            if (PlayerPrefs.GetFloat("Treehouse1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Treehouse1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Treehouse1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus17")
        {
            if (PlayerPrefs.GetFloat("Treehouse2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Treehouse2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Treehouse2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat17")
        {
            if (PlayerPrefs.GetFloat("Treehouse2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Treehouse2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Treehouse2deaths").ToString();
                }
            }
        }
        // Pituus18 reads Treehouse3stretch, the last of the Treehouse group.
        if (this.gameObject.name == "Pituus18")
        {
            if (PlayerPrefs.GetFloat("Treehouse3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Treehouse3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Treehouse3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat18")
        {
            if (PlayerPrefs.GetFloat("Treehouse3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Treehouse3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Treehouse3deaths").ToString();
                }
            }
        }
        // Pituus19 maps to ChildBossstretch, a single entry between the Treehouse and School
        // groups.
        if (this.gameObject.name == "Pituus19")
        {
            if (PlayerPrefs.GetFloat("ChildBossstretch") != 0)
            {
                if (PlayerPrefs.GetFloat("ChildBossstretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("ChildBossstretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat19 reads ChildBossdeaths under the ChildBossstretch gate.
        if (this.gameObject.name == "Kuolemat19")
        {
            if (PlayerPrefs.GetFloat("ChildBossstretch") != 0)
            {
                if (PlayerPrefs.GetInt("ChildBossdeaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("ChildBossdeaths").ToString();
                }
            }
        }
        // Pituus20 to Pituus22 cover School1 to School3. These indices continue straight on from
        // ChildBoss at 19.
        if (this.gameObject.name == "Pituus20")
        {
            if (PlayerPrefs.GetFloat("School1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("School1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("School1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat20 pairs with School1deaths, gated on School1stretch.
        if (this.gameObject.name == "Kuolemat20")
        {
            if (PlayerPrefs.GetFloat("School1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("School1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("School1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus21")
        {
            if (PlayerPrefs.GetFloat("School2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("School2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("School2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat21")
        {
            if (PlayerPrefs.GetFloat("School2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("School2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("School2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus22")
        {
            if (PlayerPrefs.GetFloat("School3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("School3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("School3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat22")
        {
            if (PlayerPrefs.GetFloat("School3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("School3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("School3deaths").ToString();
                }
            }
        }
        // Pituus23 to Pituus25 cover Bicycle1 to Bicycle3 stretch values, formatted the same way
        // with an " m" suffix.
        if (this.gameObject.name == "Pituus23")
        {
            if (PlayerPrefs.GetFloat("Bicycle1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Bicycle1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Bicycle1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat23 reads Bicycle1deaths. A missing key reads 0 here but 999 in the achievement
        // sum, so the same absent key counts differently in the two places.
        if (this.gameObject.name == "Kuolemat23")
        {
            if (PlayerPrefs.GetFloat("Bicycle1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Bicycle1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Bicycle1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus24")
        {
            if (PlayerPrefs.GetFloat("Bicycle2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Bicycle2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Bicycle2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat24")
        {
            if (PlayerPrefs.GetFloat("Bicycle2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Bicycle2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Bicycle2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus25")
        {
            if (PlayerPrefs.GetFloat("Bicycle3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Bicycle3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Bicycle3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat25")
        {
            if (PlayerPrefs.GetFloat("Bicycle3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Bicycle3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Bicycle3deaths").ToString();
                }
            }
        }
        // Pituus26 and Pituus27 are the only two Cinema stages, which shifts every later N by one
        // compared with a three-per-group layout.
        if (this.gameObject.name == "Pituus26")
        {
            if (PlayerPrefs.GetFloat("Cinema1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Cinema1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Cinema1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat26 reads Cinema1deaths under the Cinema1stretch gate.
        if (this.gameObject.name == "Kuolemat26")
        {
            if (PlayerPrefs.GetFloat("Cinema1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Cinema1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Cinema1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus27")
        {
            if (PlayerPrefs.GetFloat("Cinema2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Cinema2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Cinema2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat27")
        {
            if (PlayerPrefs.GetFloat("Cinema2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Cinema2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Cinema2deaths").ToString();
                }
            }
        }
        // Pituus28 and Pituus29 are the two Sewer stages, mapped to Sewer1stretch and
        // Sewer2stretch.
        if (this.gameObject.name == "Pituus28")
        {
            if (PlayerPrefs.GetFloat("Sewer1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Sewer1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Sewer1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat28 reads Sewer1deaths. A stored 0 with Sewer1stretch at 2.5 shows "0".
        if (this.gameObject.name == "Kuolemat28")
        {
            if (PlayerPrefs.GetFloat("Sewer1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Sewer1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Sewer1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus29")
        {
            if (PlayerPrefs.GetFloat("Sewer2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Sewer2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Sewer2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat29")
        {
            if (PlayerPrefs.GetFloat("Sewer2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Sewer2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Sewer2deaths").ToString();
                }
            }
        }
        // Pituus30 to Pituus32 cover Party1 to Party3.
        if (this.gameObject.name == "Pituus30")
        {
            if (PlayerPrefs.GetFloat("Party1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Party1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Party1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat30 pairs with Party1deaths, gated on Party1stretch.
        if (this.gameObject.name == "Kuolemat30")
        {
            if (PlayerPrefs.GetFloat("Party1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Party1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Party1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus31")
        {
            if (PlayerPrefs.GetFloat("Party2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Party2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Party2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat31")
        {
            if (PlayerPrefs.GetFloat("Party2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Party2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Party2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus32")
        {
            if (PlayerPrefs.GetFloat("Party3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Party3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Party3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat32")
        {
            if (PlayerPrefs.GetFloat("Party3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Party3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Party3deaths").ToString();
                }
            }
        }
        // Pituus33 maps to YoungBossstretch, a single entry after the Party group.
        if (this.gameObject.name == "Pituus33")
        {
            if (PlayerPrefs.GetFloat("YoungBossstretch") != 0)
            {
                if (PlayerPrefs.GetFloat("YoungBossstretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("YoungBossstretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat33 reads YoungBossdeaths under the YoungBossstretch gate.
        if (this.gameObject.name == "Kuolemat33")
        {
            if (PlayerPrefs.GetFloat("YoungBossstretch") != 0)
            {
                if (PlayerPrefs.GetInt("YoungBossdeaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("YoungBossdeaths").ToString();
                }
            }
        }
        // Pituus34 to Pituus36 cover Work1 to Work3 stretch values.
        if (this.gameObject.name == "Pituus34")
        {
            if (PlayerPrefs.GetFloat("Work1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Work1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Work1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat34 pairs with Work1deaths. Its text changes only when Work1stretch is non-zero
        // and Work1deaths is below 999.
        if (this.gameObject.name == "Kuolemat34")
        {
            if (PlayerPrefs.GetFloat("Work1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Work1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Work1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus35")
        {
            if (PlayerPrefs.GetFloat("Work2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Work2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Work2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat35")
        {
            if (PlayerPrefs.GetFloat("Work2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Work2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Work2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus36")
        {
            if (PlayerPrefs.GetFloat("Work3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Work3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Work3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat36")
        {
            if (PlayerPrefs.GetFloat("Work3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Work3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Work3deaths").ToString();
                }
            }
        }
        // Pituus37 to Pituus39 cover Holidays1 to Holidays3.
        if (this.gameObject.name == "Pituus37")
        {
            if (PlayerPrefs.GetFloat("Holidays1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Holidays1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Holidays1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat37 reads Holidays1deaths, gated on Holidays1stretch.
        if (this.gameObject.name == "Kuolemat37")
        {
            if (PlayerPrefs.GetFloat("Holidays1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Holidays1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Holidays1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus38")
        {
            if (PlayerPrefs.GetFloat("Holidays2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Holidays2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Holidays2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat38")
        {
            if (PlayerPrefs.GetFloat("Holidays2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Holidays2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Holidays2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus39")
        {
            if (PlayerPrefs.GetFloat("Holidays3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Holidays3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Holidays3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat39")
        {
            if (PlayerPrefs.GetFloat("Holidays3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Holidays3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Holidays3deaths").ToString();
                }
            }
        }
        // Pituus40 to Pituus42 cover Dementia1 to Dementia3.
        if (this.gameObject.name == "Pituus40")
        {
            if (PlayerPrefs.GetFloat("Dementia1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Dementia1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Dementia1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat40 reads Dementia1deaths under the Dementia1stretch gate.
        if (this.gameObject.name == "Kuolemat40")
        {
            if (PlayerPrefs.GetFloat("Dementia1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Dementia1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Dementia1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus41")
        {
            if (PlayerPrefs.GetFloat("Dementia2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Dementia2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Dementia2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat41")
        {
            if (PlayerPrefs.GetFloat("Dementia2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Dementia2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Dementia2deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus42")
        {
            if (PlayerPrefs.GetFloat("Dementia3stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Dementia3stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Dementia3stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat42")
        {
            if (PlayerPrefs.GetFloat("Dementia3stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Dementia3deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Dementia3deaths").ToString();
                }
            }
        }
        // Pituus43 and Pituus44 are the two Eldercare stages, mapped to Eldercare1stretch and
        // Eldercare2stretch.
        if (this.gameObject.name == "Pituus43")
        {
            if (PlayerPrefs.GetFloat("Eldercare1stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Eldercare1stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Eldercare1stretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat43 pairs with Eldercare1deaths, gated on Eldercare1stretch.
        if (this.gameObject.name == "Kuolemat43")
        {
            if (PlayerPrefs.GetFloat("Eldercare1stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Eldercare1deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Eldercare1deaths").ToString();
                }
            }
        }
        if (this.gameObject.name == "Pituus44")
        {
            if (PlayerPrefs.GetFloat("Eldercare2stretch") != 0)
            {
                if (PlayerPrefs.GetFloat("Eldercare2stretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("Eldercare2stretch").ToString("F2") + " m";
                }
            }
        }
        if (this.gameObject.name == "Kuolemat44")
        {
            if (PlayerPrefs.GetFloat("Eldercare2stretch") != 0)
            {
                if (PlayerPrefs.GetInt("Eldercare2deaths") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Eldercare2deaths").ToString();
                }
            }
        }
        // Pituus45 maps to OldBossstretch, the last of the 45 stages, matching the final term of
        // the achievement sum.
        if (this.gameObject.name == "Pituus45")
        {
            if (PlayerPrefs.GetFloat("OldBossstretch") != 0)
            {
                if (PlayerPrefs.GetFloat("OldBossstretch") < 999)
                {
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetFloat("OldBossstretch").ToString("F2") + " m";
                }
            }
        }
        // Kuolemat45 is the last name tested. An object named, for example, Kuolemat46 matches
        // nothing above and keeps its scene text.
        if (this.gameObject.name == "Kuolemat45")
        {
            if (PlayerPrefs.GetFloat("OldBossstretch") != 0)
            {
                // OldBossdeaths is read twice here, once for the test and once for display. The
                // two reads happen within the same Start, and nothing shown here writes
                // PlayerPrefs in between.
                if (PlayerPrefs.GetInt("OldBossdeaths") < 999)
                {
                    // As with every block, the result is assigned straight to the Text component.
                    // Nothing else is updated, because Update is empty and Start runs only once
                    // per object.
                    this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("OldBossdeaths").ToString();
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
