/*
 * When a ball tagged Ballero or HeavyBallero hits this object, stops the player's movement, plays
 * the push animation, kicks the ball upward and resumes movement half a second later; during a
 * rollback it skips straight to resuming.
 */
using System.Collections;
using UnityEngine;

public class BilliardBallScript : MonoBehaviour
{
    public Animator animaattori;
    public RollBackPositions rollbackpositions;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Ballero" || other.gameObject.tag == "HeavyBallero")
        {
            StartCoroutine(PushBallWait(other.gameObject));
        }
    }
    IEnumerator PushBallWait(GameObject oz)
    {
        if (rollbackpositions.rollingback == false)
        {
            rollbackpositions.movement.SetVelocityZero();
            animaattori.SetTrigger("PushBall");
            oz.GetComponent<Rigidbody>().AddForce(transform.up * 50, ForceMode.Impulse);

            yield return new WaitForSeconds(0.5f);

        }
        // Runs whether or not the push branch ran, so movement is restarted even when a rollback
        // skipped the push.
        rollbackpositions.movement.StartTheDamnThing();
    }
}
