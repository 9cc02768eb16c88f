using UnityEngine;

public class CloudMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Drifts only along x to 12.78 over 30 seconds, then stops.
        iTween.MoveTo(gameObject, iTween.Hash("x", 12.78f, "easeType", iTween.EaseType.linear, "time", 30f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
