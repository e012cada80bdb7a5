/*
 * Holds the game's shared state as statics: enums for game, menu, mode, button-call and zombie
 * states, plain static fields that scenes read and write directly, properties that pass every get
 * and set straight to PlayerPrefs, and constant prices. No setup is needed, since each PlayerPrefs
 * property returns its default until a value has been written. The order of use comes from the
 * callers shown here. UIManager stores a scene name before LoadingPage starts, and
 * StorePageHandler holds the menu state at None while a page animates.
 */
using UnityEngine;

/// <summary>
/// UIManager.Start sets GamePlay, and UIManager.OnButtonClick starts the Distraction and Freeze
/// power-ups only in that state.
/// </summary>
public enum e_GAME_STATE { none, GamePlay, PlayerMovement }

/// <summary>
/// StorePageHandler.EntryAnimation holds None while its objects scale in. It sets the requested
/// value only after the last object has started scaling and a further 0.05 second pause has passed.
/// </summary>
public enum e_MENU_STATE { None, Menu, Store, Settings, Rate, Offer, GunSelection, Follow }

public enum e_GAME_MODE { Assult, Sniper }

public enum eADS_STATE { Menu }

/// <summary>
/// A value is passed to ExternalInterfaceHandler.OnExternalCallFromGame together with a callback
/// that takes the same type; UIManager sends ResumeVideoAds from the continue popup.
/// </summary>
public enum eBUTTON_CALL_STATE
{
	CoinVideoAds, CharacterUnlockVideoAds, ResumeVideoAds, FBShare, Premium, Discount, UnlockAllUpgrades,
	MoreGames, PromoCode, FreeCash_FB, FreeCash_Youtube, FreeCash_twitter, FreeCash_Insta,
	SignIn, ShowLeaderboard, ShowAchievement
}

public enum ZombieState { None, Idle, Walk, Run, Attack, Hit, Dead, CrawlIdle, CrawlWalk, CrawlToStand, Fear, Spawn, Roar }

public enum ZombieFunctioningType
{
	None, Walk, Run, Walk_FollowPath, Run_FollowPath, Walk_Run, Walk_Run_FollowPath,
	CrawlIdle, CrawlEat_CrawlWalk, CrawlWalk_StandUp_Walk, CrawlWalk_StandUp_Run
}

public enum ZombieGamePlayMode { KillPlayer, KillCivilians }

/// <summary>
/// State shared by every script. What outlives a run (coins, ammo, settings, achievement counts,
/// level unlocks) is kept in PlayerPrefs; the rest lives for the run only.
/// </summary>
public static class StaticVariables
{
	#region Game and menu state
	public static e_GAME_STATE	mGameState = e_GAME_STATE.none;
	public static e_MENU_STATE	mMenuState = e_MENU_STATE.None;
	public static e_MENU_STATE	mPreviousMenuState = e_MENU_STATE.Menu;
	public static e_GAME_MODE	mGameMode = e_GAME_MODE.Assult;

	/// <summary>
	/// LoadingPage loads the name held here in its Start, so it must be set before the LoadingPage
	/// scene loads, as UIManager.LeaveTo does. If nothing sets it, it leads to MenuScene.
	/// </summary>
	public static string	str_SceneToLoad = "MenuScene";
	public static string	str_LsSceneSelected = "GamePlay";
	public const float		f_DelayForButtonClick = 0.2f;
	#endregion

	#region Level
	public static int		m_iCurrentTheme = 1;
	public static int		m_iCurrentLevel = 1;
	/// <summary>
	/// UIManager ends the level once its kill count reaches this value and fills the progress bar
	/// with kills divided by it; 3 kills of 12 give a fill of 0.25.
	/// </summary>
	public static int		m_iTotalZombiestoKill;
	/// <summary>
	/// Kills needed at one position before UIManager moves the player on. With 4, the fourth kill
	/// at a point moves the player, unless that kill also reaches the level total.
	/// </summary>
	public static int		m_iZombiesToKillInPoint;
	/// <summary>
	/// UIManager copies this into the human's health after a continue video.
	/// </summary>
	public static float		m_fPeopleHealth = 100f;

	/// <summary>
	/// Set when a power-up button is used and cleared in UIManager.Awake; while it is true, the
	/// same button cannot start that power-up again.
	/// </summary>
	public static bool		m_bDistractionPowerUp;
	public static bool		m_bFreezePowerUp;
	public const float		m_fFreezeTime = 3f;
	public const float		m_fDistractionTime = 10f;

	public static bool		sv_bBossFight;
	public static bool		sv_bBossDead;
	public static bool		sv_snipeTriggerFail;
	public static bool		sv_sniperGun;
	#endregion

	#region Saved settings and progress
	/// <summary>
	/// Each property here reads and writes PlayerPrefs under the key written in its body, so
	/// CoinValue += score is a read followed by a write. Where no key is saved yet, the getters
	/// return 0 unless they give another default.
	/// </summary>
	public static int CoinValue { get { return PlayerPrefs.GetInt("CoinValue"); } set { PlayerPrefs.SetInt("CoinValue", value); } }
	/// <summary>
	/// Sound, music and right-hand control default to 1 on a fresh install; every other saved value
	/// defaults to 0.
	/// </summary>
	public static int SoundState { get { return PlayerPrefs.GetInt("SoundState", 1); } set { PlayerPrefs.SetInt("SoundState", value); } }
	public static int MusicState { get { return PlayerPrefs.GetInt("MusicState", 1); } set { PlayerPrefs.SetInt("MusicState", value); } }
	public static int AutoBuy { get { return PlayerPrefs.GetInt("AutoBuy"); } set { PlayerPrefs.SetInt("AutoBuy", value); } }
	public static int RightControlState { get { return PlayerPrefs.GetInt("RightControlState", 1); } set { PlayerPrefs.SetInt("RightControlState", value); } }

	public static int TotalStarCount { get { return PlayerPrefs.GetInt("TotalStarCount"); } set { PlayerPrefs.SetInt("TotalStarCount", value); } }
	public static int LevelUnlockedState { get { return PlayerPrefs.GetInt("LevelUnlockedState"); } set { PlayerPrefs.SetInt("LevelUnlockedState", value); } }
	public static int unlockedTotalLevels { get { return PlayerPrefs.GetInt("unlockedTotalLevels"); } set { PlayerPrefs.SetInt("unlockedTotalLevels", value); } }

	/// <summary>
	/// The stored key must stay as written, even though it is spelled differently from the property
	/// name; changing it would stop counts saved earlier from being read back.
	/// </summary>
	public static int ACH_HeadShotCount { get { return PlayerPrefs.GetInt("ACH_HEadShotCount"); } set { PlayerPrefs.SetInt("ACH_HEadShotCount", value); } }
	public static int ACH_GrenadeCount { get { return PlayerPrefs.GetInt("ACH_GrenadeCount"); } set { PlayerPrefs.SetInt("ACH_GrenadeCount", value); } }
	public static int ACH_FreezeCount { get { return PlayerPrefs.GetInt("ACH_FreezeCount"); } set { PlayerPrefs.SetInt("ACH_FreezeCount", value); } }
	public static int ACH_HealthPackCount { get { return PlayerPrefs.GetInt("ACH_HealthPackCount"); } set { PlayerPrefs.SetInt("ACH_HealthPackCount", value); } }
	public static int ACH_AmmoCount { get { return PlayerPrefs.GetInt("ACH_AmmoCount"); } set { PlayerPrefs.SetInt("ACH_AmmoCount", value); } }

	/// <summary>
	/// Ten saved ammo counts, one per gun number, each 0 until first written.
	/// </summary>
	public static int Gun1_ammo { get { return PlayerPrefs.GetInt("Gun1_ammo"); } set { PlayerPrefs.SetInt("Gun1_ammo", value); } }
	public static int Gun2_ammo { get { return PlayerPrefs.GetInt("Gun2_ammo"); } set { PlayerPrefs.SetInt("Gun2_ammo", value); } }
	public static int Gun3_ammo { get { return PlayerPrefs.GetInt("Gun3_ammo"); } set { PlayerPrefs.SetInt("Gun3_ammo", value); } }
	public static int Gun4_ammo { get { return PlayerPrefs.GetInt("Gun4_ammo"); } set { PlayerPrefs.SetInt("Gun4_ammo", value); } }
	public static int Gun5_ammo { get { return PlayerPrefs.GetInt("Gun5_ammo"); } set { PlayerPrefs.SetInt("Gun5_ammo", value); } }
	public static int Gun6_ammo { get { return PlayerPrefs.GetInt("Gun6_ammo"); } set { PlayerPrefs.SetInt("Gun6_ammo", value); } }
	public static int Gun7_ammo { get { return PlayerPrefs.GetInt("Gun7_ammo"); } set { PlayerPrefs.SetInt("Gun7_ammo", value); } }
	public static int Gun8_ammo { get { return PlayerPrefs.GetInt("Gun8_ammo"); } set { PlayerPrefs.SetInt("Gun8_ammo", value); } }
	public static int Gun9_ammo { get { return PlayerPrefs.GetInt("Gun9_ammo"); } set { PlayerPrefs.SetInt("Gun9_ammo", value); } }
	public static int Gun10_ammo { get { return PlayerPrefs.GetInt("Gun10_ammo"); } set { PlayerPrefs.SetInt("Gun10_ammo", value); } }
	#endregion

	#region PlayerPrefs keys
	public const string str_GunsUnlocked = "GunsUnlocked";
	public const string str_SniperGunsUnlocked = "SniperGunsUnlocked";
	public const string str_SelectedGunUpgrade = "GunUpgrade";
	public const string str_SelectedSniperGunUpgrade = "SniperGunUpgrade";
	public const string str_VideoToWatch = "VideoSniperGun_Zombie_";
	public const string str_ArmorPurchased = "ArmorPurchased";
	public const string str_GlovesPurchased = "GlovesPurchased";
	public const string str_Themeunlockedstatus = "ThemeUnlockedStatus";
	#endregion

	#region Selected gun
	public static int	i_SelectedGun = 1;
	public static int	i_SniperSelectedGun = 1;
	public static int	i_SelectedGun_avaAmmo;
	public static int	i_SelectedGun_ReloadAmmo;
	public static int	i_SelectedGun_Damage;
	public static int	i_SelectedGun_Range;
	#endregion

	#region Prices
	public const int i_AmmoPurchaseCost = 100;
	public const int i_CoinsForVideo = 100;
	public const int i_CoinsForFollow = 250;

	/// <summary>
	/// Guns 1 to 5 and guns 6 to 10 form parallel lists: guns 1 and 6 have a cost and a video count
	/// of 0, and the other prices rise with the gun number.
	/// </summary>
	public const int i_Gun1Cost = 0, i_Gun2Cost = 1500, i_Gun3Cost = 2500, i_Gun4Cost = 4000, i_Gun5Cost = 6000;
	public const int i_Gun6Cost = 0, i_Gun7Cost = 2000, i_Gun8Cost = 3000, i_Gun9Cost = 5000, i_Gun10Cost = 8000;

	public const int i_Gun1Video = 0, i_Gun2Video = 3, i_Gun3Video = 3, i_Gun4Video = 5, i_Gun5Video = 5;
	public const int i_Gun6Video = 0, i_Gun7Video = 3, i_Gun8Video = 3, i_Gun9Video = 5, i_Gun10Video = 5;

	/// <summary>
	/// Each gun's three upgrade prices are its first price times 1, 2 and 3; Gun4, for example,
	/// costs 600, 1200 and 1800.
	/// </summary>
	public const int i_Gun1_Upgrade1 = 300, i_Gun1_Upgrade2 = 600, i_Gun1_Upgrade3 = 900;
	public const int i_Gun2_Upgrade1 = 400, i_Gun2_Upgrade2 = 800, i_Gun2_Upgrade3 = 1200;
	public const int i_Gun3_Upgrade1 = 500, i_Gun3_Upgrade2 = 1000, i_Gun3_Upgrade3 = 1500;
	public const int i_Gun4_Upgrade1 = 600, i_Gun4_Upgrade2 = 1200, i_Gun4_Upgrade3 = 1800;
	public const int i_Gun5_Upgrade1 = 700, i_Gun5_Upgrade2 = 1400, i_Gun5_Upgrade3 = 2100;
	public const int i_Gun6_Upgrade1 = 400, i_Gun6_Upgrade2 = 800, i_Gun6_Upgrade3 = 1200;
	public const int i_Gun7_Upgrade1 = 500, i_Gun7_Upgrade2 = 1000, i_Gun7_Upgrade3 = 1500;
	public const int i_Gun8_Upgrade1 = 600, i_Gun8_Upgrade2 = 1200, i_Gun8_Upgrade3 = 1800;
	public const int i_Gun9_Upgrade1 = 700, i_Gun9_Upgrade2 = 1400, i_Gun9_Upgrade3 = 2100;
	public const int i_Gun10_Upgrade1 = 800, i_Gun10_Upgrade2 = 1600, i_Gun10_Upgrade3 = 2400;
	#endregion
}
