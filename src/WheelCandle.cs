/*
 * Each frame, writes back the world rotation saved at Start, undoing any turn from its parent or
 * physics.
 */
using UnityEngine;

public class WheelCandle : MonoBehaviour {

	Quaternion stay;
	
	void Start () {
		stay = transform.rotation;
	}
	
	
	void Update () {
		transform.rotation = stay;
	}
}
