/*
 * Sets up and advances a level built from an ordered list of positions, and currentZombiePoint
 * indexes the active one. Start applies optional rain and lighting, and publishes kill targets and
 * civilian health through StaticVariables. It then activates the position's zombie points and
 * places the player and camera. MovePlayerToNextPoint advances the index and hands movement to
 * PlayerNavmeshScript. FadeInToResetPosition puts the player and camera at the current position
 * behind a fade. OnRetryAfterVideo restarts the current position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class LevelData : MonoBehaviour {

	/// <summary>
	/// Set on enable and cleared on disable, so it refers only to an active LevelData.
	/// </summary>
	public static LevelData	Instance;

	public LevelDataAtPosition[]	_levelDataAtPosition;

	/// <summary>
	/// Index into _levelDataAtPosition; in this class only MovePlayerToNextPoint raises it.
	/// </summary>
	[HideInInspector]
	public int	currentZombiePoint;

	public int i_TotalZombieTarget = 1;

	[Header("Particles:")]

	public bool			isRainActivate;
	public GameObject	obj_Rain;

	public bool 		isChangeDirectionLightColor;
	public Light 		Light_Directional;
	public Color 		light_color = Color.white;
	public Color		Skybox_Gradient = Color.white;
	public Color		Skybox_equator = Color.white;
	public Color		skybox_Ground = Color.white;
	public Color		fog_color = Color.white;
	public Material		_newSkybox;
	public float		_intensity = 1f;

	void OnEnable()	{
		Instance = this;
	}

	void OnDisable() {
		Instance = null;
	}

	void Start () 
	{
		if(isRainActivate) {
			obj_Rain.SetActive(true);
		}

		// Lighting, ambient colours, fog colour and skybox are replaced only when this flag is
		// set.
		if(isChangeDirectionLightColor) {
			Light_Directional.color = light_color;
			Light_Directional.intensity = _intensity;
			RenderSettings.ambientLight = Skybox_Gradient;
			RenderSettings.ambientGroundColor = skybox_Ground;
			RenderSettings.ambientEquatorColor = Skybox_equator;
			RenderSettings.fogColor = fog_color;

			RenderSettings.skybox = _newSkybox;
		}

		StaticVariables.m_iTotalZombiestoKill = i_TotalZombieTarget;

		StaticVariables.m_iZombiesToKillInPoint = _levelDataAtPosition[currentZombiePoint].i_ZombiesCount;
		StaticVariables.m_fPeopleHealth = _levelDataAtPosition[currentZombiePoint].f_CiviliansHealth;

		// Reads the game mode from the first zombie point's generator, so each position needs at
		// least one zombie point carrying a ZombieGenerationPointController. The branch only logs;
		// the player is placed either way.
		if(_levelDataAtPosition[currentZombiePoint]._ZombiePoint[0].GetComponent<ZombieGenerationPointController>().mZombieCharacteristics.mZombieGamePlayMode != ZombieGamePlayMode.KillCivilians) {
			Debug.Log("Call SetPlayerPosition");
		}
		StartCoroutine(SetPlayerPosition(0.5f));

		for(int i = 0; i < _levelDataAtPosition[currentZombiePoint]._ZombiePoint.Length; i++)
		{
			_levelDataAtPosition[currentZombiePoint]._ZombiePoint[i].SetActive(true);
		}

		SmoothMouseLook cam = FindObjectOfType<SmoothMouseLook>();

		if(cam) {
			cam.recoilX = 0;
			cam.recoilY = 0;
			cam.gameObject.transform.rotation = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.rotation;
			// Rebuilds originalRotation from the new pitch and yaw with roll set to 0.
			cam.originalRotation = Quaternion.Euler(cam.gameObject.transform.eulerAngles.x, cam.gameObject.transform.eulerAngles.y, 0.0f);
		}
	}

	IEnumerator SetPlayerPosition(float _delay) {
		yield return new WaitForSeconds(_delay);	
		Debug.Log("SET POSITION");
		FPSPlayer.Instance.transform.position = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.position;
		FPSPlayer.Instance.transform.rotation = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.rotation;
	}

	/// <summary>
	/// Restarts the current position. It destroys every zombie, waits 0.1 s, then returns the
	/// player to the character point at full hit points and reselects a weapon. It also removes
	/// kills made here from the total and resets the generators and camera.
	/// </summary>
	public IEnumerator OnRetryAfterVideo()
	{
		ZombieController[] _zombieObj = FindObjectsOfType<ZombieController> ();

		foreach(ZombieController _obj in _zombieObj) {
			DestroyImmediate(_obj.gameObject);
		}

		yield return new WaitForSeconds(0.1f);

		FPSPlayer.Instance.transform.position = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.position;

		FPSPlayer.Instance.HealPlayerAfterVideo (FPSPlayer.Instance.maximumHitPoints, false);

		FPSPlayer.Instance.PlayerWeaponsComponent.SelectWeaponBasedOnWatchVideos ();

		if(FindObjectOfType<EnemyMapHandler> ()) {
			FindObjectOfType<EnemyMapHandler> ().DeleteObjBasedOnDeletedDatas ();
		}

		// Undoes this position's kills: 12 total with 4 here leaves 8, and the per-position count
		// restarts at 0.
		UIManager.Instance.iTotalZombieKilled -= UIManager.Instance.iZombieKilledInPosition;

		UIManager.Instance.iZombieKilledInPosition = 0;

		StaticVariables.m_iZombiesToKillInPoint = _levelDataAtPosition[currentZombiePoint].i_ZombiesCount;

		ZombieGenerationPointController[] _GenerationObj = FindObjectsOfType<ZombieGenerationPointController>();

		StaticVariables.mGameState = e_GAME_STATE.GamePlay;

		foreach(ZombieGenerationPointController _obj in _GenerationObj) {
			_obj.ResetData();
		}


		SmoothMouseLook _smoothCamObj = FindObjectOfType<SmoothMouseLook>();

		if(_smoothCamObj) {
			_smoothCamObj.recoilX = 0;
			_smoothCamObj.recoilY = 0;
			_smoothCamObj.gameObject.transform.rotation = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.rotation;
			// Pitch limits span 85 degrees either side of the current euler x, e.g. -85 to 85 when
			// the camera is level; FadeInToResetPosition uses 80.
			_smoothCamObj.minimumX = _smoothCamObj.gameObject.transform.eulerAngles.x - 85;
			_smoothCamObj.maximumX = _smoothCamObj.gameObject.transform.eulerAngles.x + 85;
			_smoothCamObj.originalRotation = Quaternion.Euler(_smoothCamObj.gameObject.transform.eulerAngles.x, _smoothCamObj.gameObject.transform.eulerAngles.y, 0.0f);
		}

		_smoothCamObj.enabled = true;
	}

	/// <summary>
	/// Stops when the current position is the last; with 3 positions, index 2 ends here. Otherwise
	/// the state becomes PlayerMovement, and after a second the index rises. Then every active
	/// generator is switched off, the previous character point's parent is hidden and the new one
	/// shown, and kill and health values are updated before the player is sent moving.
	/// </summary>
	public IEnumerator MovePlayerToNextPoint()
	{
		if(currentZombiePoint >= _levelDataAtPosition.Length - 1)
		{
			yield break;
		}

		StaticVariables.mGameState = e_GAME_STATE.PlayerMovement;

		yield return new WaitForSeconds(1.0f);

		currentZombiePoint++;

		ZombieGenerationPointController[] _GenerationObj = FindObjectsOfType<ZombieGenerationPointController> ();

		foreach(ZombieGenerationPointController _obj in _GenerationObj) {
			_obj.gameObject.SetActive(false);
		}

		StaticVariables.m_iZombiesToKillInPoint = _levelDataAtPosition[currentZombiePoint].i_ZombiesCount;

		_levelDataAtPosition[currentZombiePoint-1]._CharacterPoint.parent.gameObject.SetActive(false);

		_levelDataAtPosition[currentZombiePoint]._CharacterPoint.parent.gameObject.SetActive(true);

		StaticVariables.m_fPeopleHealth = _levelDataAtPosition[currentZombiePoint].f_CiviliansHealth;

		// KillCivilians mode, read from the new position's first zombie point, chooses which
		// buttons UIManager shows.
		if(_levelDataAtPosition[currentZombiePoint]._ZombiePoint[0].GetComponent<ZombieGenerationPointController>().mZombieCharacteristics.mZombieGamePlayMode == ZombieGamePlayMode.KillCivilians) {
			UIManager.Instance.SetButtonsBasedOnSavePeople(true);
		}
		else {
			UIManager.Instance.SetButtonsBasedOnSavePeople(false);
		}

		FPSPlayer.Instance.gameObject.GetComponent<PlayerNavmeshScript>().SetPlayerToMove();
	}

	/// <summary>
	/// Calls FadeIn, waits 0.25 s, moves player and camera to the current position and activates
	/// its zombie points. After another 0.1 s it sets GamePlay and calls FadeOut. During a boss
	/// fight the first player waypoint replaces the character point.
	/// </summary>
	public IEnumerator FadeInToResetPosition()
	{
		UIManager.Instance.FadeIn();
		yield return new WaitForSeconds(0.25f);

		SmoothMouseLook _smoothCamObj = FindObjectOfType<SmoothMouseLook>();

		if(StaticVariables.sv_bBossFight) {
			Debug.Log("NAME OF TRANSFORM: " + _levelDataAtPosition[currentZombiePoint]._MoveWayPointForPlayer[0].transform.name);
			FPSPlayer.Instance.transform.position = _levelDataAtPosition[currentZombiePoint]._MoveWayPointForPlayer[0].transform.position;
			FPSPlayer.Instance.transform.rotation = _levelDataAtPosition[currentZombiePoint]._MoveWayPointForPlayer[0].transform.rotation;
		} else {
			FPSPlayer.Instance.transform.position = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.position;
			FPSPlayer.Instance.transform.rotation = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.rotation;
		}
		for(int i = 0; i < _levelDataAtPosition[currentZombiePoint]._ZombiePoint.Length; i++)
		{
			_levelDataAtPosition[currentZombiePoint]._ZombiePoint[i].SetActive(true);
		}

		if(_smoothCamObj) {
			_smoothCamObj.recoilX = 0;
			_smoothCamObj.recoilY = 0;
			if(StaticVariables.sv_bBossFight) {
				Debug.Log("TURN");
				_smoothCamObj.gameObject.transform.rotation = _levelDataAtPosition[currentZombiePoint]._MoveWayPointForPlayer[0].transform.rotation;
			} else {
				_smoothCamObj.gameObject.transform.rotation = _levelDataAtPosition[currentZombiePoint]._CharacterPoint.rotation;
			}
			_smoothCamObj.minimumX = _smoothCamObj.gameObject.transform.eulerAngles.x - 80;
			_smoothCamObj.maximumX = _smoothCamObj.gameObject.transform.eulerAngles.x + 80;
			_smoothCamObj.originalRotation = Quaternion.Euler(_smoothCamObj.gameObject.transform.eulerAngles.x, _smoothCamObj.gameObject.transform.eulerAngles.y, 0.0f);
		}
			
		yield return new WaitForSeconds(0.1f);

		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		UIManager.Instance.FadeOut();

		// A caller yielding on this coroutine resumes 0.2 s after FadeOut is called.
		yield return new WaitForSeconds(0.2f);
	}
}

/// <summary>
/// One position in a level: the zombie count to clear, where the player stands, the generation
/// points to activate, waypoints for player and boss, and the civilian health used there.
/// </summary>
[System.Serializable]
public class LevelDataAtPosition
{
	public int i_ZombiesCount = 0;
	public Transform _CharacterPoint;
	public GameObject[]		_ZombiePoint;
	public GameObject[]		_MoveWayPointForPlayer;
	public GameObject[]		_MoveWayPointForBoss;

	public float 	f_CiviliansHealth = 100.0f;
}
