/*
 * Runs one round on the game screen. Awake registers the instance and clears leftover power-up
 * flags, and Start fades in from black and sets the GamePlay state. Every kill goes through
 * OnZombieKilled, which updates score and progress and then either completes the level or moves
 * the player on. A loss first shows the continue popup through OnAdLevelFailed and records that
 * offer in mbAdResume. A watched video restores the round, while NoThanks ends it. Popup buttons
 * leave through LoadingPage with the target scene stored in StaticVariables.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The game screen: starts the round, counts kills and score, moves the player on when a position
/// is cleared, and shows the continue, level-complete and level-failed popups.
/// </summary>
public class UIManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the most recently woken UIManager is the one that other scripts reach.
	/// </summary>
	public static UIManager Instance;

	/// <summary>
	/// Set true when the continue popup is shown and never reset in this class, so it stays true
	/// for the rest of the round.
	/// </summary>
	[HideInInspector]
	public bool mbAdResume;
	[HideInInspector]
	public int iTotalZombieKilled;
	[HideInInspector]
	public int iZombieKilledInPosition;
	[HideInInspector]
	public HumanAnimationController script_humanHealth;

	public Text txt_Score;
	public Image img_ProgressBar;

	[Header("Floating score:")]
	public GameObject obj_ScoreEffect;
	public Transform t_ScoreEffectParent;

	[Header("HUD:")]
	public GameObject obj_KillZombieButtons;
	public GameObject obj_SavePeopleButtons;
	public DistractionScript script_Distraction;
	public FreezePowerUpScript script_Freeze;

	[Header("Popups:")]
	public GameObject obj_ContinuePopup;
	public GameObject obj_LevelCompletePopup;
	public GameObject obj_LevelFailedPopup;

	public Image _fadeImg;
	/// <summary>
	/// Starts at 1, so the first FadeOut tweens from opaque black to clear over 0.5 seconds.
	/// </summary>
	float alphaVal = 1.0f;

	/// <summary>
	/// The round's score, added to the saved coins only when the level completes.
	/// </summary>
	private int iScore;

	#region MonoBehaviour Functions

	void Awake() {
		Instance = this;
		// Power-ups left running when the last round ended must not carry into this one.
		StaticVariables.m_bDistractionPowerUp = false;
		StaticVariables.m_bFreezePowerUp = false;
	}

	void Start() {
		FadeOut();
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
	}

	#endregion MonoBehaviour functions

	#region Kills

	public void OnZombieKilled(float score, bool isHeadShot) {
		iTotalZombieKilled++;
		iZombieKilledInPosition++;
		// The (int) cast drops the fraction, so a score of 12.7 adds 12, and the floating text
		// shows the same 12.
		iScore += (int)score;
		txt_Score.text = "" + iScore;

		if(isHeadShot) {
			StaticVariables.ACH_HeadShotCount++;
			if(ZombieAchievementHandler.Instance) {
				ZombieAchievementHandler.Instance.CheckForAchievements();
			}
		}

		GameObject _effect = Instantiate(obj_ScoreEffect);
		_effect.transform.SetParent(t_ScoreEffectParent, false);
		_effect.GetComponent<Text>().text = "+" + (int)score;

		// The float cast is needed here; without it, integer division would give 0 until the last
		// kill.
		img_ProgressBar.fillAmount = (float)iTotalZombieKilled / StaticVariables.m_iTotalZombiestoKill;

		EnemyMapHandler _radar = FindObjectOfType<EnemyMapHandler>();
		if(_radar) {
			_radar.DeleteObjBasedOnDeletedDatas();
		}

		// The level total is checked first, so a kill that reaches both limits ends the level
		// rather than moving the player.
		if(iTotalZombieKilled >= StaticVariables.m_iTotalZombiestoKill) {
			OnLevelComplete();
		} else if(iZombieKilledInPosition >= StaticVariables.m_iZombiesToKillInPoint) {
			// A new position starts its own count, which a continue takes back.
			iZombieKilledInPosition = 0;
			StartCoroutine(LevelData.Instance.MovePlayerToNextPoint());
		}
	}

	public void SetButtonsBasedOnSavePeople(bool isSavePeople) {
		obj_SavePeopleButtons.SetActive(isSavePeople);
		obj_KillZombieButtons.SetActive(!isSavePeople);
	}

	#endregion

	#region Level end

	bool IsLevelOver() {
		// The complete and failed popups rule each other out, so a second end call is ignored and
		// coins are added only once.
		return obj_LevelCompletePopup.activeSelf || obj_LevelFailedPopup.activeSelf;
	}

	void ShowPopup(GameObject popup) {
		popup.SetActive(true);
		StartCoroutine(popup.GetComponent<PopUpAnimations>().EntryAnimation(e_GAME_STATE.none, 0.25f));
	}

	public void OnLevelComplete() {
		if(IsLevelOver()) {
			return;
		}
		ShowPopup(obj_LevelCompletePopup);
		if(EffectsSoundManager.Instance) {
			EffectsSoundManager.Instance.PlayLCSound();
		}
		StaticVariables.CoinValue += iScore;
	}

	public void OnLevelFailed() {
		if(IsLevelOver()) {
			return;
		}
		// NoThanks calls this while the continue popup is open, so it is hidden before the failed
		// popup appears.
		obj_ContinuePopup.SetActive(false);
		ShowPopup(obj_LevelFailedPopup);
		if(EffectsSoundManager.Instance) {
			EffectsSoundManager.Instance.PlayLFSound();
		}
	}

	/// <summary>
	/// The first loss offers one continue for a watched video.
	/// </summary>
	public void OnAdLevelFailed() {
		mbAdResume = true;
		ShowPopup(obj_ContinuePopup);
	}

	/// <summary>
	/// The button-call argument is not used. The round resumes, and the human's health and health
	/// bar are restored to full.
	/// </summary>
	void OnContinueVideoWatched(eBUTTON_CALL_STATE mState) {
		obj_ContinuePopup.SetActive(false);
		StartCoroutine(LevelData.Instance.OnRetryAfterVideo());

		ZombieTriggerFail _trigger = FindObjectOfType<ZombieTriggerFail>();
		if(_trigger) {
			_trigger.ResumeGame();
		}

		if(script_humanHealth) {
			script_humanHealth.f_HealthVal = StaticVariables.m_fPeopleHealth;
			script_humanHealth.obj_HealthBar.transform.localScale = Vector3.one;
		}
	}

	void LeaveTo(string scene) {
		StaticVariables.str_SceneToLoad = scene;
		// LoadingPage then loads str_SceneToLoad, which is why that value is set first.
		SceneManager.LoadScene("LoadingPage");
	}

	#endregion

	public void OnButtonClick(string _btnName) {
		if(EffectsSoundManager.Instance) {
			EffectsSoundManager.Instance.PlayButtonSound();
		}

		bool isPlaying = StaticVariables.mGameState == e_GAME_STATE.GamePlay;
		switch(_btnName) {
		case "Distraction":
			if(isPlaying && !StaticVariables.m_bDistractionPowerUp) {
				StaticVariables.m_bDistractionPowerUp = true;
				script_Distraction.OnEnableDistraction();
			}
			break;
		case "Freeze":
			if(isPlaying && !StaticVariables.m_bFreezePowerUp) {
				StaticVariables.m_bFreezePowerUp = true;
				// The count rises once for each activation; Distraction keeps no such count.
				StaticVariables.ACH_FreezeCount++;
				script_Freeze.OnEnableFreeze();
			}
			break;
		case "WatchVideo":
			// Each popup button acts only while its own popup is active, so a click that arrives
			// after the popup has closed does nothing.
			if(obj_ContinuePopup.activeSelf) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnContinueVideoWatched);
			}
			break;
		case "NoThanks":
			if(obj_ContinuePopup.activeSelf) {
				OnLevelFailed();
			}
			break;
		case "Continue":
			if(obj_LevelCompletePopup.activeSelf) {
				LeaveTo("LevelSelectionScene");
			}
			break;
		case "Menu":
			if(obj_LevelFailedPopup.activeSelf) {
				LeaveTo("MenuScene");
			}
			break;
		}
	}

	#region Fade INOUT

	public void FadeIn() {
		Fade(1.0f, 0.25f);
	}

	public void FadeOut() {
		Fade(0.0f, 0.5f);
	}

	/// <summary>
	/// Stopping first keeps an earlier tween from writing alpha as well. Starting from alphaVal
	/// lets a reversed fade begin where the last one left off. The tween lives on the image's
	/// object, so onupdatetarget sends the updates back to this component.
	/// </summary>
	void Fade(float to, float time) {
		iTween.Stop(_fadeImg.gameObject);
		iTween.ValueTo(_fadeImg.gameObject, iTween.Hash("from", alphaVal, "to", to, "time", time,
			"easetype", iTween.EaseType.easeOutSine, "onupdate", "OnFadeValueChange", "onupdatetarget", gameObject));
	}

	public void OnFadeValueChange(float val) {
		alphaVal = val;
		_fadeImg.color = new Color(0, 0, 0, alphaVal);
	}

	#endregion
}
