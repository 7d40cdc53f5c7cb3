/*
 * Makes a hinged hatch bounce back when an object tagged "HurtsArm" hits it while the hatch is
 * being opened and the player is not rolling back. In scene "Work2" the opener is the object named
 * "Handle", whose hinge motor is reversed at the hit. In other scenes it is the
 * OpenSomethingScript on this object's first child. lockthisup briefly freezes the hatch and
 * reverses its own hinge motor. After 0.75 s it stops the motor, restores the pose saved in Start,
 * and re-enables the opener's collider and Outline.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HurtsTrail : MonoBehaviour {

    /// <summary>
    /// Pose saved in Start and written back at the end of lockthisup, so every bounce ends with the
    /// hatch in its starting place.
    /// </summary>
    Vector3 hatchposition;
    Quaternion hatchrotation;
    JointMotor2D motoror, moto;

    // Use this for initialization
    void Start ()
    {
        hatchrotation = gameObject.transform.rotation;
        hatchposition = gameObject.transform.position;
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag=="HurtsArm")
        {

           // The player's HandCollide.nameofscene selects whose openingthehatch flag gates the
           // bounce.
           if(GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene!="Work2")//first work-açus
            {
                if (!GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().rollingback && transform.GetChild(0).GetComponent<OpenSomethingScript>().openingthehatch)
                {
                    StartCoroutine(lockthisup());
                }
            }
            else if (GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "Work2")//2datan work-açus
            {
                
                if (!GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().rollingback && GameObject.Find("Handle").GetComponent<OpenSomethingScript>().openingthehatch)//the second hatch "handle"
                {
                    StartCoroutine(lockthisup());
                    
                    // JointMotor2D is a struct, so the motor is copied, its speed negated and the
                    // copy assigned back; assigning motor.motorSpeed on the property directly
                    // would not compile.
                    moto = GameObject.Find("Handle").gameObject.GetComponent<HingeJoint2D>().motor;
                    moto.motorSpeed = -GameObject.Find("Handle").GetComponent<HingeJoint2D>().motor.motorSpeed;
                    GameObject.Find("Handle").GetComponent<HingeJoint2D>().motor = moto;
                }
            }
        }

    }
     
    IEnumerator lockthisup()
    {
        print("lock this up!");
        // With the collider off, no further HurtsArm hit can start another copy of this coroutine
        // until it is re-enabled about 0.8 s later.
        gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;

        yield return new WaitForSeconds(0.05f);

        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        motoror = gameObject.GetComponent<HingeJoint2D>().motor;
        motoror.motorSpeed = -gameObject.GetComponent<HingeJoint2D>().motor.motorSpeed; ;
        gameObject.GetComponent<HingeJoint2D>().motor = motoror;
        
        yield return new WaitForSeconds(0.75f);

        // Negating the already reversed speed gives back the original direction before the motor
        // is switched off and the body made kinematic.
        motoror.motorSpeed = -gameObject.GetComponent<HingeJoint2D>().motor.motorSpeed;
        gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        gameObject.GetComponent<HingeJoint2D>().motor = motoror;
        gameObject.GetComponent<HingeJoint2D>().useMotor = false;
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene!="Work2")
        {
            // In other scenes the child's BoxCollider2D is re-enabled. In Work2 the Handle's
            // collider is re-enabled instead, and the Handle motor is negated a second time, which
            // returns it to its direction before the hit.
            gameObject.GetComponentInChildren<BoxCollider2D>().enabled = true;
        }
        else
        {
            GameObject.Find("Handle").GetComponent<BoxCollider2D>().enabled = true;

            moto = GameObject.Find("Handle").GetComponent<HingeJoint2D>().motor;
            moto.motorSpeed = -GameObject.Find("Handle").GetComponent<HingeJoint2D>().motor.motorSpeed;
            GameObject.Find("Handle").GetComponent<HingeJoint2D>().motor = moto;
            GameObject.Find("Handle").GetComponent<Rigidbody2D>().isKinematic = true;
        }
        gameObject.transform.rotation = hatchrotation;
        gameObject.transform.position = hatchposition;
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "Work2")
        {
            if(GetComponentInChildren<Outline>())
            {
                GetComponentInChildren<Outline>().enabled = true;
            }
        }
        else if(GameObject.Find("Handle").GetComponent<Outline>())
        {
             GameObject.Find("Handle").GetComponent<Outline>().enabled=true;
        }
    }
}
