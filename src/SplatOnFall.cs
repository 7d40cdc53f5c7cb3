using UnityEngine;

public class SplatOnFall : MonoBehaviour
{
    public bool splat;
    public int NumberOfDrops;
    public GameObject pisara;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (splat)
        {
            splat = false;
            for (int i = 0; i < NumberOfDrops; i++)
            {
                Instantiate(pisara, transform.position, Quaternion.identity);
            }
        }
    }
}
