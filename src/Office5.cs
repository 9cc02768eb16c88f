/*
 * Runs one cleaning level, but only when the unlockScene preference exceeds 3. In that case Start
 * tags the four pickObject items and the seven tweezerObj items, and Update checks positions every
 * frame against fixed rectangles. Paper balls dropped over the open basket fall away through
 * fallingAnimation. Tweezer items are grabbed by the rectSpr sprite and dropped onto a sliding
 * tray, and moving patchObj over three spots reveals three patches. Coroutines advance the
 * pickObj, tweezerObjDone and callBackCounter counters, and Update declares the level complete
 * once every counter and patch flag reaches its target. Numeric tags double as state: adding 100
 * marks an item as grabbed or handled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Office5 : MonoBehaviour {
	/// <summary>
	/// Set only by onBasket; paper balls are accepted into the basket only while it is true.
	/// </summary>
	private bool isBasketVisible = false;
	/// <summary>
	/// Holds the four pickObject items with index 0 holding pickObject1; Update reads indexes 0 to
	/// 3, so the list must be filled before the first unlocked frame.
	/// </summary>
	ArrayList paperBallObjects;
	public tk2dSprite rectSpr;
	/// <summary>
	/// Holds the seven tweezerObj items in name order, read by index 0 to 6 in Update.
	/// </summary>
	ArrayList tweezerObjects;
	bool trayVisible = false;
	/// <summary>
	/// Stops the tray drop check from firing again in the frames between a drop and the end of
	/// postTrayMove.
	/// </summary>
	bool objPlaced = false;
	/// <summary>
	/// Counts paper balls that have fallen into the basket; reaching 4 is one completion condition.
	/// </summary>
	int pickObj;
	public GameObject button;
	public GameObject patch1;
	public GameObject patch2;
	public GameObject patch3;
	
	/// <summary>
	/// Local copies of the patch flags; only these feed the completion check, while GameManager's
	/// flags decide whether the reveal effects play.
	/// </summary>
	bool isPatch1 = false, isPatch2 = false, isPatch3 = false;
	
	int tweezerObjDone;
	
	bool isLevelComplete = false;
	
	/// <summary>
	/// Incremented at the end of each cleaningItemCallBack run; completion needs exactly 5.
	/// </summary>
	int callBackCounter;
	
	public GameObject patchObj;
	
	/// <summary>
	/// hintCounter caps hints at three, and isHintVisible blocks a second hint while one is on
	/// screen.
	/// </summary>
	int hintCounter;
	bool isHintVisible;
	
	void Start () {
		// Both buttons report their int parameter to the same handler, which switches on it.
		GameObject.Find("home").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		GameObject.Find("restart").GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += finalSceneButtonEventHandler;
		// Scene content is set up only when unlockScene exceeds 3; otherwise the tools are hidden
		// and both object lists stay null, which Update allows for because it repeats the same
		// check.
		if(PlayerPrefs.GetInt("unlockScene", 0) > 3) {
			GameManager.Instance.loaddefaults();
			GameObject.Find("happyEnding").particleSystem.renderer.sortingOrder = 40;
			initializeObjects();
			// Starts the blink loop, which restarts itself every second.
			StartCoroutine(blinkEffect());
			GameObject.Find("stars").particleSystem.renderer.sortingOrder = 40;
			GameObject.Find("lockImage").SetActive(false);
		}
		else {
			GameObject.Find("toolbar").SetActive(false);
			GameObject.Find("toolBox").SetActive(false);
		}
		Debug.Log("scene lock value" + PlayerPrefs.GetInt("unlockScene", 0));
		AdsHandler.Instance.ShowLeadboltAlert();
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				Debug.Log("hiiiii");
				// The Android back key loads scene index 2 whatever the level state.
				Application.LoadLevel(2);
			}
		}
		if(PlayerPrefs.GetInt("unlockScene", 0) > 3 && !isLevelComplete) {
			for(int i = 0; i < 4; i++) {
				// Each ball is tested against a fixed world rectangle; a tag below 100 means not
				// yet handled, so adding 100 makes the test fire once per ball.
				GameObject obj = (GameObject)paperBallObjects[i];
				if(obj.transform.position.x > -2.338852f) {
					if(obj.transform.position.y > -3.206372f) {
						if(obj.transform.position.x < -0.7823966f) {
							if(obj.transform.position.y < -2.635196f) {
								if(int.Parse(obj.tag) < 100 && isBasketVisible) {
									obj.tag = "" + (int.Parse(obj.tag) + 100);
									// Removing Drag and the collider stops the player dragging the
									// ball during and after its fall.
									Destroy(obj.GetComponent<Drag>());
									Destroy(obj.GetComponent<BoxCollider>());
									StartCoroutine(fallingAnimation(obj));
								}
							}
						}
					}
				}
			}
			// Only one tweezer item can be carried at a time; trayVisible stays true until
			// postTrayMove has hidden the placed item.
			if(!trayVisible) {
				for(int j = 0; j < 7; j++) {
					GameObject obj = (GameObject)tweezerObjects[j];
					tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
					// The test point is rectSpr's position, and the hit box is the sprite's bounds
					// halved and offset by its position: a sprite at x 1.0 with bounds -0.4 to 0.4
					// accepts x between 0.8 and 1.2.
					if(rectSpr.transform.position.x > sprite.transform.position.x + sprite.GetBounds().min.x / 2) {
						if(rectSpr.transform.position.y > sprite.transform.position.y + sprite.GetBounds().min.y / 2) {
							if(rectSpr.transform.position.x < sprite.transform.position.x + sprite.GetBounds().max.x / 2) {
								if(rectSpr.transform.position.y < sprite.transform.position.y + sprite.GetBounds().max.y / 2) {
									if(int.Parse(obj.tag) < 100) {
										GameObject.Find("eyeBrrows").GetComponent<tk2dSpriteAnimator>().Play();
										obj.tag = "" + (int.Parse(obj.tag) + 100);
										sprite.renderer.sortingOrder = 8;
										trayVisible = true;
										// Parenting to rectSpr makes the item follow it while
										// carried; the tray slides in at the same time.
										sprite.transform.parent = rectSpr.transform;
										iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x", -1.64f, "time", 0.5f, "easeType", iTween.EaseType.linear));
										GameObject.Find("item_complete").GetComponent<AudioSource>().Play();
										StartCoroutine(changeExpression());
									}
								}
							}
						}
					}
				}
			}
			if(trayVisible) {
				for(int j = 0; j < 7; j++) {
					GameObject obj = (GameObject)tweezerObjects[j];
					if(obj.transform.position.x > -2.156698) {
						if(obj.transform.position.y > -3.517804f) {
							if(obj.transform.position.x < -0.2138225f) {
								if(obj.transform.position.y < -2.780851f) {
									// Only a carried item, with a tag above 100, can land;
									// objPlaced limits this to one landing until postTrayMove
									// resets it.
									if(int.Parse(obj.tag) > 100 && !objPlaced) {
										obj.tag = "" + (j + 1);
										Debug.Log("tag of object place" + obj.tag);
										obj.transform.parent = GameObject.Find("tray").transform;
										obj.transform.position = new Vector2(-1.161052f, -3.012548f);
										// These two items sit 0.2 higher on the tray than the
										// rest.
										if(obj.transform.name == "tweezerObj1" || obj.transform.name == "tweezerObj2") {
											obj.transform.position = new Vector2(-1.161052f, -2.812548f);	
										}
										iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x", -4.64f, "time", 0.5f, "easeType", iTween.EaseType.linear));
										objPlaced = true;
										StartCoroutine(postTrayMove(obj));
									}
								}
							}
						}
					}
				} 
			}
			// Three fixed rectangles, one per patch, are checked every frame against patchObj's
			// position.
			if(patchObj.transform.position.x > -1.013003f) {
				if(patchObj.transform.position.y > -0.6664632f) {
					if(patchObj.transform.position.x < -0.492493f) {
						if(patchObj.transform.position.y < -0.1153346f) {
							// Each patch fires its stars and dialog once, when it is first applied.
							if(!GameManager.Instance.isPatch1) {
								GameObject.Find("patch1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("stars").transform.position = GameObject.Find("patch1").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameManager.Instance.isPatch1 = true;
								isPatch1 = true;
								GameObject.Find("starSound").GetComponent<AudioSource>().Play();
								GameManager.Instance.s_DialogObjectName = "PATCH";
								DressupDialogScene.itemPosition(patch1);
								StartCoroutine(DialogBoxAppear());
							}
						}
					}
				}
			}
			if(patchObj.transform.position.x > -1.150785f) {
				if(patchObj.transform.position.y > -1.508465f) {
					if(patchObj.transform.position.x < -0.4924929f) {
						if(patchObj.transform.position.y < -0.9420276f) {
							if(!GameManager.Instance.isPatch2) {
								GameObject.Find("starSound").GetComponent<AudioSource>().Play();
								GameObject.Find("patch2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("stars").transform.position = GameObject.Find("patch2").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameManager.Instance.isPatch2 = true;
								isPatch2 = true;
								GameManager.Instance.s_DialogObjectName = "PATCH";
								DressupDialogScene.itemPosition(patch2);
								StartCoroutine(DialogBoxAppear());
							}
						}
					}
				}
			}
			if(patchObj.transform.position.x > -0.2169285f) {
				if(patchObj.transform.position.y > -1.110428f) {
					if(patchObj.transform.position.x < 0.1811089f) {
						if(patchObj.transform.position.y < -0.4827538f) {
							if(!GameManager.Instance.isPatch3) {
								GameObject.Find("starSound").GetComponent<AudioSource>().Play();
								GameObject.Find("patch3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("stars").transform.position = GameObject.Find("patch3").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameManager.Instance.isPatch3 = true;
								isPatch3 = true;
								GameManager.Instance.s_DialogObjectName = "PATCH";
								DressupDialogScene.itemPosition(patch3);
								StartCoroutine(DialogBoxAppear());
							}
						}
					}
				}
			}
			// Every counter must hit an exact value; setting isLevelComplete stops this block and
			// the whole per-frame body from running again.
			if(callBackCounter == 5 && pickObj == 4 && tweezerObjDone == 7 && isPatch1 && isPatch2 && isPatch3 && !isLevelComplete) {
				GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
				isLevelComplete = true;
				GameObject.Find("happyEnding").particleSystem.Play();
				StartCoroutine(stageCompleted());	
				AdsController.ShowChartboostManually();
				AdsHandler.Instance.LogScreenGoogleAnalytic("Office 5 Scene");	
			}
		}
	}
	
	/// <summary>
	/// The dialog flag is raised 0.5 s after the patch stars start, not in the same frame.
	/// </summary>
	IEnumerator DialogBoxAppear() {
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.b_IsDialogClicked = true;	
	}
	
	/// <summary>
	/// After 2 s, slides the basket and tools away and drops the home, fb, restart and capture
	/// buttons with staggered times from 0.5 to 0.8 s. isDialogVisible stays true for the next 3 s,
	/// so finalSceneButtonEventHandler ignores presses until then.
	/// </summary>
	IEnumerator stageCompleted() {
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x", -4.4f, "time", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("x", 5.06f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("x", 5.06f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		GameManager.Instance.isDialogVisible = true;
		GameObject.Find("expressions").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("expressions").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("_0032_expression-3"));
		iTween.MoveTo(GameObject.Find("home"), iTween.Hash("y", -3.4f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("fb"), iTween.Hash("y", -3.4f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("restart"), iTween.Hash("y", -3.4f, "time", 0.7f, "easeType", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("capture"), iTween.Hash("y", -3.4f, "time", 0.8f, "easeType", iTween.EaseType.easeInOutElastic));
		GameObject.Find("toolBox").SetActive(false);
		yield return new WaitForSeconds(3f);
		GameManager.Instance.isDialogVisible = false;
	}
	
	/// <summary>
	/// Counts the placed item at once, then after 0.3 s hides it and clears both flags so the next
	/// item can be picked.
	/// </summary>
	IEnumerator postTrayMove(GameObject obj) {
		tweezerObjDone++;
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.3f);
		obj.SetActive(false);
		trayVisible = false;
		objPlaced = false;
	}
	
	/// <summary>
	/// Both lids are transparent for 0.5 s and then opaque for 0.5 s; starting a new copy at the
	/// end repeats the cycle with no end.
	/// </summary>
	IEnumerator blinkEffect() {
		GameObject.Find("eyeLidL").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("eyeLidR").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("eyeLidL").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("eyeLidR").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(blinkEffect());
	}
	
	/// <summary>
	/// Moves the ball in front with sorting order 5, spins it toward a fixed point over 1 s and
	/// plays stars there. It then drops the ball downward and counts it.
	/// </summary>
	IEnumerator fallingAnimation(GameObject obj) {
		obj.renderer.sortingOrder = 5;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
		iTween.RotateTo(obj, iTween.Hash("z", 700f, "speed", 80f, "time", 1f));
		iTween.MoveTo(obj, iTween.Hash("x", -1.538066f, "y", -2.109138f, "time", 1f));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		iTween.MoveTo(obj, iTween.Hash("x", -1.538066f, "y", -7.282815f, "time", 1.5f));
		pickObj++;
		// After the fourth ball the basket slides away. The tools return only if the level is not
		// yet complete, and the tray comes back if an item is still carried.
		if(pickObj == 4) {
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x", -4.4f, "time", 0.5f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			if(!isLevelComplete) {
				iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("x", 1.78f, "time", 0.5f, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("x", -0.02665539f, "time", 0.5f, "easeType", iTween.EaseType.linear));	
			}
			if(trayVisible) {
				iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x", -1.64f, "time", 0.5f, "easeType", iTween.EaseType.linear));
			}
		}
	}
	
	/// <summary>
	/// Patches, patchObj and button start fully transparent; each patch becomes opaque when it is
	/// applied in Update.
	/// </summary>
	void initializeObjects() {
		Debug.Log("initialize objects");
		GameObject.Find("patch1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("patch2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("patch3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("patchObj").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("button").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		paperBallObjects = new ArrayList();
		for(int i = 1; i < 5; i++) {
			GameObject obj = GameObject.Find("pickObject" + i);
			// Tags start at each item's 1-based index, below 100, which Update reads as not yet
			// handled.
			obj.tag = "" + i;
			Debug.Log("name is  " + obj.transform.name + "and tag is " + i);
			paperBallObjects.Add(obj);
		}
		tweezerObjects = new ArrayList();
		for(int j = 1; j < 8; j++) {
			GameObject obj = GameObject.Find("tweezerObj" + j);
			obj.tag = "" + j;
			Debug.Log("name is  " + obj.transform.name + "and tag is " + j);
			tweezerObjects.Add(obj);
		}
	}

	/// <summary>
	/// Destroying the tk2dButton makes the basket open at most once. If balls remain, the tools
	/// slide out first and the basket slides in 0.5 s later.
	/// </summary>
	IEnumerator onBasket () {
		if(PlayerPrefs.GetInt("unlockScene", 0) > 3) {
			Destroy(GameObject.Find("basketBtn").GetComponent<tk2dButton>());
			if(pickObj != 4) {
				iTween.MoveTo(GameObject.Find("toolbar"), iTween.Hash("x", 5.06f, "time", 0.5f, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("toolBox"), iTween.Hash("x", 5.06f, "time", 0.5f, "easeType", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x", -1.4f, "time", 0.5f, "easeType", iTween.EaseType.linear));
				isBasketVisible = true;
				if(trayVisible) {
					iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x", -4.64f, "time", 0.5f, "easeType", iTween.EaseType.linear));
				}
			}
		}
	}

	/// <summary>
	/// Shows the dialog for the button object at once and moves the star effect onto it.
	/// </summary>
	void onButtons() {
		if(PlayerPrefs.GetInt("unlockScene", 0) > 3) {
			GameObject.Find("stars").particleSystem.Play();
			GameManager.Instance.b_IsDialogClicked = true;
			GameManager.Instance.s_DialogObjectName = "button";
			DressupDialogScene.itemPosition(button);
			GameObject.Find("stars").transform.position = button.transform.position;
			GameObject.Find("stars").particleSystem.Play();
		}
	}

	/// <summary>
	/// Plays stars on the given sprite and counts it after 0.5 s; completion needs five counts.
	/// </summary>
	IEnumerator cleaningItemCallBack(tk2dSprite spr) {
		GameObject.Find("starSound").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		yield return new WaitForSeconds(0.5f);
		callBackCounter++;
	}

	/// <summary>
	/// Presses are ignored while isDialogVisible is true. Value 1 removes the background sound,
	/// hides the ad and loads scene index 1, value 2 loads scene index 2, and any other value does
	/// nothing.
	/// </summary>
	void finalSceneButtonEventHandler(int i) {
		if(!GameManager.Instance.isDialogVisible) {
			switch(i) {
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
	/// Shows one expression for 1.5 s, then switches to another.
	/// </summary>
	IEnumerator changeExpression () {
		GameObject.Find("expressions").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("expressions").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("_0034_expression-1"));
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("expressions").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("expressions").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("_0033_expression-2"));
	}

	/// <summary>
	/// Shows at most three hints, one at a time: each slides in for 3.2 s and then snaps back to x
	/// -6.5, and the hint button is removed after the third.
	/// </summary>
	IEnumerator onHint () {
		if(PlayerPrefs.GetInt("unlockScene", 0) > 3) {
			if(!isHintVisible && hintCounter < 3) {
				isHintVisible = true;
				hintCounter++;
				iTween.MoveTo(GameObject.Find("HintImage"), iTween.Hash("x", 0f, "time", 1f, "easeType", iTween.EaseType.easeInOutElastic));
				yield return new WaitForSeconds(3.2f);
				GameObject.Find("HintImage").transform.position = new Vector2(-6.5f, 0f);
				isHintVisible = false;
				if(hintCounter == 3) {
				GameObject.Find("hintButton").SetActive(false);}
			}
		}
	}
}
