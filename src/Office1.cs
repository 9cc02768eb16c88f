/*
 * Runs one office cleanup room, but only while the stored unlockScene level is above zero. Update
 * checks the positions of a dragged spray, the glasses and sixteen paper balls against fixed
 * boxes. Tap handlers and coroutines count finished chores in callBackCounter, and
 * fallingAnimation counts thrown balls in pickObj. Paper balls count only after onBasket has set
 * isBasketVisible. When both counters reach 16 and the spray flag in GameManager is set, Update
 * completes the level once and starts stageCompleted, whose dialog blocks the home and restart
 * handler until it closes.
 */
using UnityEngine;
using System.Collections;

public class Office1 : MonoBehaviour {

	private GameObject spray;
	private bool isSprayDone;
	private GameObject glasses;
	private bool isGlassesDone;
	private bool isBasketVisible = false;
	/// <summary>
	/// Holds paperBall1 to paperBall16 in order, so index i is the ball numbered i+1. Only
	/// initializeObjects fills it, and Update reads it under the same unlock test.
	/// </summary>
	private ArrayList paperBallObjects;
	/// <summary>
	/// Balls whose fall into the basket has run its course. fallingAnimation raises it only after
	/// about 1.2 seconds of waits, so it trails the drop.
	/// </summary>
	private int pickObj = 0;
	private float sprayProgress = 0;
	private bool isLevelComplete;
	/// <summary>
	/// Chores finished by tapping, by the glasses drop or by cleaningItemCallBack; completion needs
	/// exactly 16.
	/// </summary>
	private int callBackCounter;
	/// <summary>
	/// Hints shown so far; onHint stops at 3.
	/// </summary>
	private int hintCounter;
	private bool isHintVisible;

	void Start () {
		// Home and restart share one handler, which tells them apart by the int that the Dialogbtn
		// event passes.
		GameObject.Find("home").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameObject.Find("restart").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		// Setup, including initializeObjects, runs only when the unlock level is above zero.
		// Update uses the same test, so it only reads objects that were looked up here.
		if (PlayerPrefs.GetInt("unlockScene", 0) > 0) {
			GameObject.Find ("lockImage").SetActive (false);

			GameManager.Instance.i_SceneNo = 1;
			GameManager.Instance.loaddefaults();
			
			// Sorting order 40 draws these three particle systems above lower-ordered sprites,
			// such as a falling paper ball at order 4.
			GameObject.Find ("happyEnding").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find ("sprayParticle").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find ("stars").particleSystem.renderer.sortingOrder = 40;
			initializeObjects ();
		} else {
			GameObject.Find("toolbar").SetActive(false);
			GameObject.Find("toolBox").SetActive(false);
		}
		AdsHandler.Instance.ShowLeadboltAlert();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Office 2 Scene");
	}
	
	void Update () {

		// Back button
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape))
		{
			Debug.Log("hiiiii");
			Application.LoadLevel(2);
		}

		// A locked room or a finished one skips all of this checking, so nothing more is scored
		// after completion.
		if(PlayerPrefs.GetInt("unlockScene",0) > 0 && !isLevelComplete){
			// The spray must stay inside this box for more than 100 frames, since sprayProgress rises
			// by 0.01 per frame and must pass 1. Leaving the box keeps the count, so the time can
			// be spread out.
			if(spray.transform.position.x  > -2.343506  && spray.transform.position.y > 0.963936 && spray.transform.position.x < -1.728989 && spray.transform.position.y < 1.73583 && !GameManager.Instance.isSprayDone){
				if(sprayProgress > 1){
					GameManager.Instance.isSprayDone = true;
					GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					GameObject.Find("starSound").GetComponent<AudioSource>().Play();
					// Holding sprayProgress at 1 keeps the spray step finished; the shared isSprayDone
					// flag already blocks any further increase.
					sprayProgress = 1;
					GameObject.Find("stars").transform.position = GameObject.Find("vase2").transform.position;
					GameObject.Find("stars").particleSystem.Play();
					// Swapping vase2 to its green sprite is the visible result of spraying; onVase
					// separately tilts the same vase when it is tapped.
					GameObject.Find("vase2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("vase2").GetComponent<tk2dSprite>().GetSpriteIdByName("_0054_vase-green"));
					
				}else{
					
					sprayProgress = sprayProgress + 0.01f;
				}
				
				
			}
			
			// Dropping the glasses in this box finishes that chore once. isGlassesDone blocks a
			// repeat, removing Drag ends dragging, and the glasses snap to a fixed local spot
			// before postGlassesDone hides them.
			if(glasses.transform.position.x > 1.211022 && glasses.transform.position.y > 0.4390572 && glasses.transform.position.x < 1.894055 && glasses.transform.position.y < 0.9340085 && !isGlassesDone){
				isGlassesDone = true;
				Destroy(glasses.GetComponent<Drag>());
				glasses.transform.localPosition = new Vector2(2.011501f, 1.289141f);
				StartCoroutine(postGlassesDone());
			}
			
			// Each frame checks all 16 balls against the basket mouth box, but a ball is caught
			// only after onBasket has slid the basket in.
			for(int i = 0; i < 16; i++){
				GameObject paper = (GameObject)paperBallObjects[i];
				if(paper.transform.position.x > -2.338852 && paper.transform.position.y > -3.206372 && paper.transform.position.x < -0.7823966 && paper.transform.position.y < -2.635196 && int.Parse(paper.tag) < 100 && isBasketVisible){
					
					// Adding 100 to the numeric tag marks the ball as caught, so the tag < 100
					// test lets each ball start its fall once; for example, ball 7 goes from tag 7
					// to 107. Unity accepts only tags defined in the project, so 1 to 16 and 101
					// to 116 must exist as tags.
					paper.tag = "" + (int.Parse(paper.tag) + 100);
					
					// Removing the Drag component and the collider before the fall keeps the ball
					// from being dragged again.
					Destroy (paper.GetComponent<Drag> ());
					Destroy (paper.GetComponent<BoxCollider> ());
					StartCoroutine(fallingAnimation(paper));	
				}
				
			}
			
			 
			// callBackCounter must equal 16 exactly. The six chore handlers in this class add one
			// each, so if each runs once, the other ten must come through cleaningItemCallBack.
			if(callBackCounter == 16 && pickObj == 16 && GameManager.Instance.isSprayDone && !isLevelComplete){
				isLevelComplete = true;
				GameObject.Find("happyEnding").particleSystem.Play();
				GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
				
				// Completing the room raises the stored unlock level to at least 2, and this is
				// what unlocks the following room; a replay leaves a higher level as it is.
				int unlockScene = PlayerPrefs.GetInt("unlockScene",0);
				if(unlockScene < 2) unlockScene++;
				PlayerPrefs.SetInt("unlockScene",unlockScene);
				
				StartCoroutine(stageCompleted());
				AdsController.ShowChartboostManually();
			}
		}
		
	}
	
	/// <summary>
	/// Waits two seconds so the ending effect can play, then moves the basket and tools off screen
	/// and slides in the success dialog, with its four buttons staggered from 0.5 to 0.8 seconds.
	/// While isDialogVisible is true, finalSceneButtonEventHandler ignores presses; the flag is
	/// cleared when the dialog is turned off three seconds later.
	/// </summary>
	IEnumerator stageCompleted(){
		yield return new WaitForSeconds(2);
		iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-4.4f,"time",0.1f , "easeType", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("y",-5.06f,"time",0.1f , "easeType", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("y",-5.06f,"time",0.1f , "easeType", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("succesDialog"), iTween.Hash("x",0f,"time",0.5f , "easeType", iTween.EaseType.easeOutElastic));
		GameManager.Instance.isDialogVisible = true;
		iTween.MoveTo(GameObject.Find("home"), iTween.Hash("y",-3.4f,"time",0.5f , "easeType", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("fb"), iTween.Hash("y",-3.4f,"time",0.6f , "easeType", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("restart"), iTween.Hash("y",-3.4f,"time",0.7f , "easeType", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("capture"), iTween.Hash("y",-3.4f,"time",0.8f , "easeType", iTween.EaseType.easeOutElastic));
		// Once inactive, toolBox can no longer be found by GameObject.Find, which returns only
		// active objects. fallingAnimation skips its toolbox move once the level is complete.
		GameObject.Find("toolBox").SetActive(false);
		
		yield return new WaitForSeconds(3);
		GameObject.Find("succesDialog").SetActive(false);
		GameManager.Instance.isDialogVisible = false;
	}
	
	
	/// <summary>
	/// Looks up the spray and glasses, numbers the balls by tag 1 to 16 in list order, and makes
	/// the ten arrows and the spray indicator fully transparent. A missing paperBall name makes
	/// Find return null, and the tag assignment then throws, which stops the rest of setup.
	/// </summary>
	void initializeObjects(){
		spray = GameObject.Find("sprayRect");
		glasses = GameObject.Find("glasses");
		
		paperBallObjects = new ArrayList();
		
		for(int i = 1; i <17; i++){
			GameObject paperBall = GameObject.Find("paperBall"+i);
			paperBall.tag = "" + i;
			
			paperBallObjects.Add(paperBall);
		}
		// Only logs each ball's name beside its number.
		for(int i = 1; i<17;i++){
			GameObject paperBall = (GameObject)paperBallObjects[i-1];
			Debug.Log("name is  " + paperBall.transform.name + "and tag is " + i);
		}
		Debug.Log("count is :)" + paperBallObjects.Count);
		
		for(int i = 1 ; i<11 ;i++){
			GameObject.Find("arrow"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		
		
	}
	
	/// <summary>
	/// Counts only in an unlocked room. Destroying vase2's tk2dButton takes that button off the
	/// vase after the first tap, and the shared stars effect is moved to the vase before it plays.
	/// </summary>
	void onVase(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			callBackCounter++;
			Destroy(GameObject.Find("vase2").GetComponent<tk2dButton>());
			GameObject.Find("stars").transform.position = GameObject.Find("vase2").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("vase2").transform.Rotate(new Vector3(0, 0, 17.14f));
		}
		
	}
	
	
	/// <summary>
	/// Counts the glasses chore at once and plays the cover animation. After 0.2 seconds it shows
	/// the stars and deactivates the glasses.
	/// </summary>
	IEnumerator postGlassesDone(){
		callBackCounter++;
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("glassesCover").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("stars").transform.position = GameObject.Find("glassesCover").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		glasses.SetActive(false);
	}
	
	/// <summary>
	/// Counts the lamp and removes its button before the 0.2-second wait, so the count is already
	/// in place during the wait. onChair, onPaperBucket and onPicture follow the same steps with
	/// their own object and tilt angle.
	/// </summary>
	IEnumerator onLamp(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			callBackCounter++;
			Destroy(GameObject.Find("lampCover").GetComponent<tk2dButton>());
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("stars").transform.position = GameObject.Find("lampCover").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("lampCover").transform.Rotate(new Vector3(0, 0, 48.96f));
		}
	}
	
	IEnumerator onChair(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			callBackCounter++;
			Destroy(GameObject.Find("chair").GetComponent<tk2dButton>());
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("stars").transform.position = GameObject.Find("chair").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("chair").transform.Rotate(new Vector3(0, 0, 43.68f));
		}
	}
	IEnumerator onPaperBucket(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			callBackCounter++;
			Destroy(GameObject.Find("paperBucket").GetComponent<tk2dButton>());
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("stars").transform.position = GameObject.Find("paperBucket").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("paperBucket").transform.Rotate(new Vector3(0, 0, 54.31f));
		}
	}
	IEnumerator onPicture(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			callBackCounter++;
			Destroy(GameObject.Find("picture").GetComponent<tk2dButton>());
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("stars").transform.position = GameObject.Find("picture").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("picture").transform.Rotate(new Vector3(0, 0, -19.64f));
		}
		
	}
	
	/// <summary>
	/// Lowers the toolbar and toolbox out of view and waits for that half-second move, then slides
	/// the basket in. Only then does isBasketVisible let Update catch paper balls.
	/// </summary>
	IEnumerator onBasket(){
		if(PlayerPrefs.GetInt("unlockScene",0) > 0){
			Destroy(GameObject.Find("basketBtn").GetComponent<tk2dButton>());
			
			iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("y",-5.06f,"time",0.5f , "easeType", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("y",-5.06f,"time",0.5f , "easeType", iTween.EaseType.spring));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-1.4f,"time",0.5f , "easeType", iTween.EaseType.spring));
			isBasketVisible = true;
		}
		
	}
	
	/// <summary>
	/// Order 4 puts the ball below the particle effects at 40. The ball spins and moves to the
	/// basket in one second, and the 1.1-second wait lets that finish before the stars play and the
	/// ball drops out of view.
	/// </summary>
	IEnumerator fallingAnimation(GameObject obj){
		obj.renderer.sortingOrder = 4;
		
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
		iTween.RotateTo(obj,iTween.Hash("z",700f,"speed",80f,"time",1f));
		iTween.MoveTo(obj, iTween.Hash("x",-1.538066f,"y",-2.109138f,"time",1f));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = GameObject.Find("basket").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		iTween.MoveTo(obj, iTween.Hash("x",-1.538066f,"y",-7.282815f,"time",1.5f));
		pickObj++;
		// After the sixteenth ball the basket leaves. The tools come back only if the level is not
		// already complete, since stageCompleted moves them away itself.
		if(pickObj == 16){
			yield return new WaitForSeconds(1);
			iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-4.4f,"time",0.5f , "easeType", iTween.EaseType.spring));
			yield return new WaitForSeconds(0.5f);
			if(!isLevelComplete){
			iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("y",-3.55f,"time",0.5f , "easeType", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("y",-3.51f,"time",0.5f , "easeType", iTween.EaseType.spring));
			}
		}
	}
	
	/// <summary>
	/// Plays stars on the given sprite at once but counts the chore half a second later, so
	/// completion waits on that delay.
	/// </summary>
	IEnumerator cleaningItemCallBack(tk2dSprite spr) {
		
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.5f);
		callBackCounter++;
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		Debug.Log("call backCounter " + callBackCounter);
		
	}
	
	
	/// <summary>
	/// A value of 1 destroys the background sound object, hides the ad and loads scene 1, and 2
	/// loads scene 2. Any other value, or any press while the success dialog is showing, does
	/// nothing.
	/// </summary>
	void finalSceneButtonEventHandler(int i)
	{
		
		if(!GameManager.Instance.isDialogVisible){
			switch(i)
			{
			case 1:
				Destroy(GameObject.Find("bgSound"));
				AdsHandler.Instance.HideAdmob();
				Application.LoadLevel(1);
				break;
			case 2:
				Application.LoadLevel(2);
				
				break;
			}
		}	
		
	}
	
	
	/// <summary>
	/// Shows at most three hints, one at a time: the image slides to x 0, stays for 3.2 seconds
	/// counting the one-second slide, then jumps back to x -6.5. A tap during a showing is ignored,
	/// not queued, and after the third showing ends the hint button is turned off.
	/// </summary>
	IEnumerator onHint(){
		
		if(PlayerPrefs.GetInt("unlockScene",0) > 0 && !isHintVisible && hintCounter < 3){
			isHintVisible = true;
			hintCounter++;
			iTween.MoveTo(GameObject.Find("HintImage"), iTween.Hash("x", 0f, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds(3.2f);
			GameObject.Find("HintImage").transform.position = new Vector2(-6.5f, 0);
			isHintVisible = false;
			if(hintCounter == 3){
				GameObject.Find("hintButton").SetActive(false);
			}
		}
	}
	
	
}
