/*
 * DangerZone flags itself and destroys its object 0.1 seconds after StartDestruction.
 */
using UnityEngine;

public class DangerZone : MonoBehaviour
{
    public bool destroyingItself;

    public void StartDestruction()
    {
        destroyingItself = true;
        Destroy(gameObject, 0.1f);
    }
}
