/*
 * Static helpers for four jobs. They scale coordinates from a 480x800 layout to the current
 * screen, start a looping scale tween, tint tk2dSprites from a fixed palette, and write false to
 * the lock flags that LockInApps sets on first launch.
 */
using UnityEngine;

public class Utils {

	/// <summary>
	/// Maps an x in the 480-wide layout to pixels. For example, 240 on a 1080-wide screen gives
	/// 240/480*100 = 50, then 0.5*1080 = 540.
	/// </summary>
	public static float getX(float valX){
		float XVal=valX/480*100;
		return (XVal/100)*Screen.width;
	}
	public static float getY(float valY){
		float YVal=valY/800*100;
		return (YVal/100)*Screen.height;
	}
	
	/// <summary>
	/// Unlike the other members, this is an instance method. It returns true only on the frame
	/// Escape goes down, which Unity also reports for the Android back button.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	/// <summary>
	/// Same computation as getX, and percY matches getY.
	/// </summary>
	public static float percX(float valX){
		float XVal=valX/480*100;
		return (XVal/100)*Screen.width;
	}
	public static float percY(float valY){
		float YVal=valY/800*100;
		return (YVal/100)*Screen.height;
	}
	
	public static void ZoomInOutModifier (GameObject pGameObject,float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ){
		// The pingPong loop type makes iTween scale back and forth between the current scale and
		// the target without end.
		iTween.ScaleTo(pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,"time",pTime, "loopType", iTween.LoopType.pingPong));
	}
	
	/// <summary>
	/// Picks an RGB triple for colorNum 0 to 14. Any other value leaves the sprite's color
	/// unchanged.
	/// </summary>
	public static void setSpriteColor(tk2dSprite sprite,int colorNum){
		if(colorNum==0){
			changeSpriteColor(sprite, 238, 150, 37);
		}
		else if(colorNum==1){
			changeSpriteColor(sprite,125,143,57);
		}	
		else if(colorNum==2){
			changeSpriteColor(sprite,98,36,71);
		}
		else if(colorNum==3){
			changeSpriteColor(sprite,189,0,6);
		}
		else if(colorNum==4){
			changeSpriteColor(sprite,212,41,35);
		}
		else if(colorNum==5){
			changeSpriteColor(sprite,174,0,0);
		}
		else if(colorNum==6){
			changeSpriteColor(sprite,172,208,86);
		}
		else if(colorNum==7){
			changeSpriteColor(sprite,125,187,70);
		}
		else if(colorNum==8){
			changeSpriteColor(sprite,251,230,181);
		}
		else if(colorNum==9){
			changeSpriteColor(sprite,227,55,36);
		}
		else if(colorNum==10){
			changeSpriteColor(sprite,235,170,45);
		}
		else if(colorNum==11){
			changeSpriteColor(sprite,252,149,31);
		}
		else if(colorNum==12){
			changeSpriteColor(sprite,149,37,46);
		}
		else if(colorNum==13){
			changeSpriteColor(sprite,255,244,134);
		}
		else if(colorNum==14){
			changeSpriteColor(sprite,140,48,53);
		}
	}
	
	public static void changeSpriteColor(tk2dSprite sprite, float rValue,float gValue, float bValue){
		// Converts 0-255 channels to Unity's 0-1 range, so 238 becomes about 0.933. The
		// three-argument Color constructor gives an alpha of 1.
		float rVal=rValue/255;
		float gVal=gValue/255;
		float bVal=bValue/255;
		sprite.color = new Color(rVal,gVal,bVal);
	}
	
	/// <summary>
	/// Writes false to the flavor, mold and stick flags and to keys 10 to 15 of the topping, candy
	/// and fun groups.
	/// </summary>
	public static void unlockAll(){
		unlockFlavors();
		unlockMold();
		unlockSticks();
		unlockTopings();
		unlockCandies();
		unlockFun();
	}
	
	public static void unlockFlavors(){
		PlayerPrefsX.SetBool("pfc_unlock_flavor", false);
	}
	
	public static void unlockMold(){
		PlayerPrefsX.SetBool("pfc_unlock_candies_mold", false);
	}
	
	public static void unlockSticks(){
		PlayerPrefsX.SetBool("pfc_unlock_sticks", false);
	}
	
	public static void unlockTopings(){
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_10_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_11_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_12_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_13_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_14_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_TOPPINGS_15_LOCKED", false);
	}
	
	public static void unlockCandies(){
		PlayerPrefsX.SetBool("CHECK_CANDIES_10_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_CANDIES_11_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_CANDIES_12_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_CANDIES_13_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_CANDIES_14_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_CANDIES_15_LOCKED", false);
	}
	
	public static void unlockFun(){
		PlayerPrefsX.SetBool("CHECK_FUN_10_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_FUN_11_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_FUN_12_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_FUN_13_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_FUN_14_LOCKED", false);
		PlayerPrefsX.SetBool("CHECK_FUN_15_LOCKED", false);
	}
}
