/*
 * Loops the object along a straight line without end. It tweens linearly toward (finalx, finaly)
 * over time seconds, then jumps back to (initialx, initialy) and starts a new tween.
 */
using UnityEngine;
using System.Collections;

public class dropFallingEffect : MonoBehaviour {
	
	public float finalx; 	
	public float finaly;
	public float initialx;
	public float initialy;
	public float time;
	bool twist;
	float newPosX;
	float newPosY;

	// Use this for initialization
	void Start () {
		moveLeft();
	}
	
	void moveLeft(){
		iTween.MoveTo(gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
		StartCoroutine(reposition());
	}
	
	IEnumerator reposition(){
		yield return new WaitForSeconds(time);
		// Assigning a Vector2 to the position also sets z to 0.
		gameObject.transform.position = new Vector2(initialx,initialy);
		moveLeft();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
