/*
 * Tracks the input device the player last used and keeps the cursor, StandaloneInputModule and
 * selected "Buttoni" object in step with it. It also holds the key bindings that other scripts
 * query by keyType through the static singleton. The bindings are filled once from the KeyBinding
 * objects in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class KeyBindingManager : MonoBehaviour
{
	/// <summary>
	/// 1 after mouse movement, 2 after keyboard navigation, 3 after gamepad input. DontDestroy
	/// reads it to set cursor visibility.
	/// </summary>
	public int MouseOn;
	
	private static KeyBindingManager _singleton;
	public Dictionary<keyType, KeyCode> keyDict = new Dictionary<keyType, KeyCode>();

	void ToggleMouseMode()
	{
		MouseOn = 1;
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
		EventSystem.current.GetComponent<StandaloneInputModule> ().enabled = true;
	}
	public void ToggleKeyMode()
	{
		MouseOn = 2;
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		EventSystem.current.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.FindGameObjectWithTag ("Buttoni"));
		EventSystem.current.GetComponent<StandaloneInputModule> ().enabled = true;
	}

	void OnLevelWasLoaded() {
		if (GameObject.Find ("EventSystem")) {
			// A connected joystick hides and locks the cursor and selects Buttoni. The input
			// module is disabled unless the mode is already keyboard (2).
			if(Input.GetJoystickNames().Length > 0 && Input.GetJoystickNames() [0].ToString() != string.Empty){
				Cursor.visible = false;
				Cursor.lockState = CursorLockMode.Locked;
				if (MouseOn != 2)
					EventSystem.current.GetComponent<StandaloneInputModule>().enabled = false;
				EventSystem.current.GetComponent<EventSystem>().SetSelectedGameObject(GameObject.FindGameObjectWithTag("Buttoni"));
			}
			else {
				// With no joystick the module is re-enabled, and keyboard mode also restores the
				// selection and the locked cursor.
				EventSystem.current.GetComponent<StandaloneInputModule>().enabled = true;
				if (MouseOn == 2) {
					EventSystem.current.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.FindGameObjectWithTag ("Buttoni"));
					Cursor.visible = false;
					Cursor.lockState = CursorLockMode.Locked;
				}
			}
		}
	}

	/// <summary>
	/// Applies the same logic as OnLevelWasLoaded but skips its EventSystem check, so
	/// EventSystem.current must already exist.
	/// </summary>
	public void MagicalHack () {
		if(Input.GetJoystickNames().Length > 0 && Input.GetJoystickNames() [0].ToString() != string.Empty){
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
			if (MouseOn != 2)
				EventSystem.current.GetComponent<StandaloneInputModule>().enabled = false;
			EventSystem.current.GetComponent<EventSystem>().SetSelectedGameObject(GameObject.FindGameObjectWithTag("Buttoni"));
		}
		else {
			EventSystem.current.GetComponent<StandaloneInputModule>().enabled = true;
			if (MouseOn == 2) {
				EventSystem.current.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.FindGameObjectWithTag ("Buttoni"));
				Cursor.visible = false;
				Cursor.lockState = CursorLockMode.Locked;
			}
		}
	}

	void Update()
	{
		if (GameObject.Find ("EventSystem")) {
			// Only the switch into keyboard mode reselects Buttoni. The cursor is hidden again on
			// every press.
			if (Input.GetButtonDown("Horizontal_P4") || Input.GetButtonDown("Vertical") || Input.GetButtonDown("Submit")) {
				if (MouseOn != 2)
					ToggleKeyMode ();
				Cursor.visible = false;
				Cursor.lockState = CursorLockMode.Locked;
			}
			if (InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action2).IsPressed || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action1).IsPressed || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.DPadDown).IsPressed || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.DPadUp).IsPressed || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.DPadLeft).IsPressed || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.DPadRight).IsPressed) {
				// This guard runs the switch once per change, so holding a button does not reset
				// the selection every frame.
				if (MouseOn != 3)
				{
					MouseOn = 3;
					EventSystem.current.GetComponent<StandaloneInputModule>().enabled = false;
					EventSystem.current.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.FindGameObjectWithTag ("Buttoni"));
					Cursor.visible = false;
					Cursor.lockState = CursorLockMode.Locked;
				}
			}
			// Checked last, so mouse movement wins over a key or button press in the same frame.
			if (Input.GetAxis ("mouse x") != 0.0f || Input.GetAxis ("mouse y") != 0.0f) {
				ToggleMouseMode ();
				EventSystem.current.GetComponent<EventSystem> ().SetSelectedGameObject (null);
			}
		}
	}

	public static KeyBindingManager singleton {
		get {
			// Found lazily and cached. The static key helpers need one instance in the scene.
			if (_singleton == null) {
				_singleton = FindObjectOfType<KeyBindingManager> ();
			}
			return _singleton;		
		}
	}

	void OnEnable() 
	{
		// Returning when the dictionary is already filled keeps rebindings across re-enables.
		// Among duplicate KeyBinding names, the first one found is kept.
		if (keyDict.Count != 0)
			return;
				
		KeyBinding[] keyBinding = FindObjectsOfType<KeyBinding> ();
		foreach (KeyBinding key in keyBinding) 
		{
			if (!keyDict.ContainsKey(key.keyName)) {
				keyDict.Add (key.keyName, key.thisKey);
			}
		}
	}

	public static KeyCode GetKeyCode(keyType key)
	{
		KeyCode loadedKey = KeyCode.None;
		// An unbound key leaves loadedKey at KeyCode.None.
		singleton.keyDict.TryGetValue (key, out loadedKey);
		return loadedKey;
	}

	public static bool GetKey(keyType key)
	{
		KeyCode loadedKey = KeyCode.None;
		singleton.keyDict.TryGetValue (key, out loadedKey);
		return Input.GetKey (loadedKey);
	}

	// apufunktio: GetKeyDown
	public static bool GetKeyDown(keyType key)
	{
		KeyCode loadedKey = KeyCode.None;
		singleton.keyDict.TryGetValue (key, out loadedKey);
		return Input.GetKeyDown (loadedKey);
	}

	// apufunktio: GetKeyUp
	public static bool GetKeyUp(keyType key)
	{
		KeyCode loadedKey = KeyCode.None;
		singleton.keyDict.TryGetValue (key, out loadedKey);
		return Input.GetKeyUp (loadedKey);
	}

	public void UpdateDictionary (keyType key, KeyCode code) {
		// Adds a new binding or overwrites an existing one.
		keyDict [key] = code;
	}

}
