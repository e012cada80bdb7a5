using UnityEngine;

/// <summary>
/// A zombie spawn point: each time it is activated, and again after a continue, it spawns its
/// zombie with its own copy of the point's characteristics.
/// </summary>
public class ZombieGenerationPointController : MonoBehaviour {

	public GameObject obj_ZombiePrefab;

	public ZombieCharacteristics mZombieCharacteristics;

	void OnEnable() {
		SpawnZombie();
	}

	public void ResetData() {
		SpawnZombie();
	}

	void SpawnZombie() {
		GameObject _zombie = Instantiate(obj_ZombiePrefab);
		_zombie.transform.position = transform.position;
		_zombie.transform.rotation = transform.rotation;

		ZombieController _controller = _zombie.GetComponent<ZombieController>();
		_controller._zombieCharacteristics = CopyOfCharacteristics();
		_controller.StartAnimationBasedOnType();
	}

	ZombieCharacteristics CopyOfCharacteristics() {
		ZombieCharacteristics _copy = new ZombieCharacteristics();
		_copy.mZombieFunctioningType = mZombieCharacteristics.mZombieFunctioningType;
		_copy._fHealthVal = mZombieCharacteristics._fHealthVal;
		_copy._fAttackVal = mZombieCharacteristics._fAttackVal;
		_copy._fIdleTime = mZombieCharacteristics._fIdleTime;
		_copy._fWalkTime = mZombieCharacteristics._fWalkTime;
		_copy.mPathFollowArray = mZombieCharacteristics.mPathFollowArray;
		_copy.obj_Civilians = mZombieCharacteristics.obj_Civilians;
		_copy.mi_numberOfAttacks = mZombieCharacteristics.mi_numberOfAttacks;
		_copy.mZombieGamePlayMode = mZombieCharacteristics.mZombieGamePlayMode;
		return _copy;
	}
}
