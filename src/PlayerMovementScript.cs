/*
 * Walks the player along the current level position's waypoint list after SetPlayerToMove runs.
 * Each frame it turns the camera toward the current waypoint, moves toward it at a fixed speed,
 * and advances once within one unit. Reaching the last waypoint stops movement and starts the
 * level's fade-and-reset coroutine.
 */
using UnityEngine;

public class PlayerMovementScript : MonoBehaviour
{
    private int _iFollowPathObjID = 0;
    private bool isStartMoving = false;
    private Vector3 _movePos;

    public float _fFollowSpeed;
    public float _fLookSpeed;
    private Vector3 _relativePosi;
    private Vector3 raycastStartPos;
    private Quaternion rotation;
    private float _fTimer = 0f;
    private GameObject _RotationObj;
    private GameObject _HandMovementObj;
    float HandDir = 1;
    // Update is called once per frame

    void Update()
    {
        if (!isStartMoving) return;

        // The index only advances while inside the list, so it stops on the last waypoint and that
        // target stays in _movePos.
        if (_iFollowPathObjID < LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer.Length)
        {
            _movePos = LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer[_iFollowPathObjID].transform.position;
            float dist = (transform.position - _movePos).magnitude;

            if (dist < 1f)
            {
                _iFollowPathObjID++;
            }
        }

        if (isStartMoving)
        {
            // The look direction runs from the camera to one unit above the waypoint.
            _relativePosi = -_RotationObj.transform.position + _movePos + (Vector3.up);
            rotation = Quaternion.LookRotation(_relativePosi);

            _fTimer += Time.deltaTime;
            if (_fTimer >= 0.25f) 
            {
                HandDir *= -1;
                _fTimer = 0f;
            }
            transform.position = Vector3.MoveTowards(transform.position, _movePos, Time.deltaTime * _fFollowSpeed);
            _RotationObj.transform.rotation = Quaternion.Slerp(_RotationObj.transform.rotation, rotation, Time.deltaTime * _fLookSpeed);
            // Sine stays within -1 to 1 and Euler takes degrees, so the hand tilts at most one
            // degree either way.
            _HandMovementObj.transform.localRotation = Quaternion.Euler(Mathf.Sin(Time.realtimeSinceStartup * 5), 0, 0);

            // On the last entry, arriving within one unit ends the walk and resets the index, so
            // the next SetPlayerToMove starts from the first waypoint.
            if (_iFollowPathObjID == LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer.Length - 1)
            {
                _movePos = LevelData.Instance._levelDataAtPosition[LevelData.Instance.currentZombiePoint]._MoveWayPointForPlayer[_iFollowPathObjID].transform.position;
                float dist = (transform.position - _movePos).magnitude;

                if (dist < 1f)
                {
                    isStartMoving = false;
                    _iFollowPathObjID = 0;
                    Debug.Log("RESET POINT");
                    StartCoroutine(LevelData.Instance.FadeInToResetPosition());
                    _HandMovementObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                }
            }
        }
    }

    public void SetPlayerToMove()
    {
        _fTimer = 0;
        HandDir = 1;
        if (_RotationObj == null)
        {
            // Found by name once and cached, so Update needs SetPlayerToMove to have run first.
            _RotationObj = GameObject.Find("FPS Camera");
        }
        if (_HandMovementObj == null)
        {
            _HandMovementObj = GameObject.Find("FPS Weapons").transform.GetChild(0).gameObject;
        }

        isStartMoving = true;
    }
}
