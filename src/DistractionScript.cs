/*
 * Runs a timed distraction power-up. OnEnableDistraction shows the first child of "CharacterPoint"
 * and points every ZombieController at it. Update drains a timer image while
 * StaticVariables.m_bDistractionPowerUp is true; OnEnableDistraction doesn't set that flag itself.
 * At zero, OnDisableDistraction points the zombies back at the Player-tagged object and clears the
 * flag. obj_DistractionObj is assigned only in OnEnableDistraction, so that must run before the
 * disable path.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistractionScript : MonoBehaviour {

	GameObject	obj_DistractionObj;

	public Image	_distractionTimer;

	private	float	_fDistractionTime;

	#region Functions

	#region On Enable and Disable Distraction

	public void OnEnableDistraction() {
		obj_DistractionObj = GameObject.Find("CharacterPoint");

		obj_DistractionObj.transform.GetChild(0).gameObject.SetActive(true);

		_fDistractionTime = StaticVariables.m_fDistractionTime;

		_distractionTimer.fillAmount = 1f;

		ZombieController[] _zombies = FindObjectsOfType<ZombieController>();

		GameObject	obj = obj_DistractionObj.transform.GetChild(0).gameObject;

		for(int i = 0; i < _zombies.Length; i++) {
			_zombies[i]._Player = obj;
		}
	}


	public void OnDisableDistraction() {
		ZombieController[] _zombies = FindObjectsOfType<ZombieController>();

		GameObject	player = GameObject.FindGameObjectWithTag("Player");

		for(int i = 0; i < _zombies.Length; i++) {
			_zombies[i]._Player = player;
			_zombies[i].isStartMoving = true;
			// Only zombies whose walk time has run out get a new state; others keep theirs.
			// Walk/run types switch to Run. Crawlers still crawling start standing up, and ones
			// already standing up go to Walk or Run by their type.
			if(_zombies[i]._zombieCharacteristics._fWalkTime <= 0f) {
				if(_zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
					_zombies[i].changeState(ZombieState.Run);
				}
				else if(_zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk || _zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run) {
					if(_zombies[i].mZombieState == ZombieState.CrawlWalk) {
						_zombies[i].changeState(ZombieState.CrawlToStand);
					}
					else if(_zombies[i].mZombieState == ZombieState.CrawlToStand) {
						if(_zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk) {
							_zombies[i].changeState(ZombieState.Walk);
						}
						else if(_zombies[i]._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run) {
							_zombies[i].changeState(ZombieState.Run);
						}
					}
				}
			}
		}

		_distractionTimer.fillAmount = 0f;
		obj_DistractionObj.transform.GetChild(0).gameObject.SetActive(false);
		StaticVariables.m_bDistractionPowerUp = false;
	}

	#endregion on enable and disable

	#endregion functions

	#region MonoBehaviour Functions

	void Update() {
		if(!StaticVariables.m_bDistractionPowerUp) {
			return;
		}

		_fDistractionTime -= Time.deltaTime;

		// Fraction of time left, e.g. 7.5 of 10 seconds gives a fill of 0.75.
		float _timeVal = _fDistractionTime / StaticVariables.m_fDistractionTime;

		_distractionTimer.fillAmount = _timeVal;

		if(_fDistractionTime <= 0f) {
			OnDisableDistraction();
		}
	}
	#endregion MonoBehaviour functions
}
