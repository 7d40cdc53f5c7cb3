/*
 * Moves an object away once the object tagged "HeavyBallero" comes within harakkacheckdist. An
 * object named "Balloon" drifts up and one named "Raksa" slides left, and each is destroyed when
 * its step count runs out. The off flag makes this happen only once, and it plays the object's
 * AudioSource if one exists. GloveHelpOn slows the motion by scaling both the step size and the
 * step count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LentoScriptEsteille : MonoBehaviour {
    int laskuri;
    GameObject harakka;
    public float harakkacheckdist = 7f;
    bool off=true;
	float speedMultiplier = 1f;
	

    // Use this for initialization
    void Start ()
    {
        harakka = GameObject.FindGameObjectWithTag("HeavyBallero");
        if (PointsScript.instance.GloveHelpOn)
        {
            // With GloveHelpOn, speedMultiplier becomes 1/1.5, about 0.667.
            speedMultiplier /= 1.5f;
        }
        else
        {
            speedMultiplier = 1f;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        float dist = Vector2.Distance(harakka.transform.position, gameObject.transform.position);

        if(dist< harakkacheckdist && off)
        {
            if(gameObject.GetComponent<AudioSource>() && off)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }

            off = false;
           
            if (gameObject.name=="Balloon")
            {
                
                StartCoroutine(FlyUp());
            }
            if (gameObject.name == "Raksa")
            {
                StartCoroutine(FlyForward());
            }
        }
		
	}

    IEnumerator FlyUp()
    {
		// Step size shrinks and step count grows by the same factor, so the balloon always rises
		// 20 units (20000 × 0.001). That takes 500 s at normal speed and about 750 s with
		// GloveHelpOn; z is forced to 5 on every step.
		while (laskuri < (20000/speedMultiplier))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y+ (0.001f*speedMultiplier), 5);
            yield return new WaitForSeconds(0.025f);
            laskuri += 1;
        }
        Destroy(gameObject);

    }
    IEnumerator FlyForward()
    {
        // Same scaling: 20 units to the left over 125 s, or about 187.5 s with GloveHelpOn.
        while (laskuri < (5000 / speedMultiplier))
        {
            transform.position = new Vector3(transform.position.x-(0.004f*speedMultiplier), transform.position.y, 5);
            yield return new WaitForSeconds(0.025f);
            laskuri += 1;
        }
        Destroy(gameObject);
    }
}
