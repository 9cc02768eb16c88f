/*
 * Acts as a screen-space button over its tk2dSprite: each frame it tests the mouse against a
 * rectangle built from the sprite bounds, raising TouchDown_Click_Event on a press inside and
 * TouchDown_Click_Event_with_int_params with nameOfParent on a release inside. Press and release
 * are tested separately, so a release inside fires even if the press started outside.
 */
using UnityEngine;
using System;

public class Dialogbtn : MonoBehaviour {

    private tk2dSprite sprite;

    public int nameOfParent;
    public event Action TouchDown_Click_Event;
    public event Action<int> TouchDown_Click_Event_with_int_params;
    public Sprite texture1;
    public Sprite texture2;

    GameObject obj;
    MeshRenderer render;

    iTween.EaseType easeType;

    void Start() {

        sprite = GetComponent<tk2dSprite>();

    }

	void Update () {
        
        // Mouse y is flipped to a top-left origin to match the Rect built by createRect.
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);


        if (Input.GetMouseButtonDown(0)) {

            if (createRect().Contains(mousePos)) {

                if (TouchDown_Click_Event != null) {
                    TouchDown_Click_Event();
                }
               
            }

        } else if(Input.GetMouseButtonUp(0)){

            if (createRect().Contains(mousePos)) {

                if (TouchDown_Click_Event_with_int_params != null) {
                    TouchDown_Click_Event_with_int_params(nameOfParent);
                }
            }
        }
	
	}


    Rect createRect() {


        return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x * 100f) / 2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y * 100f) / 2,
                                Utils.getX(sprite.GetBounds().size.x * 100f), Utils.getY(sprite.GetBounds().size.y * 100f));
    }
}
