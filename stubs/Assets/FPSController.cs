// Stand-in for the first-person controller asset (player, weapons, mouse look, touch input), written from the game's calls.
// The weapon does only what the game's fields ask of it; HitEffectOnBlast is the grenade's call, and no grenade is here.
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

/// <summary>
/// The chosen gun: while fire is held it shoots at a steady rate along the FPS camera's forward, up to the gun's
/// range; the zombie or boss whose collider is hit first takes the gun's damage. An empty clip reloads from the
/// gun's spare ammunition while that lasts.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
	public float fireRate = 0.2f;
	public int bulletsLeft;
	float m_fNextShot;
	InputControl m_Input;
	Transform m_Camera;

	void Start()
	{
		bulletsLeft = StaticVariables.i_SelectedGun_ReloadAmmo;
		m_Input = GetComponent<InputControl>();
		m_Camera = FindObjectOfType<SmoothMouseLook>().transform;
	}

	void Update()
	{
		if (!m_Input.fireHold || Time.time < m_fNextShot) return;
		if (bulletsLeft <= 0)
		{
			bulletsLeft = System.Math.Min(StaticVariables.i_SelectedGun_ReloadAmmo, StaticVariables.i_SelectedGun_avaAmmo);
			StaticVariables.i_SelectedGun_avaAmmo -= bulletsLeft;
			if (bulletsLeft <= 0) return;
		}
		m_fNextShot = Time.time + fireRate;
		bulletsLeft--;
		if (!Physics.Raycast(m_Camera.position, m_Camera.forward, out RaycastHit hit, StaticVariables.i_SelectedGun_Range, ~0)) return;
		ZombieController zombie = hit.collider.GetComponentInParent<ZombieController>();
		ZombieBossHandler boss = hit.collider.GetComponentInParent<ZombieBossHandler>();
		if (zombie) zombie.StartCoroutine(zombie.HitEffect(StaticVariables.i_SelectedGun_Damage, hit.collider.gameObject));
		else if (boss) boss.StartCoroutine(boss.HitEffect(StaticVariables.i_SelectedGun_Damage, hit.collider.gameObject));
	}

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
