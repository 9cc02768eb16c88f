/*
 * Lets the player drag an object with the mouse, keeping the grab offset, then snaps it back to
 * where it was picked up on release. While it is held, it draws above others and hides the cursor;
 * objects named "spray" and "patchObj" also start and stop particles, sound and indicator sprites.
 * Listeners can subscribe to down, move and up events, which are raised after the built-in
 * handling.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]
public class Drag : MonoBehaviour {

	private bool isSoapPress;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    /// <summary>
    /// Static, so it is shared by every Drag instance; it holds the pick-up position that OnMouseUp
    /// restores.
    /// </summary>
    public static Vector2 setPosOnUP;

    private Vector3 screenPoint;
    private Vector3 offset;

    private void OnMouseDown()
    {
        transform.gameObject.renderer.sortingOrder = 25;

        // screenPoint keeps its default, so its z is 0; the offset stops the grabbed point from
        // jumping to the object's pivot.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Screen.showCursor = false;

        setPosOnUP = gameObject.transform.position;
		
		if(gameObject.transform.name == "spray"){
			GameObject.Find("sprayParticle").particleSystem.Play();
			GameObject.Find("Plant_Water_f").GetComponent<AudioSource>().Play();
			if(!GameManager.Instance.isSprayDone){
				GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}
		}
		if(gameObject.transform.name == "patchObj")
			gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);

        if (ActionDownEvent != null) {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        transform.position = cursorPosition;

        if (ActionMoveEvent != null) {
            ActionMoveEvent();
        }
    }

    void OnMouseUp() {

        transform.gameObject.renderer.sortingOrder = 10;

        gameObject.transform.position = setPosOnUP;
		
		if(gameObject.transform.name == "spray"){
			GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0);
			GameObject.Find("Plant_Water_f").GetComponent<AudioSource>().Stop();
			GameObject.Find("sprayParticle").particleSystem.Stop();
		}
		if(gameObject.transform.name == "patchObj")
			gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		

        Screen.showCursor = true;

        if (ActionUpEvent != null) {
            ActionUpEvent();
        }
    }
}
