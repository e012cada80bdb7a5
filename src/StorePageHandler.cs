using UnityEngine;
using System.Collections;

/// <summary>
/// The store page: pops its objects in one after another, then sets the menu state that unlocks
/// its buttons.
/// </summary>
public class StorePageHandler : MonoBehaviour {

	public GameObject[] arr_ScalingObjects;

	[HideInInspector]
	public int i_PageToOpen;

	public IEnumerator EntryAnimation(e_MENU_STATE mState, float delaytime = 0.0f) {
		StaticVariables.mMenuState = e_MENU_STATE.None;
		for(int i = 0; i < arr_ScalingObjects.Length; i++) {
			arr_ScalingObjects[i].transform.localScale = Vector3.zero;
		}

		yield return new WaitForSeconds(delaytime);
		for(int i = 0; i < arr_ScalingObjects.Length; i++) {
			iTween.ScaleTo(arr_ScalingObjects[i], iTween.Hash("scale", Vector3.one, "time", 0.35f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.05f);

		StaticVariables.mMenuState = mState;
	}
}
