/*
 * Keeps a radar marker for each zombie that was alive when first seen. Update creates markers for
 * new zombies with health above 0, then moves every marker whose zombie still exists to the
 * zombie's offset from the player. World x maps to marker x and world z to marker y, both scaled
 * by f_MapScale. Markers are removed only through DeleteObjBasedOnDeletedDatas.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The radar: one marker per live zombie, placed by its offset from the player.
/// </summary>
public class EnemyMapHandler : MonoBehaviour {

	public GameObject obj_MarkerPrefab;
	public Transform t_MarkerParent;
	/// <summary>
	/// 5 marker units per world unit: a zombie 2 units further along z than the player puts its
	/// marker at y 10.
	/// </summary>
	public float f_MapScale = 5f;

	private Dictionary<ZombieController, GameObject> _markers = new Dictionary<ZombieController, GameObject>();

	void Update() {
		// With no player, no marker is created or moved.
		if(FPSPlayer.Instance == null) {
			return;
		}

		foreach(ZombieController _zombie in FindObjectsOfType<ZombieController>()) {
			if(!_markers.ContainsKey(_zombie) && _zombie._zombieCharacteristics._fHealthVal > 0) {
				GameObject _marker = Instantiate(obj_MarkerPrefab);
				_marker.transform.SetParent(t_MarkerParent, false);
				_markers[_zombie] = _marker;
			}
		}

		foreach(KeyValuePair<ZombieController, GameObject> _pair in _markers) {
			if(_pair.Key) {
				Vector3 _offset = _pair.Key.transform.position - FPSPlayer.Instance.transform.position;
				_pair.Value.transform.localPosition = new Vector3(_offset.x * f_MapScale, _offset.z * f_MapScale, 0);
			}
		}
	}

	/// <summary>
	/// Drops the markers of zombies that are dead or gone.
	/// </summary>
	public void DeleteObjBasedOnDeletedDatas() {
		// Keys to remove are gathered first, because a dictionary cannot be changed while it is
		// being enumerated.
		List<ZombieController> _gone = new List<ZombieController>();
		foreach(KeyValuePair<ZombieController, GameObject> _pair in _markers) {
			if(_pair.Key == null || _pair.Key._zombieCharacteristics._fHealthVal <= 0) {
				Destroy(_pair.Value);
				_gone.Add(_pair.Key);
			}
		}
		foreach(ZombieController _zombie in _gone) {
			_markers.Remove(_zombie);
		}
	}
}
