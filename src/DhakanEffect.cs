/*
 * Rotates the object on z to angle with an overshooting ease, then after time seconds sends
 * postActionName as a message to targetObject.
 */
using UnityEngine;
using System.Collections;

public class DhakanEffect : MonoBehaviour {

    public float angle;
    public float speed;
    public float time;
    public GameObject targetObject;
    public string postActionName;

	// Use this for initialization
	void Start () {

        iTween.RotateTo(gameObject, iTween.Hash("z", angle, "speed", speed, "time", time, "easeType", iTween.EaseType.easeOutBack));
        StartCoroutine(postActionCall());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator postActionCall() {

        // Waits as long as the tween's time, so the message goes out about when the rotation
        // finishes.
        yield return new WaitForSeconds(time);

        // No message is sent when no target is set or the name is empty.
        if (targetObject && !postActionName.Equals(string.Empty)) {

            targetObject.SendMessage(postActionName);
        }
    }
}
