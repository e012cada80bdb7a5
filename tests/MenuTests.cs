/*
 * Exercises MenuScene: its scaled entry, walking zombies, page navigation, settings, rating,
 * sign-in, billing offers and coin rewards. Play.Scene starts each test on reset static state and
 * a new prefs file, while Play.Load keeps both to check what persists. Back is expected to return
 * to whichever page opened the current one, as seen through StaticVariables.mMenuState.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MenuPageHandler Menu => MenuPageHandler.Instance;
	/// <summary>
	/// Played looks through the clips StandIn recorded for the EffectsSound source.
	/// </summary>
	static bool Played(string clip) => StandIn.PlayedClips(Play.Find("EffectsSound").GetComponent<AudioSource>()).Any(c => c.name == clip);

	[Fact]
	public void EntryScalesTheButtonsInAndOnlyThenTakesClicks()
	{
		Play.Scene("MenuScene", 0.1f);
		Assert.Equal(e_MENU_STATE.None, StaticVariables.mMenuState);
		// During the entry the buttons sit at zero scale with state None; a tap then plays the
		// button sound but opens nothing, and once the entry ends the state is Menu and the
		// buttons reach full scale.
		Assert.Equal(Vector3.zero, Play.Find("Play").transform.localScale);

		Play.Click("Store", 1.5f);
		Assert.True(Played("Button"));
		Assert.False(Play.Active("StorePage"));
		Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
		Assert.Equal(1f, Play.Find("Play").transform.localScale.x, 2);

		Quaternion rays = Play.Find("Rays").transform.rotation;
		Play.Wait(0.5f);
		// The rays must turn by more than 10 degrees in half a second.
		Assert.True(Quaternion.Angle(rays, Play.Find("Rays").transform.rotation) > 10f);
	}

	[Fact]
	public void MenuZombiesWalkTheirPathAndStartItAgain()
	{
		Play.Scene("MenuScene", 0f);
		Transform zombie = Play.Find("MenuZombie1").transform;
		Vector3[] path = { Play.Find("MenuPath1").transform.position, Play.Find("MenuPath2").transform.position, Play.Find("MenuPath3").transform.position };
		var visits = new System.Collections.Generic.List<int>();
		// Records each path point the zombie comes within 1 unit of, skipping a repeat of the last
		// one, so 0, 1, 2, 0 shows the path walked in order and started again.
		for (int frame = 0; frame < 30 * 90; frame++)
		{
			Play.Wait(Time.FrameStep);
			for (int i = 0; i < 3; i++)
				if (Vector3.Distance(zombie.position, path[i]) < 1f && (visits.Count == 0 || visits[^1] != i)) visits.Add(i);
		}
		Assert.Equal(new[] { 0, 1, 2, 0 }, visits.Take(4));
	}

	[Fact]
	public void PlayGoesToTheTutorialUntilItIsFinished()
	{
		Play.Scene("MenuScene");
		Play.Click("Play", 1f);
		Assert.Equal("Tutorial_1", Play.Scene());

		// The tutorial is skipped once the IsTutorialComplete key holds a value.
		PlayerPrefs.SetString("IsTutorialComplete", "True");
		Play.Load("MenuScene");
		Play.Click("Play", 1f);
		Assert.Equal("LevelSelectionScene", Play.Scene());
	}

	[Fact]
	public void StoreAndShopOpenAndBackReturnsWhereTheyCameFrom()
	{
		Play.Scene("MenuScene");
		Play.Click("Store", 1.5f);
		Assert.Equal(e_MENU_STATE.Store, StaticVariables.mMenuState);
		Assert.Equal("Store", Play.Text("StoreTitle"));
		// Store opens with its parent at x 0, while Coin opens the same page titled Shop with the
		// parent at −1250.
		Assert.Equal(0f, Play.Find("StoreParent").transform.localPosition.x);

		// Coins changed while the store is open show on the menu label after Back.
		StaticVariables.CoinValue = 500;
		Play.Click("Back", 1f);
		Assert.False(Play.Active("StorePage"));
		Assert.Equal("500", Play.Text("MenuCoins"));

		Play.Click("Coin", 1.5f);
		Assert.Equal("Shop", Play.Text("StoreTitle"));
		Assert.Equal(-1250f, Play.Find("StoreParent").transform.localPosition.x);
		Play.Click("Back", 1f);

		Play.Click("Settings", 1.5f);
		// Coin opened from Settings hides that page, and Back from the store brings Settings back
		// with its state.
		Play.Click("Coin", 1.5f);
		Assert.True(Play.Active("StorePage"));
		Assert.False(Play.Active("SettingsPage"));
		Play.Click("Back", 1.5f);
		Assert.True(Play.Active("SettingsPage"));
		Assert.Equal(e_MENU_STATE.Settings, StaticVariables.mMenuState);
	}

	[Fact]
	public void SettingsFlipTheirSwitchesSetVolumesAndAreKept()
	{
		Play.Scene("MenuScene");
		Play.Click("Settings", 1.5f);
		Play.Click("Sound");
		Play.Click("Music");
		Play.Click("AutoBuy");
		Play.Click("Controls");
		// Each switch toggles its On/Off pair; Sound off and Music off set the effects and
		// background volumes to 0, and all four states survive a reload.
		Assert.True(Play.Active("SoundOff") && Play.Active("MusicOff") && Play.Active("AutoBuyOn") && Play.Active("ControlsOff"));
		Assert.False(Play.Active("SoundOn") || Play.Active("MusicOn") || Play.Active("AutoBuyOff") || Play.Active("ControlsOn"));
		Assert.Equal(0f, Play.Find("EffectsSound").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, Play.Find("BGSounds").GetComponent<AudioSource>().volume);

		// Music back on restores only the background volume.
		Play.Click("Music");
		Assert.Equal(1f, Play.Find("BGSounds").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, Play.Find("EffectsSound").GetComponent<AudioSource>().volume);

		Play.Load("MenuScene");
		Play.Click("Settings", 1.5f);
		Assert.True(Play.Active("SoundOff") && Play.Active("MusicOn") && Play.Active("AutoBuyOn") && Play.Active("ControlsOff"));
	}

	[Fact]
	public void CreditsAndBackWithinTheSettingsPage()
	{
		Play.Scene("MenuScene");
		Play.Click("Settings", 1.5f);
		// Credits swaps views inside the settings page; the first Back returns to the settings
		// view and only the second closes the page.
		Play.Click("Credits");
		Assert.Equal("Credits", Play.Text("SettingsTitle"));
		Assert.True(Play.Active("CreditsView"));
		Assert.False(Play.Active("SettingsView"));

		Play.Click("Back", 1.5f);
		Assert.Equal("Settings", Play.Text("SettingsTitle"));
		Assert.True(Play.Active("SettingsView"));

		Play.Click("Back", 1f);
		Assert.False(Play.Active("SettingsPage"));
		Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
	}

	[Fact]
	public void RatePopupsRateTheGameOnce()
	{
		Play.Scene("MenuScene");
		Play.Click("ratebtn", 1f);
		Assert.True(Play.Active("RatePopup1"));
		// No closes the first popup, and Cancel on the second closes both.
		Play.Click("no", 1f);
		Assert.False(Play.Active("RatePopup1"));

		Play.Click("ratebtn", 1f);
		Play.Click("yes", 1f);
		Assert.True(Play.Active("RatePopup2"));
		Play.Click("cancel", 1f);
		Assert.False(Play.Active("RatePopup1") || Play.Active("RatePopup2"));

		Play.Click("ratebtn", 1f);
		Play.Click("yes", 1f);
		// Rating opens the store page and hides the rate button and both popups, and the button
		// stays hidden on later starts.
		Play.Click("rate", 1f);
		Assert.True(Play.Logged("[OpenURL] " + AdsManager.str_StorePage));
		Assert.False(Play.Active("ratebtn") || Play.Active("RatePopup1") || Play.Active("RatePopup2"));
		Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);

		Play.Load("MenuScene");
		Assert.False(Play.Active("ratebtn"));
	}

	[Fact]
	public void SignInAndOutFollowTheServiceAndAreRememberedOnTheNextStart()
	{
		Play.Scene("MenuScene");
		Play.Click("SignIn");
		// Sign-in stores Success under PlayerAuthenticated and flips the label, which is read back
		// the same way on the next start.
		Assert.Equal("Success", PlayerPrefs.GetString("PlayerAuthenticated"));
		Assert.Equal("Sign Out", Play.Text("SignInLabel"));

		Play.Load("MenuScene");
		Assert.Equal("Sign Out", Play.Text("SignInLabel"));

		Play.Click("SignIn");
		Assert.Equal("Sign In", Play.Text("SignInLabel"));
		Play.Load("MenuScene");
		Assert.Equal("Sign In", Play.Text("SignInLabel"));

		Play.Click("LB");
		Play.Click("AH");
		Assert.True(Play.Logged("[PlayGames] leaderboard shown") && Play.Logged("[PlayGames] achievements shown"));
	}

	[Fact]
	public void PremiumIsUnpaidUntilBillingPays()
	{
		Play.Scene("MenuScene");
		// Unpaid, Premium changes neither the theme string nor the Themebought key; paid, it sets
		// the last two theme characters and the button stays hidden after a reload.
		Play.Click("Premium");
		Assert.True(Play.Active("Premium"));
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.str_Themeunlockedstatus));
		Assert.False(PlayerPrefs.HasKey("Themebought"));

		BillingManager.PaysForTests = true;
		Play.Click("Premium");
		Assert.Equal("10011", PlayerPrefs.GetString(StaticVariables.str_Themeunlockedstatus));
		Assert.False(Play.Active("Premium"));
		Play.Load("MenuScene");
		Assert.False(Play.Active("Premium"));
	}

	[Fact]
	public void PaidDiscountClaimUnlocksLevelsAndGuns()
	{
		Play.Scene("MenuScene");
		BillingManager.PaysForTests = true;
		Menu.StartCoroutine(Menu.ShowOfferPage(0f));
		Play.Wait(0.1f);
		Play.Click("claim");
		// A paid claim sets 26 stars, unlock state 10 and one unlocked level, and unlocks every
		// gun of both kinds.
		Assert.Equal((26, 10, 1), (StaticVariables.TotalStarCount, StaticVariables.LevelUnlockedState, StaticVariables.unlockedTotalLevels));
		Assert.Equal("11111", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.Equal("11111", PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked));
	}

	[Fact]
	public void OfferShowsPricesClaimsUnpaidAndCloses()
	{
		Play.Scene("MenuScene");
		// With a 0.5 s delay the page is open after 0.6 s, showing the price of product 2 as the
		// old cost and product 9 as the new one.
		Menu.StartCoroutine(Menu.ShowOfferPage(0.5f));
		Play.Wait(0.6f);
		Assert.Equal(e_MENU_STATE.Offer, StaticVariables.mMenuState);
		Assert.Equal(MyAdsManager.myScript.TextMsg_Discount, Play.Text("OfferText"));
		Assert.Equal(BillingManager.GetPrice(2), Play.Text("OldCost"));
		Assert.Equal(BillingManager.GetPrice(9), Play.Text("NewCost"));

		// An unpaid claim still marks the discount done but unlocks nothing, so the guns key is
		// never written.
		Play.Click("claim");
		Assert.True(Menu.mbDoneDiscount);
		Assert.True(Play.Logged("[Billing] purchase of product 9: not paid"));
		Assert.False(PlayerPrefs.HasKey(StaticVariables.str_GunsUnlocked));

		Play.Click("cancel");
		Assert.False(Play.Active("OfferPage"));
		Play.Click("Store", 1.5f);
		Assert.True(Play.Active("StorePage"));
	}

	[Fact]
	public void CoinVideoCreditsCoinsOnEveryLabelAndPagesOpen()
	{
		Play.Fresh();
		StaticVariables.CoinValue = 40;
		// StandIn.LoadScene runs without a wait, so the top bar must show the 40 coins straight
		// after loading.
		StandIn.LoadScene("MenuScene");
		Assert.Equal("40", Play.Text("TopBarCoinsText"));
		Play.Wait(2f);

		Play.Click("CoinAds", 0.1f);
		// 40 coins plus the video reward must read 140 on both labels and later on the settings
		// page.
		Assert.Equal(40 + StaticVariables.i_CoinsForVideo, StaticVariables.CoinValue);
		foreach (string label in new[] { "MenuCoins", "TopBarCoinsText" }) Assert.Equal("140", Play.Text(label));

		Play.Click("MoreGames");
		Assert.True(Play.Logged("[OpenURL] " + ExternalInterfaceHandler.str_MoreGamesPage));
		Play.Click("Settings", 1.5f);
		Assert.Equal("140", Play.Text("SettingsCoins"));
		Play.Click("Promo");
		Assert.True(Play.Logged("[OpenURL] " + ExternalInterfaceHandler.str_PromoPage));
	}
}
