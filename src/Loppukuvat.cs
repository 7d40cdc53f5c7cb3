/*
 * Runs one timed fade sequence from Start. After two seconds it fades out whitespace, then sprites
 * one to four in turn with two-second pauses between them. It then fades whitespace back up to
 * half opacity and loads the next scene in build order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loppukuvat : MonoBehaviour {
	public SpriteRenderer one;
	public SpriteRenderer two;
	public SpriteRenderer three;
	public SpriteRenderer four;
	public SpriteRenderer five;
	public SpriteRenderer whitespace;


	void Start(){
		StartCoroutine (lopunalku());
	}

	IEnumerator lopunalku(){
		yield return new WaitForSeconds (2);
		// Each step waits for one physics step, so fade speed follows the fixed timestep; at 0.004
		// per step a fully opaque sprite needs 250 steps, and every write resets RGB to white.
		while (whitespace.color.a > 0) {
			yield return new WaitForFixedUpdate();
			whitespace.color = new Color (1f, 1f, 1f, whitespace.color.a - 0.004f);
		}
		// At 0.008 per step, a fully opaque sprite takes 125 physics steps to reach zero or just
		// below.
		while (one.color.a > 0) {
			yield return new WaitForFixedUpdate();
			one.color = new Color (1f, 1f, 1f, one.color.a - 0.008f);
		}
		yield return new WaitForSeconds (2);
		while (two.color.a > 0) {
			yield return new WaitForFixedUpdate();
			two.color = new Color (1f, 1f, 1f, two.color.a - 0.008f);
		}
		yield return new WaitForSeconds (2);
		while (three.color.a > 0) {
			yield return new WaitForFixedUpdate();
			three.color = new Color (1f, 1f, 1f, three.color.a - 0.008f);
		}
		yield return new WaitForSeconds (2);
		while (four.color.a > 0) {
			yield return new WaitForFixedUpdate();
			four.color = new Color (1f, 1f, 1f, four.color.a - 0.008f);
		}
		yield return new WaitForSeconds (2);

		// Starting from about zero, adding 0.001 per step takes roughly 500 physics steps to reach
		// 0.5.
		while (whitespace.color.a < 0.5f) {
			yield return new WaitForFixedUpdate();
			whitespace.color = new Color (1f, 1f, 1f, whitespace.color.a + 0.001f);
		}

		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex+1);


	}
}
