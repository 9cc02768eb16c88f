/*
 * Makes the tk2dSprite blink: it is hidden, then shown, with each phase lasting a random 0 to 1
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

    float time;

	// Use this for initialization
	void Start () {

        StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator blinkEffect() {

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);

        // Starts a fresh run of the same coroutine, so the hide and show cycle repeats with new
        // random waits.
        StartCoroutine(blinkEffect());
    }
}
