/*
 * Holds movement settings that other scripts read: speed, turnspeed and the movementon flag.
 * TurnLeft and TurnRight rotate the object about Z by turnspeed, and PowerUp raises speed by 0.5
 * for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovementScript : MonoBehaviour
{
    public float speed;
    public float turnspeed;
    public bool movementon;
    public int saver;

    private void Awake()
    {
    }

    public void PowerUp()
    {
        StartCoroutine(MoarSpeed());
    }

    public IEnumerator MoarSpeed()
    {
        // Each call adds and later removes exactly 0.5, so overlapping power-ups stack; two calls
        // within a second give +1 for a moment.
        speed += 0.5f;
        yield return new WaitForSeconds(1);
        speed -= 0.5f;
    }

    public void TurnLeft()
    {
        transform.Rotate(0, 0, turnspeed);

    }
    public void TurnRight()
    {
        transform.Rotate(0, 0, -turnspeed);
    }

    public void SetVelocityZero()
    {
        movementon = false;
        GetComponent<Transform>().Translate(Vector2.zero);
    }
    public void StartTheDamnThing()
    {
        movementon = true;
    }
}
