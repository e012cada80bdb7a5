/*
 * Drives a civilian's Animator through idle, fear, death and hit triggers chosen by
 * ChangeAnimation, reusing the ZombieState enum for its state. Start sets health from
 * StaticVariables.m_fPeopleHealth and picks an idle. Each frame the health bar's parent turns to
 * face the Player-tagged object.
 */
using UnityEngine;


public class HumanAnimationController : MonoBehaviour {

	[HideInInspector]
	public float f_HealthVal;

	[HideInInspector]
	public ZombieState mHumanState = ZombieState.None;

	int totalIdleAnimation = 4;

	int totalHitAnimation = 4;

	public GameObject obj_HealthBar;

	public Animator _Animator;

	private GameObject _Player;

	private GameObject obj_HealthBarParent;

	// Use this for initialization
	void Start () {
		f_HealthVal = StaticVariables.m_fPeopleHealth;
		SetIdleAnimation();

		_Player = GameObject.FindGameObjectWithTag("Player");

		obj_HealthBarParent = obj_HealthBar.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(_Player && obj_HealthBarParent) {
			obj_HealthBarParent.transform.LookAt(_Player.transform);
		}
	}

	void SetIdleAnimation()
	{
		if(_Animator == null) {
			_Animator = GetComponent<Animator>();
		}

		// Integer Random.Range excludes the top value, so with 4 this picks 1, 2 or 3.
		int _val = Random.Range(1, totalIdleAnimation);
		_Animator.SetInteger("IdleVal", _val);
		_Animator.SetTrigger("Idle");
	}


	void SetFearAnimation()
	{
		if(_Animator == null) {
			_Animator = GetComponent<Animator>();
		}

		_Animator.SetTrigger("Fear");
	}

	void SetDeathAnimation()
	{
		if(_Animator == null) {
			_Animator = GetComponent<Animator>();
		}

		_Animator.SetTrigger("Dead");
	}

	void SetHitAnimation()
	{
		if(_Animator == null) {
			_Animator = GetComponent<Animator>();
		}

		int _val = Random.Range(1, totalHitAnimation);
		_Animator.SetInteger("HitValue", _val);
		_Animator.SetTrigger("Hit");
	}

	/// <summary>
	/// Resetting to None first means a later ChangeAnimation(Idle) isn't skipped as a repeat.
	/// </summary>
	void ChangeIdleAnimation()
	{
		mHumanState = ZombieState.None;
		SetIdleAnimation();
	}

	public void ChangeAnimation(ZombieState state) {

		// Repeating the current state does nothing, except Hit, which retriggers so each call
		// plays a hit.
		if(state == mHumanState && (state != ZombieState.Hit)) {
			return;
		}

		mHumanState = state;
		switch(state) {
		case ZombieState.Idle:
			SetIdleAnimation();
			break;
		case ZombieState.Fear:
			SetFearAnimation();
			break;
		case ZombieState.Dead:
			SetDeathAnimation();
			break;
		case ZombieState.Hit:
			SetHitAnimation();
			break;
		}
	}
}
