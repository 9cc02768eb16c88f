/*
 * Lets the user drag this object horizontally by its collider with the mouse or touch. It hides
 * the cursor while held and raises down, move and up events for listeners.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Scroller : MonoBehaviour {
	
	bool isSoapPress;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	
	public static Vector2 setPosOnUP;
	
	Vector3 screenPoint;
	Vector3 offset;
	
	void OnMouseDown() 
	{
			// The offset keeps the grab point where it is relative to the object, so the object
			// does not jump to the pointer. screenPoint is never set here, so its z is 0.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z ));
			Screen.showCursor = false;
			Debug.Log("tpuchDown");
		
		if (ActionDownEvent != null)
			ActionDownEvent();
	
	}

	void OnMouseDrag() 
	{
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint( curScreenPoint ) + offset;
		
		// Positions outside this x range are skipped rather than clamped, so the object stays
		// where the last in-range drag left it. The move event fires either way.
		if(curPosition.x>=-9.922592 &&curPosition.x<=5.871284){
		Debug.Log("movig");
		transform.position = new Vector2(curPosition.x,transform.position.y);
		}
		if (ActionMoveEvent != null)
			ActionMoveEvent();

	}
	
	void OnMouseUp() {
		Debug.Log("tpuch Up");
		Screen.showCursor = true;
		if (ActionUpEvent != null)
			ActionUpEvent();

	}
}
