/*
 * Drives a boss zombie through its NavMeshAgent and Animator. It walks between boss move points
 * read from LevelData and pauses at each with a roar or idle. If it is still there 3 s later, it
 * advances the point index and chases the player, running for 2 s. HitEffect subtracts damage,
 * scales the health bar, plays a hit reaction at 30% and at 50% lost, and kills the boss at zero.
 * changeStationaryState admits each animation change and refuses all of them once Dead.
 * AttackPlayer hurts the player and fades a blood overlay in; Splashed fades it out again through
 * iTween callbacks called by name.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class ZombieBossHandler : MonoBehaviour {

    /// <summary>
    /// Its health value is lowered in place by HitEffect.
    /// </summary>
    public ZombieCharacteristics _zombieCharacteristics;

    [HideInInspector]
    public ZombieState enum_animState;

    private Animator anim_Controller;
    private NavMeshAgent nav_agent;

    public Transform mt_targetPoint;
    /// <summary>
    /// Starting health, kept so damage can be turned into fractions and thresholds.
    /// </summary>
    private float mf_fullHealthValue;

    /// <summary>
    /// Index of the current target in mt_MovePoints; IncrementTargetIndex raises it and the 50% hit
    /// can set it to 2.
    /// </summary>
    public int mi_numberOfPosi;
    private Vector3 mv_tempTargetPosition;
    public Transform[] mt_MovePoints;
    public UnityEngine.UI.Image mImg_camBloodSplash;

    //Just an int to access the number of position of this boss.
    private int mi_BossPosition = 0;

    [Header("HEALTH DISPLAY")]
    public GameObject obj_HealthBar;
    private GameObject obj_HealthBarParent;

    private GameObject _Player;

    private bool _isCompletePath;
    /// <summary>
    /// True once the agent has arrived at its current destination, whether a move point or the
    /// player.
    /// </summary>
    public bool _isReachedPlayer;
    /// <summary>
    /// True while the destination is the player, which makes arrival attack instead of idling.
    /// </summary>
    private bool _isPlayerTarget;

    /// <summary>
    /// Seconds of running left; set to 2 when the player becomes the target and counted down only
    /// while moving.
    /// </summary>
    private float _hitStopTimer;

    private bool _isRun;

    /// <summary>
    /// Handle to a pending IncrementTargetIndex, kept so arrivals start at most one at a time.
    /// </summary>
    private Coroutine IncrementCoroutine;

    /// <summary>
    /// Blocks a new blood fade-in until the fade-out has finished.
    /// </summary>
    private bool _isSplashed;

    void Start ()
    {
        // Clears the static death flag.
        StaticVariables.sv_bBossDead = false;
        mImg_camBloodSplash = GameObject.FindGameObjectWithTag("BloodCamSplash").GetComponent<UnityEngine.UI.Image>(); 
        // Must run before SetMoveToTargetPoint, which reads mt_MovePoints. It always reads level
        // entry 0, and mt_MovePoints must already be at least as long as that waypoint array.
        SettingPositionOfBoss();

        anim_Controller = GetComponent<Animator>();
        nav_agent = GetComponent<NavMeshAgent>();
        mf_fullHealthValue = _zombieCharacteristics._fHealthVal;

        _isCompletePath = _isReachedPlayer = false;
        _Player = GameObject.FindGameObjectWithTag("Player");
        obj_HealthBarParent = obj_HealthBar.transform.parent.gameObject;
        // Runs after the splash image lookup, because SetMoveToTargetPoint starts a fade on that
        // image through Splashed.
        SetMoveToTargetPoint();
	}

    private void SettingPositionOfBoss()
    {
        for (int moveWayPoint = 0; moveWayPoint < LevelData.Instance._levelDataAtPosition[0]._MoveWayPointForBoss.Length; moveWayPoint++)
        {
            mt_MovePoints[moveWayPoint] = LevelData.Instance._levelDataAtPosition[0]._MoveWayPointForBoss[moveWayPoint].transform;
        }
    }

	void Update ()
    {
        // Outside GamePlay, or while the freeze power-up is on, the agent gets zero speed and the
        // animator pauses, except during PlayerMovement when animations keep playing.
        if (StaticVariables.mGameState == e_GAME_STATE.GamePlay && !StaticVariables.m_bFreezePowerUp)
        {
            CalculateNavPointDistance();
            if (anim_Controller.speed == 0) anim_Controller.speed = 1;
        }
        else
        {
            nav_agent.speed = 0;
            if (anim_Controller.speed == 1 && StaticVariables.mGameState != e_GAME_STATE.PlayerMovement)
            {
                anim_Controller.speed = 0;
            }
        }
        if (_Player && obj_HealthBarParent)
        {
            // Turns the health bar toward the player every frame.
            obj_HealthBarParent.transform.LookAt(_Player.transform);
        }
	}

    public IEnumerator HitEffect(float bulletValue, GameObject _hitObject)
    {
        // Hits after death are ignored, so death and its score call happen once.
        if (_zombieCharacteristics._fHealthVal <= 0)
        {
            yield break;
        }
        _zombieCharacteristics._fHealthVal -= bulletValue;
        // Bar width is the health fraction, e.g. 700 / 1000 gives 0.7, and empty once health is gone.
        obj_HealthBar.transform.localScale = new Vector3(Mathf.Clamp01(_zombieCharacteristics._fHealthVal / mf_fullHealthValue), 1, 1);

        if (_zombieCharacteristics._fHealthVal <= 0)
        {
            nav_agent.Stop();
            changeStationaryState(ZombieState.Dead);
            StaticVariables.sv_bBossDead = true;
            UIManager.Instance.OnZombieKilled(10000, false);
            Debug.Log("BOSS DEAD");
            yield break;
        }
        // First threshold at 70% health: with 1000 full, 1000 - 10 * 30 = 700. The stage check
        // makes it fire once.
        if (_zombieCharacteristics._fHealthVal <= (mf_fullHealthValue - (mf_fullHealthValue / 100) * 30) && mi_BossPosition == 0)
        {
            mi_BossPosition = 1;
            if (mi_numberOfPosi <= mt_MovePoints.Length - (mt_MovePoints.Length - mi_numberOfPosi))
            {
                Debug.Log("DAMAGE 30% : " + _zombieCharacteristics._fHealthVal);
                UIManager.Instance.OnZombieKilled(0, false);
                // Clearing the flag while heading for a move point lets the next frame's arrival
                // check run again if the boss is already within stopping distance.
                if (_isPlayerTarget == false)
                {
                    _isReachedPlayer = false;
                }

                nav_agent.Stop();
                changeStationaryState(ZombieState.Hit);
            }
        }
        else if (_zombieCharacteristics._fHealthVal <= (mf_fullHealthValue - (mf_fullHealthValue / 100) * 50) && _isCompletePath == false && mi_BossPosition == 1)
        {
            mi_BossPosition++;
            if (mi_numberOfPosi <= mt_MovePoints.Length - (mt_MovePoints.Length - mi_numberOfPosi))
            {
                _isCompletePath = true;
                Debug.Log("DAMAGE 50% : " + _zombieCharacteristics._fHealthVal);
                UIManager.Instance.OnZombieKilled(0, false);
                if (_isPlayerTarget == false)
                {
                    // While not chasing the player, the point index jumps to 2.
                    mi_numberOfPosi = 2;
                    _isReachedPlayer = false;
                }

                nav_agent.Stop();
                changeStationaryState(ZombieState.Hit);
            }
        }
    }

    private void SetPlayerAsTarget()
    {
        _isPlayerTarget = true;
        // Both the target transform and its position are taken at this moment, so the player is
        // chased where they stood then.
        mt_targetPoint = GameObject.FindGameObjectWithTag("Player").transform;
        mv_tempTargetPosition = mt_targetPoint.position;
        SetNavMeshPosition(true);
    }

   public void SetMoveToTargetPoint()
    {
        Splashed();
        // mi_numberOfPosi must be a valid index into mt_MovePoints here.
        mv_tempTargetPosition = mt_MovePoints[mi_numberOfPosi].position;
        SetNavMeshPosition(false);
    }

    private void SetNavMeshPosition(bool _isplayer)
    {
        _isPlayerTarget = _isplayer;
        nav_agent.Resume();
        nav_agent.destination = mv_tempTargetPosition;
        // The reset waits 0.15 s, so frames in between still see the old arrival flag and do not
        // rerun the arrival step.
        StartCoroutine(DelayInReachedBool(0.15f));
    }

    private IEnumerator DelayInReachedBool(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        if (_isReachedPlayer)
        {
            nav_agent.Resume();
            _isReachedPlayer = false; 
        }
    }

    private void CalculateNavPointDistance()
    {
        if (nav_agent.remainingDistance <= nav_agent.stoppingDistance)
        {
            if (_isReachedPlayer == false)
            {
                nav_agent.Stop();

                if (anim_Controller.GetBool("Moving"))
                {
                    anim_Controller.SetBool("Moving", false);
                }
                // Set before the state changes so the arrival branch runs once per destination.
                _isReachedPlayer = true;
                
                // A single easing step toward 0 on the arrival frame, not a full blend.
                anim_Controller.SetFloat("Motion", Mathf.Lerp(anim_Controller.GetFloat("Motion"), 0, Time.deltaTime * 5f));

                if (_isPlayerTarget)
                {
                    changeStationaryState(ZombieState.Attack);
                }
                else
                {
                    AnimationChangeRandom();
                    // A pending IncrementTargetIndex is not doubled; changeMotionState drops the
                    // handle once the boss moves again.
                    if (IncrementCoroutine == null)
                    {
                        IncrementCoroutine = StartCoroutine(IncrementTargetIndex(3f));
                    }
                }
                LookAtPlayer();
            }
        }
        else
        {
            // changeStationaryState clears Moving, so the first movement frame afterwards resumes
            // the agent here.
            if (anim_Controller.GetBool("Moving") == false)
            {
                nav_agent.Resume();
                anim_Controller.SetBool("Moving", true);
            }

            _hitStopTimer -= Time.deltaTime;

            // With the timer positive the boss runs at speed 3 with Motion eased toward 1;
            // otherwise it walks at 2 with Motion eased toward 0.
            if (_hitStopTimer > 0)
            {
                nav_agent.speed = 3;
                changeMotionState(ZombieState.Run);
            }
            else
            {
                nav_agent.speed = 2;
                changeMotionState(ZombieState.Walk);
            }
        }
    }

    private void LookAtPlayer()
    {
        Debug.Log("LookAtPlayer");
        iTween.LookTo(this.gameObject, iTween.Hash("looktarget", GameObject.FindGameObjectWithTag("Player").transform, "axis", "y", "time", 1f, "delay", 0));
    }

    private void DeductHealth()
    {

    }

    private void AnimationChangeRandom()
    {
        // Integer Random.Range excludes the upper bound, so this picks Roar or Idle with equal
        // odds.
        switch (Random.Range(0, 2))
        {
            case 0:
                changeStationaryState(ZombieState.Roar);
                break;
            case 1:
                changeStationaryState(ZombieState.Idle);
                break;
            default:
                changeStationaryState(ZombieState.Idle);
                break;
        }
    }

    public void changeStationaryState(ZombieState state)
    {
        // do nothing if already in state
        if (state == enum_animState) return;
        // Dead is final: no later state replaces it.
        if (enum_animState == ZombieState.Dead) return;

        enum_animState = state;
        // Each admitted state clears Moving before its own animation starts.
        anim_Controller.SetBool("Moving", false);
        switch (state)
        {
            case ZombieState.Idle:
                anim_Controller.SetInteger("AnimationState", 0);
                break;
            case ZombieState.Dead:
                anim_Controller.SetTrigger("Death");
                break;
            case ZombieState.Spawn:
                anim_Controller.SetInteger("AnimationState", -1);
                break;

            case ZombieState.Attack:
                // In PlayerMovement the Attack state is stored without animating, and a later
                // Attack request is then dropped as the same state.
                if (StaticVariables.mGameState != e_GAME_STATE.PlayerMovement)
                {
                    SetAttackAnimation();
                }
                break;

            case ZombieState.Hit:
                SetHitAnimation();
                break;
            case ZombieState.Roar:
                Debug.Log("ROAR SOUND");
                if (EffectsSoundManager.Instance)
                {
                    EffectsSoundManager.Instance.BossZombieGrowling();
                }
                anim_Controller.SetTrigger("Roar");
                break;

            default:
                break;
        }
    }

    private void changeMotionState(ZombieState state)
    {
        if (IncrementCoroutine != null)
        {
            // Dropping the handle allows a new IncrementTargetIndex on the next arrival; one
            // already waiting keeps running.
            IncrementCoroutine = null;
        }

        switch (state)
        {
            case ZombieState.Walk:
                anim_Controller.SetFloat("Motion", Mathf.Lerp(anim_Controller.GetFloat("Motion"), 0f, Time.deltaTime * 5f));
                break;
            case ZombieState.Run:
                anim_Controller.SetFloat("Motion", Mathf.Lerp(anim_Controller.GetFloat("Motion"), 1f, Time.deltaTime * 5f));
                break;
        }
    }

    private void SetAttackAnimation()
    {
        anim_Controller.SetTrigger("Attack");
        // Chooses attack variant 4 or 5 evenly, after the Attack trigger.
        switch (Random.Range(0, 2))
        {
            case 0:
                anim_Controller.SetInteger("AnimationState", 4);
                break;
            case 1:
                anim_Controller.SetInteger("AnimationState", 5);
                break;
        }
    }

    private void SetHitAnimation()
    {
        anim_Controller.SetTrigger("Hit");
    }

    public void RunAnimation()
    {
        _isRun = true;
    }
    public void WalkANimation()
    {
        _isRun = false;
    }

    private IEnumerator IncrementTargetIndex(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        // If the boss has left the point within the 3 s, the flag is false and nothing advances.
        if (_isReachedPlayer)
        {
            // The raised index is used by the next SetMoveToTargetPoint, while the boss now chases
            // the player.
            mi_numberOfPosi++;
            SetPlayerAsTarget();
            _hitStopTimer = 2f;
        }
        else
        {
            if (IncrementCoroutine != null)
            {
                StopCoroutine(IncrementCoroutine);
            }
            yield break;
        }
    }

    private void BloodFade(float _value)
    {
        if (_isSplashed == false)
        {
            _isSplashed = true;
            // iTween calls BloodOnCam by name each step with the alpha, then Splashed when it
            // finishes.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", mImg_camBloodSplash.color.a, "to", _value,
                "time", 0.25f, "OnUpdate", "BloodOnCam", "OnComplete", "Splashed"));
        }
    }

    private void BloodOnCam(float _value)
    {
        // Only the alpha changes; the image keeps its color.
        mImg_camBloodSplash.color = new Color(mImg_camBloodSplash.color.r, mImg_camBloodSplash.color.g, mImg_camBloodSplash.color.b, _value);
    }

    private void Splashed()
    {
        // iTween.Stop ends every tween on this object, so a running fade-in or LookTo is cut off
        // before the fade-out starts.
        if (gameObject.GetComponent<iTween>())
        {
            iTween.Stop(gameObject);
        }
        // Fades alpha to 0 over 0.5 s after a 2 s delay, then calls Cleaned.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", mImg_camBloodSplash.color.a, "to", 0,
            "time", 0.5f, "OnUpdate", "BloodOnCam", "OnComplete", "Cleaned", "Delay", 2));
    }

    private void Cleaned()
    {
        // Allows BloodFade to run again.
        _isSplashed = false;
    }

    public void AttackPlayer()
    {
        // Damage is dealt only during GamePlay; otherwise the call does nothing.
        if (StaticVariables.mGameState == e_GAME_STATE.GamePlay)
        {
            Debug.Log("BOSS ATTACK");
            FPSPlayer.Instance.ApplyDamage(_zombieCharacteristics._fAttackVal, this.transform, false);
            BloodFade(1f);
        }
    }
}
