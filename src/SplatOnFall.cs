using UnityEngine;

public class SplatOnFall : MonoBehaviour
{
    public bool splat;
    public int NumberOfDrops;
    public GameObject pisara;

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Only a fall that makes drops uses the splat up (the elf rests on its shelf before it is pushed).
        if (splat && NumberOfDrops > 0)
        {
            splat = false;
            for (int i = 0; i < NumberOfDrops; i++)
            {
                Instantiate(pisara, transform.position, Quaternion.identity);
            }
        }
    }
}
