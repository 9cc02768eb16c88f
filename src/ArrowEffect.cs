using UnityEngine;

public class ArrowEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // Scales x down to 0.92 and back forever; pingPong reverses at each end, so the arrow
        // pulses around its authored scale.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.92, "loopType", iTween.LoopType.pingPong, "speed", 0.1f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
