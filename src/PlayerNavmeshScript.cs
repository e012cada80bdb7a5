/*
 * Walks the player along a NavMeshAgent to a waypoint of the current zombie point, turning the FPS
 * camera toward it and swaying the weapon on the way. SetPlayerToMove is the entry point: it finds
 * the camera and weapon objects by name, takes waypoint _iFollowPathObjID from LevelData and
 * starts the agent. Update then checks for arrival only in the PlayerMovement game state. On
 * arrival it stops the agent, resets the index and starts LevelData's fade coroutine. In a boss
 * fight it also sends the boss to its next move point.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlayerNavmeshScript : MonoBehaviour {

    private int _iFollowPathObjID;
    private bool isStartMoving;
    public Transform mt_moveTransform;
    private Vector3 _movePos;

    private Vector3 _relativePosi;
    private Vector3 raycastStartPos;

    private Quaternion rotation;

    public float _fLookSpeed;
    public NavMeshAgent nav_agent;
    private bool _isReachedPlayer;

    private ZombieBossHandler script_bossHandler;
 
    private float _fTimer;
    private GameObject _RotationObj;
    private GameObject _HandMovementObj;

    private float HandDir = 1;

	// Use this for initialization
	void Start ()
    {
        // Starting as arrived keeps Update from steering before SetPlayerToMove has set a
        // destination and found _RotationObj, which the steering branch reads.
        _isReachedPlayer = true;
        Invoke("ActivateNavMesh", 0.75f);
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (StaticVariables.mGameState == e_GAME_STATE.PlayerMovement)
        {
            if (!_isReachedPlayer)
            {
                CalculateNavMovement();
            }
        }
	}

    private void SetNextPosition()
    {
        // An index past the waypoint array keeps the previous _movePos, so the agent is sent to
        // that same point again.
        if (_iFollowPathObjID < LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer.Length)
        {
            mt_moveTransform = LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer[_iFollowPathObjID].transform;
            _movePos = mt_moveTransform.position;
        }
        SetNavmeshPosition();
    }

    private void SetNavmeshPosition()
    {
        nav_agent.destination = _movePos;
        nav_agent.Resume();

        // During a boss fight the boss is put into Idle while the player walks.
        if (StaticVariables.sv_bBossFight)
        {
            if (script_bossHandler == null)
            {
                script_bossHandler = GameObject.FindGameObjectWithTag("Boss").GetComponent<ZombieBossHandler>();
            }
            script_bossHandler.changeStationaryState(ZombieState.Idle);
        }

        _isReachedPlayer = false;
    }

    private void CalculateNavMovement()
    {
        nav_agent.destination = _movePos;

        // A path still being computed leaves the previous leg's distance and velocity in place.
        if (!nav_agent.pathPending && nav_agent.remainingDistance <= nav_agent.stoppingDistance)
        {
            // Arrival needs the distance check plus a full stop, and the flag limits the arrival
            // step to once per leg.
            if (nav_agent.velocity.sqrMagnitude == 0 && _isReachedPlayer == false)
            {
                _isReachedPlayer = true;
                _iFollowPathObjID = 0;

                nav_agent.Stop();
                StartCoroutine(LevelData.Instance.FadeInToResetPosition());
                LookAtDirection();

            }
        }
        else
        {
            // Aims one unit above the waypoint: camera at (0,1.6,0) and waypoint at (0,0,10) give
            // the direction (0,-0.6,10).
            _relativePosi = -_RotationObj.transform.position + _movePos + Vector3.up;
            rotation = Quaternion.LookRotation(_relativePosi);

            // Scaling by deltaTime and _fLookSpeed eases the camera toward the target each frame
            // instead of snapping.
            _RotationObj.transform.rotation = Quaternion.Slerp(_RotationObj.transform.rotation, rotation, Time.deltaTime * _fLookSpeed);       
            // Sin stays within -1 to 1, so the weapon pitches by at most one degree as it bobs.
            _HandMovementObj.transform.localRotation = Quaternion.Euler(Mathf.Sin(Time.realtimeSinceStartup * 5f), 0, 0f);           
        }       
    }

    private void LookAtDirection()
    {
        if (StaticVariables.sv_bBossFight)
        {
            if (script_bossHandler == null)
            {
                script_bossHandler = GameObject.FindGameObjectWithTag("Boss").GetComponent<ZombieBossHandler>();
            }
            script_bossHandler.SetMoveToTargetPoint();
        }
    }

    public void SetPlayerToMove()
    {
        _fTimer = 0f;
        HandDir = 1;

        if(_RotationObj == null)
        {
            _RotationObj = GameObject.Find("FPS Camera");
        }

        if (_HandMovementObj == null)
        {
            _HandMovementObj = GameObject.Find("FPS Weapons").transform.GetChild(0).gameObject;
        }

        SetNextPosition();
    }

    private void ActivateNavMesh()
    {
        nav_agent.enabled = true;
        if (StaticVariables.sv_sniperGun)
        {
        	// The sniper setup raises the agent's base offset.
        	nav_agent.baseOffset = 1.5f;
        }
    }
}
