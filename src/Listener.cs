/*
 * Each frame, toggles one of four boxes whenever its bound direction key (up, down, left, right)
 * is pressed, reading the bindings through KeyBindingManager.
 */
using UnityEngine;

public class Listener : MonoBehaviour
{
	public GameObject box1;
	public GameObject box2;
	public GameObject box3;
	public GameObject box4;

	void Update () {
		if (KeyBindingManager.GetKeyDown (keyType.up)) {
			box1.SetActive(!box1.activeSelf);
		}
		if (KeyBindingManager.GetKeyDown (keyType.down)) {
			box2.SetActive(!box2.activeSelf);
		}

		if (KeyBindingManager.GetKeyDown (keyType.left)) {
			box3.SetActive(!box3.activeSelf);
		}

		if (KeyBindingManager.GetKeyDown (keyType.right)) {
			box4.SetActive(!box4.activeSelf);
		}
	}
}
