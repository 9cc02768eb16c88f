/*
 * Drags a tool like Drag and snaps it back on release, but while the tool is strictly inside the
 * minX to maxX and minY to maxY box, it fades spr out a little each drag frame and plays sound.
 * Once the fade completes, it stops the sound, plays stars and sends actionName to targetObject
 * with spr; the chk flag makes that happen only once per component.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]
public class DragAlphaDEC : MonoBehaviour {

    public float minX;
    public float minY;
    public float maxX;
    public float maxY;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    /// <summary>
    /// Static, so it is shared with every other DragAlphaDEC; only the position of the last
    /// picked-up object is kept.
    /// </summary>
    public static Vector2 setPosOnUP;

    public string actionName;
    public tk2dSprite spr;
    public bool toolAnimation;
    public AudioSource sound;
    public ParticleSystem stars;
    public GameObject targetObject;
    bool chk;

    /// <summary>
    /// Accumulated fade amount; the alpha of spr is 1 minus this value.
    /// </summary>
    float alphaVar;

    private Vector3 screenPoint;
    private Vector3 offset;

    private void OnMouseDown(){
       
        transform.gameObject.renderer.sortingOrder = 20;
        stars.renderer.sortingOrder = 200;

        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Screen.showCursor = false;

        setPosOnUP = gameObject.transform.position;

        if (ActionDownEvent != null) {
            ActionDownEvent();
        }
    }

    void OnMouseDrag(){

        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        transform.position = cursorPosition;

        if (gameObject.transform.position.x > minX) {

            if (gameObject.transform.position.y > minY) {

                if (gameObject.transform.position.x < maxX) {

                    if (gameObject.transform.position.y < maxY) {

                        if (!chk) {
                            
                            // Each frame held inside the box adds 0.005, so alpha nears 0 after
                            // roughly 200 such frames, and the next frame on which alphaVar
                            // exceeds 1 triggers completion.
                            if (alphaVar > 1) {

                                chk = true;
                                sound.Stop();
                                stars.Play();

                                alphaVar = 1;

                                if (targetObject && !actionName.Equals(string.Empty)) {

                                    targetObject.SendMessage(actionName, spr);
                                }
                            }
                            else {

                                alphaVar = alphaVar + 0.005f;

                                if (!sound.isPlaying) {
                                    sound.Play();
                                }

                                spr.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar);
                            }

                        }
                        

                    }
                }
            }
        }

        if (ActionMoveEvent != null) {
            ActionMoveEvent();
        }
    }

    void OnMouseUp() {
       
        // Unlike in OnMouseDown, the sorting order of stars is left at 200.
        transform.gameObject.renderer.sortingOrder = 10;

        Screen.showCursor = true;

        gameObject.transform.position = setPosOnUP;

        if (ActionUpEvent != null) {
            ActionUpEvent();
        }
    }
}
