// Stand-in for the outline effect (a renderer effect): the outline's switches as plain records.
using UnityEngine;

public class Outline : MonoBehaviour
{
    /// <summary>Which of the effect's outline colours is drawn.</summary>
    public int color;
    public bool ObjectFickles = true;
}

public class OutlineEffect : MonoBehaviour { }
