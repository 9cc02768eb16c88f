/*
 * Runs the main menu: the title and buttons animate in, an endless stream of falling paper-ball
 * sprites starts, and a rate-us dialog may slide in. Start also asks the ad controller for a
 * Heyzap ad, which by its rotation appears on every second menu start. On Android the back key
 * opens a native confirm alert tied to exitGame, and the other handlers start play, open the
 * more-games page or dismiss the dialog.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	private int ballCounter = 0;
	// Use this for initialization
	void Start () {
		iTween.MoveTo(GameObject.Find("title"),iTween.Hash("x",-0.5f,"time",0.8f,"easeType",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("title2"),iTween.Hash("x",0,"time",1.0f,"easeType",iTween.EaseType.easeInOutElastic));

		
		// The buttons start at a tenth of their size, and setUpButtons grows them to full size
		// after one second.
		GameObject.Find("play").transform.localScale = new Vector3(0.1f,0.1f,0);
		GameObject.Find("moreFun").transform.localScale = new Vector3(0.1f,0.1f,0);
		StartCoroutine(setUpButtons());
        // Shows the dialog when the stored count is a multiple of 3, including 0 when the key is
        // absent; for example, 0 or 3 show it and 1 or 2 do not.
        if(PlayerPrefs.GetInt("rating_dialog",0)%3== 0)
        {
            StartCoroutine(ShowRateUsDialog());
        }
			AdsController.ShowHeyzapManually ();

	}
	
    public IEnumerator ShowRateUsDialog()
    {
        // Once onLater has set this flag, the dialog is not moved in.
        if(!GameManager.Instance.onceLaterPressed)
        {
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(GameObject.Find("RatingDialog"), iTween.Hash("position",new Vector3(-0.1140528f,-0.2920271f,0.0f),"easeType",iTween.EaseType.easeOutBounce,"time",1.0f,"oncompletetarget",gameObject));                
        }
    }

	/// <summary>
	/// Each run waits 1.5 s, makes one ball and starts itself again, so a ball appears every 1.5 s
	/// until this component's coroutines stop. The counter is raised before the wait so each ball
	/// gets a distinct name; the third, for example, is papperBall3.
	/// </summary>
	IEnumerator paperBallObjects()
	{
		ballCounter++;
		yield return new WaitForSeconds(1.5f);
		GameObject gm = new GameObject("papperBall"+ballCounter);
		gm.AddComponent<BoxCollider>();
		gm.transform.parent = GameObject.Find("papperBallObj").transform;
		tk2dSprite sprite = gm.AddComponent<tk2dSprite>();
		// Borrows the sprite collection from the play button so the ball sprite can be looked up
		// by name.
		sprite.Collection = GameObject.Find("play").GetComponent<tk2dSprite>().Collection;
		sprite.SetSprite(sprite.Collection.GetSpriteIdByName("_0005_PAPER-BALL"));
		sprite.transform.position = new Vector3(Random.Range(-3.050242f,3.210417f),Random.Range(1.1085804f,3.258908f),0);
		// The ball starts at double size and shrinks to normal over 0.3 s while sliding to a
		// random x.
		sprite.transform.localScale = new Vector3(2,2,0);
		sprite.SortingOrder = 51;
		iTween.ScaleTo(gm,iTween.Hash("x",1.0,"y",1f,"time",0.3f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(gm,iTween.Hash("x",Random.Range(-2.50242f,2.510417f),"time",0.3f,"easeType",iTween.EaseType.linear));
		StartCoroutine(postPaperBallGenerated(gm));
		StartCoroutine(paperBallObjects());
	}

	IEnumerator postPaperBallGenerated(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		// Punches the title when the ball sits above this height and the buttons otherwise.
		if(obj.transform.position.y>0.8969812f)
		{
			iTween.PunchScale(GameObject.Find("title"),iTween.Hash("x",0.2f,"y",0.2f,"easeType",iTween.EaseType.linear));
			iTween.PunchScale(GameObject.Find("title2"),iTween.Hash("x",0.2f,"y",0.2f,"easeType",iTween.EaseType.linear));
		}
		else{
			iTween.PunchScale(GameObject.Find("play"),iTween.Hash("x",0.1f,"y",0.2f,"easeType",iTween.EaseType.linear));
			iTween.PunchScale(GameObject.Find("moreFun"),iTween.Hash("x",0.1f,"y",0.2f,"easeType",iTween.EaseType.linear));
		}
		iTween.MoveTo(obj,iTween.Hash("y",-2.866697f,"time",0.5f,"easeType",iTween.EaseType.linear));
		// The ball falls over 0.5 s and is destroyed 10.5 s later, about 11 s after it appeared.
		// With a new ball every 1.5 s, up to about eight exist at once.
		yield return new WaitForSeconds(10.5f);
		Destroy(obj);
	}

	IEnumerator setUpButtons()
	{
		yield return new WaitForSeconds(1);
		iTween.ScaleTo(GameObject.Find("play"),iTween.Hash("x",1.0,"y",1f,"time",0.5f,"easeType",iTween.EaseType.easeInOutElastic));
		iTween.ScaleTo(GameObject.Find("moreFun"),iTween.Hash("x",1.0,"y",1f,"time",0.5f,"easeType",iTween.EaseType.easeInOutElastic));
		StartCoroutine(paperBallObjects());	
	}
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android){
			// GetKeyDown is true only on the frame the key goes down, so one press asks once.
			if(Input.GetKeyDown(KeyCode.Escape)){	
				Debug.Log("hiiiii");
				AdsHandler.Instance.loadAndroidNative();
				// The native alert receives exitGame and MainMenu, which match the public
				// exitGame(string) below, along with the text to show.
				AdsHandler.Instance.obj.Call("showAlert",new object[]{"exitGame","MainMenu","Are you sure you want to exit ?"});
			}
		}
	}

	/// <summary>
	/// Public and taking one string so the native alert can call it by name; the message itself is
	/// ignored.
	/// </summary>
	public void exitGame(string message)
	{
		Application.Quit();
	}
    void onMoreFun()
    {
		AdsHandler.Instance.LoadZalvozoMoreFun();
		AdsHandler.Instance.LogEventGoogleAnalytic("More Fun");
    }
    void onPlay()
    {
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
	}
    void onLater()
    {
        // Keeps ShowRateUsDialog from bringing the dialog back while this flag stays set, then
        // moves the dialog up to y 8.
        GameManager.Instance.onceLaterPressed = true;
        iTween.MoveTo(GameObject.Find("RatingDialog"), iTween.Hash("y",8.0f,"time",0.5f,"easeType",iTween.EaseType.linear));
    }
}
