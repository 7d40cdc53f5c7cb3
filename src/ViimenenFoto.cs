/*
 * At Start, makes this UI Image opaque white when the saved levelselect is 45 or more, treating a
 * missing key as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViimenenFoto : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetInt ("levelselect") >= 45) {
			gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 1f);
		}
	}

}
