/*
 * Plays a staggered menu intro on start. The title slides to local y 100, the scaling objects pop
 * in one by one, and then the rays grow. The shared menu state stays None until every tween has
 * been queued.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuTitleAnimation : MonoBehaviour
{
    public				Image						obj_Title;
	public				GameObject[]				arr_ScalingObjects;
	public				GameObject					_goRays;


    void Start()
    {
        StartCoroutine(EntryAnimation());
    }


    
public IEnumerator EntryAnimation(float delaytime = 0f)
{
	// Everything starts at zero scale so the ScaleTo tweens below grow it back to full size.
	_goRays.transform.localScale = Vector3.zero;
	StaticVariables.mMenuState = e_MENU_STATE.None;
	for (int i = 0; i < arr_ScalingObjects.Length; i++)
	{
		arr_ScalingObjects[i].transform.localScale = Vector3.zero;
	}
	iTween.MoveTo(obj_Title.gameObject,iTween.Hash(
		"y",		100,
		"time",		.35f,
		"easetype",	iTween.EaseType.easeOutElastic,
		"islocal",	true,
		"delay",	.7f
	));
	yield return new WaitForSeconds(.25f);
	for (int i = 0; i < arr_ScalingObjects.Length; i++)
	{
		iTween.ScaleTo(	arr_ScalingObjects[i], iTween.Hash(
			"scale",		Vector3.one,
			"time",			.35f,
			"easetype",		iTween.EaseType.easeOutBounce,
			"islocal",		true
		));
		yield return new WaitForSeconds(.1f);
	}
	iTween.ScaleTo(	_goRays, iTween.Hash(
		"scale",		Vector3.one,
		"time",			.5f,
		"easetype",		iTween.EaseType.linear,
		"delay",		(arr_ScalingObjects.Length / 2) * .1f,
		"islocal",		true
	));
	yield return new WaitForSeconds(.1f);
	StaticVariables.mMenuState = e_MENU_STATE.Menu;
}
}
