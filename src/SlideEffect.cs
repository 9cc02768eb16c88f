/*
 * Runs a rotation on its object after a half-second delay, then removes this component. A static
 * flag stays false from the start of the slide until iTween calls rotateDone.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

	public static bool isSlideEffectDone=true;
	// Use this for initialization
	void Start () {

	}

	IEnumerator slideEffect(float angle,float time,float speed, string axis){
		isSlideEffectDone=false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(this.gameObject, iTween.Hash(axis,angle, "time",time,"speed",speed, "onComplete","rotateDone", "onCompleteTarget",this.gameObject));
		yield return new WaitForSeconds(time);
		Destroy(this.gameObject.GetComponent<SlideEffect>());
	}
	
	public static void rotateDone(){
		isSlideEffectDone=true;
	}
	// Update is called once per frame
	void Update () {
	
	}
	

}
