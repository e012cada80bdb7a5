/*
 * Keeps one scene-wide instance that plays UI, zombie and civilian sound effects through the
 * AudioSource on its own object, and sets effect volume across the scene. Awake claims Instance
 * and applies full or zero volume from StaticVariables.MusicState. That call also fetches the
 * AudioSource the play methods rely on. Volume changes reach every AudioSource except those on
 * objects named "BGSounds".
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectsSoundManager : MonoBehaviour {


	public static EffectsSoundManager Instance = null;

	public AudioClip Clip_Button;
	public AudioClip Clip_Lf_1;
	public AudioClip Clip_Lf_2;
	public AudioClip Clip_Lc_1;
	public AudioClip Clip_Lc_2;
	public AudioClip Clip_GunSelect;

	private AudioSource _EffectsSource;

	[Header("Zombie and player")]
	public AudioClip[] Clip_Zombies;
	public AudioClip[] Clip_People; 
	public AudioClip[] Clip_BossZombie;


	void SetAudioSource()
	{
		_EffectsSource = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Clears the static reference on disable; OnEnable takes it back only when no other instance
	/// holds it.
	/// </summary>
	void OnDisable()
	{
		Instance = null;
	}

	void OnEnable()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void Awake()
	{
		Instance = this;

		if (StaticVariables.MusicState == 1) {
			SetEffectsVolume(1.0f);
		} else {
			SetEffectsVolume(0.0f);
		}
	}

	public void SetEffectsVolume(float val)
	{
		if (_EffectsSource == null)
		{
			SetAudioSource();
		}	

		_EffectsSource.volume = val;

		AudioSource [] audio = FindObjectsOfType<AudioSource>();
		foreach(AudioSource audio_obj in audio)
		{
			if(audio_obj.gameObject.name != "BGSounds")
			{
				audio_obj.volume = val;
			}
		}
	}

	/// <summary>
	/// Does nothing unless MusicState is 1. Then it fades linearly from the current volume to val
	/// over half a second through iTweenVolumeUpdate.
	/// </summary>
	public void SetEffectsVolumeTween(float val)
	{
		if (_EffectsSource == null)
		{
			SetAudioSource();
		}

		if(StaticVariables.MusicState == 1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", _EffectsSource.volume, "to", val, "onupdate", "iTweenVolumeUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear, "time", .5f));
		}	
	}

	public void iTweenVolumeUpdate( float val)
	{
		_EffectsSource.volume = val;

		AudioSource [] audio = FindObjectsOfType<AudioSource> ();

		foreach(AudioSource audio_obj in audio)
		{
			// Background music on "BGSounds" keeps its own level, as in SetEffectsVolume.
			if(audio_obj.gameObject.name != "BGSounds")
			{
				audio_obj.volume = val;
			}
		}
	}

	#region Sound Players

	public void PlayButtonSound()
	{
		_EffectsSource.PlayOneShot(Clip_Button);
	}

	public void PlayLCSound()
	{
		// Integer Random.Range excludes its upper bound, so this yields 0 or 1 and each clip plays
		// half the time.
		int clipVal = Random.Range(0, 2);

		if(clipVal == 1)
		{
			_EffectsSource.PlayOneShot(Clip_Lc_1);
		}
		else
		{
			_EffectsSource.PlayOneShot(Clip_Lc_2);
		}
	}

	public void PlayLFSound()
	{
		int clipVal = Random.Range(0, 2);
			
		if(clipVal == 1)
		{
			_EffectsSource.PlayOneShot(Clip_Lf_1);
		}
		else
		{
			_EffectsSource.PlayOneShot(Clip_Lf_2);
		}
	}

	public void PlayGunSlectedSound()
	{
		_EffectsSource.PlayOneShot(Clip_GunSelect);
	}

	public void PlayZombieHitPlayerSound()
	{
		// Source volume is set to SoundState before each of these clips, and PlayOneShot plays at
		// that volume.
		_EffectsSource.volume = StaticVariables.SoundState;
		// Picks any index of the array; an empty array makes the index out of range.
		int clipVal = Random.Range(0, Clip_Zombies.Length);
		_EffectsSource.PlayOneShot(Clip_Zombies[clipVal]);
	}

	public void PlayZombieHitPeopleSound()
	{
		_EffectsSource.volume = StaticVariables.SoundState;
		int clipVal = Random.Range(0, Clip_People.Length);
		_EffectsSource.PlayOneShot(Clip_People[clipVal]);
	}

	public void BossZombieGrowling()
	{
		_EffectsSource.volume = StaticVariables.SoundState;
		int clipVal = Random.Range(0, Clip_BossZombie.Length);
		_EffectsSource.PlayOneShot(Clip_BossZombie[clipVal]);
	}
	#endregion sound players
}
