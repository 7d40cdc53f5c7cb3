/*
 * Animates a resolution dropdown by easing the container's horizontal scale each frame toward 1
 * when open and 0 when closed. OpenDropdown toggles the state. Opening activates the container and
 * enables the five option buttons. Closing starts a coroutine that disables them once it resumes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dropdown : MonoBehaviour {
    public RectTransform container;
    public bool isOpen;
	
	// Button which sets fullscreen
	public Button FullScreenButton;

	// Button choices which change connected stuff
	public Button FullHDButton;
	public Button AlmostFullHDButton;
	public Button LowQualButton;
	public Button LowestQualButton;

	void Start () {
        isOpen = false;
        Vector3 contScale = container.localScale;
        contScale.x = 0;
        container.localScale = contScale;

    }

    void Update () {
        Vector3 s = container.localScale;
        // A factor of deltaTime*45 usually exceeds 1 (0.033*45≈1.5), so Mathf.Lerp clamps and the
        // scale snaps to its target almost at once.
        s.x = Mathf.Lerp(s.x, (isOpen ? 1 : 0), Time.deltaTime * 45);
        container.localScale = s;
	}

    public void OpenDropdown () {
		if (isOpen) {
			isOpen = false;
			StartCoroutine (ShutDownResolutionsWindow ());			
		} else {
			container.gameObject.SetActive(true);
			isOpen = true;
			FullScreenButton.interactable = true;
			FullHDButton.interactable = true;
			AlmostFullHDButton.interactable = true;
			LowQualButton.interactable = true;
			LowestQualButton.interactable = true;
		}
    }

	IEnumerator ShutDownResolutionsWindow () {
		yield return new WaitForSeconds (0f);
		FullScreenButton.interactable = false;
		FullHDButton.interactable = false;
		AlmostFullHDButton.interactable = false;
		LowQualButton.interactable = false;
		LowestQualButton.interactable = false;
	}
}
