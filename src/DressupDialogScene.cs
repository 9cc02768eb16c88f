using UnityEngine;

/// <summary>
/// The dress-up dialog of Office5. It comes on screen beside the item that Office5 names once
/// b_IsDialogClicked goes true; each Dialogbtn child carries a palette index of
/// Utils.setSpriteColor in nameOfParent and recolours that item, then the dialog leaves.
/// </summary>
public class DressupDialogScene : MonoBehaviour {

	private static GameObject item;
	private bool isShown;
	private Vector3 hiddenPos;

	void Start () {
		hiddenPos = transform.position;
		foreach (Transform child in transform) {
			child.GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += onColor;
		}
	}

	void Update () {
		if (GameManager.Instance.b_IsDialogClicked && !isShown) {
			isShown = true;
			iTween.MoveTo(gameObject, iTween.Hash("x", 1.7f, "y", item.transform.position.y, "time", 0.3f, "easeType", iTween.EaseType.easeOutBack));
		}
	}

	public static void itemPosition (GameObject obj) {
		item = obj;
	}

	void onColor (int colorNum) {
		if (isShown) {
			Utils.setSpriteColor(item.GetComponent<tk2dSprite>(), colorNum);
			isShown = false;
			GameManager.Instance.b_IsDialogClicked = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", hiddenPos, "time", 0.3f, "easeType", iTween.EaseType.linear));
		}
	}
}
