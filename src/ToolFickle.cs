/*
 * ToolFickle carries one public flag, canTake, with no behaviour of its own.
 */
using UnityEngine;

public class ToolFickle : MonoBehaviour
{
    public bool canTake;
}
