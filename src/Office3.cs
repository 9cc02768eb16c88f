/*
 * Runs one office cleaning level as a Unity component, and the level plays only when the saved
 * "unlockScene" value is above 1; otherwise the toolbar and toolbox are hidden and the lock image
 * stays. Each frame, Update tests the spray rectangle, the books and eight paper balls against
 * fixed world-space rectangles. It ramps spray progress, snaps the books into place, and hands
 * each ball that lands on the visible basket to the fallingAnimation coroutine. Tap handlers and
 * cleaningItemCallBack raise callBackCounter and fallingAnimation raises pickObj. Once all four
 * goals hold, Update raises the unlock value and stageCompleted shows the success dialog, whose
 * GameManager flag blocks the home and restart buttons.
 */
using UnityEngine;
using System.Collections;

public class Office3 : MonoBehaviour {
	/// <summary>
	/// Set by onBasket when the basket starts sliding in; until then Update ignores balls over the
	/// basket area, so none can be binned early.
	/// </summary>
	private bool isBasketVisible;
	private GameObject spray,books;
	private bool isSprayDone,isBooksDone;
	/// <summary>
	/// Holds paperBall1..paperBall8 at indexes 0..7; Update reads exactly these eight every frame,
	/// so initializeObjects must fill the list before the first Update of an unlocked scene.
	/// </summary>
	private ArrayList paperBallObjects;
	/// <summary>
	/// Counts balls whose fall has reached the basket; it reaches 8 only once, because the tag
	/// guard in Update lets each ball start fallingAnimation a single time.
	/// </summary>
	private int pickObj;
	private float sprayProgress;
	private bool isLevelComplete;
	/// <summary>
	/// callBackCounter must equal exactly 11 for the level to finish; hintCounter caps the hints at
	/// three.
	/// </summary>
	private int callBackCounter,hintCounter;
	private bool isHintVisible;
	
	void Start () {
		// Home and restart share one handler, which tells them apart by the int the event passes;
		// only 1 and 2 do anything.
		GameObject.Find("home").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameObject.Find("restart").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		// With no saved key the default 0 keeps the scene locked; it plays once the stored value
		// is 2 or more.
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			GameManager.Instance.i_SceneNo = 3;
			GameManager.Instance.loaddefaults();
			// Sorting order 40 draws these particle effects in front of renderers with lower
			// orders, such as falling balls set to 4.
			GameObject.Find("happyEnding").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find("sprayParticle").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find("stars").particleSystem.renderer.sortingOrder = 40;
			// The dummy sprite starts fully transparent and is shown at alpha 1 only when spraying
			// finishes.
			GameObject.Find("dummy").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
			initializeObjects();
			GameObject.Find("lockImage").SetActive(false);
		}
		else {
			// In a locked scene Update repeats the same unlock test and skips all level logic, so
			// only the back key still works.
			GameObject.Find("toolbar").SetActive(false);
			GameObject.Find("toolBox").SetActive(false);
		}
		AdsHandler.Instance.ShowLeadboltAlert();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Office 3 Scene");
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so one press loads once.
		if(Application.platform==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("hiiiii");
			// Scene index 2 is also the target of the restart button.
			Application.LoadLevel(2);
		}
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			if(!isLevelComplete){
				// Progress accrues only while the spray lies strictly inside x (-1.756, -0.945)
				// and y (1.497, 2.432); leaving the rectangle pauses progress but never resets it.
				if(spray.transform.position.x>-1.756444){
					if(spray.transform.position.y>1.496875){
						if(spray.transform.position.x<-0.9452851){
							if(spray.transform.position.y<2.431961){
								if(!GameManager.Instance.isSprayDone){
									// Progress grows by 0.01 per frame inside the rectangle, so the
									// spray finishes after about 101 frames there, roughly 1.7
									// seconds at 60 fps.
									if(sprayProgress>1){
										// Once the shared flag is set this whole branch is
										// skipped, so the reward effects play once and progress
										// stays clamped at 1.
										GameManager.Instance.isSprayDone = true;
										sprayProgress = 1;
										GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
										GameObject.Find("starSound").GetComponent<AudioSource>().Play();
										GameObject.Find("stars").transform.position = GameObject.Find("dummy").transform.position;
										GameObject.Find("stars").particleSystem.Play();
										GameObject.Find("dummy").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
									}else{
										sprayProgress+=0.01f;
									}
								}
							}
						}
					}
				}
				// Dropping the books anywhere in this rectangle completes them: the Drag component
				// is removed and the books snap to a fixed local position, so they cannot be moved
				// again.
				if(books.transform.position.x>-0.5260124){
					if(books.transform.position.y>-0.2809801){
						if(books.transform.position.x<0.3273308){
							if(books.transform.position.y<0.4786434){
								if(!isBooksDone){
									GameObject.Find("starSound").GetComponent<AudioSource>().Play();
									isBooksDone = true;
									Destroy(books.GetComponent<Drag>());
									books.transform.localPosition = new Vector2(-0.06727874f, 0.2024167f);
									GameObject.Find("stars").transform.position = books.transform.position;
									GameObject.Find("stars").particleSystem.Play();
								}
							}
						}
					}
				}
				for(int i=0;i<8;i++){
					GameObject obj = (GameObject)paperBallObjects[i];
					if(obj.transform.position.x>-2.338852){
						if(obj.transform.position.y>-3.206372){
							if(obj.transform.position.x<-0.7823966){
								if(obj.transform.position.y<-2.635196){
									// Tags hold the ball's number, and adding 100 marks it as
									// binned: for example "3" becomes "103", so later frames fail
									// the < 100 test. Unity accepts only tags defined in the
									// project, so "1".."8" and "101".."108" must all exist.
									if(int.Parse(obj.tag)<100){
										if(isBasketVisible){
											obj.tag = ""+(int.Parse(obj.tag)+100);
											// Removing Drag and the collider takes the ball out of
											// player control before the coroutine moves it.
											Destroy(obj.GetComponent<Drag>());
											Destroy(obj.GetComponent<BoxCollider>());
											StartCoroutine(fallingAnimation(obj));
										}
									}
								}
							}
						}
					}
				}
				// All four goals must hold in the same frame, and the counter test is an exact
				// match, not a minimum. Setting isLevelComplete first makes this block run a
				// single time.
				if(callBackCounter==11&&pickObj==8&&GameManager.Instance.isSprayDone&&isBooksDone&&!isLevelComplete){
					isLevelComplete = true;
					GameObject.Find("happyEnding").particleSystem.Play();
					GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
					int unlockScene = PlayerPrefs.GetInt("unlockScene",0);
					if(unlockScene < 3) unlockScene++;
					// Moving "unlockScene" up to 3 unlocks the next level; a replay leaves a higher
					// value as it is.
					PlayerPrefs.SetInt("unlockScene",unlockScene);
					Debug.Log("scene lock value"+PlayerPrefs.GetInt("unlockScene",0));
					StartCoroutine(stageCompleted());
					AdsController.ShowChartboostManually();
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Waits 2 s so the completion effects can play, moves the basket and tools off-screen and
	/// slides in the success dialog, with its four buttons staggered from 0.5 to 0.8 s.
	/// isDialogVisible stays true for the next 3 s, so the home and restart buttons on screen
	/// ignore presses until the dialog is hidden.
	/// </summary>
	private IEnumerator stageCompleted(){
		yield return new WaitForSeconds(2);
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-4.4f,"time",0.1f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(GameObject.Find("toolbar"),iTween.Hash("y",-5.06f,"time",0.1f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(GameObject.Find("toolBox"),iTween.Hash("y",-5.06f,"time",0.1f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(GameObject.Find("succesDialog"),iTween.Hash("x",0f,"time",0.5f,"easeType",iTween.EaseType.easeOutBack));
		GameManager.Instance.isDialogVisible = true;
		iTween.MoveTo(GameObject.Find("home"),iTween.Hash("y",-3.4f,"time",0.5f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("fb"),iTween.Hash("y",-3.4f,"time",0.6f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("restart"),iTween.Hash("y",-3.4f,"time",0.7f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("capture"),iTween.Hash("y",-3.4f,"time",0.8f,"easeType",iTween.EaseType.easeOutBack));
		// The toolbox is deactivated in the same frame its tween starts, so it vanishes at once
		// instead of sliding.
		GameObject.Find("toolBox").SetActive(false);
		yield return new WaitForSeconds(3);
		GameObject.Find("succesDialog").SetActive(false);
		GameManager.Instance.isDialogVisible = false;
	}
	
	/// <summary>
	/// After 0.1 s the ball spins and moves to the fixed point (-1.538, -2.109) over 1 s. The 1.1 s
	/// wait lets that tween end before the stars play and the ball drops to y -7.28 over 1.5 s.
	/// pickObj therefore rises about 1.2 s after the ball was accepted.
	/// </summary>
	private IEnumerator fallingAnimation(GameObject obj){
		obj.renderer.sortingOrder = 4;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
		iTween.RotateTo(obj,iTween.Hash("z",700f,"speed",80f,"time",1f));
		iTween.MoveTo(obj,iTween.Hash("x",-1.538066f,"y",-2.109138f,"time",1f));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		iTween.MoveTo(obj,iTween.Hash("x",-1.538066f,"y",-7.282815f,"time",1.5f));
		pickObj++;
		// Only the eighth ball's coroutine enters here. It slides the basket away and brings the
		// tools back only if the level did not complete during the 1.5 s of waiting.
		if(pickObj==8){
			yield return new WaitForSeconds(1);
			iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-4.4f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			yield return new WaitForSeconds(0.5f);
			if(!isLevelComplete){
				iTween.MoveTo(GameObject.Find("toolbar"),iTween.Hash("y",-3.55f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
				iTween.MoveTo(GameObject.Find("toolBox"),iTween.Hash("y",-3.51f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			}
		}
	}
	
	/// <summary>
	/// Caches the books and spray objects that Update reads every frame, tags the balls 1..8 in
	/// list order, and hides arrows 1..9 and the spray indicator with zero alpha. GameObject.Find
	/// returns null for a missing or inactive object, so a renamed ball fails at the tag
	/// assignment.
	/// </summary>
	private void initializeObjects()
	{
		books = GameObject.Find("books");
		spray = GameObject.Find("sprayRect");
		paperBallObjects = new ArrayList();
		for(int i=1;i<9;i++)
		{
			GameObject paperBall = GameObject.Find("paperBall"+i);
			paperBall.tag = ""+i;
			paperBallObjects.Add(paperBall);
		}
		// This loop only logs each cached name against its tag.
		for(int i=1;i<9;i++){
			GameObject obj = (GameObject)paperBallObjects[i-1];
			Debug.Log("name is  "+obj.transform.name+"and tag is "+i);	
		}
		for(int i=1;i<10;i++){
			GameObject.Find("arrow"+i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
		GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
	}
	
	/// <summary>
	/// Each tap handler repeats the unlock test, plays stars on its object and adds one to
	/// callBackCounter. Removing the object's tk2dButton keeps the same object from counting twice.
	/// The visible change is a fixed rotation, or a move to a fixed local position for the phone.
	/// </summary>
	private void onVase1(){
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			callBackCounter++;
			GameObject.Find("stars").transform.position = GameObject.Find("vase1").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			Destroy(GameObject.Find("vase1").GetComponent<tk2dButton>());
			GameObject.Find("vase1").transform.Rotate(new Vector3(0,0,40));
		}
	}
	
	private void onVase2(){
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			callBackCounter++;
			GameObject.Find("stars").transform.position = GameObject.Find("vase2").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			Destroy(GameObject.Find("vase2").GetComponent<tk2dButton>());
			GameObject.Find("vase2").transform.Rotate(new Vector3(0,0,45));
		}
	}
	
	private void onWatch(){
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			callBackCounter++;
			GameObject.Find("stars").transform.position = GameObject.Find("watch").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			Destroy(GameObject.Find("watch").GetComponent<tk2dButton>());
			GameObject.Find("watch").transform.Rotate(new Vector3(0,0,37.4f));
		}
	}
	
	private void onPhone(){
		if(PlayerPrefs.GetInt("unlockScene",0)>1)
		{
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			callBackCounter++;
			GameObject.Find("stars").transform.position = GameObject.Find("recvr").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			Destroy(GameObject.Find("recvr").GetComponent<tk2dButton>());
			GameObject.Find("recvr").transform.localPosition = new Vector2(-1.545298f, -2.655507f);
		}
	}
	
	
	/// <summary>
	/// Destroying basketBtn's button makes this a one-time action. The tools slide off first, and
	/// 0.5 s later the basket slides to x -1.4. isBasketVisible is set as that slide starts, so
	/// balls already on the basket area count from that frame.
	/// </summary>
	private IEnumerator onBasket(){
		if(PlayerPrefs.GetInt("unlockScene",0)>1){
			Destroy(GameObject.Find("basketBtn").GetComponent<tk2dButton>());
			iTween.MoveTo(GameObject.Find("toolbar"),iTween.Hash("y",-5.06f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(GameObject.Find("toolBox"),iTween.Hash("y",-5.06f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-1.4f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			isBasketVisible = true;
		}
	}
	
	/// <summary>
	/// The stars play at once, but the counter rises only after 0.5 s, so the completion check sees
	/// the step half a second later.
	/// </summary>
	private IEnumerator cleaningItemCallBack(tk2dSprite spr){
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.5f);
		callBackCounter++;
	}
	
	/// <summary>
	/// Value 1 goes home: it destroys the bgSound object, hides the ad and loads scene 1. Value 2
	/// loads scene 2, the same target as the back key. Other values, and any press while the
	/// success dialog is up, do nothing.
	/// </summary>
	private void finalSceneButtonEventHandler(int i){
		if(!GameManager.Instance.isDialogVisible){
			switch(i){
			case 1:
				Destroy(GameObject.Find("bgSound"));
				AdsHandler.Instance.HideAdmob();
				Application.LoadLevel(1);
				break;
				
			case 2: Application.LoadLevel(2);
				break;
			}
		}
	}
	
	// Hints
	private IEnumerator onHint(){
		// At most three hints, never overlapping: the image slides to x 0 over 1 s and stays until
		// 3.2 s after the tap. It then snaps back to x -6.5, and after the third hint the hint
		// button is deactivated.
		if(PlayerPrefs.GetInt("unlockScene",0)>1&&!isHintVisible && hintCounter < 3){
			isHintVisible = true;
			hintCounter++;
			iTween.MoveTo(GameObject.Find("HintImage"),iTween.Hash("x",0f,"time",1f,"easeType",iTween.EaseType.easeInOutSine));
			yield return new WaitForSeconds(3.2f);
			GameObject.Find("HintImage").transform.position = new Vector2(-6.5f,0);
			isHintVisible = false;
			if(hintCounter==3){
				GameObject.Find("hintButton").SetActive(false);
			}
		}
	}
}
