/*
 * Runs the other office cleanup room, which needs no unlock. Update checks a dragged spray, a
 * stack of books and eight paper balls against fixed boxes. Tap handlers and cleaningItemCallBack
 * count chores in callBackCounter, and fallingAnimation counts thrown balls in pickObj. When
 * callBackCounter is 14, pickObj is 8 and both the spray and the books are done, Update completes
 * the level once, raises the stored unlock level to at least 1, and starts stageCompleted; that
 * stored level is what Office1 tests before it lets its own room be played.
 */
using UnityEngine;
using System.Collections;

public class Office2 : MonoBehaviour {
		private bool isBasketVisible = false;
		private ArrayList paperBallObjects;
		private GameObject spray;
		private bool isSprayDone = false;
		private GameObject books;
		private bool isBooksDone = false;
		/// <summary>
		/// Balls whose fall has run its course; completion needs 8.
		/// </summary>
		private int pickObj = 0;
		private float sprayProgress = 0;
		private bool isLevelComplete = false;
		/// <summary>
		/// Chores counted by the tap handlers and cleaningItemCallBack; completion needs exactly
		/// 14.
		/// </summary>
		private int callBackCounter =0;
		private int hintCounter = 0;
		private bool isHintVisible = false;
		
	// Use this for initialization
	void Start () {
		// Unlike Office1, setup runs with no unlock test and scene number 2, so Update can read
		// the spray, books and balls from the first frame.
		GameObject.Find("home").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameObject.Find("restart").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameManager.Instance.i_SceneNo = 2;
		GameManager.Instance.loaddefaults();
		
		GameObject.Find("happyEnding").particleSystem.renderer.sortingOrder = 40;
		GameObject.Find("sprayParticle").particleSystem.renderer.sortingOrder = 40;
		GameObject.Find("stars").particleSystem.renderer.sortingOrder = 40;
		initializeObjects();
		
		AdsHandler.Instance.ShowLeadboltAlert();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Office 1 Scene");
	}
	
	
	IEnumerator onHint(){
		// Has the same three-hint limit as Office1's onHint, without an unlock check.
		if(!isHintVisible && hintCounter < 3){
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
	
	// Update is called once per frame
	void Update () {

		// Back button
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape))
		{
			Debug.Log("hiiiii");
			Application.LoadLevel(2);
		}
		
		
		// Unlike Office1, this checking is not stopped by isLevelComplete; only the completion
		// block tests it. The spray still needs over 100 frames at 0.01 each inside the box,
		// counted across separate visits.
		if(spray.transform.position.x  > -0.4902014  && spray.transform.position.y > 0.0824886 && spray.transform.position.x < 0.3953793 && spray.transform.position.y < 0.8772405 && !GameManager.Instance.isSprayDone){
			if(sprayProgress > 1){
				GameManager.Instance.isSprayDone = true;
				sprayProgress = 1;
				GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				GameObject.Find("starSound").GetComponent<AudioSource>().Play();
				GameObject.Find("stars").transform.position = GameObject.Find("vase2").transform.position;
				GameObject.Find("stars").particleSystem.Play();
				// Finishing the spray plays vase2's animation rather than swapping its sprite.
				GameObject.Find("vase2").GetComponent<tk2dSpriteAnimator>().Play();
				
			}else{
				
				sprayProgress = sprayProgress + 0.01f;
			}
			
			
		}
		
		// Books dropped in this box finish once. The world position set last, after the tilt of
		// about 28 degrees, decides where they rest and replaces the local position set just
		// before.
		if(books.transform.position.x > -0.6157193 && books.transform.position.y > 1.711985 && books.transform.position.x < 0.6070045 && books.transform.position.y < 2.73484 && !isBooksDone){
			GameObject.Find("stars").transform.position = books.transform.position;
			GameObject.Find("stars").particleSystem.Play();
			isBooksDone = true;
			GameObject.Find("starSound").GetComponent<AudioSource>().Play();
			Destroy(books.GetComponent<Drag>());
			books.transform.localPosition = new Vector2(2.011501f, 1.289141f);
			books.transform.Rotate(new Vector3(0, 0, 28.11209f));
			books.transform.position = new Vector2(0.1508418f,2.23668f);
			
		}
		
		
		// Uses the same tag test as Office1, over the eight list entries. Catching a ball adds 100
		// to its tag, so ball 3 becomes 103 and falls only once.
		for(int i = 0; i < 8; i++){
			GameObject paper = (GameObject)paperBallObjects[i];
			if(paper.transform.position.x > -2.338852 && paper.transform.position.y > -3.206372 && paper.transform.position.x < -0.7823966 && paper.transform.position.y < -2.635196 && int.Parse(paper.tag) < 100 && isBasketVisible){
				
				paper.tag = "" + (int.Parse(paper.tag) + 100);
				
				Destroy (paper.GetComponent<Drag> ());
				Destroy (paper.GetComponent<BoxCollider> ());
				StartCoroutine(fallingAnimation(paper));	
			}
			
		}
		
		// The books chore is checked by its own flag rather than counted. If vase, picture and
		// chair each count once, cleaningItemCallBack must supply the other 11 of the 14.
		if(callBackCounter == 14 && pickObj == 8 && GameManager.Instance.isSprayDone && isBooksDone && !isLevelComplete){
			
			isLevelComplete = true;
			GameObject.Find("happyEnding").particleSystem.Play();
			GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
			
			int unlockScene = PlayerPrefs.GetInt("unlockScene",0);
			// Raises a stored 0 to 1 and leaves 1 or more as it is. A first clear here stores 1,
			// which lets Office1 run, and clearing Office1 later stores 2.
			if(unlockScene < 1) unlockScene++;
			PlayerPrefs.SetInt("unlockScene",unlockScene);
			
			StartCoroutine(stageCompleted());
			AdsController.ShowChartboostManually();
		}
		
		
	}
	
	
	/// <summary>
	/// Follows the same dialog sequence as Office1, except that the toolbox stays active. The
	/// dialog flag blocks the home and restart handler for about three seconds.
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
		
		yield return new WaitForSeconds(3);
		GameObject.Find("succesDialog").SetActive(false);
		GameManager.Instance.isDialogVisible = false;
	}
	
	
	/// <summary>
	/// Follows the same fall as Office1, but the stars play where the ball ends its move. After the
	/// eighth ball, they play again at the basket once it has slid away.
	/// </summary>
	IEnumerator fallingAnimation(GameObject obj){
		obj.renderer.sortingOrder = 4;
		
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
		iTween.RotateTo(obj,iTween.Hash("z",700f,"speed",80f,"time",1f));
		iTween.MoveTo(obj, iTween.Hash("x",-1.538066f,"y",-2.109138f,"time",1f));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		iTween.MoveTo(obj, iTween.Hash("x",-1.538066f,"y",-7.282815f,"time",1.5f));
		pickObj++;
		if(pickObj == 8){
			yield return new WaitForSeconds(1);
			iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-4.4f,"time",0.5f , "easeType", iTween.EaseType.spring));
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("stars").transform.position = GameObject.Find("basket").transform.position;
			GameObject.Find("stars").particleSystem.Play();
			// The tools return only if stageCompleted has not already moved them away.
			if(!isLevelComplete){
			iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("y",-3.55f,"time",0.5f , "easeType", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("y",-3.51f,"time",0.5f , "easeType", iTween.EaseType.spring));
			}
		}
	}
	
	
	/// <summary>
	/// Numbers balls 1 to 8 through their tags, which must be defined in the project along with 101
	/// to 108. It also hides the ten arrows and the spray indicator.
	/// </summary>
	void initializeObjects(){
		books = GameObject.Find("books");
		spray = GameObject.Find("sprayRect");
		
		paperBallObjects = new ArrayList();
		
		for(int i = 1; i <9; i++){
			GameObject paperBall = GameObject.Find("paperBall"+i);
			paperBall.tag = "" + i;
			
			paperBallObjects.Add(paperBall);
		}
		for(int i = 1; i<9;i++){
			GameObject paperBall = (GameObject)paperBallObjects[i-1];
			Debug.Log("name is  " + paperBall.transform.name + "and tag is " + i);
		}
		
		for(int i = 1 ; i<11 ;i++){
			GameObject.Find("arrow"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		GameObject.Find("sprayIndicator").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		
		
	}
	
	
	/// <summary>
	/// Counts the vase at once with no wait, and removes its tk2dButton so that button is gone
	/// after the first tap. onPicture and onChair do the same with their own object and angle.
	/// </summary>
	void onVase(){
		
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		callBackCounter++;
		Destroy(GameObject.Find("vase1").GetComponent<tk2dButton>());
		GameObject.Find("stars").transform.position = GameObject.Find("vase1").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("vase1").transform.Rotate(new Vector3(0, 0, 45.69f));
	}
	
	
	/// <summary>
	/// Hides the tools and waits for that half-second move, then slides the basket in. Only then is
	/// the basket open to paper balls.
	/// </summary>
	IEnumerator onBasket(){
		
		Destroy(GameObject.Find("basketBtn").GetComponent<tk2dButton>());
		
		iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("y",-5.06f,"time",0.5f , "easeType", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("y",-5.06f,"time",0.5f , "easeType", iTween.EaseType.spring));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-1.4f,"time",0.5f , "easeType", iTween.EaseType.spring));
		isBasketVisible = true;
	}
	
	void onPicture(){
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		callBackCounter++;
		Destroy(GameObject.Find("picture").GetComponent<tk2dButton>());
		GameObject.Find("stars").transform.position = GameObject.Find("picture").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("picture").transform.Rotate(new Vector3(0, 0, 42.18f));
	}
	
	
	void onChair(){
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		callBackCounter++;
		Destroy(GameObject.Find("chair").GetComponent<tk2dButton>());
		GameObject.Find("stars").transform.position = GameObject.Find("chair").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("chair").transform.Rotate(new Vector3(0, 0, 22.86f));
	}
	
	/// <summary>
	/// Counts the chore half a second after the stars play on the given sprite.
	/// </summary>
	IEnumerator cleaningItemCallBack(tk2dSprite spr) {
		
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.5f);
		callBackCounter++;
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		
	}
	
	
	/// <summary>
	/// A value of 1 destroys the background sound, hides the ad and loads scene 1, and 2 loads
	/// scene 2. Nothing happens while the success dialog is showing.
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
}
