// Stand-in for 2D Toolkit (tk2d): only what src/ calls. Sprites are blank placeholders: a
// collection holds sprite names only, and a sprite's size gives its bounds and its collider.
using UnityEngine;

public class tk2dSpriteCollectionData {
	public string[] spriteNames;

	public tk2dSpriteCollectionData(params string[] spriteNames) { this.spriteNames = spriteNames; }

	public int GetSpriteIdByName(string name) { return System.Array.IndexOf(spriteNames, name); }
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	// The placeholder's size in world units.
	public Vector2 size = new Vector2(0.4f, 0.4f);
	public int spriteId;

	public tk2dSpriteCollectionData Collection { get; set; }

	public int SortingOrder { get { return renderer.sortingOrder; } set { renderer.sortingOrder = value; } }

	internal string spriteName { get { return Collection == null || spriteId < 0 ? "-" : Collection.spriteNames[spriteId]; } }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }

	// Local bounds: the placeholder's size times scale.
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(size.x * scale.x, size.y * scale.y, 0)); }
}

public class tk2dSpriteAnimator : MonoBehaviour {
	// Plays the default clip.
	public void Play() { Debug.Log("animation " + name); }
}

// A press and release over it sends messageName to targetObject.
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUp() {
		if (GetComponent<BoxCollider>().Contains(Camera.main.ScreenToWorldPoint(Input.mousePosition))) targetObject.SendMessage(messageName);
	}
}
