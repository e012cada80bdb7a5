/*
 * Drives a decorative zombie for a menu scene with the same Animator parameters and state switch
 * as the gameplay controller, but with no nav agent, damage or game-state checks. Update runs the
 * idle timer that starts a walk or run, and then moves the zombie by direct transform steering.
 * Path types loop through their waypoints forever; other types steer toward _movePos, which is
 * never set for them and stays at the world origin. The walk timer is counted down but never leads
 * to a new state.
 */
using UnityEngine;

public class ZombieControllerMenu : MonoBehaviour {

	public ZombieCharacteristics _zombieCharacteristics;

	/// <summary>
	/// Set once the idle time has been counted as positive; it prevents the start-moving branch
	/// from running more than once.
	/// </summary>
	private bool  isIdleTimerEnabled;
	private bool  isStartMoving;
	private bool  isCrawling;
	private bool  isKillPeople;

	private GameObject _Player;

	[Header("Zombie Animation Region :")]
	public Animator _Animator;
	private bool  isCrawlIdle;
	private int		hitAnimationClipSelected;
	Quaternion rotation;
	private int		_iFollowPathObjID;

	Vector3 _relativePosi;
	Vector3 raycastStartPos;
	private Vector3  _movePos;
	[HideInInspector]
	public 	ZombieState mZombieState = ZombieState.None;

	//--[Rotate Speed and Walk Speed]
	float _lookSpeed = 2;
	float _followSpeed = 0.75f;

	//--[ANIMATIONS]
	int totalIdleAnimation = 4;
	int totalDeathAnimation = 5;
	int totalWalkAnimation = 6;
	int totalAttackAnimation = 5;
	int totalRunAnimation = 4;
	int totalHitAnimation = 4;


	void Awake(){
		SetIdleAnimation ();
	}
	// Use this for initialization
	void Start () {
		// A wider random turn rate than in gameplay, 1 to 5.
		_lookSpeed = Random.Range (1.0F, 5.0f);
		if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath) {
			// Run types move at 0.75 + 1.5 = 2.25.
			_followSpeed = _followSpeed + 1.5f;
		}
	}

	/// <summary>
	/// Crawl-based types begin in the crawl idle pose.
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

		// Picks IdleValue 1 or 2; 3 is the crawl idle pose.
		int _iRandomIdleAnimation = Random.Range(1, totalIdleAnimation-1);
		_Animator.SetInteger("IdleValue", _iRandomIdleAnimation);
		_Animator.SetTrigger("IdleTrigger");
	}

	void SetWalkAnimation(bool isIncludeCrawl)
	{
		isCrawlIdle = false;
		// Picks WalkValue 0 to 4; 5 is the crawl walk.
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
	void SetDeathAnimation()
	{
		if (isCrawlIdle) {
			SetCrawlDeath ();
			return;
		}
		
		// Picks DeathValue 0 to 3; 4 is the crawl death. Either path adds DestroyAfterDelay.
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
		int _iRandomAttackAnimation = Random.Range(0, totalAttackAnimation-1);
		_Animator.SetInteger("AttackValue", _iRandomAttackAnimation);
		_Animator.SetTrigger("AttackTrigger");
	}

	void setCrawlToStand()
	{
		isCrawlIdle = false;
		_Animator.SetTrigger ("Crawl-Walk");
	}

	void SetHitAnimation()
	{
		// Picks HitValue 0 to 2; this includes 0, unlike the gameplay controller.
		hitAnimationClipSelected = Random.Range (0, totalHitAnimation - 1);
		_Animator.SetInteger ("HitValue", hitAnimationClipSelected);
		_Animator.SetTrigger ("HitTrigger");
	}

	//--[STATE MACHINE]
	public void changeState(ZombieState state){
		// Repeating the current state does nothing except for Hit. There is no Dead guard here, so
		// a dead menu zombie can change state again.
		if (state == mZombieState && state!= ZombieState.Hit) {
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

	// Update is called once per frame
	void Update () {
		//--[Rotate & Follow]
		if(_zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.None && _zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.CrawlIdle){
			// Only a positive starting idle time arms the timer; when it runs out, walk types walk
			// and run types run, and crawl types never start moving.
			if (!isIdleTimerEnabled && _zombieCharacteristics._fIdleTime > 0) {
				isIdleTimerEnabled = true;
			}
			_zombieCharacteristics._fIdleTime -=Time.deltaTime;
			if (isIdleTimerEnabled && _zombieCharacteristics._fIdleTime <= 0) {
				isIdleTimerEnabled = false;
				isStartMoving = true;
				if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
					changeState (ZombieState.Walk);
				} else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath) {
					changeState (ZombieState.Run);
				}
			}
			if(isStartMoving){
				if(_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run){
					if (mZombieState == ZombieState.Walk || mZombieState == ZombieState.CrawlWalk || mZombieState == ZombieState.CrawlToStand) {
						// Counted down only, with no transition on expiry here.
						if (_zombieCharacteristics._fWalkTime > 0) {
							_zombieCharacteristics._fWalkTime -=Time.deltaTime;
						}

					}
				}
			}
				
			//--[KILLPATH ZOMBIE HANDLE]
	        if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath || _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath) {
				if (_iFollowPathObjID < _zombieCharacteristics.mPathFollowArray.Length) {
					_movePos = _zombieCharacteristics.mPathFollowArray [_iFollowPathObjID].transform.position;

					float _check4Movement = (transform.position - _movePos).magnitude;
					if (_check4Movement < 1) {
						_iFollowPathObjID += 1;
						// Wraps to the first waypoint, so the menu zombie loops its path.
						if(_iFollowPathObjID >= _zombieCharacteristics.mPathFollowArray.Length){
							_iFollowPathObjID = 0;
						}
					} 
				}
			}
			// Steering has no raycast or stop, so the zombie keeps walking and turning toward
			// _movePos.
			if (isStartMoving && mZombieState != ZombieState.CrawlToStand) {
				_relativePosi = -transform.position + _movePos;
				rotation = Quaternion.LookRotation (_relativePosi);
				transform.Translate (Vector3.forward * Time.deltaTime * _followSpeed);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation,Time.deltaTime * _lookSpeed);
			}
		}
	}
}
