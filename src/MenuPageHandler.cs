/*
 * Drives the main menu screen by routing named UI button clicks through OnButtonClick, which acts
 * according to the shared StaticVariables.mMenuState and opens or closes the store, settings,
 * rating and offer panels. Each panel change runs as a coroutine that fades a full-screen black
 * image in, swaps the active panels and then fades it out. FadeIn, FadeOut and OnFadeValueChange
 * all tween one remembered alpha value. While a transition runs, the state is set to None, which
 * no switch case handles, so clicks do nothing until a closing coroutine or the settings page's
 * entry animation writes the next state. The store's entry animation is handed e_MENU_STATE.Store.
 * The class also keeps the coin labels, sign-in text, settings toggles and premium unlock data in
 * step with PlayerPrefs and StaticVariables.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuPageHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and OnEnable and cleared in OnDisable, so other scripts such as
	/// SettingsPageScript reach the active menu through it; it is null while this object is
	/// disabled.
	/// </summary>
	public static MenuPageHandler Instance;

	public Text txt_StoreCoinValuesMenu;
	public Text txt_StoreCoinValuesStore;
	public Text txt_SettingsCoinStore;
	public Text txt_SignIn;
	public Text TitleStore;

	public GameObject _rateButtton;
	public GameObject _BtnPremium;
	public GameObject _StoreParent;
	public GameObject obj_Store;

	public GameObject RateFirst;
	public GameObject RateSecond;

	public GameObject Offerpage;
	public Text OldCost;
	public Text NewCost;
	public Text TxtOfferContent;
	/// <summary>
	/// This class only sets it, in Claimoffer.
	/// </summary>
	public bool mbDoneDiscount;

	public GameObject obj_Settings;

	public GameObject obj_SoundOn;
	public GameObject obj_SoundOff;

	public GameObject obj_MusicOn;
	public GameObject obj_MusicOff;

	public GameObject obj_AutoBuyOn;
	public GameObject obj_AutoBuyOff;

	public GameObject obj_ControlsOn;
	public GameObject obj_ControlsOff;

	public Image _fadeImg;

	/// <summary>
	/// Current alpha of the fade overlay, updated on every tween step by OnFadeValueChange. Each
	/// fade starts from this value, so an interrupted fade continues from where it stopped instead
	/// of jumping. Starting at 1 means the scene opens fully black.
	/// </summary>
	float alphaVal = 1.0f;
	public GameObject[] Btn_InAppBuy;

	void Awake ()
	{
		Instance = this;
		// The scene opens behind the opaque overlay (alphaVal is 1), and this fades it away.
		FadeOut ();
	}

	void OnDisable ()
	{
		Instance = null;
	}

	public void DisablePremiumBtn ()
	{
		if (_BtnPremium)
			_BtnPremium.SetActive (false);
	}

	void Start ()
	{
		// Tells the ads layer that the menu is showing.
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.Menu);
		// The sign-in label is set from the stored flag half a second after Start rather than
		// immediately.
		Invoke ("CheckForAuthenticationSuccess", 0.5f);
		
	}

	void OnEnable ()
	{
		// Restores the static reference that OnDisable cleared when the menu is shown again.
		if (Instance == null)
			Instance = this;

		// Seeds the theme-unlock string with five flags, only the first set. unlockallPremiumLevel
		// later indexes characters 3 and 4 of this string, so it must be at least five characters
		// long.
		if (!PlayerPrefs.HasKey (StaticVariables.str_Themeunlockedstatus))
			PlayerPrefs.SetString (StaticVariables.str_Themeunlockedstatus, "10000");

		UpdateCoinData ();

		// Any stored "Themebought" key, whatever its value, hides the premium button, so a premium
		// purchase stays reflected across sessions.
		if (PlayerPrefs.HasKey ("Themebought"))
			DisablePremiumBtn ();
		// The rate button shows only until AdsManager reports the game as rated.
		if (!AdsManager.Instance.IsRated) 
			_rateButtton.SetActive (true);
        else
            _rateButtton.SetActive(false);

    }

	public void CheckForAuthenticationSuccess ()
	{
		// Only the exact string "Success" counts as signed in; a missing key or any other value
		// shows "Sign In".
		if (PlayerPrefs.GetString ("PlayerAuthenticated") == "Success") {
			txt_SignIn.text = "Sign Out";
		} else {
			txt_SignIn.text = "Sign In";
		}
	}

	/// <summary>
	/// This and SignOutCall set the label directly without consulting PlayerPrefs.
	/// </summary>
	public void SignInResponse ()
	{
		txt_SignIn.text = "Sign Out";
	}

	public void SignOutCall ()
	{
		txt_SignIn.text = "Sign In";
	}

	/// <summary>
	/// Writes the same coin total into the menu, store and settings labels. Call it after anything
	/// changes StaticVariables.CoinValue so the three stay equal.
	/// </summary>
	public void UpdateCoinData ()
	{
		txt_StoreCoinValuesMenu.text = "" + StaticVariables.CoinValue;
		txt_StoreCoinValuesStore.text = "" + StaticVariables.CoinValue;
		txt_SettingsCoinStore.text = "" + StaticVariables.CoinValue;
	}

	public void OnButtonClick (string _btnName)
	{
		Debug.Log ("" + StaticVariables.mMenuState + " :: " + _btnName);
		if (EffectsSoundManager.Instance)
			EffectsSoundManager.Instance.PlayButtonSound ();

		// Dispatch depends first on the active screen and then on the button name, so one name can
		// mean different things. For example, "Coin" in Menu opens the shop, while in Settings it
		// also closes settings and records Settings as the page to return to. Names that the
		// current state does not handle, and every click while the state is None, do nothing,
		// although the button sound still plays.
		switch (StaticVariables.mMenuState) {
		case e_MENU_STATE.Menu:
			if (_btnName == "Play") {
				// The state goes to None before the coroutine starts so repeated taps during the
				// delay and fade are ignored; GoToLevelSelect never restores it because the scene
				// is replaced.
				StaticVariables.mMenuState = e_MENU_STATE.None;

				StartCoroutine (GoToLevelSelect (StaticVariables.f_DelayForButtonClick));
				StaticVariables.mPreviousMenuState = e_MENU_STATE.None;
			} else if (_btnName == "Store") {
				// Both store entry points set the same page index. They differ in the horizontal
				// offset of _StoreParent, 0 for the store and -1250 for the coin shop, and in the
				// matching title.
				obj_Store.GetComponent<StorePageHandler> ().i_PageToOpen = 3;
				StaticVariables.mMenuState = e_MENU_STATE.None;

				_StoreParent.transform.localPosition = new Vector3 (0, 0, 0);
				TitleStore.text = "Store";
				StartCoroutine (ShowStorePage (StaticVariables.f_DelayForButtonClick));
			} else if (_btnName == "Coin") {

				obj_Store.GetComponent<StorePageHandler> ().i_PageToOpen = 3;
				StaticVariables.mMenuState = e_MENU_STATE.None;

				_StoreParent.transform.localPosition = new Vector3 (-1250, 0, 0);
				TitleStore.text = "Shop";
				StartCoroutine (ShowStorePage (StaticVariables.f_DelayForButtonClick));
			} else if (_btnName == "ratebtn") {
				
				// The state becomes Rate once the first popup is shown, inside ShowRate1popup.
				StaticVariables.mMenuState = e_MENU_STATE.None;
				StartCoroutine (ShowRate1popup (StaticVariables.f_DelayForButtonClick));
				
			} else if (_btnName == "Settings") {
				StaticVariables.mMenuState = e_MENU_STATE.None;

				StartCoroutine (ShowSettingsPage (StaticVariables.f_DelayForButtonClick));
			} else if (_btnName == "CoinAds") {
				// Coin ads, sign-in, leaderboard, achievements and more games go straight to
				// ExternalInterfaceHandler without changing the menu state, so the menu stays
				// clickable. Each call is skipped when no handler instance exists.
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName == "SignIn") {
				Debug.Log ("Sing In");
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SignIn, 0);
			} else if (_btnName == "LB") {
				Debug.Log ("LB");

				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowLeaderboard, 0);
			} else if (_btnName == "AH") {
				Debug.Log ("AH");
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowAchievement, 0);
			} else if (_btnName == "MoreGames") {
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName == "Premium") {
				// Passes onInAppSuccessCallback so that a successful Premium purchase unlocks the
				// premium themes.
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Premium, new ExternalInterfaceHandler.ExternalInterfaceCallBack (onInAppSuccessCallback));
			} else if (_btnName == "claim") {
				Claimoffer ();
			} else if (_btnName == "cancel") {
				CloseOffer ();
			}
			break;
		// ShowOfferPage sets this state. Claiming leaves the offer page open, while cancelling
		// hides it and returns to Menu.
		case e_MENU_STATE.Offer:
			if (_btnName == "claim") Claimoffer (); else if (_btnName == "cancel") CloseOffer ();
			break;
		case e_MENU_STATE.Store:
			if (_btnName == "Back") {
				// mPreviousMenuState records where the store was opened from, and Back returns
				// there. Menu refreshes the coin labels, Settings reopens settings, and Store
				// reopens the store at offset 0.
				if (StaticVariables.mPreviousMenuState == e_MENU_STATE.Menu) {
					UpdateCoinData ();
				}
				StaticVariables.mMenuState = e_MENU_STATE.None;
				// CloseStore hides the store and only sets Menu at its end. When the store is
				// returning to settings or to the store page, the reopen coroutine runs alongside
				// it with the same click delay.
				StartCoroutine (CloseStore (StaticVariables.f_DelayForButtonClick));

				if (StaticVariables.mPreviousMenuState == e_MENU_STATE.Settings) {
					StartCoroutine (ShowSettingsPage (StaticVariables.f_DelayForButtonClick));
					// Clearing the return target means a later Back from the store only closes it.
					StaticVariables.mPreviousMenuState = e_MENU_STATE.None;
				}

				if (StaticVariables.mPreviousMenuState == e_MENU_STATE.Store) {
					_StoreParent.transform.localPosition = new Vector3 (0, 0, 0);
					StartCoroutine (ShowStorePage (StaticVariables.f_DelayForButtonClick));
					StaticVariables.mPreviousMenuState = e_MENU_STATE.None;
				}
			} else if (_btnName == "CoinAds") {
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName == "MoreGames") {
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			}
			
			break;
		case e_MENU_STATE.Settings:
			if (_btnName == "Back") {
				StaticVariables.mMenuState = e_MENU_STATE.None;

				StartCoroutine (CloseSettings (StaticVariables.f_DelayForButtonClick));
			} else if (_btnName == "Coin") {
				// The coin shop opens while settings is closing: both coroutines start together
				// with the same delay, and recording Settings as the previous state makes the
				// store's Back reopen settings.
				StartCoroutine (CloseSettings (StaticVariables.f_DelayForButtonClick));
				
				StaticVariables.mMenuState = e_MENU_STATE.None;
				TitleStore.text = "Shop";
				
				obj_Store.GetComponent<StorePageHandler> ().i_PageToOpen = 3;
				_StoreParent.transform.localPosition = new Vector3 (-1250, 0, 0);
				StartCoroutine (ShowStorePage (StaticVariables.f_DelayForButtonClick));
				
				StaticVariables.mPreviousMenuState = e_MENU_STATE.Settings;
			} else if (_btnName == "Sound") {
				// Each toggle flips a shared 0/1 flag and redraws all four on/off button pairs.
				OnSoundClick ();
			} else if (_btnName == "Music") {
				OnMusicClick ();
			} else if (_btnName == "AutoBuy") {
				OnAutoBuyClick ();
			} else if (_btnName == "Controls") {
				OnControlsClick ();
			} else if (_btnName == "MoreGames") {
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName == "Promo") {
				if (ExternalInterfaceHandler.Instance)
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.PromoCode, null);
			}
			
			break;
		// In the rate flow, "yes" opens the second popup over the first and "no" closes the first.
		// "rate" and "cancel" close both and return to Menu. Only "rate" calls AdsManager.RateGame
		// and hides the rate button, and OnEnable later shows or hides it again from IsRated.
		case e_MENU_STATE.Rate:
		if(_btnName=="yes") {
			print("Something");
			StartCoroutine(ShowRate2popup(0.5f));
		}
		else if(_btnName =="no") {
				print(StaticVariables.mMenuState);
			StartCoroutine(closeRate1popup(0.5f));
		}
		else if(_btnName=="rate") {
			AdsManager.Instance.RateGame();
			_rateButtton.SetActive(false);
			StartCoroutine(Close2popup(0.5f));
		}
		else if(_btnName=="cancel") {
			StartCoroutine(Close2popup(0.5f));
		}
			break;
		}

	}

	/// <summary>
	/// Fades to black, then picks the target: LevelSelectionScene once any "IsTutorialComplete" key
	/// exists, otherwise Tutorial_1. The name is stored in StaticVariables.str_SceneToLoad, and the
	/// LoadingPage scene is what actually gets loaded.
	/// </summary>
	IEnumerator GoToLevelSelect (float delayTime)
	{
		StaticVariables.mMenuState = e_MENU_STATE.None;
		yield return new WaitForSeconds (delayTime);
		FadeIn ();


		yield return new WaitForSeconds (0.15f);
		if (PlayerPrefs.HasKey ("IsTutorialComplete")) {
			StaticVariables.str_SceneToLoad = "LevelSelectionScene";
		} else {

			StaticVariables.str_SceneToLoad = "Tutorial_1";
		}
		SceneManager.LoadScene ("LoadingPage");

	}

	/// <summary>
	/// Fades to black for 0.25 s, which matches the FadeIn duration, then activates the store
	/// behind the overlay and starts its entry animation. FadeOut's own 0.1 s delay lets that
	/// animation begin while the screen is still dark.
	/// </summary>
	IEnumerator ShowStorePage(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();

		yield return new WaitForSeconds (0.25f);
		obj_Store.SetActive (true);
		StartCoroutine (obj_Store.GetComponent<StorePageHandler> ().EntryAnimation (e_MENU_STATE.Store, 0.05f));
		yield return new WaitForSeconds (0.05f);
		
		FadeOut ();
	}

	/// <summary>
	/// The rate popups are shown or hidden right after FadeIn starts, so the swap happens while the
	/// overlay is darkening. The state write lets OnButtonClick route yes, no, rate and cancel.
	/// </summary>
	IEnumerator ShowRate1popup(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();
		RateFirst.SetActive (true);
		StaticVariables.mMenuState = e_MENU_STATE.Rate;
		yield return new WaitForSeconds (0.05f);
		FadeOut ();
	}

	IEnumerator closeRate1popup(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();
		RateFirst.SetActive (false);
		StaticVariables.mMenuState = e_MENU_STATE.Menu;
		yield return new WaitForSeconds (0.05f);
		FadeOut ();
	}

	IEnumerator ShowRate2popup(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		FadeIn();
		RateSecond.SetActive(true);
		StaticVariables.mMenuState=e_MENU_STATE.Rate;
		yield return new WaitForSeconds(0.05f);
		FadeOut();
	}

	/// <summary>
	/// Hides both popups because the first is still active beneath the second when rate or cancel
	/// is pressed.
	/// </summary>
	IEnumerator Close2popup(float delayTime)
	{
			yield return new WaitForSeconds(delayTime);
			FadeIn ();
			RateSecond.SetActive(false);
		RateFirst.SetActive(false);
			StaticVariables.mMenuState=e_MENU_STATE.Menu;
			yield return new WaitForSeconds(0.05f);
			FadeOut ();
	}
	/// <summary>
	/// Fills the offer texts before showing the page. The message comes from MyAdsManager.myScript,
	/// and the old and new prices are the buy-button strings at indexes 2 and 9. The Offer state
	/// then limits input to claim and cancel.
	/// </summary>
	public IEnumerator ShowOfferPage(float Delay)
	{
			yield return new WaitForSeconds(Delay);
			TxtOfferContent.text = "" + MyAdsManager.myScript.TextMsg_Discount;
			OldCost.text=""+ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);
			NewCost.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons(9);
			Offerpage.SetActive (true);
			StaticVariables.mMenuState =e_MENU_STATE.Offer;

	}
	void Claimoffer()
	{
		if (ExternalInterfaceHandler.Instance)
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Discount, null);
		// Set as soon as the request is sent; no callback is passed, and the state stays Offer.
		mbDoneDiscount = true;

	}
	public void CloseOffer()
	{
		
		Offerpage.SetActive(false);
		StaticVariables.mMenuState =e_MENU_STATE.Menu;

	}
	/// <summary>
	/// Fades to black and hides the store at once, without fading back or restoring the menu state.
	/// </summary>
	void DelayForShop ()
	{
		FadeIn ();
		obj_Store.SetActive (false);
	}

	/// <summary>
	/// Hides the store once the overlay is opaque and fades back. Menu input is re-enabled only at
	/// the very end.
	/// </summary>
	IEnumerator CloseStore (float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();

		yield return new WaitForSeconds (0.25f);
		obj_Store.SetActive (false);
		
		yield return new WaitForSeconds (0.05f);
		FadeOut ();

		StaticVariables.mMenuState = e_MENU_STATE.Menu;
	}
	
	/// <summary>
	/// The toggle objects are set from the current statics before the entry animation, so they are
	/// right when they appear. SettingsPageScript.EntryAnimation writes the Settings state when it
	/// finishes.
	/// </summary>
	IEnumerator ShowSettingsPage(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();

		yield return new WaitForSeconds (0.25f);
		obj_Settings.SetActive (true);
		SetButtonsBasedOnStateInSettings ();
		StartCoroutine (obj_Settings.GetComponent<SettingsPageScript> ().EntryAnimation (e_MENU_STATE.Settings, 0.05f));
		yield return new WaitForSeconds (0.05f);
		
		FadeOut ();
	}
	
	/// <summary>
	/// Mirrors CloseStore for the settings page.
	/// </summary>
	IEnumerator CloseSettings(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		FadeIn ();

		yield return new WaitForSeconds (0.25f);
		obj_Settings.SetActive (false);
		
		yield return new WaitForSeconds (0.05f);
		FadeOut ();

		StaticVariables.mMenuState = e_MENU_STATE.Menu;
	}

	//Settings Page,,
	void OnSoundClick ()
	{
		// Any value other than 1 counts as off, so it becomes 1.
		if (StaticVariables.SoundState == 1)
			StaticVariables.SoundState = 0;
		else
			StaticVariables.SoundState = 1;
		SetButtonsBasedOnStateInSettings ();

		if (EffectsSoundManager.Instance)
			EffectsSoundManager.Instance.SetEffectsVolume (StaticVariables.SoundState);
	}

	void OnMusicClick ()
	{
		if (StaticVariables.MusicState == 1)
			StaticVariables.MusicState = 0;
		else
			StaticVariables.MusicState = 1;


		// This runs only when a background sound manager exists; the button state is redrawn
		// either way.
		if (BGSoundManager.Instance)
			BGSoundManager.Instance.SetBGVolume (StaticVariables.MusicState);

		SetButtonsBasedOnStateInSettings ();
	}

	void OnAutoBuyClick ()
	{

		if (StaticVariables.AutoBuy == 1)
			StaticVariables.AutoBuy = 0;
		else
			StaticVariables.AutoBuy = 1;
		SetButtonsBasedOnStateInSettings ();
	}

	void OnControlsClick ()
	{
		if (StaticVariables.RightControlState == 1)
			StaticVariables.RightControlState = 0;
		else
			StaticVariables.RightControlState = 1;

		SetButtonsBasedOnStateInSettings ();
	}

	/// <summary>
	/// Each setting owns an on object and an off object, and exactly one of them is active: a value
	/// of 1 shows "on" and anything else shows "off". Call this after any change to these four
	/// statics.
	/// </summary>
	void SetButtonsBasedOnStateInSettings ()
	{
		if (StaticVariables.SoundState == 1) {
			obj_SoundOn.SetActive (true);
			obj_SoundOff.SetActive (false);
		} else {
			obj_SoundOn.SetActive (false);
			obj_SoundOff.SetActive (true);
		}

		if (StaticVariables.MusicState == 1) {
			obj_MusicOn.SetActive (true);
			obj_MusicOff.SetActive (false);
		} else {
			obj_MusicOn.SetActive (false);
			obj_MusicOff.SetActive (true);
		}

		if (StaticVariables.AutoBuy == 1) {
			obj_AutoBuyOn.SetActive (true);
			obj_AutoBuyOff.SetActive (false);
		} else {
			obj_AutoBuyOn.SetActive (false);
			obj_AutoBuyOff.SetActive (true);
		}

		if (StaticVariables.RightControlState == 1) {
			obj_ControlsOn.SetActive (true);
			obj_ControlsOff.SetActive (false);
		} else {
			obj_ControlsOn.SetActive (false);
			obj_ControlsOff.SetActive (true);
		}
	}

	/// <summary>
	/// Destroys any iTween on the fade image so the new tween alone drives the alpha. It then
	/// tweens from the current alpha to 1 (opaque) in 0.25 s, reporting each step to
	/// OnFadeValueChange on this object. Starting from an alpha of 0.4, it covers only the
	/// remaining 0.6 in the same 0.25 s.
	/// </summary>
	public void FadeIn ()
	{
		iTween scaleTween = _fadeImg.gameObject.GetComponent <iTween> ();
		if (scaleTween != null)
			Destroy (scaleTween);

		iTween.ValueTo (_fadeImg.gameObject, iTween.Hash ("from", alphaVal, 
		                                                 "to", 1.0f, 
		                                                 "time", 0.25f, 
		                                                 "easetype", iTween.EaseType.easeOutSine, 
		                                                 "onupdate", "OnFadeValueChange", 
		                                                 "onupdatetarget", this.gameObject));
	}
	
	/// <summary>
	/// Same pattern as FadeIn, but it goes to 0 (clear) over 0.5 s after a 0.1 s delay.
	/// </summary>
	public void FadeOut ()
	{
		iTween scaleTween = _fadeImg.gameObject.GetComponent <iTween> ();
		if (scaleTween != null)
			Destroy (scaleTween);

		iTween.ValueTo (_fadeImg.gameObject, iTween.Hash ("from", alphaVal, 
		                                                 "to", 0.0f, 
		                                                 "time", 0.5f, 
		                                                 "easetype", iTween.EaseType.easeInSine, 
		                                                 "onupdate", "OnFadeValueChange", 
		                                                 "onupdatetarget", this.gameObject, 
		                                                 "delay", 0.10f));
	}
	
	public void OnFadeValueChange (float val)
	{
		alphaVal = val;
		// The colour always stays black; only its alpha changes.
		_fadeImg.color = new Color (0, 0, 0, alphaVal);
	}


	/// <summary>
	/// Sets the star, level and unlocked-level statics to fixed values; nothing is written to
	/// PlayerPrefs here.
	/// </summary>
	public void UnlockAllLevels ()
	{
		StaticVariables.TotalStarCount = 26;
		StaticVariables.LevelUnlockedState =10;
		StaticVariables.unlockedTotalLevels =1;


	}


	/// <summary>
	/// Writes all five characters as '1' in both gun unlock strings.
	/// </summary>
	public void UnlockallGun ()
	{

		PlayerPrefs.SetString (StaticVariables.str_GunsUnlocked,"11111");
		PlayerPrefs.SetString (StaticVariables.str_SniperGunsUnlocked,"11111");
		
	}

	/// <summary>
	/// Sets characters 3 and 4 of the theme unlock string to '1' and saves it, so the default
	/// "10000" from OnEnable becomes "10011". A stored string shorter than five characters makes
	/// the index throw. It then hides the premium button and writes "Themebought" so that OnEnable
	/// keeps the button hidden.
	/// </summary>
	public void unlockallPremiumLevel ()
	{
		string str = PlayerPrefs.GetString (StaticVariables.str_Themeunlockedstatus);
		char[] chars = str.ToCharArray ();
		chars [3] = '1';
		chars [4] = '1';
		str = "";
		for (int i =0; i<chars.Length; i++)
			str = str + "" + chars [i];
		PlayerPrefs.SetString (StaticVariables.str_Themeunlockedstatus, str);
		DisablePremiumBtn ();

		PlayerPrefs.SetInt ("Themebought", 1);
	}
	
	/// <summary>
	/// Only the Premium state unlocks anything; other states are ignored.
	/// </summary>
	public void onInAppSuccessCallback (eBUTTON_CALL_STATE mState)
	{
		switch (mState) {
		case eBUTTON_CALL_STATE.Premium:
			unlockallPremiumLevel ();
			break;
		}
	}

}
