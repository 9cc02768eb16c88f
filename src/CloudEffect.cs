/*
 * Moves the object in a straight line to (finalx, finaly) over time seconds with iTween, then has
 * iTween call reposition on this same object.
 */
using UnityEngine;

public class CloudEffect : MonoBehaviour {
    bool twist;
    float newPosX;
    float newPosY;

    public float finalx = 3.559897f;
    public float finaly = 3.336352f;
    public float initialx = -1.446528f;
    public float initialy = -1.844444f;
    public float time = 2.5f;

	// Use this for initialization
	void Start () {

        moveLeft();
	}

    void moveLeft(){

        // onCompleteTarget makes iTween send the reposition message to this GameObject rather than
        // another one.
        iTween.MoveTo(gameObject, iTween.Hash("x", finalx, "y", finaly, "time", time, "easeType", iTween.EaseType.linear, "onComplete", "reposition", "onCompleteTarget", gameObject));
    }

    void reposition(){

    }

	// Update is called once per frame
	void Update () {
        
	}
}
