/*
 * Hides a hint bubble at start and shows it when SetBubbleOn is called. On every physics step it
 * fires the bubble's Kill animation trigger while the player is within distance units.
 */
using UnityEngine;
using JetBrains.Annotations;

public class TutorialBubble : MonoBehaviour
{
    public GameObject bubble;
    public GameObject playeri;
    public float distance = 5f;

    public void SetBubbleOn()
    {
        if (!bubble.activeSelf)
        {
            bubble.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (bubble.activeSelf)
        {
            bubble.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            playeri = GameObject.FindGameObjectWithTag("Player");
        }
    }

    void FixedUpdate()
    {
        if (playeri == null)
        {
            playeri = GameObject.FindGameObjectWithTag("Player");
        }

        // Distance is measured in x and y only. The trigger is set again on every step that the
        // player stays inside the radius.
        if (Vector2.Distance(this.gameObject.transform.position, playeri.gameObject.transform.position) < distance)
        {
            bubble.GetComponent<Animator>().SetTrigger("Kill");
        }

    }



}
