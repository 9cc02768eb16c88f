/*
 * Adds one to the saved rating_dialog count on each start, then loads scene index 1 after 3 s.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	void Start() {
		int i = PlayerPrefs.GetInt("rating_dialog");
		i++;
		PlayerPrefs.SetInt("rating_dialog", i);
		StartCoroutine(postStartUp());
	}

	void Update () {
	
	}
	
	IEnumerator postStartUp() {
		yield return new WaitForSeconds(3f);
		Application.LoadLevel(1);
	}
}
