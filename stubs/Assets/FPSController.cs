// Stand-in for the first-person controller asset (player, weapons, mouse look, touch input), written from the game's calls.
// The weapon that fires bullets is not rebuilt: ZombieController.HitEffect / HitEffectOnBlast and
// ZombieBossHandler.HitEffect are its calls into the game.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public static FPSPlayer Instance;
	public float maximumHitPoints = 100f;
	public float hitPoints = 100f;
	public PlayerWeapons PlayerWeaponsComponent;

	void Awake()
	{
		Instance = this;
		hitPoints = maximumHitPoints;
	}

	/// <summary>Lowers the hit points; at zero the level fails as a zombie in the fail trigger does.</summary>
	public void ApplyDamage(float damage, Transform attacker, bool isMelee)
	{
		if (hitPoints <= 0f) return;
		hitPoints = Mathf.Clamp(hitPoints - damage, 0f, maximumHitPoints);
		Debug.Log("[Player] hit points " + hitPoints + "/" + maximumHitPoints);
		if (hitPoints > 0f) return;
		if (UIManager.Instance.mbAdResume == false)
		{
			UIManager.Instance.OnAdLevelFailed();
		}
		else
		{
			UIManager.Instance.OnLevelFailed();
		}
	}

	public void HealPlayerAfterVideo(float amount, bool showEffect)
	{
		hitPoints = Mathf.Clamp(amount, 0f, maximumHitPoints);
		Debug.Log("[Player] healed to " + hitPoints);
	}
}

public class PlayerWeapons : MonoBehaviour
{
	public int bulletsLeft;

	/// <summary>Re-arms the chosen gun with a full load.</summary>
	public void SelectWeaponBasedOnWatchVideos()
	{
		bulletsLeft = StaticVariables.i_SelectedGun_ReloadAmmo;
		Debug.Log("[Player] re-armed gun " + StaticVariables.i_SelectedGun + " with " + bulletsLeft);
	}
}

public class InputControl : MonoBehaviour
{
	public bool fireHold;
	public bool reloadPress;
	public bool grenadeHold;
	public float lookX;
	public float lookY;
}

/// <summary>Turns its camera each frame by the look input from originalRotation, pitch kept within minimumX..maximumX.</summary>
public class SmoothMouseLook : MonoBehaviour
{
	public float sensitivity = 3f;
	public float minimumX = -60f;
	public float maximumX = 60f;
	public float recoilX;
	public float recoilY;
	Quaternion m_qOriginal = Quaternion.identity;
	float m_fPitch, m_fYaw;
	InputControl m_Input;

	/// <summary>A new base rotation starts the look offsets afresh.</summary>
	public Quaternion originalRotation
	{
		get => m_qOriginal;
		set { m_qOriginal = value; m_fPitch = m_fYaw = 0f; }
	}

	void Update()
	{
		if (m_Input == null) m_Input = FindObjectOfType<InputControl>();
		if (m_Input == null || (m_Input.lookX == 0f && m_Input.lookY == 0f && recoilX == 0f && recoilY == 0f)) return;
		float basePitch = m_qOriginal.eulerAngles.x;
		if (basePitch > 180f) basePitch -= 360f;
		m_fYaw += m_Input.lookX * sensitivity;
		m_fPitch = Mathf.Clamp(m_fPitch - m_Input.lookY * sensitivity, minimumX - basePitch, maximumX - basePitch);
		transform.rotation = m_qOriginal * Quaternion.Euler(m_fPitch + recoilX, m_fYaw + recoilY, 0f);
	}
}
