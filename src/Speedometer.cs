/*
 * Each frame, reveals the speedometer once the cinematic has been shown, starts a needle sweep and
 * prints the distance in kilometres. smSet blocks a new sweep until the running one ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Speedometer : MonoBehaviour {
	
	public GameObject smDisplay, smNeedle;
	
	public float speedLimit;
	
	// this script rotates the needle to show current speed
	public bool smSet;

	public TextMesh km;

	void Update () {

		if (GlobalVariables.isShownCinematic && !GlobalVariables.isPaused && !GlobalVariables.isHit) {
			smDisplay.SetActive (true);
				smNeedle.SetActive (true);
			km.gameObject.SetActive (true);
			}

		StartCoroutine ("SMRotate");


		speedLimit = GlobalVariables.bikeSpeed;
		// With integer maths, a distance of 2345 gives 2 and 3, shown as "2.3".
		km.text = "" + (int)GlobalVariables.distanceCovered / 1000 + "." + (int)GlobalVariables.distanceCovered % 1000 / 100;
	}

	IEnumerator SMRotate(){
		if(!smSet) {
			smSet = true;
			if(GlobalVariables.isStarted && !GlobalVariables.isPaused){
			speedLimit = GlobalVariables.bikeSpeed;
			if(speedLimit > 0f){
				// The needle's z angle sweeps from 180 down to 230 minus the speed, so at speed
				// 100 it stops at 130; below 50 it does not move.
				for(float i = -180f; i <= (speedLimit-230f); i += 0.5f){
					smNeedle.transform.rotation = Quaternion.Euler (0, 0, -i);
					yield return new WaitForSeconds(0.001f);
				}
			}
		}
		smSet = false;
	}
	}


}
