using UnityEngine;

public class OpenSomethingScript : MonoBehaviour
{
    public GameObject puffORhatch;
    public GameObject ONLYVENDINGVIPU;
    public GameObject vipu;
    public bool openingthehatch;
    public int fridge1hatch2null3;
    Transform vanhempi;
    int paikka;

    void Start()
    {
        vanhempi = transform.parent;
        paikka = transform.GetSiblingIndex();
    }

    void Update()
    {
        // Held means inside the arm: open, leave the arm and let HandCollide.GimmeABreak end the grab.
        HandCollide handcollide = GetComponentInParent<HandCollide>();
        if (handcollide)
        {
            // Back where it was: HurtsTrail reads it as the hatch's first child.
            transform.SetParent(vanhempi);
            transform.SetSiblingIndex(paikka);
            // Wedged shut (OVISTOP): the hatch stays as it is and the arm lets go.
            if (fridge1hatch2null3 == 55)
            {
                handcollide.StartGimmeABreak();
                return;
            }
            // The reverse of what GimmeABreak turns back on.
            if (GetComponent<BoxCollider2D>())
            {
                if (puffORhatch.name != "ChairBack")
                {
                    puffORhatch.GetComponentInChildren<BoxCollider2D>().enabled = false;
                }
                else
                {
                    GameObject.Find("Handle").GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            if (GetComponent<PolygonCollider2D>())
            {
                if (puffORhatch && puffORhatch.name != "explosion" && handcollide.nameofscene != "Work3")
                {
                    puffORhatch.GetComponentInChildren<PolygonCollider2D>().enabled = false;
                }
                if (ONLYVENDINGVIPU != null)
                {
                    ONLYVENDINGVIPU.transform.GetChild(0).GetComponent<PolygonCollider2D>().enabled = false;
                    ONLYVENDINGVIPU.GetComponent<PolygonCollider2D>().enabled = true;
                }
            }
            if (GetComponent<EdgeCollider2D>())
            {
                puffORhatch.GetComponentInChildren<EdgeCollider2D>().enabled = false;
            }
            openingthehatch = true;
            handcollide.StartGimmeABreak();
        }
    }
}
