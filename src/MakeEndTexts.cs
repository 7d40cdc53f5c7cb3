/*
 * Fills teksti with the player's venypituusfloat divided by 100, shown as metres, followed by the
 * saved Leveldeaths count.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeEndTexts : MonoBehaviour {

	public void maketexts() {

            // The "#.##" format keeps at most two decimals and drops the leading zero, so a value
            // of 50 shows as ".5 M".
            teksti.text = (GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().venypituusfloat / 100).ToString("#.##") + " M" + " \n" + " \n" + PlayerPrefs.GetInt("Leveldeaths");



    }

        public Text teksti;
}
