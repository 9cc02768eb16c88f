/*
 * On the first launch, stores a set of boolean flags through PlayerPrefsX so later sessions find
 * those items marked. A marker flag keeps the block from running again. The Utils unlock methods
 * later write false to these same keys, so true is the state they clear.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	void Start () 
	{
		// GetBool with a default of false treats a missing key as not yet run. Once isFirstTime is
		// stored as 1, every later Start skips this block.
		if(!PlayerPrefsX.GetBool("isFirstTime", false))
		{
			PlayerPrefsX.SetBool("isFirstTime", true);
			PlayerPrefsX.SetBool("pfc_unlock_all", true);
			PlayerPrefsX.SetBool("pfc_unlock_flavor", true);
			PlayerPrefsX.SetBool("pfc_unlock_candies_mold", true);
			PlayerPrefsX.SetBool("pfc_unlock_sticks", true);
			PlayerPrefsX.SetBool("CHECK_TOPPINGS_10_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_TOPPINGS_11_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_TOPPINGS_13_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_TOPPINGS_14_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_TOPPINGS_15_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_10_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_11_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_12_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_13_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_14_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_CANDIES_15_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_10_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_11_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_12_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_13_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_14_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_15_LOCKED", true);
		}
	}
}
