/*
 * A Unity component whose coroutine switches the screen to a given fullscreen resolution, logging
 * the resolution before and after the change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PerfImprover : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	private IEnumerator changeRes(int w, int h) {
		
			Debug.Log("Current Resolution : "+Screen.currentResolution.width+"x"+Screen.currentResolution.height);

		// WaitForSeconds uses scaled time, so with Time.timeScale at zero the coroutine stalls
		// here.
		yield return new WaitForSeconds(.2f);

			Screen.SetResolution(w, h, true);

			yield return new WaitForSeconds(.2f);
			
			Screen.SetResolution(w, h, true);
			
			Debug.Log("New Resolution : "+Screen.currentResolution.width+"x"+Screen.currentResolution.height);	}
}
