/*
 * Runs the gun selection menu with two five-slot gun lines, assault and sniper, and picks the line
 * to show from the current theme and level. Guns can be unlocked with coins, video ads or a
 * Facebook share, and the player can buy ammo and up to three upgrades per gun. Ownership is kept
 * in PlayerPrefs as five-character strings of '0' and '1', and upgrade levels as per-gun ints.
 * Selection, coins and ammo live in StaticVariables. Button presses arrive as strings in
 * OnButtonClick, which dispatches on the menu state, and i_GunModeNO (0 assault, 1 sniper) chooses
 * which of each paired method runs.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class GunSelectionHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and also in OnEnable when empty, and cleared in OnDisable, so other scripts see
	/// null while this menu is disabled.
	/// </summary>
	public static GunSelectionHandler Instance;
	public Text txt_StoreGunCoin;
	public Text txt_StoreCoin;

	public Text txt_GunName;

	/// <summary>
	/// EntryAnimation shrinks these to zero and then grows them back one after another.
	/// </summary>
	public GameObject[]	arr_ScalingObjects;


	/// <summary>
	/// Awake turns this on every sixth time it runs, using a saved counter. The "Store" button
	/// turns it off.
	/// </summary>
	public GameObject obj_ArrowIndication;

	//GameState Objects----------------------------------------
	#region GameState Objects
	[Header("Locked Part:")]
	public GameObject obj_Locked;
	/// <summary>
	/// Only one of these three unlock buttons is shown for a locked gun: slot 2 shows the video
	/// button, slot 3 the Facebook button, and every other slot the coin buy button. The same rule
	/// applies to both gun lines.
	/// </summary>
	public GameObject btn_FB;
	public GameObject Btn_Buy;
	public GameObject btnVideo;
	public Text txt_BuyCost;
	/// <summary>
	/// Shows the videos still needed for the selected locked gun, that is the required count minus
	/// the count already watched.
	/// </summary>
	public Text txt_VideoAdsCount;

	[Header("UnLocked Part:")]
	public GameObject obj_Unlocked;
	/// <summary>
	/// Upgrade price for the next level of the selected gun, from getUpgradeCost or
	/// getSniperUpgradeCost.
	/// </summary>
	public Text txt_UpgradeCost;
	public Text txt_MaxiReloadCount;
	/// <summary>
	/// Written with a leading "/" by SetBulletCounts, so it reads after txt_MaxiReloadCount.
	/// </summary>
	public Text txt_AvaliableBullet;

	[Space(10)]
	public GameObject btn_UpgradeGun;

	/// <summary>
	/// Fill images for the current level (…Upgrade) and the next level (…NextUpgrade). Ammo is
	/// divided by 100, damage by 200 and range by 400 to get the fill amount.
	/// </summary>
	public Image img_ArmorNextUpgrade;
	public Image img_ArmorUpgrade;

	public Image img_RangeNextUpgrade;
	public Image img_RangeUpgrade;

	public Image img_DamageNextUpgrade;
	public Image img_DamageUpgrade;
	#endregion

	//Upgrade Details-------------------------------------------
	#region Upgrade Details

	[Space(10)]
	public UpgradeGunClass Gun1UpgradeValue;
	/// <summary>
	/// Gun1UpgradeValue through Gun5UpgradeValue hold the per-level stats for assault slots 1 to 5,
	/// read by getUpgradeValueClass.
	/// </summary>
	public UpgradeGunClass Gun2UpgradeValue;
	public UpgradeGunClass Gun3UpgradeValue;
	public UpgradeGunClass Gun4UpgradeValue;
	public UpgradeGunClass Gun5UpgradeValue;

	/// <summary>
	/// Gun6UpgradeValue through Gun10UpgradeValue hold the stats for sniper slots 1 to 5, read by
	/// getSniperUpgradeValueClass.
	/// </summary>
	public UpgradeGunClass Gun6UpgradeValue;
	public UpgradeGunClass Gun7UpgradeValue;
	public UpgradeGunClass Gun8UpgradeValue;
	public UpgradeGunClass Gun9UpgradeValue;
	public UpgradeGunClass Gun10UpgradeValue;

	#endregion

	//in-page objects--------------------------------------------
	#region In page Object

	[Header("Common :")]
	public GameObject btn_Next;
	public GameObject btn_Prev;
	public GameObject obj_GunsParent;

	/// <summary>
	/// Indexed by i_SelectedGun - 1, so it needs an entry for each of the slots 1 to 5.
	/// obj_SniperGuns is indexed the same way by i_SniperSelectedGun.
	/// </summary>
	public GameObject[]	 obj_Guns;
	public GameObject[]	 obj_SniperGuns;

	/// <summary>
	/// Hidden by CheckForUnlockAllButton once both unlock strings read "11111". Nothing in this
	/// class shows it again.
	/// </summary>
	public GameObject btn_UnlockAllGuns;
	#endregion

	#region GameModeDetails

	[Header("Gun Selection:")]
	public GameObject _goAssultGun;
	public GameObject _goSniperGun;
	public GameObject _goConsumable;
	public GameObject _goUpgrade;

	/// <summary>
	/// Index 0 is the normal tab sprite and index 1 the highlighted one, as used by
	/// SetRedColorForButton.
	/// </summary>
	public Sprite[] _goButtonImg;

	public GameObject _goPlaybutton;

	/// <summary>
	/// The tab whose index equals the number passed to SetRedColorForButton gets the highlighted
	/// sprite.
	/// </summary>
	public GameObject[] _ButtonArray;
	public GameObject _PreviewButton;
	public GameObject NextButton;
	public GameObject _Gunname;
	public Text GunDicriptionLevel;
	/// <summary>
	/// 0 selects the assault line and 1 the sniper line. EnteringGunSelection sets it from the
	/// level, and every Buy, Upgrade, AmmoBuy and video or share reward branches on it.
	/// </summary>
	public int i_GunModeNO = 0;
	public GameObject _sniperBtn;
	public GameObject _AssunltBtn;

	#endregion

	#region FollowObjects

	[Header("Follow")]
	public GameObject _goFreeCoin;

	public GameObject _FaceBookBtn;
	public GameObject _YouTubeBtn;
	public GameObject _InstagramBtn;
	public GameObject _TwiterBtn;

	#endregion

	#region Fade
	public Image _fadeImg;
	/// <summary>
	/// Last alpha reported by the fade tween. Each new fade starts from this value, so a fade that
	/// interrupts another carries on from the current shade and does not jump.
	/// </summary>
	float alphaVal = 0;
	#endregion

	/// <summary>
	/// Level ids in "theme_level" form for which EnteringGunSelection forces the sniper line.
	/// </summary>
	System.Collections.Generic.List<string> SniperLevelData = new System.Collections.Generic.List<string>()
	{
		"1_5", "1_8", "2_5", "2_8", "3_1", "3_5", "4_1", "4_7", "4_9", "5_1", "5_3", "5_8"
	};
	/// <summary>
	/// Ids for which sv_snipeTriggerFail is set true. Each of them also appears in SniperLevelData.
	/// </summary>
	System.Collections.Generic.List<string> DeathTriggerLevel= new System.Collections.Generic.List<string>()
	{
		"1_5", "2_8", "3_5", "4_1", "4_9"
	};


	#region visibility
	public GameObject obj_Store;
	#endregion

	/// <summary>
	/// Re-reads the coin labels and re-highlights the tab for the current mode each time the menu
	/// is enabled.
	/// </summary>
	void OnEnable(){
		if(Instance == null) {
			Instance = this;
		}
		UpdateCoinData();
		if (i_GunModeNO == 0) {
			SetRedColorForButton (0);
		} else {
			SetRedColorForButton (1);
		}
	}

	void OnDisable() {
		Instance = null;
	}


	/// <summary>
	/// Both coin labels show the same StaticVariables.CoinValue.
	/// </summary>
	public void UpdateCoinData() {
		txt_StoreCoin.text = (string.Empty + StaticVariables.CoinValue);
		txt_StoreGunCoin.text = (string.Empty + StaticVariables.CoinValue);
	}

	/// <summary>
	/// Unity runs Awake before OnEnable and Start, so the prefs seeded here exist before any unlock
	/// string is read.
	/// </summary>
	void Awake() {
		GunDicriptionLevel.text = " ";
		Instance = this;
		FadeOut();
		// First run only: "10000" marks assault slot 1 as owned, and each assault gun gets 100
		// ammo. The HasKey guard keeps the ammo gift from repeating.
		if(!PlayerPrefs.HasKey(StaticVariables.str_GunsUnlocked)) {
			PlayerPrefs.SetString(StaticVariables.str_GunsUnlocked, "10000");
		
			StaticVariables.Gun1_ammo += 100;
			StaticVariables.Gun2_ammo += 100 ;
			StaticVariables.Gun3_ammo += 100 ;
			StaticVariables.Gun4_ammo += 100 ;
			StaticVariables.Gun5_ammo += 100;
		}

		// Same one-time seeding for the sniper line, with Gun6 to Gun10 each getting 100 ammo.
		if(!PlayerPrefs.HasKey(StaticVariables.str_SniperGunsUnlocked)) {
			PlayerPrefs.SetString(StaticVariables.str_SniperGunsUnlocked, "10000");
			StaticVariables.Gun6_ammo += 100 ;
			StaticVariables.Gun7_ammo += 100 ;
			StaticVariables.Gun8_ammo += 100 ;
			StaticVariables.Gun9_ammo += 100 ;
			StaticVariables.Gun10_ammo += 100;
		}


		// GetInt returns 0 when the key is missing. The counter goes 1 to 5 over five Awakes; on
		// the sixth it becomes 6, which is greater than 5, so the arrow shows and the counter is
		// saved as 0.
		int arrowCount = PlayerPrefs.GetInt ("ArrowIndicator_Zombie");
		arrowCount = arrowCount + 1;

		if(arrowCount>5){
			obj_ArrowIndication.SetActive(true);
			arrowCount = 0;
		}

		PlayerPrefs.SetInt ("ArrowIndicator_Zombie",arrowCount);    


		CheckForUnlockAllButton();
		// Armor and gloves strings are seeded with four '0' characters if absent. They are not
		// read again in this class.
		if(!PlayerPrefs.HasKey(StaticVariables.str_ArmorPurchased)) {
			PlayerPrefs.SetString(StaticVariables.str_ArmorPurchased , "0000");
		}

		if(!PlayerPrefs.HasKey(StaticVariables.str_GlovesPurchased)) {
			PlayerPrefs.SetString(StaticVariables.str_GlovesPurchased , "0000");
		}
	}

	/// <summary>
	/// All objects are zeroed before the wait so none shows during the delay. Each then tweens to
	/// full size over 0.35s, started 0.1s apart. With five objects, mState is set 5 × 0.1 + 0.05 =
	/// 0.55s after the delay. Until then OnButtonClick dispatches on whatever menu state was set
	/// before.
	/// </summary>
	public IEnumerator EntryAnimation(e_MENU_STATE mState, float delaytime = 0.0f) {

		for(int i = 0; i < arr_ScalingObjects.Length; i++) {
			arr_ScalingObjects[i].transform.localScale=Vector3.zero;
		}

		yield return new WaitForSeconds(delaytime);
		for(int i = 0; i < arr_ScalingObjects.Length; i++) {
			iTween.ScaleTo(arr_ScalingObjects[i], iTween.Hash("scale" , Vector3.one , "time" , 0.35f , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.05f);

		StaticVariables.mMenuState = mState;
	}

	/// <summary>
	/// Start runs after Awake and OnEnable, so the prefs are seeded before the line and gun are
	/// chosen.
	/// </summary>
	void Start() {

		EnteringGunSelection();

	}

	void EnteringGunSelection() {

		// Both selections are clamped to 1..5, because they are used as selection - 1 indexes into
		// five-character strings and gun arrays.
		if(StaticVariables.i_SelectedGun > 5) {
			StaticVariables.i_SelectedGun = 5;
		}
		if(StaticVariables.i_SelectedGun < 1) {
			StaticVariables.i_SelectedGun = 1;
		}

		if(StaticVariables.i_SniperSelectedGun > 5) {
			StaticVariables.i_SniperSelectedGun = 5;
		}
		if(StaticVariables.i_SniperSelectedGun < 1) {
			StaticVariables.i_SniperSelectedGun = 1;
		}

		// Example: theme 3 and level 5 give "3_5". That id is in both lists, so
		// sv_snipeTriggerFail becomes true and the sniper branch runs.
		string CurrentLevelID = string.Empty + StaticVariables.m_iCurrentTheme+ "_" + StaticVariables.m_iCurrentLevel;
		if(DeathTriggerLevel.Contains(CurrentLevelID))
		{
			StaticVariables.sv_snipeTriggerFail = true;
		}else
		{
			StaticVariables.sv_snipeTriggerFail = false;
		}
		if(SniperLevelData.Contains(CurrentLevelID))
		{
			i_GunModeNO = 1;
			StaticVariables.sv_sniperGun = true;
			StaticVariables.mGameMode = e_GAME_MODE.Sniper;
			// OnEnbleSniperGun picks the selection from the unlock string first;
			// SetSniperGunVisibility then shows that gun and refreshes the panels, which
			// OnEnbleSniperGun does not do itself.
			OnEnbleSniperGun ();
			SetSniperGunVisibility ();
			SetRedColorForButton (1);
		}else
		{
			i_GunModeNO = 0;
			StaticVariables.sv_sniperGun = false;
			StaticVariables.mGameMode = e_GAME_MODE.Assult;
			OnEnableGunSelection ();
			SetVisibilityOfGuns ();
			SetRedColorForButton (0);
		}
		// Starts the entry animation with no delay. Menu state becomes GunSelection when the
		// animation finishes.
		StartCoroutine(EntryAnimation(e_MENU_STATE.GunSelection, 0.0f));
	}

	/// <summary>
	/// Both panels are hidden first, so exactly one of them is active when this returns.
	/// </summary>
	void setButtonsBasedOnGunUnlockStatus() {

		obj_Locked.SetActive(false);
		obj_Unlocked.SetActive(false);

		if(isSelectedGunPurchased()) {
			obj_Unlocked.SetActive(true);
			// For an owned gun the available ammo is copied. CheckForUpgradeAvailability then also
			// fills the stat bars and the bullet labels.
			setSelectedGunAmmo();
			CheckForUpgradeAvailability();
		} else {
			SetVideoButtonVisibilityAndCount();
			obj_Locked.SetActive(true);
			// getCostForGun also copies the gun's ammo into i_SelectedGun_avaAmmo as a side
			// effect.
			txt_BuyCost.text = string.Empty+getCostForGun();
			if(StaticVariables.i_SelectedGun == 2) {
				btnVideo.SetActive(true);
				btn_FB.SetActive(false);
				Btn_Buy.SetActive(false);
			}else if(StaticVariables.i_SelectedGun == 3) {
				btn_FB.SetActive(true);
				btnVideo.SetActive(false);
				Btn_Buy.SetActive(false);

			} else {
				btn_FB.SetActive(false);
				btnVideo.SetActive(false);
				Btn_Buy.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Sniper counterpart of setButtonsBasedOnGunUnlockStatus. It reads the sniper unlock string,
	/// sniper costs and sniper video counts, but uses the same shared panels and buttons.
	/// </summary>
	void SetButtonBasedOnSniperGunUnlockedStatus()
	{
		obj_Locked.SetActive(false);
		obj_Unlocked.SetActive(false);

		if(isSniperGunPurchased()) {
			obj_Unlocked.SetActive(true);
			SetSniperSelectedGunAmmo();
			CheckForSniperUpgradeAvailability();
		} else {
			SetVideoButtonVisibilityForSniper();
			obj_Locked.SetActive(true);
			txt_BuyCost.text = string.Empty+GetCostForSniperGun();
			if(StaticVariables.i_SniperSelectedGun == 2) {
				btnVideo.SetActive(true);
				btn_FB.SetActive(false);
				Btn_Buy.SetActive(false);
			}else if(StaticVariables.i_SniperSelectedGun == 3) {
				btn_FB.SetActive(true);
				btnVideo.SetActive(false);
				Btn_Buy.SetActive(false);

			} else {
				btn_FB.SetActive(false);
				btnVideo.SetActive(false);
				Btn_Buy.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Reads the character at selection - 1. Example: "10100" with selection 3 checks index 2,
	/// which is '1', so it returns true. Substring throws if the string is shorter than the
	/// selection number.
	/// </summary>
	bool isSelectedGunPurchased() {
		if(PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked).Substring(StaticVariables.i_SelectedGun-1, 1) == "1") {
			return true;
		}
		return false;
	}

	bool isSniperGunPurchased()
	{
		if(PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked).Substring(StaticVariables.i_SniperSelectedGun-1, 1) == "1") {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Slots 1 to 5 map to Gun1_ammo..Gun5_ammo. Any other value leaves i_SelectedGun_avaAmmo
	/// unchanged.
	/// </summary>
	void setSelectedGunAmmo() {
		switch(StaticVariables.i_SelectedGun) {
		case 1:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun1_ammo;
			break;
		case 2:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun2_ammo ;
			break;
		case 3:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun3_ammo ;
			break;
		case 4:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun4_ammo ;
			break;
		case 5:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun5_ammo ;
			break;
		}
	}

	/// <summary>
	/// Sniper slots 1 to 5 map to Gun6_ammo..Gun10_ammo and write into the same shared
	/// available-ammo value.
	/// </summary>
	void SetSniperSelectedGunAmmo()
	{
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun6_ammo;
			break;
		case 2:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun7_ammo ;
			break;
		case 3:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun8_ammo ;
			break;
		case 4:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun9_ammo ;
			break;
		case 5:
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun10_ammo ;
			break;
		}
	}
	/// <summary>
	/// Returns 0 when the sniper selection is outside 1..5. For slots 1 to 5 it also refreshes the
	/// shared available ammo.
	/// </summary>
	int GetCostForSniperGun()
	{
		int ammoCost = 0;
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1 :
			ammoCost = StaticVariables.i_Gun6Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun6_ammo;
			break;
		case 2:
			ammoCost = StaticVariables.i_Gun7Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun7_ammo ;
			break;
		case 3:
			ammoCost = StaticVariables.i_Gun8Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun8_ammo ;
			break;
		case 4:
			ammoCost = StaticVariables.i_Gun9Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun9_ammo ;
			break;
		case 5:
			ammoCost = StaticVariables.i_Gun10Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun10_ammo ;
			break;
		}
		return ammoCost;
	}
	/// <summary>
	/// Returns 0 when the selection is outside 1..5. OnPurchaseGunClick calls this twice, once for
	/// the check and once for the deduction.
	/// </summary>
	int getCostForGun() {
		int ammoCost = 0;
		switch(StaticVariables.i_SelectedGun) {
		case 1 :
			ammoCost = StaticVariables.i_Gun1Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun1_ammo;
			break;
		case 2:
			ammoCost = StaticVariables.i_Gun2Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun2_ammo ;
			break;
		case 3:
			ammoCost = StaticVariables.i_Gun3Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun3_ammo ;
			break;
		case 4:
			ammoCost = StaticVariables.i_Gun4Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun4_ammo ;
			break;
		case 5:
			ammoCost = StaticVariables.i_Gun5Cost;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun5_ammo ;
			break;
		}
		return ammoCost;
	}
	#region button action

	/// <summary>
	/// At slot 5 it returns with no sound and no change. Otherwise it plays the select sound, steps
	/// the active line's selection and redraws.
	/// </summary>
	void OnNextClick() {
		if(i_GunModeNO == 0) {
			if(StaticVariables.i_SelectedGun >= 5) {
				return;
			}

			if(EffectsSoundManager.Instance) {
				EffectsSoundManager.Instance.PlayGunSlectedSound();
			}
			StaticVariables.i_SelectedGun++;
			SetVisibilityOfGuns();
		}
		else
		{
			if(StaticVariables.i_SniperSelectedGun >= 5) {
				return;
			}

			if(EffectsSoundManager.Instance) {
				EffectsSoundManager.Instance.PlayGunSlectedSound();
			}
			StaticVariables.i_SniperSelectedGun++;
			SetSniperGunVisibility();
		}
	}

	/// <summary>
	/// Mirror of OnNextClick: at slot 1 it returns; otherwise it steps down and redraws.
	/// </summary>
	void OnPrevClick() {
		if(i_GunModeNO == 0) {
			if(StaticVariables.i_SelectedGun <= 1) {
				return;
			}

			if(EffectsSoundManager.Instance) {
				EffectsSoundManager.Instance.PlayGunSlectedSound();
			}
			StaticVariables.i_SelectedGun--;
			SetVisibilityOfGuns();
		}
		else
		{
			if(StaticVariables.i_SniperSelectedGun <= 1) {
				return;
			}

			if(EffectsSoundManager.Instance) {
				EffectsSoundManager.Instance.PlayGunSlectedSound();
			}
			StaticVariables.i_SniperSelectedGun--;
			SetSniperGunVisibility();

		}
	}

	/// <summary>
	/// Every gun is zero-scaled and deactivated, so the chosen one grows from nothing over 0.25s.
	/// </summary>
	void SetVisibilityOfGuns() {
		for(int i = 0; i < obj_Guns.Length; i++) {
			obj_Guns[i].transform.localScale = Vector3.zero;
			obj_Guns[i].SetActive(false);
		}

		obj_Guns[StaticVariables.i_SelectedGun-1].SetActive(true);
		iTween.ScaleTo(obj_Guns[StaticVariables.i_SelectedGun-1] , iTween.Hash("scale" , Vector3.one , "time" , 0.25f ,"easetype" , iTween.EaseType.easeOutSine));

		// At an end only that end's button is changed; the other keeps its current state. Between
		// the ends both are shown.
		if(StaticVariables.i_SelectedGun<=1) {
			btn_Prev.SetActive(false);
		} else if(StaticVariables.i_SelectedGun >= 5) {
			btn_Next.SetActive(false);
		} else {
			btn_Prev.SetActive(true);
			btn_Next.SetActive(true);
		}

		// Panels and name are refreshed after the model so they match the new selection.
		setButtonsBasedOnGunUnlockStatus();
		SetGunName();
	}

	/// <summary>
	/// Sniper counterpart of SetVisibilityOfGuns. It shares btn_Prev and btn_Next and applies the
	/// same 1..5 end rule.
	/// </summary>
	void SetSniperGunVisibility()
	{
		for(int i=0;i<obj_SniperGuns.Length;i++)
		{
			obj_SniperGuns[i].transform.localScale = Vector3.zero;
			obj_SniperGuns[i].SetActive(false);
		}
		obj_SniperGuns[StaticVariables.i_SniperSelectedGun-1].SetActive(true);
		iTween.ScaleTo(obj_SniperGuns [StaticVariables.i_SniperSelectedGun - 1], iTween.Hash ("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine));
		if(StaticVariables.i_SniperSelectedGun<=1) {
			btn_Prev.SetActive(false);
		} else if(StaticVariables.i_SniperSelectedGun >= 5) {
			btn_Next.SetActive(false);
		} else {
			btn_Prev.SetActive(true);
			btn_Next.SetActive(true);
		}

		SetButtonBasedOnSniperGunUnlockedStatus();
		SetGunName();
	}


	void SetGunName() {
		if(StaticVariables.i_SelectedGun == 1) {
			txt_GunName.text = "";
		} else if(StaticVariables.i_SelectedGun == 2) {
			txt_GunName.text = "";
		} else if(StaticVariables.i_SelectedGun == 3) {
			txt_GunName.text = "";
		} else if(StaticVariables.i_SelectedGun == 4) {
			txt_GunName.text = "";
		} else if(StaticVariables.i_SelectedGun == 5) {
			txt_GunName.text = "";
		}
	}

	/// <summary>
	/// Highlights the tab at index No and resets all others. The play button is shown only when No
	/// is neither 0 nor 1. Example: No = 1 highlights the sniper tab and hides play.
	/// </summary>
	public void SetRedColorForButton(int No)
	{
		_goPlaybutton.SetActive(false);
		for(int i = 0; i<_ButtonArray.Length; i++)
		{
			if(i == No)
			{
				_ButtonArray[i].GetComponent<Image>().sprite = _goButtonImg[1];
			}else
			{
				_ButtonArray[i].GetComponent<Image>().sprite = _goButtonImg[0];
			}
		}
		if(No == 0 || No == 1)
		{
			_goPlaybutton.SetActive(false);
		}else
		{
			_goPlaybutton.SetActive(true);
		}
	}

	/// <summary>
	/// Button names that match no branch for the current menu state do nothing. Navigation branches
	/// set mMenuState to None before starting their coroutine, so further clicks are ignored until
	/// the coroutine sets a state again.
	/// </summary>
	public void OnButtonClick(string _btnName) {
		GunDicriptionLevel.text = " ";
		if(EffectsSoundManager.Instance){
			EffectsSoundManager.Instance.PlayButtonSound();
		}
		switch(StaticVariables.mMenuState) {
			#region GunSelection

		case e_MENU_STATE.GunSelection:
			if(_btnName == "Next") {
				OnNextClick();
			} else if(_btnName == "Prev") {
				OnPrevClick();
			} else if(_btnName == "Buy") {

				// Buy, Upgrade and AmmoBuy each route to the assault or sniper version based on
				// i_GunModeNO.
				if (i_GunModeNO == 0) {
					OnPurchaseGunClick();
				} else {
					OnPurchaseSniperGunClick();
				}


			} else if(_btnName == "FBConnect") {
				// The share result comes back through OnExternalCallBack, which grants the
				// selected gun via OnFBConnectPurchaseSuccess.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, OnExternalCallBack);
				print("facebookshare success");
			} else if(_btnName == "Play") {
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine(GoToGamePlay(StaticVariables.f_DelayForButtonClick));
			} else if(_btnName == "Upgrade") {

				if (i_GunModeNO == 0) {
					OnUpgradeClick();
				} else {

					print("calling");
					OnUpgradeClickForSniper();
				}

			}else if(_btnName == "AmmoBuy") {
				if (i_GunModeNO == 0) {
					OnPurchaseAmmo();
				} else {
					OnPurchaseForSniperAmmo();
				}
			} else if( _btnName == "Store") {
				obj_ArrowIndication.SetActive(false);
				// Page 3 is requested on the store before it is shown. The coin-shortage paths
				// below set the same page.
				obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			}else if( _btnName == "Follow") {
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine(ShowFollowPage(StaticVariables.f_DelayForButtonClick));
			}else if(_btnName == "AssultGun")
			{
				// When the sniper line is active, the assault tab only shows the message and the
				// mode stays 1. Otherwise the assault line is rebuilt and highlighted.
				GunDicriptionLevel.GetComponent<TextFadeout> ().Fadein ();
				GunDicriptionLevel.GetComponent<TextFadeout> ().FadeOut ();
				if(i_GunModeNO == 1){
					GunDicriptionLevel.text = "You should equip Sniper gun for this level";
				}else
				{
					if(i_GunModeNO!=1)
					{
						i_GunModeNO = 0;
					}
						OnEnableGunSelection();
						SetVisibilityOfGuns ();
						SetRedColorForButton(0);
				}

			}else if(_btnName == "SniperGun")
			{
				GunDicriptionLevel.GetComponent<TextFadeout> ().Fadein ();
				GunDicriptionLevel.GetComponent<TextFadeout> ().FadeOut ();
				// When the assault line is active, the sniper tab only shows the message and the
				// mode stays 0. Otherwise the sniper line is rebuilt.
				if(i_GunModeNO == 0)
				{
					GunDicriptionLevel.text = "You should equip Assault gun for this level";
				}else
				{
					if(i_GunModeNO!=1)
					{
						i_GunModeNO = 1;
					}
						OnEnbleSniperGun();
					SetSniperGunVisibility ();
					SetRedColorForButton(1);
				}

			}
			else if(_btnName == "Back") {
				// GoToLevelSelect also records GunSelection as the previous menu state before
				// leaving.
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine(GoToLevelSelect(StaticVariables.f_DelayForButtonClick));
			} else if(_btnName == "CoinAds") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
			} else if(_btnName == "WatchVideo") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, OnExternalCallBack);
			} else if(_btnName == "MoreGames") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
			} else if(_btnName == "UnlockGuns") {
				// On success OnExternalCallBack unlocks all ten guns and rechecks the unlock-all
				// button.
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllUpgrades, OnExternalCallBack);
			}
			break;
			#endregion
			#region Store
		case e_MENU_STATE.Store:
			// Coin labels are refreshed before the store closes. CloseStore restores the
			// GunSelection state at its end.
			if(_btnName == "Back") {
				UpdateCoinData();
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine(CloseStore(StaticVariables.f_DelayForButtonClick));
			} else if(_btnName == "MoreGames") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
			} else if(_btnName == "CoinAds") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
			}
			break;
			#endregion
			#region Follow
		case e_MENU_STATE.Follow:
			// These are separate if statements, not else-if, but a name can match only one of
			// them.
			if (_btnName == "Back") {
				UpdateCoinData ();
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine (CloseFollowPage (StaticVariables.f_DelayForButtonClick));
			}
			if(_btnName == "Freecoin") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
			}
			// The claim flag is saved as soon as the call is made, and CheckForFreeCash then hides
			// the button. The same pattern is used for YouTube, Twitter and Instagram below.
			if(_btnName == "Facebook") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_FB);
				PlayerPrefs.SetInt("Like_FreeCash",1);
				CheckForFreeCash();
			}
			if(_btnName == "Youtube") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Youtube);
				PlayerPrefs.SetInt("Subscribe_FreeCash",1);
				CheckForFreeCash();
			}
			if(_btnName == "Twiter") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_twitter);
				PlayerPrefs.SetInt("Follow_FreeCash",1);
				CheckForFreeCash();
			}
			if(_btnName == "Instagram") {
				if(ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Insta);
				PlayerPrefs.SetInt("InstaFollow_FreeCash",1);
				CheckForFreeCash();
			}
			if(_btnName == "Download") {
			}
			break;
			#endregion
		}
	}
	/// <summary>
	/// Only the presence of each key matters, not its stored value. Buttons are only ever hidden
	/// here.
	/// </summary>
	void CheckForFreeCash()
	{
		if (PlayerPrefs.HasKey ("Like_FreeCash"))
		{
			_FaceBookBtn.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("Follow_FreeCash")) {
			_TwiterBtn.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("Subscribe_FreeCash")) {
			_YouTubeBtn.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("InstaFollow_FreeCash")) {
			_InstagramBtn.SetActive (false); 
		}
	}

	/// <summary>
	/// Selection becomes the highest owned slot. Example: "10100" gives 3. The assignment sits
	/// inside the loop, so an empty string leaves the selection unchanged, and a string with no '1'
	/// gives 0.
	/// </summary>
	public void OnEnableGunSelection()
	{
		string _gunSelected = PlayerPrefs.GetString (StaticVariables.str_GunsUnlocked);
		int _newgun = 0;
		for (int j = 0; j < _gunSelected.Length; j++) {
			if (_gunSelected [j] == '1') {
				_newgun = j + 1;
			}
			StaticVariables.i_SelectedGun = _newgun;
		}
		// Shows the group for the current mode. The AssultGun tab calls this only in mode 0.
		if (i_GunModeNO == 0) {
			_goAssultGun.SetActive (true);
			_goSniperGun.SetActive (false);
		} else {
			_goAssultGun.SetActive (false);
			_goSniperGun.SetActive (true);
		}

		_PreviewButton.SetActive(true);
		NextButton.SetActive(true);
		_Gunname.SetActive(true);
		// Panels are refreshed for the chosen slot before the upgrade and consumable pages are
		// hidden.
		setButtonsBasedOnGunUnlockStatus();

		DisableUpgradePages();


	}

	/// <summary>
	/// Picks the highest owned sniper slot the same way as OnEnableGunSelection. It does not
	/// refresh the panels, so every caller follows it with SetSniperGunVisibility.
	/// </summary>
	public void OnEnbleSniperGun()
	{
		string _gunSelected = PlayerPrefs.GetString (StaticVariables.str_SniperGunsUnlocked);
		int _newgun = 0;
		for (int j = 0; j < _gunSelected.Length; j++) {
			if (_gunSelected [j] == '1') {
				_newgun = j + 1;
			}
			StaticVariables.i_SniperSelectedGun = _newgun;
		}
		_goAssultGun.SetActive (false);
		_goSniperGun.SetActive (true);
		_PreviewButton.SetActive (true);
		NextButton.SetActive (true);

		DisableUpgradePages ();
	}
		


	/// <summary>
	/// Hides both gun groups and the preview and next buttons. Panels and the name object are left
	/// as they are.
	/// </summary>
	public void OnDisableSniperGun(){
		_goAssultGun.SetActive(false);
		_goSniperGun.SetActive(false);
		_PreviewButton.SetActive(false);
		NextButton.SetActive(false);
	}

	/// <summary>
	/// Hides the assault group, both panels, navigation and the name object. The sniper group is
	/// not touched.
	/// </summary>
	public void OnDisableGunSelection()
	{
		_goAssultGun.SetActive(false);
		obj_Locked.SetActive(false);
		obj_Unlocked.SetActive(false);
		_PreviewButton.SetActive(false);
		NextButton.SetActive(false);
		_Gunname.SetActive(false);
	}

	void DisableUpgradePages() {
		_goUpgrade.SetActive(false);
		_goConsumable.SetActive(false);
	}


	/// <summary>
	/// Both lines must be fully owned. One fully owned line is not enough to hide the button.
	/// </summary>
	void CheckForUnlockAllButton() {

		if(PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked) == "11111"&&PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked)=="11111" ) {
			btn_UnlockAllGuns.SetActive(false);
		}
	}


	/// <summary>
	/// Only the three states that carry a callback are handled. Any other state is ignored.
	/// </summary>
	public void OnExternalCallBack(eBUTTON_CALL_STATE mBtnState) {
		switch(mBtnState) {
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			VideoUnlockGun();

			break;
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:

			UnlockAllGunbutton();
			CheckForUnlockAllButton();

			break;
		case eBUTTON_CALL_STATE.FBShare:
			OnFBConnectPurchaseSuccess();
			break;
		}
	}



	/// <summary>
	/// Routes a finished video to the counter of the active line's selected gun.
	/// </summary>
	public void VideoUnlockGun() {
		if (i_GunModeNO == 0) {

			OnGunPurchaseVideoSuccess();	
		} else {

			OnSniperGunPurchaseVideoSuccess();
		}
	}


	/// <summary>
	/// Grants the selected gun of the active line without charging coins.
	/// </summary>
	public void UnlockWithButton(){
		if (i_GunModeNO == 0) {
			OnGunPurchaseSuccess ();
		} else {
			OnSniperGunPurchaseSuccess ();
		}
	}

	/// <summary>
	/// Overwrites both unlock strings with "11111", then refreshes both panel sets, updates the
	/// unlock-all button and checks achievements.
	/// </summary>
	public void UnlockAllGunbutton() {
		PlayerPrefs.SetString(StaticVariables.str_GunsUnlocked, "11111");
		PlayerPrefs.SetString(StaticVariables.str_SniperGunsUnlocked,"11111");
		setButtonsBasedOnGunUnlockStatus();
		SetButtonBasedOnSniperGunUnlockedStatus();
		CheckForUnlockAllButton();
		if(ZombieAchievementHandler.Instance)
		{
			ZombieAchievementHandler.Instance.CheckForAchievements();
		}
	}
	#endregion

	#region scene fader
	/// <summary>
	/// The fade-in takes 0.25s but the load starts after 0.15s. The target scene name is left in
	/// str_SceneToLoad and the LoadingPage scene is loaded.
	/// </summary>
	IEnumerator GoToLevelSelect(float delayTime) {
		StaticVariables.mMenuState = e_MENU_STATE.None;
		StaticVariables.mPreviousMenuState = e_MENU_STATE.GunSelection;
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.15f);
		StaticVariables.str_SceneToLoad = "LevelSelectionScene";
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingPage");
	}
	/// <summary>
	/// Same fade-and-load sequence as GoToLevelSelect, targeting the scene stored in
	/// str_LsSceneSelected.
	/// </summary>
	IEnumerator GoToGamePlay(float delayTime) {
		StaticVariables.mMenuState = e_MENU_STATE.None;
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.15f);
		StaticVariables.str_SceneToLoad = StaticVariables.str_LsSceneSelected;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingPage");
	}
	#endregion
	/// <summary>
	/// If coins are short, it opens the store and returns without changing ammo or coins. Otherwise
	/// it adds the current upgrade level's reload amount. Example: 500 coins, cost 200, reload 30
	/// and ammo 100 give ammo 130 and coins 300.
	/// </summary>
	void OnPurchaseAmmo() {

		if(StaticVariables.CoinValue < StaticVariables.i_AmmoPurchaseCost) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
	        StaticVariables.mMenuState = e_MENU_STATE.None;
			StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}
		switch(StaticVariables.i_SelectedGun) {
		case 1:
			StaticVariables.Gun1_ammo+= StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun1_ammo;
			break;
		case 2:
			StaticVariables.Gun2_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun2_ammo ;
			break;
		case 3:
			StaticVariables.Gun3_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun3_ammo ;
			break;
		case 4:
			StaticVariables.Gun4_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun4_ammo ;
			break;
		case 5:
			StaticVariables.Gun5_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun5_ammo ;
			break;
		}

		// The achievement counter is raised before CheckForAchievements so the check sees this
		// purchase.
		StaticVariables.ACH_AmmoCount++;

		if(ZombieAchievementHandler.Instance)
		{
			ZombieAchievementHandler.Instance.CheckForAchievements();
		}
		
		// Coins are deducted only after the ammo change. The bullet and coin labels are then
		// redrawn.
		StaticVariables.CoinValue  -= StaticVariables.i_AmmoPurchaseCost;
		SetBulletCounts();
		UpdateCoinData();
        ExternalInterfaceHandler.Instance.ShowToastMsg(" Ammo Purchased Successfully");
	}
	/// <summary>
	/// Sniper counterpart of OnPurchaseAmmo. It adds the same shared reload amount to Gun6..Gun10
	/// ammo by sniper slot.
	/// </summary>
	void OnPurchaseForSniperAmmo()
	{
		if(StaticVariables.CoinValue < StaticVariables.i_AmmoPurchaseCost) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
			StaticVariables.mMenuState = e_MENU_STATE.None;
			StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1:
			StaticVariables.Gun6_ammo+= StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun6_ammo;
			break;
		case 2:
			StaticVariables.Gun7_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun7_ammo ;
			break;
		case 3:
			StaticVariables.Gun8_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun8_ammo ;
			break;
		case 4:
			StaticVariables.Gun9_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun9_ammo ;
			break;
		case 5:
			StaticVariables.Gun10_ammo += StaticVariables.i_SelectedGun_ReloadAmmo;
			StaticVariables.i_SelectedGun_avaAmmo = StaticVariables.Gun10_ammo ;
			break;
		}
		StaticVariables.ACH_AmmoCount++;

		if(ZombieAchievementHandler.Instance)
		{
			ZombieAchievementHandler.Instance.CheckForAchievements();
		}

		StaticVariables.CoinValue  -= StaticVariables.i_AmmoPurchaseCost;
		SetBulletCounts();
		UpdateCoinData();
		ExternalInterfaceHandler.Instance.ShowToastMsg(" Ammo Purchased Successfully");

	}

	#region video unlock
	/// <summary>
	/// Each callback adds one to the saved counter for this slot. Once the count reaches the slot's
	/// requirement the gun is granted; otherwise the remaining count is redrawn. Example:
	/// requirement 3, two watched, third arrives, 3 ≥ 3 grants. The counter is not reset
	/// afterwards.
	/// </summary>
	public void OnGunPurchaseVideoSuccess() {


		int _VideoCount = PlayerPrefs.GetInt("VideoGun_Zombie_"+StaticVariables.i_SelectedGun);
		_VideoCount +=1;

		PlayerPrefs.SetInt("VideoGun_Zombie_"+StaticVariables.i_SelectedGun, _VideoCount);

		if(_VideoCount >= getVideoToSeeBasedOnSelectedGun()) {
			OnGunPurchaseSuccess();
		} else {
			SetVideoButtonVisibilityAndCount();
		}
	}

	public void OnSniperGunPurchaseVideoSuccess()
	{
		// Sniper counts are stored under the str_VideoToWatch prefix plus the sniper slot number.
		int _VideoCount = PlayerPrefs.GetInt(StaticVariables.str_VideoToWatch+StaticVariables.i_SniperSelectedGun);
		_VideoCount +=1;

		PlayerPrefs.SetInt(StaticVariables.str_VideoToWatch+StaticVariables.i_SniperSelectedGun, _VideoCount);

		if(_VideoCount >= getVideoToSeeBasedOnSniperSelectedGun()) {
			OnSniperGunPurchaseSuccess();
		} else {
			SetVideoButtonVisibilityForSniper();
		}
	}
	/// <summary>
	/// Gives the number of videos required for assault slots 1 to 5, or 0 for any other selection.
	/// </summary>
	int getVideoToSeeBasedOnSelectedGun() {
		int videoToSee = 0;
		switch(StaticVariables.i_SelectedGun) {
		case 1 :
			videoToSee = StaticVariables.i_Gun1Video;
			break;
		case 2:
			videoToSee = StaticVariables.i_Gun2Video;
			break;
		case 3:
			videoToSee = StaticVariables.i_Gun3Video;
			break;
		case 4:
			videoToSee = StaticVariables.i_Gun4Video;
			break;
		case 5:
			videoToSee = StaticVariables.i_Gun5Video;
			break;
		}
		return videoToSee;
	}

	/// <summary>
	/// Sniper counterpart of getVideoToSeeBasedOnSelectedGun, reading i_Gun6Video to i_Gun10Video
	/// by slot.
	/// </summary>
	int getVideoToSeeBasedOnSniperSelectedGun()
	{
		int videoToSee = 0;
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1 :
			videoToSee = StaticVariables.i_Gun6Video;
			break;
		case 2:
			videoToSee = StaticVariables.i_Gun7Video;
			break;
		case 3:
			videoToSee = StaticVariables.i_Gun8Video;
			break;
		case 4:
			videoToSee = StaticVariables.i_Gun9Video;
			break;
		case 5:
			videoToSee = StaticVariables.i_Gun10Video;
			break;
		}
		return videoToSee;
	}

	/// <summary>
	/// Example: 3 required and 1 watched shows "2".
	/// </summary>
	void SetVideoButtonVisibilityAndCount() {
		int _VideoCount = PlayerPrefs.GetInt("VideoGun_Zombie_"+StaticVariables.i_SelectedGun);
		int _Videoremains = getVideoToSeeBasedOnSelectedGun();
		_Videoremains -= _VideoCount;
		txt_VideoAdsCount.text = string.Empty + _Videoremains;
	}

	void SetVideoButtonVisibilityForSniper()
	{
		int _VideoCount = PlayerPrefs.GetInt(StaticVariables.str_VideoToWatch+StaticVariables.i_SniperSelectedGun);
		int _Videoremains = getVideoToSeeBasedOnSniperSelectedGun();
		_Videoremains -= _VideoCount;
		txt_VideoAdsCount.text = string.Empty + _Videoremains;
	}
	#endregion

	#region purchase gun

	/// <summary>
	/// The check uses greater-than, so having exactly the price is enough. Coins are deducted
	/// before the gun is granted.
	/// </summary>
	void OnPurchaseGunClick() {
		if(getCostForGun() > StaticVariables.CoinValue) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
            StaticVariables.mMenuState = e_MENU_STATE.None;
            StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}
		StaticVariables.CoinValue -= getCostForGun();
		UpdateCoinData();

		OnGunPurchaseSuccess();

	}

	/// <summary>
	/// Sniper counterpart of OnPurchaseGunClick, priced by GetCostForSniperGun.
	/// </summary>
	void OnPurchaseSniperGunClick()
	{
		if(GetCostForSniperGun() > StaticVariables.CoinValue) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
			StaticVariables.mMenuState = e_MENU_STATE.None;
			StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}
		StaticVariables.CoinValue -= GetCostForSniperGun();
		UpdateCoinData();

		OnSniperGunPurchaseSuccess();

	}

	/// <summary>
	/// Flips the character at selection - 1 and rebuilds the string. Example: "10000" with slot 4
	/// becomes "10010". The panels then switch to the unlocked view.
	/// </summary>
	void OnGunPurchaseSuccess() {
		string TempPurchase = PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked);
		char[] _strGunUnlock = TempPurchase.ToCharArray();
		_strGunUnlock[StaticVariables.i_SelectedGun-1] = '1';

		TempPurchase = string.Empty;
		for(int i = 0; i < _strGunUnlock.Length; i++) {
			TempPurchase += string.Empty + _strGunUnlock[i];
		}
		PlayerPrefs.SetString(StaticVariables.str_GunsUnlocked, TempPurchase);

		Debug.Log("Gun State: " + PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		setButtonsBasedOnGunUnlockStatus();
		CheckForUnlockAllButton();
		if(ZombieAchievementHandler.Instance)
		{
			ZombieAchievementHandler.Instance.CheckForAchievements();
		}

		ExternalInterfaceHandler.Instance.ShowToastMsg(" Gun Purchased Successfully");
	}

	/// <summary>
	/// Same flip on the sniper string, followed by a refresh of the sniper panels.
	/// </summary>
	void OnSniperGunPurchaseSuccess()
	{
		string TempPurchase = PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked);
		char[] _strGunUnlock = TempPurchase.ToCharArray();
		_strGunUnlock[StaticVariables.i_SniperSelectedGun-1] = '1';
		TempPurchase = string.Empty;
		for(int i = 0; i < _strGunUnlock.Length; i++) {
			TempPurchase += string.Empty + _strGunUnlock[i];
		}
		PlayerPrefs.SetString(StaticVariables.str_SniperGunsUnlocked, TempPurchase);

		Debug.Log("Gun State: " + PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		SetButtonBasedOnSniperGunUnlockedStatus();
		CheckForUnlockAllButton();
		if(ZombieAchievementHandler.Instance)
		{
			ZombieAchievementHandler.Instance.CheckForAchievements();
		}

		ExternalInterfaceHandler.Instance.ShowToastMsg(" Gun Purchased Successfully");
	}

	/// <summary>
	/// Grants the active line's selected gun as the reward for the Facebook share.
	/// </summary>
	void OnFBConnectPurchaseSuccess() {
		if (i_GunModeNO == 0) {
			OnGunPurchaseSuccess ();
		} else {
			OnSniperGunPurchaseSuccess ();
		}
	}

	/// <summary>
	/// Both values come from StaticVariables. They must be set by ShowUpgradeProgressBar or an ammo
	/// lookup first.
	/// </summary>
	void SetBulletCounts() {

		txt_MaxiReloadCount.text = string.Empty+StaticVariables.i_SelectedGun_ReloadAmmo;
		txt_AvaliableBullet.text = ("/" + StaticVariables.i_SelectedGun_avaAmmo);

	}

	#endregion

	#region Upgrade Purchase
	/// <summary>
	/// The toast is shown before the coins are deducted. The stored level is then raised by
	/// OnUpgradeSuccessForGun.
	/// </summary>
	void OnUpgradeClick() {

		print (getUpgradeCost () + "Normal value");
		if(StaticVariables.CoinValue < getUpgradeCost()) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
			StaticVariables.mMenuState = e_MENU_STATE.None;
			StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}

        ExternalInterfaceHandler.Instance.ShowToastMsg("Successfully Upgraded");
		StaticVariables.CoinValue -= getUpgradeCost();
		UpdateCoinData();
		OnUpgradeSuccessForGun();
	}

	/// <summary>
	/// Sniper counterpart of OnUpgradeClick, priced by getSniperUpgradeCost.
	/// </summary>
	void OnUpgradeClickForSniper()
	{
		print (getSniperUpgradeCost () + "Sniper value");

		if(StaticVariables.CoinValue < getSniperUpgradeCost()) {
			obj_Store.GetComponent<StorePageHandler>().i_PageToOpen = 3;
			StaticVariables.mMenuState = e_MENU_STATE.None;
			StartCoroutine(ShowStorePage(StaticVariables.f_DelayForButtonClick));
			return;
		}

		ExternalInterfaceHandler.Instance.ShowToastMsg("Successfully Upgraded");
		StaticVariables.CoinValue -= getSniperUpgradeCost();
		UpdateCoinData();
		OnUpgradeSniperSuccessForGun();
	}
	/// <summary>
	/// The current level's details fill the current bars. Example: ammo 50 gives 0.5, damage 100
	/// gives 100/200 = 0.5, range 200 gives 200/400 = 0.5.
	/// </summary>
	void ShowUpgradeProgressBar() {

		print ("calling Normal value");

		txt_UpgradeCost.text = string.Empty+getUpgradeCost();
		int state = getUpgradeStateForSelectedGun();
		UpgradeDetails _classValue = getUpgradeValueClass(state);
		if(_classValue != null) {
			img_ArmorUpgrade.fillAmount = _classValue.i_Ammo/100.0f;
			img_DamageUpgrade.fillAmount = _classValue.i_Damage/200.0f;
			img_RangeUpgrade.fillAmount = _classValue.i_Range/400.0f;
		}
		// These writes set the reload amount that OnPurchaseAmmo adds, along with damage and
		// range.
		StaticVariables.i_SelectedGun_ReloadAmmo = _classValue.i_Ammo;
		StaticVariables.i_SelectedGun_Damage = _classValue.i_Damage;
		StaticVariables.i_SelectedGun_Range = _classValue.i_Range;

		// At level 3 no next level is fetched, so the next bars repeat the current values.
		if(state < 3)
			_classValue = getUpgradeValueClass(state + 1);
		if(_classValue != null) {
			img_ArmorNextUpgrade.fillAmount = _classValue.i_Ammo/100.0f;
			img_DamageNextUpgrade.fillAmount = _classValue.i_Damage/200.0f;
			img_RangeNextUpgrade.fillAmount = _classValue.i_Range/400.0f;
		}

		SetBulletCounts();
	}

	/// <summary>
	/// Sniper counterpart of ShowUpgradeProgressBar. It uses the same bars and the same 100/200/400
	/// divisors.
	/// </summary>
	void ShowUpgradeProgressBarForSniperGun()
	{
		print ("calling Sniper value : "+getSniperUpgradeCost ());

		txt_UpgradeCost.text = string.Empty+getSniperUpgradeCost();
		int state = getUpgradeStateForSniperSelectedGun();
		UpgradeDetails _classValue = getSniperUpgradeValueClass(state);
		if(_classValue != null) {
			img_ArmorUpgrade.fillAmount = _classValue.i_Ammo/100.0f;
			img_DamageUpgrade.fillAmount = _classValue.i_Damage/200.0f;
			img_RangeUpgrade.fillAmount = _classValue.i_Range/400.0f;
		}
		StaticVariables.i_SelectedGun_ReloadAmmo = _classValue.i_Ammo;
		StaticVariables.i_SelectedGun_Damage = _classValue.i_Damage;
		StaticVariables.i_SelectedGun_Range = _classValue.i_Range;
		
		if(state < 3)
			_classValue = getSniperUpgradeValueClass(state + 1);
		if(_classValue != null) {
			img_ArmorNextUpgrade.fillAmount = _classValue.i_Ammo/100.0f;
			img_DamageNextUpgrade.fillAmount = _classValue.i_Damage/200.0f;
			img_RangeNextUpgrade.fillAmount = _classValue.i_Range/400.0f;
		}
		
		SetBulletCounts();
	}
	/// <summary>
	/// Three upgrades is the maximum, so the button shows only below level 3. The bars are redrawn
	/// in either case.
	/// </summary>
	void CheckForUpgradeAvailability() {
		if(getUpgradeStateForSelectedGun() < 3) {
			btn_UpgradeGun.SetActive(true);
		} else {
			btn_UpgradeGun.SetActive(false);
		}

		ShowUpgradeProgressBar();
	}
	void CheckForSniperUpgradeAvailability()
	{
		if(getUpgradeStateForSniperSelectedGun() < 3) {
			btn_UpgradeGun.SetActive(true);
		} else {
			btn_UpgradeGun.SetActive(false);
		}

		ShowUpgradeProgressBarForSniperGun();
	}
	/// <summary>
	/// Levels 0 to 3 map to scr_Start and scr_Upgrade1 to scr_Upgrade3 of the selected slot's
	/// table. Any other slot or level returns null.
	/// </summary>
	UpgradeDetails getUpgradeValueClass(int value) {
		UpgradeDetails _classValue = null;
		switch(StaticVariables.i_SelectedGun) {
		case 1 :
			if(value == 0) {
				_classValue = Gun1UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classValue = Gun1UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classValue = Gun1UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classValue = Gun1UpgradeValue.scr_Upgrade3;
			}
			break;
		case 2:
			if(value == 0) {
				_classValue = Gun2UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classValue = Gun2UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classValue = Gun2UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classValue = Gun2UpgradeValue.scr_Upgrade3;
			}
			break;
		case 3:
			if(value == 0) {
				_classValue = Gun3UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classValue = Gun3UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classValue = Gun3UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classValue = Gun3UpgradeValue.scr_Upgrade3;
			}
			break;
		case 4:
			if(value == 0) {
				_classValue = Gun4UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classValue = Gun4UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classValue = Gun4UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classValue = Gun4UpgradeValue.scr_Upgrade3;
			}
			break;
		case 5:
			if(value == 0) {
				_classValue = Gun5UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classValue = Gun5UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classValue = Gun5UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classValue = Gun5UpgradeValue.scr_Upgrade3;
			}
			break;
		}
		return _classValue;
	}
	UpgradeDetails getSniperUpgradeValueClass(int value)
	{
		UpgradeDetails _classvalue = null;
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1 :
			if(value == 0) {
				_classvalue = Gun6UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classvalue = Gun6UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classvalue = Gun6UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classvalue = Gun6UpgradeValue.scr_Upgrade3;
			}
			break;
		case 2:
			if(value == 0) {
				_classvalue = Gun7UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classvalue = Gun7UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classvalue = Gun7UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classvalue = Gun7UpgradeValue.scr_Upgrade3;
			}
			break;
		case 3:
			if(value == 0) {
				_classvalue = Gun8UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classvalue = Gun8UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classvalue = Gun8UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classvalue = Gun8UpgradeValue.scr_Upgrade3;
			}
			break;
		case 4:
			if(value == 0) {
				_classvalue = Gun9UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classvalue = Gun9UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classvalue = Gun9UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classvalue = Gun9UpgradeValue.scr_Upgrade3;
			}
			break;
		case 5:
			if(value == 0) {
				_classvalue = Gun10UpgradeValue.scr_Start;
			} else if(value == 1) {
				_classvalue = Gun10UpgradeValue.scr_Upgrade1;
			} else if(value == 2) {
				_classvalue = Gun10UpgradeValue.scr_Upgrade2;
			} else if(value == 3) {
				_classvalue = Gun10UpgradeValue.scr_Upgrade3;
			}
			break;
		}
		return _classvalue;
	}
	/// <summary>
	/// Key is the sniper prefix, "_" and the slot number. A missing key reads as 0, the starting
	/// level.
	/// </summary>
	int getUpgradeStateForSniperSelectedGun()
	{
		return PlayerPrefs.GetInt(StaticVariables.str_SelectedSniperGunUpgrade+"_"+StaticVariables.i_SniperSelectedGun);
	}
	/// <summary>
	/// The assault line uses its own key prefix, so assault and sniper slots with the same number
	/// don't share a level.
	/// </summary>
	int getUpgradeStateForSelectedGun() {
		return PlayerPrefs.GetInt(StaticVariables.str_SelectedGunUpgrade + "_" + StaticVariables.i_SelectedGun);
	}
	/// <summary>
	/// Returns the price of the next level: level 0 gives the first upgrade price, 1 the second, 2
	/// the third. Level 3 or any other value gives 0.
	/// </summary>
	int getUpgradeCost() {
		int _upgradeCost = 0;
		int upgradeState = getUpgradeStateForSelectedGun();
		switch(StaticVariables.i_SelectedGun) {
		case 1 :
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun1_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun1_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun1_Upgrade3;
			}
			break;
		case 2:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun2_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun2_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun2_Upgrade3;
			}
			break;
		case 3:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun3_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun3_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun3_Upgrade3;
			}
			break;
		case 4:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun4_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun4_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun4_Upgrade3;
			}
			break;
		case 5:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun5_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun5_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun5_Upgrade3;
			}
			break;
		}
		return _upgradeCost;
	}
	/// <summary>
	/// Sniper counterpart of getUpgradeCost, reading the i_Gun6 to i_Gun10 upgrade prices.
	/// </summary>
	int getSniperUpgradeCost()
	{
		int _upgradeCost = 0;
		int upgradeState = getUpgradeStateForSniperSelectedGun();
		switch(StaticVariables.i_SniperSelectedGun) {
		case 1 :
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun6_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun6_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun6_Upgrade3;
			}
			break;
		case 2:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun7_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun7_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun7_Upgrade3;
			}
			break;
		case 3:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun8_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun8_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun8_Upgrade3;
			}
			break;
		case 4:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun9_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun9_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun9_Upgrade3;
			}
			break;
		case 5:
			if(upgradeState == 0) {
				_upgradeCost = StaticVariables.i_Gun10_Upgrade1;
			}
			if(upgradeState == 1) {
				_upgradeCost = StaticVariables.i_Gun10_Upgrade2;
			}
			if(upgradeState == 2) {
				_upgradeCost = StaticVariables.i_Gun10_Upgrade3;
			}
			break;
		}
		return _upgradeCost;
	}

	/// <summary>
	/// Saves the level plus one and redraws. Example: going from 2 to 3 hides the upgrade button.
	/// </summary>
	void OnUpgradeSuccessForGun() {
		int upgradeNo = getUpgradeStateForSelectedGun() + 1;
		PlayerPrefs.SetInt(StaticVariables.str_SelectedGunUpgrade + "_" + StaticVariables.i_SelectedGun, upgradeNo);
		CheckForUpgradeAvailability();
    }
	void OnUpgradeSniperSuccessForGun()
	{
		int upgradeNo = getUpgradeStateForSniperSelectedGun() + 1;
		PlayerPrefs.SetInt(StaticVariables.str_SelectedSniperGunUpgrade + "_" + StaticVariables.i_SniperSelectedGun, upgradeNo);
		CheckForSniperUpgradeAvailability();
	}
	#endregion
	#region Fade INOUT
	/// <summary>
	/// Any running iTween on the fade image is destroyed so two fades don't drive the alpha at
	/// once. The new tween then goes from alphaVal to 1 over 0.25s.
	/// </summary>
	public void FadeIn() {
		iTween _itweenComponent = _fadeImg.gameObject.GetComponent<iTween>();
		if(_itweenComponent) {
			Destroy(_itweenComponent);
		}

		iTween.ValueTo(_fadeImg.gameObject, iTween.Hash(
			"from", alphaVal,
			"to", 1,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutSine,
			"onupdate", "OnFadeValueChange",
			"onupdatetarget", gameObject
		));
	}

	/// <summary>
	/// Same as FadeIn but tweens toward 0. Awake calls it so the screen clears from whatever alpha
	/// it starts at.
	/// </summary>
	public void FadeOut() {
		iTween _itweenComponent = _fadeImg.gameObject.GetComponent<iTween>();
		if(_itweenComponent) {
			Destroy(_itweenComponent);
		}

		iTween.ValueTo(_fadeImg.gameObject, iTween.Hash(
			"from", alphaVal,
			"to", 0,
			"time", 0.25f,
			"easetype", iTween.EaseType.easeOutSine,
			"onupdate", "OnFadeValueChange",
			"onupdatetarget", gameObject
		));
	}

	/// <summary>
	/// Each tween step stores the value so the next fade can start from it, then tints the image
	/// black at that alpha.
	/// </summary>
	public void OnFadeValueChange(float val) {
		alphaVal = val;
		_fadeImg.color = new Color(0, 0, 0, alphaVal);
	}
	#endregion

	/// <summary>
	/// Timeline after the delay: fade in, then at 0.15s hide both gun groups, at 0.25s show the
	/// store and start its entry animation with e_MENU_STATE.Store, then 0.05s later fade out.
	/// </summary>
	public IEnumerator ShowStorePage(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.15f);
		obj_GunsParent.SetActive(false);
		_goSniperGun.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		obj_Store.SetActive(true);
		StartCoroutine(obj_Store.GetComponent<StorePageHandler>().EntryAnimation(e_MENU_STATE.Store, 0.05f));
		yield return new WaitForSeconds(0.05f);
		FadeOut();
	}
	/// <summary>
	/// Waits the full 0.25s fade before hiding the store. It rebuilds the assault selection, then
	/// the active line, and restores GunSelection as the last step.
	/// </summary>
	IEnumerator CloseStore(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.25f);
		obj_Store.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		OnEnableGunSelection();

		if (i_GunModeNO == 0) {
			SetRedColorForButton (0);
			SetVisibilityOfGuns();
		} else {
			SetRedColorForButton (1);
			SetSniperGunVisibility ();
		}

		yield return new WaitForSeconds(0.05f);
		FadeOut();
		StaticVariables.mMenuState = e_MENU_STATE.GunSelection;

	}


	#region Follow page

	/// <summary>
	/// Claimed buttons are hidden before the delay, so they never appear on the page.
	/// </summary>
	IEnumerator ShowFollowPage(float delayTime) {
		CheckForFreeCash();
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.15f);
		obj_GunsParent.SetActive(false);
		_goSniperGun.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		_goFreeCoin.SetActive(true);
		StartCoroutine(_goFreeCoin.GetComponent<FreeCoinAnimationPage>().EntryAnimation(e_MENU_STATE.Follow, 0.05f));
		yield return new WaitForSeconds(0.05f);
		FadeOut();
	}
	/// <summary>
	/// The free-coin page is hidden after the 0.25s fade. GunSelection is restored only after the
	/// fade-out starts, so clicks stay ignored during the swap.
	/// </summary>
	IEnumerator CloseFollowPage(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		yield return new WaitForSeconds(0.25f);
		_goFreeCoin.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		// Leaving the follow page returns to the mode that was active before, as the level requires.
		if (i_GunModeNO == 0) {
			OnEnableGunSelection();
			SetVisibilityOfGuns();
			SetRedColorForButton (0);
		} else {
			OnEnbleSniperGun();
			SetSniperGunVisibility ();
			SetRedColorForButton (1);
		}
		yield return new WaitForSeconds(0.05f);
		FadeOut();
		StaticVariables.mMenuState = e_MENU_STATE.GunSelection;

	}
	#endregion


}
