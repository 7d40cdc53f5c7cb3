/*
 * Each physics step fades a corner UI text and the player's pagepage sprite as the player comes
 * near, and turns the pagepage Animator back on when the player is far away or rolling back. The
 * player (tag "Player") and the first child of "Collectibles" are searched for on every step until
 * found, so both can appear after this script starts. All the state flags are read from the
 * player's RollBackPositions component.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideCorner : MonoBehaviour {

    public GameObject playeri;
    public GameObject corneri;
    public float dd;
    public bool corneriON=true;

	
	
	void FixedUpdate ()
    {
        if (playeri==null)
        {
            
            if(GameObject.FindGameObjectWithTag("Player"))
            {
                playeri = GameObject.FindGameObjectWithTag("Player");
 
            }
        }
        if(corneri==null)
        {
            
            if (GameObject.Find("Collectibles"))
            {
                corneri = GameObject.Find("Collectibles").transform.GetChild(0).gameObject;
            }
        }

        if (corneri != null && playeri!=null)
        {
            
            dd = Vector2.Distance(corneri.transform.position, playeri.transform.position);
           // Fading needs distance under 5, letsrock set, no death rollback and corneriON. If any
           // of these fails while dd is under 5, nothing changes, so the last faded colours stay.
           if(dd <5 && playeri.GetComponent<RollBackPositions>().letsrock && !playeri.GetComponent<RollBackPositions>().deathrollingback &&corneriON)
            {
                // The Animator is disabled before the colours are set by hand, and it is
                // re-enabled only in the far or rolling-back branches below.
                playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<Animator>().enabled=false;
                 // Alpha is dd/2: at distance 1 it is 0.5, at 0 fully transparent, and from
                 // distance 2 up it is 1 or more, so the visible fade happens within 2 units.
                 corneri.GetComponent<Text>().color = new Color(0, 0, 0, dd / 2);
                playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, dd / 2);
                
                
            }
            else if(dd>=5)
            {
                if (playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<Animator>().enabled==false)
                {
                    playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<Animator>().enabled = true;
                }
            }
            // This runs after the distance branch, so a death rollback re-enables the Animator
            // even while the player is close.
            if(playeri.GetComponent<RollBackPositions>().deathrollingback)
            {
                if(playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<Animator>().enabled==false)
                {
                    playeri.GetComponent<RollBackPositions>().pagepage.GetComponent<Animator>().enabled = true;
                }
            }
        }
	}
}
