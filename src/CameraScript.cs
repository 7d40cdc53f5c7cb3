/*
 * Moves this camera after the Player-tagged object, limiting each axis to a band set by offsetX
 * and offsetY. Ordinary scenes move only when moveCamera is called; the three boss scenes instead
 * run a coroutine that tracks the HeavyBallero-tagged object horizontally until the
 * Harakanliikutin object's singles flag turns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraScript : MonoBehaviour
{

    public GameObject camTarget;
    public float offsetY, offsetX;
    string nameofscene;
    /// <summary>
    /// Holds the camera position captured at the end of Start; CheckMap reads it.
    /// </summary>
    public Vector3 camerapospos;
    GameObject playeri;
    public bool fullfollow = true;
    // Use this for initialization
    void Start()
    {
        nameofscene = SceneManager.GetActiveScene().name;

        camTarget = GameObject.FindGameObjectWithTag("Player");
        playeri = GameObject.FindGameObjectWithTag("Player");
        if (nameofscene == "ChildBoss" || nameofscene == "OldBoss" || nameofscene == "YoungBoss")
        {
            StartCoroutine(cameraAlmostFollow());
        }

        camerapospos = gameObject.transform.position;
    }

    public bool CheckMap()
    {
        if (fullfollow == false && (camerapospos.x < 0 || camerapospos.y < 0) || camerapospos.x > 0 || camerapospos.y > 0)
        {
            return true;
        }
        return false;
    }
    IEnumerator cameraAlmostFollow()
    {
        // Replaces the Player target set in Start, so in boss scenes camTarget points at the
        // HeavyBallero object.
        camTarget = GameObject.FindGameObjectWithTag("HeavyBallero");
        // The condition is checked again after each WaitForFixedUpdate, once per physics step.
        while (!GameObject.Find("Harakanliikutin").GetComponent<HarakanLiikuttaja>().singles)
        {

            yield return new WaitForFixedUpdate();
            if (camTarget != null)
            {
                float kameraneukkuudenx = camTarget.transform.position.x;
                // The camera follows only while the target's x lies strictly between -offsetX and
                // offsetX, staying 3 units left of it, and otherwise holds its last x; with
                // offsetX 8 and target x 5 the camera goes to x 2.
                if (kameraneukkuudenx > -offsetX && kameraneukkuudenx < offsetX)
                {
                    GetComponent<Transform>().position = new Vector3(kameraneukkuudenx - 3f,
                                                      GetComponent<Transform>().position.y,
                                                      -10f);
                }
            }
        }
    }


    public void moveCamera()
    {
        if (playeri == null)
        {
            playeri = GameObject.FindGameObjectWithTag("Player");
        }
        if (camTarget == null)
        {
            camTarget = GameObject.FindGameObjectWithTag("Player");
        }
        // Boss scenes are skipped here, as cameraAlmostFollow moves the camera in those scenes.
        if (camTarget != null && nameofscene != "ChildBoss" && nameofscene != "YoungBoss" && nameofscene != "OldBoss")
        {
            float kameraneukkuudeny = camTarget.transform.position.y;
            float kameraneukkuudenx = camTarget.transform.position.x;
            // Each axis is checked separately, so with offsetY 6 and a target at y 10 the camera
            // keeps its old y while x still follows.
            if (kameraneukkuudeny > -offsetY && kameraneukkuudeny < offsetY)
            {
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x,
                                                  kameraneukkuudeny,
                                                  -10f);
            }
            if (kameraneukkuudenx > -offsetX && kameraneukkuudenx < offsetX)
            {
                GetComponent<Transform>().position = new Vector3(kameraneukkuudenx,
                                                  GetComponent<Transform>().position.y,
                                                  -10f);
            }
        }
    }

    /// <summary>
    /// Follows on both axes every physics step with no band limit, unlike moveCamera.
    /// </summary>
    IEnumerator camerafollow()
    {
        while (true)
        {

            yield return new WaitForFixedUpdate();
            if (camTarget != null)
            {
                float kameraneukkuudeny = camTarget.transform.position.y;
                float kameraneukkuudenx = camTarget.transform.position.x;
                GetComponent<Transform>().position = new Vector3(kameraneukkuudenx,
                                                  kameraneukkuudeny,
                                                  -10f);
            }
        }
    }
}
