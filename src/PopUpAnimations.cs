/*
 * Pops in popup elements. EntryAnimation collapses every listed object to zero scale, then bounces
 * them back one after another: the main objects to full scale and the small buttons to 0.8.
 * StaticVariables.mGameState stays none until the sequence ends.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
public class PopUpAnimations : MonoBehaviour
{

	public GameObject[] arr_ScalingObjects;
	public GameObject[] arr_smallButton;

	/// <summary>
	/// Each object starts 0.05 s after the previous one, and each tween lasts 0.35 s. With 2 main
	/// objects and 2 small buttons, the state is restored after delaytime + 4×0.05 + 0.05 =
	/// delaytime + 0.25 s, before the last tweens finish.
	/// </summary>
	public IEnumerator EntryAnimation (e_GAME_STATE mState, float delaytime = 0.0f)
	{
		StaticVariables.mGameState = e_GAME_STATE.none;
		for (int i=0; i<arr_ScalingObjects.Length; i++) {
			arr_ScalingObjects [i].transform.localScale = Vector3.zero;
		}

		for (int j=0; j<arr_smallButton.Length; j++) {
			arr_smallButton [j].transform.localScale = Vector3.zero;
		}

		yield return new WaitForSeconds (delaytime);
		for (int i=0; i<arr_ScalingObjects.Length; i++) {
			iTween.ScaleTo (arr_ScalingObjects [i], iTween.Hash ("scale", Vector3.one,
			                                                     "time", 0.35f, 
			                                                     "easetype", iTween.EaseType.easeOutBounce, 
			                                                     "islocal", true));
			yield return new WaitForSeconds (0.05f);
		}

		for (int k=0; k<arr_smallButton.Length; k++) {
			iTween.ScaleTo (arr_smallButton [k], iTween.Hash ("x", 0.8f, 
			                                                  "y", 0.8f, 
			                                                  "time", 0.35f, 
			                                                  "easetype", iTween.EaseType.easeOutBounce, 
			                                                  "islocal", true));
			yield return new WaitForSeconds (0.05f);
		}

		yield return new WaitForSeconds (0.05f);

		StaticVariables.mGameState = mState;
	}
}
