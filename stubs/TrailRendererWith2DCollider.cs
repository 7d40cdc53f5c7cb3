// Stand-in for TrailRendererWith2DCollider (outside code): keeps the trail's centre points, newest
// first, as the object it sits on moves (TryAddVertices) and rewinds (TryReverseAddVertices), and
// lays them on the trail object's edge collider in SetMesh. No mesh is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TrailRendererWith2DCollider : MonoBehaviour
{
    public LinkedList<Vector3> centerPositions = new LinkedList<Vector3>();
    /// <summary>The object that holds the trail's mesh and collider.</summary>
    public GameObject trail;
    public float widthStart = 1f;
    public bool colliderEnabled = true;

    void Awake()
    {
        trail = new GameObject("Trail", typeof(EdgeCollider2D));
        centerPositions.AddFirst(transform.position);
    }

    public void TryAddVertices() => centerPositions.AddFirst(transform.position);

    public void TryReverseAddVertices()
    {
        if (centerPositions.Count > 1) centerPositions.RemoveFirst();
    }

    public void SetMesh()
    {
        if (!trail) return;
        var edge = trail.GetComponent<EdgeCollider2D>();
        edge.enabled = colliderEnabled;
        edge.points = centerPositions.Select(p => (Vector2)p).ToArray();
    }
}
