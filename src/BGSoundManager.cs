using UnityEngine;

/// <summary>
/// Background music on the "BGSounds" AudioSource; starts at the stored music setting.
/// </summary>
public class BGSoundManager : MonoBehaviour {

	public static BGSoundManager Instance;

	private AudioSource _BGSource;

	void Awake() {
		Instance = this;
		_BGSource = GetComponent<AudioSource>();
		SetBGVolume(StaticVariables.MusicState);
	}

	void OnDisable() {
		Instance = null;
	}

	public void SetBGVolume(float val) {
		_BGSource.volume = val;
	}
}
