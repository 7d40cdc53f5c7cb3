/*
 * Gives a new spark its first push, with a direction set by the TrapMachine's
 * ProjectileSpawner.projectileNumber read at Start.
 */
using UnityEngine;

public class SparkLauncher : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        GameObject spawner = GameObject.Find("TrapMachine");
        ProjectileSpawner newspawner = spawner.GetComponent<ProjectileSpawner>();


        // 3 pushes up and left, 2 pushes up and right, and 1 or any other value adds no force.
        // Both forces are added in the same frame and combine diagonally.
        if (newspawner.projectileNumber == 3)
        {
            GetComponent<Rigidbody2D>().AddForce(transform.up * 1500f);
            GetComponent<Rigidbody2D>().AddForce(transform.right * -1800f);

        }

        else if (newspawner.projectileNumber == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(transform.up * 1500f);
            GetComponent<Rigidbody2D>().AddForce(transform.right * 1800f);
        }

        else if (newspawner.projectileNumber == 1)
        {
        }


	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
