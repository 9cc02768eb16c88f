/*
 * On start, tweens the object linearly toward MOveTo while rotating it on x for time seconds. It
 * then stops its tweens, turns it back to 0, resets the tk2dSprite scale and plays a scale punch.
 */
using UnityEngine;
using System.Collections;

public class TitleEffect : MonoBehaviour {
	
	public Vector2 MOveTo;
	
	public float time;
	
	public float rotation;
	public float rotation_speed;

	// Use this for initialization
	void Start () {
	
		StartCoroutine(RotateAndMove());
	}
	
	// Update is called once per frame
	void Update () {
		

	}
	
	IEnumerator RotateAndMove(){
		// A zero component means that axis is left alone. Only nonzero axes are passed to MoveTo,
		// and (0,0) starts no move.
		if(MOveTo.x!=0 && MOveTo.y==0){
			Debug.Log("hahah");
		iTween.MoveTo(this.gameObject, iTween.Hash("x",MOveTo.x,"time",time,"easeType",iTween.EaseType.linear));
		}
		if(MOveTo.y!=0 && MOveTo.x==0){
			Debug.Log("hahah");
		iTween.MoveTo(this.gameObject, iTween.Hash("y",MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		if(MOveTo.x!=0 && MOveTo.y!=0){
			Debug.Log("hahah");
		iTween.MoveTo(this.gameObject, iTween.Hash("x",MOveTo.x,"y",MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		iTween.RotateTo(this.gameObject, iTween.Hash("x",rotation,"speed",rotation_speed,"time",time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		// Stop cancels every iTween on the object, so the reset rotation below does not run
		// alongside the first one.
		iTween.Stop(gameObject);
		iTween.RotateTo(this.gameObject, iTween.Hash("x",0,"speed",rotation_speed,"time",0.1,"easeType",iTween.EaseType.linear));
		gameObject.GetComponent<tk2dSprite>().scale=new Vector2(1,1);
		iTween.PunchScale(this.gameObject,iTween.Hash("x",1.2f,"y",1.2f,"time",0.5));
	}
}
