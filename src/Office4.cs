/*
 * Runs another office cleaning level, playable only when the saved "unlockScene" value is above 2,
 * with fourteen paper balls and a spray target but no books goal. Start caches the objects, and
 * each frame Update checks the spray rectangle and the basket rectangle. Accepted balls run
 * fallingAnimation, which raises pickObj. The level finishes when pickObj is 14,
 * cleaningItemCallBack has raised callBackCounter to exactly 5 and the GameManager spray flag is
 * set. Update then raises the unlock value, and stageCompleted shows the success dialog, whose
 * flag blocks the home and restart buttons while set.
 */
using UnityEngine;
using System.Collections;

public class Office4 : MonoBehaviour {
	private GameObject spray,books;
	private bool isSprayDone,isBooksDone;
	private bool isBasketVisible;
	/// <summary>
	/// Holds paperBall1..paperBall14 at indexes 0..13; Update reads all fourteen every frame.
	/// </summary>
	private ArrayList paperBallObjects;
	private int pickObj;
	private bool isLevelComplete;
	/// <summary>
	/// In this class callBackCounter rises only in cleaningItemCallBack, and it must equal exactly
	/// 5 to finish.
	/// </summary>
	private int callBackCounter,hintCounter;
	private bool isHintVisible;
	private float sprayProgress;
	
	
	void Start () {
		GameObject.Find("home").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameObject.Find("restart").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		// The default 0 keeps the scene locked with its tools hidden; it plays once the stored
		// value is 3 or more.
		if(PlayerPrefs.GetInt("unlockScene",0)>2)
		{
			GameManager.Instance.i_SceneNo = 4;
			GameManager.Instance.loaddefaults();
			GameObject.Find("happyEnding").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find("sprayParticle").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find("stars").particleSystem.renderer.sortingOrder = 40;
			initializeObjects();
			GameObject.Find("lockImage").SetActive(false);
		}
		else {
			GameObject.Find("toolbar").SetActive(false);
			GameObject.Find("toolBox").SetActive(false);
		}
		Debug.Log("scene lock value"+PlayerPrefs.GetInt("unlockScene",0));
		AdsHandler.Instance.ShowLeadboltAlert();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Office 4 Scene");
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("hiiiii");
			Application.LoadLevel(2);
		}
		if(PlayerPrefs.GetInt("unlockScene",0)>2)
		{
			if(!isLevelComplete){
				// Progress accrues only inside x (1.310, 2.290) and y (0.219, 1.299), and it is
				// kept, not reset, when the spray leaves.
				if(spray.transform.position.x>1.309629){
					if(spray.transform.position.y>0.2191377){
						if(spray.transform.position.x<2.29002){
							if(spray.transform.position.y<1.299229){
								if(!GameManager.Instance.isSprayDone){
									// Same progress ramp as Office 3: about 101 frames inside the
									// rectangle.
									if(sprayProgress>1){
										GameManager.Instance.isSprayDone = true;
										sprayProgress = 1;
										GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
										GameObject.Find("starSound").GetComponent<AudioSource>().Play();
										GameObject.Find("stars").transform.position = GameObject.Find("dummy").transform.position;
										GameObject.Find("stars").particleSystem.Play();
										GameObject.Find("dummy").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
									}else{
										sprayProgress+=0.01f;
									}
								}
							}
						}
					}
				}
				// Same basket rectangle and tag marking as Office 3, but over fourteen balls: tag
				// "12" becomes "112" when accepted. So "1".."14" and "101".."114" must all exist
				// in the project's tag list.
				for(int i=0;i<14;i++){
					GameObject obj = (GameObject)paperBallObjects[i];
					if(obj.transform.position.x>-2.338852){
						if(obj.transform.position.y>-3.206372){
							if(obj.transform.position.x<-0.7823966){
								if(obj.transform.position.y<-2.635196){
									if(int.Parse(obj.tag)<100){
										if(isBasketVisible){
											obj.tag = ""+(int.Parse(obj.tag)+100);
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
				// Both counters must match exactly, and isLevelComplete stops the block from
				// repeating.
				if(callBackCounter==5&&pickObj==14&&GameManager.Instance.isSprayDone&&!isLevelComplete){
					isLevelComplete = true;
					GameObject.Find("happyEnding").particleSystem.Play();
					GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
					int unlockScene = PlayerPrefs.GetInt("unlockScene",0);
					// Moving the saved unlock value up to 4 opens the next level; a replay
					// leaves a higher value as it is.
					if(unlockScene < 4) unlockScene++;
					PlayerPrefs.SetInt("unlockScene",unlockScene);
					StartCoroutine(stageCompleted());
					AdsController.ShowChartboostManually();
				}
			}
		}
	}
	
	/// <summary>
	/// Same ending as Office 3: a 2 s pause, the tools and basket out, and the dialog and buttons
	/// in. After 3 s the dialog hides and the buttons start responding.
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
		GameObject.Find("toolBox").SetActive(false);
		yield return new WaitForSeconds(3);
		GameObject.Find("succesDialog").SetActive(false);
		GameManager.Instance.isDialogVisible = false;
	}
	
	/// <summary>
	/// Same drop as Office 3, but at sorting order 5 and ending at y -5.28; pickObj rises about 1.2
	/// s after the ball is accepted.
	/// </summary>
	private IEnumerator fallingAnimation(GameObject obj){
		obj.renderer.sortingOrder = 5;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
		iTween.RotateTo(obj,iTween.Hash("z",700f,"speed",80f,"time",1f));
		iTween.MoveTo(obj,iTween.Hash("x",-1.538066f,"y",-2.109138f,"time",1f));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		iTween.MoveTo(obj,iTween.Hash("x",-1.538066f,"y",-5.282815f,"time",1.5f));
		pickObj++;
		// Only the fourteenth ball's coroutine enters here, and the tools return only if the level
		// did not complete during the 1.5 s of waiting.
		if(pickObj==14){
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
	/// Must run before the first Update of an unlocked scene, because Update reads spray and the
	/// ball list every frame. It tags each ball with its number in list order and hides arrows 1..9
	/// and the spray indicator with zero alpha.
	/// </summary>
	private void initializeObjects()
	{
		Debug.Log("initialize objects");
		spray = GameObject.Find("sprayRect");
		
		paperBallObjects = new ArrayList();
		for(int i=1;i<15;i++)
		{
			GameObject paperBall = GameObject.Find("paperBall"+i);
			paperBall.tag = ""+i;
			Debug.Log("name is  "+paperBall.transform.name+"and tag is "+i);
			paperBallObjects.Add(paperBall);
		}
		// This loop only logs each cached name against its tag.
		for(int i=1;i<15;i++){
			GameObject obj = (GameObject)paperBallObjects[i-1];
			Debug.Log("name is  "+obj.transform.name+"and tag is "+i);	
		}
		for(int i=1;i<10;i++){
			GameObject.Find("arrow"+i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
		GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
	}
	
	/// <summary>
	/// One-time: it removes basketBtn's button and slides the tools off. Then 0.5 s later it starts
	/// the basket slide to x -1.4 and lets balls score.
	/// </summary>
	private IEnumerator onBasket(){
		if(PlayerPrefs.GetInt("unlockScene",0)>2){
			Destroy(GameObject.Find("basketBtn").GetComponent<tk2dButton>());
			iTween.MoveTo(GameObject.Find("toolbar"),iTween.Hash("y",-5.06f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(GameObject.Find("toolBox"),iTween.Hash("y",-5.06f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-1.4f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
			isBasketVisible = true;
		}
	}
	
	/// <summary>
	/// The stars play immediately and the count rises 0.5 s later; the fifth completed call meets
	/// the counter goal.
	/// </summary>
	private IEnumerator cleaningItemCallBack(tk2dSprite spr){
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.5f);
		callBackCounter++;
	}
	
	/// <summary>
	/// Value 1 destroys bgSound, hides the ad and loads scene 1; value 2 loads scene 2. The handler
	/// ignores other values and any press while the success dialog is visible.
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
	
	
	/// <summary>
	/// At most three hints, never overlapping: the image slides in over 1 s, is held until 3.2 s,
	/// then snaps back to x -6.5, and the third hint hides the hint button.
	/// </summary>
	private IEnumerator onHint(){
		if(PlayerPrefs.GetInt("unlockScene",0)>2&&!isHintVisible && hintCounter < 3){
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
