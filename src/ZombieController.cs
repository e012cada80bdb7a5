/*
 * Drives one gameplay zombie: picks its target (the player, a civilian or a distraction object),
 * steers a NavMeshAgent toward it, and maps its configured behaviour type onto Animator states.
 * Update gates everything on game state and power-ups, then runs an idle-then-move timer and a
 * walk timer that lead to changeState, the single place where animation triggers fire.
 * CalculateNavPointDistance turns arrival into Attack and leaving range back into Walk. HitEffect,
 * HitEffectOnBlast and HitPlayerThroughAnimation handle damage both ways and share the health,
 * hit-stop timer and previous-state fields with Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Per-zombie tuning edited in the Inspector; Update and AnimationHandler count _fIdleTime and
/// _fWalkTime down in place, so they are consumed rather than kept as settings.
/// </summary>
[System.Serializable]
public class ZombieCharacteristics {
	public ZombieFunctioningType   mZombieFunctioningType;
	/// <summary>
	/// Starting health; Start copies it into _startHealthVal before any damage lands, and it is
	/// clamped to 0 on death.
	/// </summary>
	[HideInInspector]
	public float  	_fHealthVal = 100;
	public float 	_fAttackVal = 10;
	public float 	_fIdleTime;
	public float 	_fWalkTime;
	public GameObject[] mPathFollowArray;
	public Transform	obj_Civilians;
	public int  mi_numberOfAttacks;
	public ZombieGamePlayMode mZombieGamePlayMode = ZombieGamePlayMode.KillPlayer;
}

public class ZombieController : MonoBehaviour {

	AudioSource	_Source;
	/// <summary>
	/// Set in OnEnable, so it refers to whichever zombie was enabled last, not to every zombie.
	/// </summary>
	public static ZombieController Instance;

	public NavMeshAgent nav_agent;
	public ZombieCharacteristics _zombieCharacteristics;

	private bool  isIdleTimerEnabled;
	[HideInInspector]
	public bool isStartMoving;
	private bool  isCrawling;
	private bool  isKillPeople;

	/// <summary>
	/// Indexed by hitAnimationClipSelected, which SetHitAnimation sets to 1 or 2, so this array
	/// needs at least three clips.
	/// </summary>
	[SerializeField]
	private AnimationClip[] _hitAnimations;

	[HideInInspector]
	public GameObject _Player;

	Transform mt_targetPoint;

	[Header("Zombie Costumes : ")]
	public Material[] _ZombieCostumeMaterial;
	public GameObject	_ObjToChangeMaterial;

	[Tooltip("This if true will not stop Zombie on HIT, for Special Zombies")]
	public bool 	_isSpecialZombie;

	[Header("Zombie Animation Region :")]
	public Animator _Animator;
	private bool  	isCrawlIdle;
	private int		hitAnimationClipSelected;
	Quaternion 		rotation;
	private int		_iFollowPathObjID;

	Vector3 _relativePosi;
	Vector3 raycastStartPos;
	private Vector3  _movePos;

	//--[Added for Distraction]
	bool 	_isDistracted;
	/// <summary>
	/// Seconds the agent stays stopped after a non-special hit; it is only counted down inside
	/// CalculateNavPointDistance, which runs only while the agent has a path.
	/// </summary>
	float 	_hitStopTimer;
	bool 	isHeadShot;
	[HideInInspector]
	public 	ZombieState mZombieState = ZombieState.None;
	/// <summary>
	/// The state to return to after a hit animation ends, or when setAnimatorVal turns animation
	/// back on.
	/// </summary>
	ZombieState 	mPrevState ;

	public HumanAnimationController scr_Human;
	//--[Rotate Speed and Walk Speed]
	float _lookSpeed = 1;
	float _followSpeed = 1;

	//--[ANIMATIONS]
	int totalIdleAnimation = 4;
	int totalDeathAnimation = 5;
	int totalWalkAnimation = 6;
	int totalAttackAnimation = 5;
	int totalRunAnimation = 4;
	int totalHitAnimation = 4;
	bool  isAnimatorOn = true;

	//--[HEALTH BAR FOR PEOPLE]
	float _startHealthVal = 100;

	/// <summary>
	/// True while the agent is within its stopping distance; it blocks Update from resuming the
	/// agent and gates the attack animation.
	/// </summary>
	bool _isReachedPlayer;


	void Awake(){
		ChangeCostumeOnStart ();
		SetIdleAnimation ();
	}

	void OnEnable ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {

		// The target selection below must run before SetNavMeshPosition, which reads
		// mt_targetPoint.
		nav_agent = gameObject.GetComponent<NavMeshAgent>();
		// Unity's float Random.Range includes both ends: turn rate is 3 to 5, chase speed 0.5 to
		// 1.
		_lookSpeed = Random.Range (3.0F, 5.0f);
		_followSpeed =Random.Range(0.5f,1.0f);
		_startHealthVal = _zombieCharacteristics._fHealthVal;

		//--[STATIC ZOMBIE FOLLOW PATH]
		if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath) {
			// Run types move one unit faster, for example 0.7 becomes 1.7.
			_followSpeed++;
			if (_iFollowPathObjID < _zombieCharacteristics.mPathFollowArray.Length)
				mt_targetPoint = _zombieCharacteristics.mPathFollowArray [_iFollowPathObjID].transform;
		}


		//--[CHECK FOR TAG]
		if(_zombieCharacteristics.mZombieGamePlayMode == ZombieGamePlayMode.KillPlayer){
			_Player = GameObject.Find("CharacterPoint");
			// The gameplay-mode block assigns mt_targetPoint in both branches, so this value, and
			// not the path point above, becomes the agent's first destination.
			mt_targetPoint = _Player.transform;
		}else{
			_Player = _zombieCharacteristics.obj_Civilians.gameObject;
			mt_targetPoint = _Player.transform;
			isKillPeople = true;
		}

		//--[DISTRACTION MODE]
		if(StaticVariables.m_bDistractionPowerUp){
			// An active distraction power-up overrides both player and civilian targets from the
			// start.
			_Player = GameObject.Find("DistractionObject");
			mt_targetPoint = _Player.transform;
		}

		SetNavMeshPosition ();
	}

	void ChangeCostumeOnStart()
	{
	}

	/// <summary>
	/// Crawl-based types begin in the crawl idle pose; all other types are left unchanged.
	/// </summary>
	public void StartAnimationBasedOnType(){
		switch (_zombieCharacteristics.mZombieFunctioningType) {
		case ZombieFunctioningType.CrawlEat_CrawlWalk:
			SetCrawlIdle ();
			break;
		case ZombieFunctioningType.CrawlIdle:
			SetCrawlIdle ();
			break;
		case ZombieFunctioningType.CrawlWalk_StandUp_Run:
			SetCrawlIdle ();
			break;
		case ZombieFunctioningType.CrawlWalk_StandUp_Walk:
			SetCrawlIdle ();
			break;
		}
	}

	void SetIdleAnimation()
	{
		if(_Animator == null)
		{
			_Animator = GetComponent<Animator>();
		}
		//--[For STATIC CRAWLIDLE]
		if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlIdle) {
			SetCrawlIdle ();
			return;
		}

		// The integer Random.Range excludes its upper bound, so this picks IdleValue 1 or 2; value
		// 3 is reserved for the crawl idle pose.
		int _iRandomIdleAnimation = Random.Range(1, totalIdleAnimation-1);
		_Animator.SetInteger("IdleValue", _iRandomIdleAnimation);
		_Animator.SetTrigger("IdleTrigger");
	}

	void SetWalkAnimation(bool isIncludeCrawl)
	{
		isCrawlIdle = false;
		// Picks WalkValue 0 to 4; value 5 is the crawl walk used by SetCrawlWalk.
		int _iRandomWalkAnimation = Random.Range (0, totalWalkAnimation - 1);
		if (!isIncludeCrawl) {
			_iRandomWalkAnimation = Random.Range (0, totalWalkAnimation - 1);
		}
		_Animator.SetInteger ("WalkValue", _iRandomWalkAnimation);
		_Animator.SetTrigger ("WalkingTrigger");
	}

	void SetRunAnimation()
	{
		isCrawlIdle = false;
		int _iRandomRunAnimation = Random.Range(0, totalRunAnimation-1);
		_Animator.SetInteger("RunValue", _iRandomRunAnimation);
		_Animator.SetTrigger("RunningTrigger");
	}
	/// <summary>
	/// Reports the kill to the UI before picking the clip, so a headshot's doubled _startHealthVal
	/// is what gets reported.
	/// </summary>
	void SetDeathAnimation()
	{
		if (UIManager.Instance) {
			UIManager.Instance.OnZombieKilled (_startHealthVal, isHeadShot);
		}

		if (isCrawlIdle) {
			SetCrawlDeath ();
			return;
		}
		
		// DeathValue 0 to 3 for standing deaths; 4 is the crawl death. Both paths add
		// DestroyAfterDelay to remove the body.
		int _iRandomDeathAnimation = Random.Range(0, totalDeathAnimation-1);
		_Animator.SetInteger("DeathValue", _iRandomDeathAnimation);
		_Animator.SetTrigger("DeathTrigger");
		gameObject.AddComponent<DestroyAfterDelay> ();
	}

	void SetCrawlDeath()
	{
		gameObject.AddComponent<DestroyAfterDelay> ();
		_Animator.SetInteger("DeathValue", totalDeathAnimation-1);
		_Animator.SetTrigger("DeathTrigger");
	}

	void SetCrawlWalk()
	{
		_Animator.SetInteger("WalkValue", (totalWalkAnimation-1));
		_Animator.SetTrigger("WalkingTrigger");
	}

	void SetCrawlIdle()
	{
		isCrawlIdle = true;
		_Animator.SetInteger ("IdleValue", (totalIdleAnimation-1));
		_Animator.SetTrigger ("IdleTrigger");
	}

	void setAttackAnimation()
	{
		// The attack clip plays only once the nav agent has arrived, so an Attack state set from
		// the raycast alone changes the state without triggering the animation.
		if (_isReachedPlayer) {
			int _iRandomAttackAnimation = Random.Range (0, totalAttackAnimation - 1);
			_Animator.SetInteger ("AttackValue", _iRandomAttackAnimation);
			_Animator.SetTrigger ("AttackTrigger");
		}
	}

	void setCrawlToStand()
	{
		isCrawlIdle = false;
		_Animator.SetTrigger ("Crawl-Walk");
	}

	void SetHitAnimation()
	{
		//--[For when zombie died]
		if (_zombieCharacteristics._fHealthVal <= 0) {
			return;
		}
		hitAnimationClipSelected = Random.Range (1, totalHitAnimation - 1);
		_Animator.SetInteger ("HitValue", hitAnimationClipSelected);
		_Animator.SetTrigger ("HitTrigger");
	}

	//--[STATE MACHINE]
	public void changeState(ZombieState state){
		// Repeating the current state does nothing, except Hit, which re-triggers so that every
		// bullet replays a hit clip.
		if (state == mZombieState && state!= ZombieState.Hit) {
			return;
		}

		// Dead is final: once set, no later call changes the state or the animation.
		if (mZombieState == ZombieState.Dead) {
			return;
		}
		mZombieState = state;
		switch (state) {
		case ZombieState.Idle:
			SetIdleAnimation ();
			break;
		case ZombieState.Walk:
			SetWalkAnimation (true);
			break;
		case ZombieState.Dead:
			SetDeathAnimation ();
			break;
		case ZombieState.CrawlToStand:
			setCrawlToStand ();
			break;
		case ZombieState.Run:
			SetRunAnimation ();
			break;
		case ZombieState.CrawlIdle:
			SetCrawlIdle ();
			break;
		case ZombieState.CrawlWalk:
			SetCrawlWalk ();
			break;
		case ZombieState.Attack:
			setAttackAnimation ();
			break;
		case ZombieState.Hit:
			SetHitAnimation ();
			break;
		}
	}

	void setAnimatorVal(bool isAnimate){
		if(isAnimate == isAnimatorOn){
			return;
		}

		if(isAnimate){
			// Turning animation back on restores the state saved before the last hit; turning it
			// off shows idle.
			changeState(mPrevState);
		}else{
			changeState(ZombieState.Idle);
		}
	}

	void Update () {
        if (mZombieState == ZombieState.Dead)
        {
            // Dead zombies halt the agent each frame and skip all further logic.
            nav_agent.Stop();
            return;
        }

		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay || StaticVariables.m_bFreezePowerUp){
			nav_agent.Stop();
			// While paused or frozen, a living zombie's Animator is frozen at speed 0, but a dead
			// one keeps speed 1 so its death clip still plays.
			if(_Animator.speed == 1 && _zombieCharacteristics._fHealthVal >0){
				_Animator.speed = 0;
			}else if(_zombieCharacteristics._fHealthVal <=0){
				_Animator.speed = 1;
			}
			return;
		}

		//--[DISTRACTION PWRUP]
		if(StaticVariables.m_bDistractionPowerUp){
			// Runs once when a distraction starts: the zombie retargets the distraction object and
			// walks to it.
			if(!_isDistracted){
				_isDistracted = true;
				_Player = GameObject.Find("DistractionObject");
				mt_targetPoint = _Player.transform;
				changeState(ZombieState.Walk);
				SetNavMeshPosition();
			}
		}else{
			// Runs once when a distraction ends: it clears arrival so the agent can move again and
			// retargets by gameplay mode. The player is looked up here by the "Player" tag, while
			// Start uses the object name "CharacterPoint".
			if(_isDistracted){
				_isDistracted = false;
				_isReachedPlayer = false;
				if(_zombieCharacteristics.mZombieGamePlayMode == ZombieGamePlayMode.KillPlayer){
					_Player = GameObject.FindGameObjectWithTag("Player");
				}else{
					_Player = _zombieCharacteristics.obj_Civilians.gameObject;
				}
				mt_targetPoint = _Player.transform;
				SetNavMeshPosition ();
			}
		}

		//--[ZOMBIE HIT TIMER]
		if (_hitStopTimer > 0) {
			nav_agent.Stop ();
		} else if(!_isReachedPlayer){
			nav_agent.Resume();
		}

		// Undoes the freeze applied during pause once gameplay is running again.
		if(_Animator.speed == 0){
			_Animator.speed = 1;
		}

		//--[Move through nav mesh agent]
		if (nav_agent.hasPath) {
			CalculateNavPointDistance ();
		}

		//--[NORMAL ZOMBIE ANIMATION CONTROL]
		if(_zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.None && _zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.CrawlIdle){
			// Only a positive starting idle time arms the timer; with 0 or less it never fires,
			// and the zombie never starts moving from here.
			if (!isIdleTimerEnabled && _zombieCharacteristics._fIdleTime > 0) {
				isIdleTimerEnabled = true;
			}
			_zombieCharacteristics._fIdleTime -=Time.deltaTime;
			// When the idle time runs out, for example 2 s at 60 fps after about 120 frames, the
			// type decides the first moving state; CrawlEat types go to CrawlIdle, not to a walk.
			if (isIdleTimerEnabled && _zombieCharacteristics._fIdleTime <= 0) {
				isIdleTimerEnabled = false;
				isStartMoving = true;
				if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
					changeState (ZombieState.Walk);
				} else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath) {
					changeState (ZombieState.Run);
				} else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlEat_CrawlWalk) {
					changeState (ZombieState.CrawlIdle);
				} else if(_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run){
					changeState(ZombieState.CrawlWalk);
				}
			}
		}
		AnimationHandler();
	}

	/// <summary>
	/// Runs only after the idle timer has fired. It counts _fWalkTime down while walking or
	/// crawling, then advances the type's sequence. Walk_Run types gain 1 to 2 speed and run. Crawl
	/// types go CrawlWalk, then CrawlToStand with a fresh 2 s timer, then Walk or Run.
	/// </summary>
	void AnimationHandler()
	{
		if (isStartMoving) {
			//--[WALK+RUN START]
			if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run) {
				if (mZombieState == ZombieState.Walk || mZombieState == ZombieState.CrawlWalk || mZombieState == ZombieState.CrawlToStand) {
					// A walk time of 0 or less at this point means the zombie stays in its current
					// state for good.
					if (_zombieCharacteristics._fWalkTime > 0) {
						_zombieCharacteristics._fWalkTime -= Time.deltaTime;
						if (_zombieCharacteristics._fWalkTime <= 0) {
							if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
								_followSpeed += Random.Range(1f,2f);
								changeState (ZombieState.Run);
							} else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run) {
								if (mZombieState == ZombieState.CrawlWalk) {
									_zombieCharacteristics._fWalkTime = 2.0f;
									changeState (ZombieState.CrawlToStand);
								} else if (mZombieState ==  ZombieState.CrawlToStand) {
									if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk) {
										changeState (ZombieState.Walk);
									}else if(_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run){
										Debug.Log("Stand up -- Run");
										_followSpeed = _followSpeed + Random.Range(1f,2f);
										changeState (ZombieState.Run);
									}
								}
							}
						}
					}

				}
			}
		}
	}

	/// <summary>
	/// Manual steering used instead of the agent: it aims below the player (1.5 down), at a
	/// civilian's exact position, or 0.5 below a distraction. It walks at _followSpeed while
	/// turning toward the aim point and then probes ahead with a raycast.
	/// </summary>
	void MoveToWaypoints()
	{
		raycastStartPos = transform.position + Vector3.up / 8; 

		_movePos = _Player.transform.position + Vector3.down *1.5f;
		if (isKillPeople) {
			_movePos = _Player.transform.position;
		} else if(StaticVariables.m_bDistractionPowerUp){
			_movePos = _Player.transform.position + Vector3.down *0.5f;
		}

        //--[KILLPATH ZOMBIE HANDLE]
        if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
			// Path types head for the current waypoint and advance once within 1 unit; after the
			// last waypoint they fall back to the player-based aim point.
			if (_iFollowPathObjID < _zombieCharacteristics.mPathFollowArray.Length) {
				_movePos = _zombieCharacteristics.mPathFollowArray [_iFollowPathObjID].transform.position;

				float _check4Movement = (transform.position - _movePos).magnitude;
				if (_check4Movement < 1) {
					_iFollowPathObjID += 1;
				} 
			}
		}
		// Movement is held during CrawlToStand so the stand-up clip plays in place.
		if (isStartMoving && mZombieState != ZombieState.CrawlToStand) {
			_relativePosi = -transform.position + _movePos;
			rotation = Quaternion.LookRotation (_relativePosi);
			transform.Translate (Vector3.forward * Time.deltaTime * _followSpeed);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation,Time.deltaTime * _lookSpeed);

			//--[Raycast for CHASING]
			CheckForRaycastHit();
		}
	}

	bool CheckForRaycastHit()
	{
		bool 	 _isHit = false;
		// Casts against every layer except layer 30.
		LayerMask _layermask = ~(1 << 30);
		RaycastHit _rayCastHit;
		Vector3 	_raycastStartPos = transform.position + Vector3.up/4;
		float 		_iMaxLength = 1.5f;
		// The reach is 1.5 units toward the player and 0.5 units toward a civilian or distraction,
		// matching the nearer aim points in MoveToWaypoints.
		if(isKillPeople){
			_iMaxLength = 0.5f;
		}else if(StaticVariables.m_bDistractionPowerUp){
			_iMaxLength = 0.5f;
		}
		// Debug.DrawRay takes its fourth argument as a duration, so the drawn line is one unit
		// long and stays for _iMaxLength seconds.
		Debug.DrawRay (_raycastStartPos, transform.forward, Color.red, _iMaxLength);
		if (Physics.Raycast (_raycastStartPos, transform.forward, out _rayCastHit, _iMaxLength, _layermask)) {
			if (_rayCastHit.transform.tag == "Player"|| _rayCastHit.transform.tag == "PlayerObject" || _rayCastHit.transform.tag == "People") {
				_isHit = true;
				isStartMoving = false;
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation,Time.deltaTime * _lookSpeed);
				changeState (ZombieState.Attack);
			}
		}

		return _isHit;
	}

	//--[HIT]
	public IEnumerator HitEffect(int bulletValue, GameObject hitCollider){

		if(_zombieCharacteristics._fHealthVal <=0){
			yield break;
		}

		// Special zombies keep moving when shot; others halt for 1 second, counted down in
		// CalculateNavPointDistance.
		if (!_isSpecialZombie) {
			nav_agent.Stop ();
			_hitStopTimer = 1;
		}

		isHeadShot = false;
		// Any collider whose name contains "Head" kills outright by zeroing health, and it doubles
		// _startHealthVal, the value SetDeathAnimation reports to the UI.
		if (hitCollider.name.Contains ("Head")) {
			isHeadShot = true;
			_zombieCharacteristics._fHealthVal = 0;
			_startHealthVal += _startHealthVal;
		}
		// During a chain of hits the pre-hit state is kept, so recovery returns to walking rather
		// than to Hit.
		if(mZombieState != ZombieState.Hit){
			mPrevState = mZombieState;
		}
		_zombieCharacteristics._fHealthVal -= bulletValue;
		if (_zombieCharacteristics._fHealthVal <= 0) {
			_zombieCharacteristics._fHealthVal = 0;
			// Death is applied 0.1 s later; changeState ignores calls once Dead, so overlapping
			// coroutines cannot replay it.
			yield return new WaitForSeconds (0.1f);
			changeState (ZombieState.Dead);
			yield break;
		}

		changeState (ZombieState.Hit);
		// Waits for the chosen hit clip minus half a second. If health drops to 0 meanwhile, the
		// check below skips the restore.
		yield return new WaitForSeconds (_hitAnimations [hitAnimationClipSelected ].length - 0.5f );

		if (_zombieCharacteristics._fHealthVal > 0) {
			changeState (mPrevState);
		}
	}

	/// <summary>
	/// Explosions kill outright whatever health remains.
	/// </summary>
	public void HitEffectOnBlast(){
		_zombieCharacteristics._fHealthVal = 0;
		if (_zombieCharacteristics._fHealthVal <= 0) {
			_zombieCharacteristics._fHealthVal = 0;
			changeState (ZombieState.Dead);
		}
	}

	public void HitPlayerThroughAnimation(){

		// Damage is dealt only during gameplay, so hits that land while paused or after the level
		// ends are ignored.
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}

		if (_zombieCharacteristics.mZombieGamePlayMode == ZombieGamePlayMode.KillPlayer) {

			//--[SFX HIT PLAYER]
			if(EffectsSoundManager.Instance){
				EffectsSoundManager.Instance.PlayZombieHitPlayerSound ();
			}

			//--[For Distraction mode]
			if(!StaticVariables.m_bDistractionPowerUp){
				FPSPlayer.Instance.ApplyDamage (_zombieCharacteristics._fAttackVal, transform,false);
			}else{
				GameObject _objPlayerCharacter = GameObject.Find("CharacterPoint");
				iTween.ShakeRotation( _objPlayerCharacter.transform.GetChild(0).gameObject , iTween.Hash("x",3, "time",1.0f, "easetype",iTween.EaseType.linear ));
			}
			
		} else {
			
			// Caches the civilian's controller on first use and gives it to the UI.
			if (scr_Human == null) {
				scr_Human = (HumanAnimationController)_zombieCharacteristics.obj_Civilians.GetComponent (typeof(HumanAnimationController));
				UIManager.Instance.script_humanHealth = scr_Human;
			}

			// Damage to the civilian lands only within 1.5 units, but the sound and hit animation
			// play regardless.
			if (Vector3.Distance (gameObject.transform.position, scr_Human.transform.position) <= 1.5f) {
				scr_Human.f_HealthVal -= _zombieCharacteristics._fAttackVal;
			}
			//--[SFX PEOPLE HIT]
			if(EffectsSoundManager.Instance){
				EffectsSoundManager.Instance.PlayZombieHitPeopleSound ();
			}

			// Making People Hit Animation
			scr_Human.ChangeAnimation (ZombieState.Hit);

			// The offer to continue after an ad fires once the next hit would leave under 3
			// health, for example 12 - 10 = 2. It is only skipped once mbAdResume is set, and then
			// the level fails at 0.
			if (scr_Human.f_HealthVal - _zombieCharacteristics._fAttackVal < 3 && !UIManager.Instance.mbAdResume) {
				UIManager.Instance.OnAdLevelFailed ();
			} else if(scr_Human.f_HealthVal <= 0){
				scr_Human.ChangeAnimation (ZombieState.Dead);
				UIManager.Instance.OnLevelFailed ();
				scr_Human.obj_HealthBar.transform.parent.gameObject.SetActive (false);
			}
			Debug.Log("HEALTH BAR: "+ (scr_Human.f_HealthVal / StaticVariables.m_fPeopleHealth));
			// The bar's x scale is the health fraction, for example 50 / 100 gives 0.5.
			scr_Human.obj_HealthBar.transform.localScale = new Vector3 (scr_Human.f_HealthVal / StaticVariables.m_fPeopleHealth, 1, 1);
		}
	}

	void SetNavMeshPosition(){
		// The destination is sampled once per call, so a moving target is not followed until this
		// runs again.
		nav_agent.destination = mt_targetPoint.position;
	}

	void CalculateNavPointDistance(){
		// Arrival triggers Attack and a turn to face the target only once; leaving range later
		// returns the zombie to Walk after any hit-stop has expired.
		if (nav_agent.remainingDistance <= nav_agent.stoppingDistance) {
			if(!_isReachedPlayer){
				_isReachedPlayer = true;
				changeState(ZombieState.Attack);
					LookAtPlayer();
				
			}
        }else{
			if(_hitStopTimer > 0){
				//--[ZOMBIE HIT TIMER]
				_hitStopTimer -=Time.deltaTime;
			}else{
				nav_agent.Resume();
				if(_isReachedPlayer){
					_isReachedPlayer = false;
					changeState(ZombieState.Walk);
				}
			}
		}
	}

	void LookAtPlayer(){
		// Turns to face the target over 1 second, only around the y axis.
		iTween.LookTo (gameObject, iTween.Hash ("looktarget", mt_targetPoint.position, "time", 1, "delay", 0, "axis", "y"));
	}


}
