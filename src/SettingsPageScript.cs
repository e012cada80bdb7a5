/*
 * Animates and switches the settings panel. Each time the object is enabled, it opens on the
 * Settings view and plays a staggered bounce-in, after which mMenuState becomes Settings. Buttons
 * are accepted only in that state: "Credits" swaps to the credits view, and "Back" either returns
 * from credits or passes "Back" on to MenuPageHandler, which closes the page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettingsPageScript : MonoBehaviour
{

	public Text txt_Title;
	public GameObject obj_Settings;
	public GameObject obj_Credits;

	public GameObject[] arr_ScalingObjects;

	public GameObject[] Array_ForSmallButton;
	bool isSettings = true;

	/// <summary>
	/// Follows the PopUpAnimations pattern but uses mMenuState and spaces the objects 0.1 s apart.
	/// With 3 main objects and 2 small buttons, input returns after delaytime + 5×0.1 + 0.15 =
	/// delaytime + 0.65 s.
	/// </summary>
	public IEnumerator EntryAnimation (e_MENU_STATE mState, float delaytime = 0.0f)
	{
		StaticVariables.mMenuState = e_MENU_STATE.None;

		for (int i=0; i<arr_ScalingObjects.Length; i++) {
			arr_ScalingObjects [i].transform.localScale = Vector3.zero;
		}

		for (int j=0; j<Array_ForSmallButton.Length; j++) {
			Array_ForSmallButton [j].transform.localScale = Vector3.zero;
		}

		yield return new WaitForSeconds (delaytime);
		for (int i=0; i<arr_ScalingObjects.Length; i++) {
			iTween.ScaleTo (arr_ScalingObjects [i], iTween.Hash ("x", 1.0f,
			                                                     "y", 1.0f, 
			                                                     "time", 0.35f, 
			                                                     "easetype", iTween.EaseType.easeOutBounce, 
			                                                     "islocal", true));
			yield return new WaitForSeconds (0.1f);
		}

		for (int j=0; j<Array_ForSmallButton.Length; j++) {
			iTween.ScaleTo (Array_ForSmallButton [j], iTween.Hash ("x", 0.8f,
			                                                       "y", 0.8f, 
			                                                       "time", 0.35f, 
			                                                       "easetype", iTween.EaseType.easeOutBounce, 
			                                                       "islocal", true));
			yield return new WaitForSeconds (0.1f);
		}

		yield return new WaitForSeconds (0.15f);

		StaticVariables.mMenuState = mState;
	}
	void OnEnable ()
	{
		// Resetting the flag makes the page always open on the Settings view, even if it was
		// closed while showing credits.
		isSettings = true;
		SetObjectBasedOnSelected ();
	}
	
	void SetObjectBasedOnSelected ()
	{
		// Both views are hidden first so that exactly one is active afterwards. Only the Settings
		// view replays the entry animation; showing credits leaves the state at Settings, so Back
		// still works.
		obj_Settings.SetActive (false);
		obj_Credits.SetActive (false);
		if (isSettings) {
			txt_Title.text = "Settings";
			obj_Settings.SetActive (true);
			StartCoroutine (EntryAnimation (e_MENU_STATE.Settings, 0.05f));
		} else {
			txt_Title.text = "Credits";
			obj_Credits.SetActive (true);
		}
	}

	public void onButtonClick (string _btnName)
	{
		// Clicks during the entry animation are dropped, because the state is None until the
		// animation writes Settings.
		if (StaticVariables.mMenuState != e_MENU_STATE.Settings)
			return;
		Debug.Log ("NAME ::" + _btnName);

		if (EffectsSoundManager.Instance)
			EffectsSoundManager.Instance.PlayButtonSound ();

		if (_btnName == "Credits") {
			isSettings = false;
			SetObjectBasedOnSelected ();
		} else if (_btnName == "Back") {
			if (!isSettings) {
				isSettings = true;
				SetObjectBasedOnSelected ();
			} else {
				// In the Settings state, MenuPageHandler handles "Back" by closing the settings
				// page.
				MenuPageHandler.Instance.OnButtonClick ("Back");
			}
		} else if (_btnName == "Promo") {
		}
	}
}
