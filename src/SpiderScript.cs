/*
 * While the player stays inside this trigger, turns spida to face them, and knocks spida upward on
 * contact with an Explosion. On an object named RatRunneri, any entering collider instead fires
 * spida's ScaryHuman trigger and removes this object.
 */
using UnityEngine;

public class SpiderScript : MonoBehaviour
{
    public GameObject spida;
    public GameObject playeri;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The player is looked up every frame until one is found.
        if (playeri == null)
        {

            playeri = GameObject.FindGameObjectWithTag("Player");
        }
    }




    void OnTriggerStay2D(Collider2D playa)
    {
        if (this.gameObject.name != "RatRunneri")
        {
            if (playa.gameObject.tag == "Player")
            {
                // Only the z and w parts of the look rotation are kept, with x and y zeroed, so
                // spida turns only about the z axis.
                Quaternion rotation = Quaternion.LookRotation(playeri.transform.position - spida.transform.position, spida.transform.TransformDirection(Vector3.up));
                spida.transform.rotation = new Quaternion(0, 0, rotation.z, rotation.w);
            }

            if (playa.gameObject.tag == "Explosion")
            {
                spida.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 1500f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D playa)
    {
        if (this.gameObject.name == "RatRunneri" && spida)
        {
            spida.GetComponent<Animator>().SetTrigger("ScaryHuman");
            // Spida is destroyed after 3 seconds only if it has an AudioSource. This trigger
            // object is destroyed either way.
            if (spida.GetComponent<AudioSource>())
            {
                spida.GetComponent<AudioSource>().PlayDelayed(1f);
                Destroy(spida, 3f);
            }
            Destroy(this.gameObject);


        }
    }
}
