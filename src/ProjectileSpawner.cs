/*
 * ProjectileSpawner launches a copy of projectile at its own position and rotation every interval
 * seconds, stepping projectileNumber before each launch.
 */
using UnityEngine;

public class ProjectileSpawner : MonoBehaviour
{
    public GameObject projectile;
    public float interval = 1f;
    // 3, 2, 1, 3, ...: read by the launched projectile in its Start.
    public int projectileNumber;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            timer = 0;
            // Starting from 0, the first launch gives 3, and after that the value never drops
            // below 1.
            projectileNumber = projectileNumber > 1 ? projectileNumber - 1 : 3;
            Instantiate(projectile, transform.position, transform.rotation);
        }
    }
}
