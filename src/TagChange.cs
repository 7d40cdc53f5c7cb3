/*
 * Switches this object between its waiting and active tags according to PointsScript's point
 * total. Every physics step, a total exactly equal to neededPoints calls FinalChange, except in
 * ChildBoss and YoungBoss. FinalChange turns NotYetPullo into Pullo and NotYetKahva into
 * CollusionObject and lights the glow and lever outline. A total below neededPoints reverts them
 * through ChangeBack. Entering a KillsEverything trigger starts PointsScript's death coroutine
 * unless a Karkupaikka object exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TagChange : MonoBehaviour
{
    public GameObject glow;
    public bool changed;

    void Awake()
    {

    }

    void FixedUpdate()
    {


        // This check uses equality, so a total above neededPoints does not call FinalChange from
        // here, although FinalChange itself accepts greater-or-equal.
        if (PointsScript.instance.neededPoints == PointsScript.instance.tellPoints())
        {
            if (SceneManager.GetActiveScene().name != "ChildBoss" &&
                SceneManager.GetActiveScene().name != "YoungBoss")
            {
               
                    FinalChange();
               
            }
        }

      
        // Only objects already switched to their active tag are checked for reverting.
        if (this.gameObject.tag == "Pullo" ||
            this.gameObject.tag == "CollusionObject")
        {



            if (PointsScript.instance.neededPoints >
            PointsScript.instance.tellPoints())
            {
                ChangeBack();
            }
        }

    }

    public void FinalChange()
    {
        if (PointsScript.instance.tellPoints() >= PointsScript.instance.neededPoints)
        {
            changed = true;
            if (this.gameObject.tag == "NotYetPullo")
            {
                this.gameObject.tag = "Pullo";
                if (glow)
                {
                    glow.SetActive(true);
                }
            }

            if (this.gameObject.tag == "NotYetKahva")
            {
                this.gameObject.tag = "CollusionObject";
                if (glow)
                {
                    glow.SetActive(true);
                }
            }

            // The lever outline is shown only when an OpenSomethingScript is present and its vipu
            // has an Outline.
            if (GetComponent<OpenSomethingScript>() && GetComponent
                <OpenSomethingScript>().vipu.GetComponent<Outline>())
            {
                GetComponent<OpenSomethingScript>().vipu.GetComponent<Outline>().enabled = true;
            }
        }
    }

    public void ChangeBack()
    {
        if (this.gameObject.tag == "Pullo")
        {
            this.gameObject.tag = "NotYetPullo";

        }

        if (this.gameObject.tag == "CollusionObject")
        {
            this.gameObject.tag = "NotYetKahva";

        }

        // glow is turned off whatever the tag was.
        if (glow)
        {
            glow.SetActive(false);
        }
        if (GetComponent<OpenSomethingScript>() && GetComponent
                <OpenSomethingScript>().vipu.GetComponent<Outline>())
        {
            GetComponent<OpenSomethingScript>().vipu.GetComponent<Outline>().enabled = false;
        }
    }



    void OnTriggerEnter2D(Collider2D kolo)
    {
        if (kolo.gameObject.tag == "KillsEverything" && !GameObject.Find("Karkupaikka"))
        {
            StartCoroutine(PointsScript.instance.SmoothieWaitAndDie());
        }
    }

}
