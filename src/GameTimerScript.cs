/*
 * Counts a 90-second round down during GamePlay, showing the remainder as a fill bar and sliding
 * an indicator between two marker objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimerScript : MonoBehaviour {

	public Text txt_Timer;

	float	 mf_StartTimer = 90;

	float	mf_TimerVal;


	public Image img_TimerBar;

	public GameObject obj_FillBarStart;
	public GameObject Obj_FillbarEnd;
	public GameObject obj_TimerIndicator;


	// Use this for initialization
	void Awake () {
		mf_TimerVal = mf_StartTimer;
	}
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}

		mf_TimerVal -= Time.deltaTime;
		// Clamped at zero; OnLevelComplete is called on every frame the timer sits at zero while
		// the state stays GamePlay.
		if(mf_TimerVal <= 0.0f) {
			mf_TimerVal = 0;
			UIManager.Instance.OnLevelComplete();
		}

		UpdateTimeValue();
	}

	void UpdateTimeValue()
	{		
		float percentage = mf_TimerVal / mf_StartTimer;

		float indicatorX = Obj_FillbarEnd.transform.position.x - obj_FillBarStart.transform.position.x;

		// Linear interpolation in world x: markers at 100 and 500 with 45 s left give 0.5 and x
		// 300.
		indicatorX = (indicatorX * percentage) + obj_FillBarStart.transform.position.x;

		obj_TimerIndicator.transform.position = new Vector3(indicatorX ,obj_TimerIndicator.transform.position.y, obj_TimerIndicator.transform.position.z);

		img_TimerBar.fillAmount = percentage;
	}
}
