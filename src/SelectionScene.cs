/*
 * Wires the five level buttons to scene loads and shows the banner ad. The Android back key
 * removes the background sound, hides the ad and returns to scene index 1.
 */
using UnityEngine;
using System.Collections;

public class SelectionScene : MonoBehaviour {
	void Start() {
		for(int i = 1; i < 6; i++) {
			// The lambda uses the button's own int parameter, not the loop variable i.
			GameObject.Find("level" + i).GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += (level) => StartCoroutine(levelSelector(level));
		}
		AdsController.ShowAdmobManually();
		AdsHandler.Instance.VisibleAdmob();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Selection Scene");	
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				Debug.Log("hiiiii");
				Destroy(GameObject.Find("bgSound"));
				AdsHandler.Instance.HideAdmob();
				Application.LoadLevel(1);
			}
		}
	}
	
	/// <summary>
	/// Buttons 1 to 5 load scene indexes 4, 3, 5, 6 and 7; any other value loads nothing.
	/// </summary>
	IEnumerator levelSelector (int i) {
		switch(i) {
			case 1:
				Application.LoadLevel(4);
				break;
			case 2:
				Application.LoadLevel(3);	
				break;
			case 3:
				Application.LoadLevel(5);	
				break;
			case 4:
				Application.LoadLevel(6);	
				break;
			case 5:
				Application.LoadLevel(7);	
				break;
		}
		yield return new WaitForSeconds(1f);
	}
}
