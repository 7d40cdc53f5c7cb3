/*
 * Keeps this object alive across scene loads and, if a KeybindingManager object exists, shows the
 * cursor only while its MouseOn is 1.
 */
using UnityEngine;

/*
 *  Script to dont destroy the Gameobject that holds this script.
 */

public class DontDestroy : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad (this);
		if (GameObject.Find ("KeybindingManager")) {
			if (GameObject.Find("KeybindingManager").GetComponent<KeyBindingManager>().MouseOn != 1) {
				Cursor.visible = false;	
			}
			else
				Cursor.visible = true;			
		}
	}
}
