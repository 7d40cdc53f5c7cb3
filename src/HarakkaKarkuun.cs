/*
 * On its first 2D trigger entry, if an Animator is present, sets the Animator's "GO" trigger and
 * destroys the object 7 seconds later; hara2 then blocks any further triggers.
 */
using UnityEngine;

public class HarakkaKarkuun : MonoBehaviour
{

    public bool hara2;
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter2D()
    {
        if(GetComponent<Animator>() && !hara2)
        {
            GetComponent<Animator>().SetTrigger("GO");
            Destroy(this.gameObject,7);
            hara2 = true;
        }
    }
}
