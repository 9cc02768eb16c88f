/*
 * Keeps a single instance alive across scene loads: the first copy to wake becomes Instance, and
 * any later copy destroys its own GameObject.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

    private static BgSoundController instance = null;
    public static BgSoundController Instance {

        get {

            return instance;
        }
    }

    void Awake() {

        if (instance != null && instance != this) {

            Destroy(this.gameObject);
            return;
        }

        instance = this;

        DontDestroyOnLoad(this.gameObject);
    }
}
