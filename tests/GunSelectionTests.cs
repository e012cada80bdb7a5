/*
 * Drives the gun selection screen in LevelSelectionScene through Play and checks what it writes to
 * StaticVariables and PlayerPrefs. Enter resets static state and the prefs file before setting
 * theme, level and coins, while later Play.Load calls keep both, as a return visit would. Unlock
 * strings hold one character per gun in order, as the Buy, video and share tests show by which
 * character turns to 1. Play.Active sees only active objects, so a hidden button counts as absent.
 */
using UnityEngine;
using Xunit;

public class GunSelectionTests
{
	/// <summary>
	/// The values are set after Play.Fresh, which restores every static field, and before the load,
	/// because the scene reads them on entry.
	/// </summary>
	static void Enter(int theme = 1, int level = 1, int coins = 0, float wait = 1f)
	{
		Play.Fresh();
		StaticVariables.m_iCurrentTheme = theme;
		StaticVariables.m_iCurrentLevel = level;
		StaticVariables.CoinValue = coins;
		Play.Load("LevelSelectionScene", wait);
	}

	[Fact]
	public void FirstVisitSetsUpUnlocksAmmoAndPurchaseStringsOnce()
	{
		Enter();
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked));
		Assert.Equal("0000", PlayerPrefs.GetString(StaticVariables.str_ArmorPurchased));
		Assert.Equal("0000", PlayerPrefs.GetString(StaticVariables.str_GlovesPurchased));
		Play.Load("LevelSelectionScene");
		Assert.Equal((100, 100, 100), (StaticVariables.Gun1_ammo, StaticVariables.Gun5_ammo, StaticVariables.Gun10_ammo));
	}

	[Fact]
	public void ArrowHintShowsOnEverySixthVisit()
	{
		Enter();
		// Enter was visit 1, so visits 2 to 12 run here and the arrow is expected only on 6 and
		// 12, where visit % 6 is 0.
		for (int visit = 2; visit <= 12; visit++)
		{
			Play.Load("LevelSelectionScene", 0f);
			Assert.Equal(visit % 6 == 0, Play.Active("ArrowIndication"));
		}
	}

	[Theory]
	[InlineData(1, 5, true, true)]
	[InlineData(1, 8, true, false)]
	[InlineData(2, 1, false, false)]
	public void TheLevelChoosesTheModeAndTheDeathTrigger(int theme, int level, bool sniper, bool deathTrigger)
	{
		// Theme 1 level 5 is a sniper level with the death trigger, level 8 a sniper level without
		// it, and theme 2 level 1 an assault level.
		Enter(1, 5);
		StaticVariables.m_iCurrentTheme = theme;
		StaticVariables.m_iCurrentLevel = level;
		Play.Load("LevelSelectionScene", 1f);
		Assert.Equal(sniper, StaticVariables.sv_sniperGun);
		Assert.Equal(sniper ? e_GAME_MODE.Sniper : e_GAME_MODE.Assult, StaticVariables.mGameMode);
		Assert.Equal(sniper, Play.Active("SniperGuns"));
		Assert.Equal(!sniper, Play.Active("AssaultGuns"));
		Assert.Equal(deathTrigger, StaticVariables.sv_snipeTriggerFail);
	}

	[Fact]
	public void NextAndPrevBrowseWithinTheFiveGunsAfterTheEntry()
	{
		// After only 0.1 s the entry is still running, and a Next click leaves gun 1 selected.
		Enter(wait: 0.1f);
		Play.Click("Next");
		Assert.Equal(1, StaticVariables.i_SelectedGun);
		Assert.False(Play.Active("Prev"));

		Play.Wait(1f);
		GunSelectionHandler handler = Play.Find<GunSelectionHandler>();
		// OnButtonClick is called directly because Next and Prev hide at the ends and Play.Click
		// needs an active button; six clicks check that selection stops at 5 and at 1.
		for (int i = 0; i < 6; i++) handler.OnButtonClick("Next");
		Assert.Equal(5, StaticVariables.i_SelectedGun);
		Assert.True(Play.Active("AssaultGun5") && !Play.Active("AssaultGun4"));
		Assert.False(Play.Active("Next"));
		for (int i = 0; i < 6; i++) handler.OnButtonClick("Prev");
		Assert.Equal(1, StaticVariables.i_SelectedGun);
		Assert.False(Play.Active("Prev"));
		Assert.True(Play.Active("Next"));
	}

	[Fact]
	public void PanelsShowPriceUnlockRouteOrAmmoAndUpgrades()
	{
		Enter();
		Assert.True(Play.Active("UnlockedPanel") && !Play.Active("LockedPanel"));
		// Gun 1 has 30 rounds per reload and 100 in stock, so the bar fills 30 / 100 = 0.3; its
		// first upgrade costs 300.
		Assert.Equal(("30", "/100", "300"), (Play.Text("ReloadCount"), Play.Text("AvailableBullets"), Play.Text("UpgradeCost")));
		Assert.Equal(0.3f, Play.Find("AmmoBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);

		Play.Click("Next");
		// Each locked gun shows one unlock route: gun 2 three videos, gun 3 a share, gun 4 coins
		// at 4000.
		Assert.True(Play.Active("LockedPanel") && Play.Active("WatchVideo") && !Play.Active("Buy") && !Play.Active("FBConnect"));
		Assert.Equal("3", Play.Text("VideosLeft"));
		Play.Click("Next");
		Assert.True(Play.Active("FBConnect") && !Play.Active("Buy") && !Play.Active("WatchVideo"));
		Play.Click("Next");
		Assert.True(Play.Active("Buy") && !Play.Active("FBConnect") && !Play.Active("WatchVideo"));
		Assert.Equal("4000", Play.Text("BuyCost"));
	}

	[Fact]
	public void ModeButtonsShowAMessageWhereTheLevelForbidsTheMode()
	{
		Enter();
		// Theme 1 level 1 is an assault level, so Sniper only shows a message that fades out
		// within 3 s and the mode stays 0; on level 5 the roles swap.
		Play.Click("SniperGun");
		Assert.Equal("You should equip Assault gun for this level", Play.Text("Message"));
		Assert.Equal(0, Play.Find<GunSelectionHandler>().i_GunModeNO);
		Assert.True(Play.Active("AssaultGuns"));
		Play.Wait(3f);
		Assert.Equal(0f, Play.Find("Message").GetComponent<UnityEngine.UI.Text>().color.a);

		Enter(1, 5);
		Play.Click("AssultGun");
		Assert.Equal("You should equip Sniper gun for this level", Play.Text("Message"));
		Play.Click("SniperGun");
		Assert.Equal(1, Play.Find<GunSelectionHandler>().i_GunModeNO);
		Assert.True(Play.Active("SniperGuns"));
	}

	[Fact]
	public void BuyTakesThePriceOrOpensTheStore()
	{
		Enter(coins: 5000);
		for (int i = 0; i < 3; i++) Play.Click("Next");
		// Three Next clicks reach gun 4: 5000 − 4000 leaves 1000 and the fourth character turns to
		// 1.
		Play.Click("Buy");
		Assert.Equal(1000, StaticVariables.CoinValue);
		Assert.Equal("10010", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.True(Play.Logged("[Toast]  Gun Purchased Successfully"));
		Assert.True(Play.Active("UnlockedPanel"));

		Play.Click("Next");
		// Gun 5 costs more than 1000, so Buy changes nothing and opens the store; Back then
		// restores the gun selection state.
		Play.Click("Buy", 1.5f);
		Assert.Equal(1000, StaticVariables.CoinValue);
		Assert.Equal("10010", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.True(Play.Active("StorePage"));
		Assert.Equal(e_MENU_STATE.Store, StaticVariables.mMenuState);

		Play.Click("Back", 1.5f);
		Assert.False(Play.Active("StorePage"));
		Assert.Equal(e_MENU_STATE.GunSelection, StaticVariables.mMenuState);
		Assert.Equal(4, StaticVariables.i_SelectedGun);
	}

	[Fact]
	public void VideosAndAShareUnlockTheirGuns()
	{
		Enter();
		Play.Click("Next");
		// After two videos one remains and gun 2 stays locked; the third sets its character, and a
		// single share unlocks gun 3.
		Play.Click("WatchVideo");
		Play.Click("WatchVideo");
		Assert.Equal("1", Play.Text("VideosLeft"));
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Play.Click("WatchVideo");
		Assert.Equal("11000", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));

		Play.Click("Next");
		Play.Click("FBConnect");
		Assert.Equal("11100", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
	}

	[Fact]
	public void UnlockGunsIsAPurchase()
	{
		Enter();
		// Until BillingManager.PaysForTests is set the purchase goes unpaid and nothing unlocks;
		// once paid, every gun of both kinds unlocks and the button hides.
		Play.Click("UnlockGuns");
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.True(Play.Active("UnlockGuns"));

		BillingManager.PaysForTests = true;
		Play.Click("UnlockGuns");
		Assert.Equal("11111", PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked));
		Assert.Equal("11111", PlayerPrefs.GetString(StaticVariables.str_SniperGunsUnlocked));
		Assert.False(Play.Active("UnlockGuns"));
	}

	[Fact]
	public void UpgradesCostTheNextLevelUntilTheThird()
	{
		Enter(coins: 2000);
		// Each upgrade of gun 1 costs 300 per level it reaches: 2000 − 300 = 1700 with the reload
		// going from 30 to 40, then 600 and 900 leave 200.
		Play.Click("Upgrade");
		Assert.Equal(1700, StaticVariables.CoinValue);
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.str_SelectedGunUpgrade + "_1"));
		Assert.Equal(("40", "600"), (Play.Text("ReloadCount"), Play.Text("UpgradeCost")));
		Play.Click("Upgrade");
		Play.Click("Upgrade");
		Assert.Equal(200, StaticVariables.CoinValue);
		Assert.False(Play.Active("Upgrade"));

		// The first sniper upgrade costs 400: with 300 coins the store opens instead, and once
		// topped up to 400 the retry after Back spends it all.
		Enter(1, 5, coins: 300);
		Play.Click("Upgrade", 1.5f);
		Assert.Equal(300, StaticVariables.CoinValue);
		Assert.True(Play.Active("StorePage"));
		StaticVariables.CoinValue = 400;
		Play.Click("Back", 1.5f);
		Play.Click("Upgrade");
		Assert.Equal(0, StaticVariables.CoinValue);
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.str_SelectedSniperGunUpgrade + "_1"));
	}

	[Fact]
	public void AmmoBuyAddsOneReloadAndCountsForTheAchievement()
	{
		Enter(coins: 250);
		// At 149 counted ammo purchases, this buy is expected to unlock achievement 8.
		StaticVariables.ACH_AmmoCount = 149;
		Play.Click("AmmoBuy");
		// One buy adds a 30-round reload for 100 coins; the third in a row finds only 50 coins and
		// opens the store.
		Assert.Equal(130, StaticVariables.Gun1_ammo);
		Assert.Equal("/130", Play.Text("AvailableBullets"));
		Assert.Equal(150, StaticVariables.CoinValue);
		Assert.Contains(8, PlayGameServicesHandler.Instance.UnlockedAchievements);

		Play.Click("AmmoBuy");
		Play.Click("AmmoBuy", 1.5f);
		Assert.Equal(160, StaticVariables.Gun1_ammo);
		Assert.True(Play.Active("StorePage"));

		Enter(1, 5, coins: 100);
		// On the sniper level the buy goes to gun 6, whose reload is 5 rounds.
		Play.Click("AmmoBuy");
		Assert.Equal(105, StaticVariables.Gun6_ammo);
		Assert.Equal(100, StaticVariables.Gun1_ammo);
	}

	[Fact]
	public void FollowPagesGiveCoinsOnceAndBackKeepsTheLevelsMode()
	{
		Enter(1, 5);
		Play.Click("Follow", 1.5f);
		Assert.Equal(e_MENU_STATE.Follow, StaticVariables.mMenuState);
		foreach (string page in new[] { "Facebook", "Youtube", "Twiter", "Instagram" })
		{
			// Each page pays i_CoinsForFollow once and hides its button, which stays hidden on the
			// next visit; Back keeps the sniper mode of level 5.
			Play.Click(page);
			Assert.False(Play.Active(page));
		}
		Assert.Equal(4 * StaticVariables.i_CoinsForFollow, StaticVariables.CoinValue);
		Assert.True(Play.Logged("[OpenURL] " + ExternalInterfaceHandler.str_InstagramPage));

		Play.Click("Back", 1.5f);
		Assert.False(Play.Active("FollowPage"));
		Assert.Equal(1, Play.Find<GunSelectionHandler>().i_GunModeNO);
		Assert.True(Play.Active("SniperGuns") && !Play.Active("AssaultGuns"));

		Play.Load("LevelSelectionScene");
		Play.Click("Follow", 1.5f);
		Assert.False(Play.Active("Facebook"));
	}

	[Fact]
	public void PlayAndBackLeaveThroughTheLoadingPage()
	{
		Enter();
		Play.Click("Play", 0.5f);
		Assert.Equal(StaticVariables.str_LsSceneSelected, Play.Scene());

		Enter();
		GunSelectionHandler before = Play.Find<GunSelectionHandler>();
		Play.Click("Back");
		// Back leaves through LoadingPage, which may take several frames to appear, so up to 30
		// frames are stepped before one more brings LevelSelectionScene back.
		for (int frame = 0; frame < 30 && Play.Scene() == "LevelSelectionScene"; frame++) Play.Wait(Time.FrameStep);
		Assert.Equal("LoadingPage", Play.Scene());
		Play.Wait(Time.FrameStep);
		Assert.Equal("LevelSelectionScene", Play.Scene());
		// A destroyed Unity object compares as false, so the old handler being false shows the
		// scene was rebuilt.
		Assert.False(before);
		Assert.Equal(e_MENU_STATE.GunSelection, StaticVariables.mPreviousMenuState);
	}

	[Fact]
	public void TutorialStepsThroughTenTapsThenReturnsToTheMenu()
	{
		// The first step highlights Shoot with an arrow and a script that pulses its scale past
		// 1.05 within 0.3 s.
		Play.Scene("Tutorial_1", 0.1f);
		Assert.True(Play.Active("ShootArrow"));
		Assert.NotNull(Play.Find("Shoot").GetComponent<ButtonHighLightScript>());
		Play.Wait(0.3f);
		Assert.True(Play.Find("Shoot").transform.localScale.x > 1.05f);

		// The next step removes the highlight and its tween from Shoot, freezing its scale, and
		// highlights Aim instead.
		Play.Click("Tap");
		Play.Click("Tap", 0.3f);
		Assert.Equal("Press to Aim and shoot the Zombies", Play.Text("TutorialText"));
		Assert.True(Play.Active("AimArrow") && !Play.Active("ShootArrow"));
		Assert.Null(Play.Find("Shoot").GetComponent<ButtonHighLightScript>());
		Assert.Null(Play.Find("Shoot").GetComponent<iTween>());
		Vector3 scale = Play.Find("Shoot").transform.localScale;
		Play.Wait(0.3f);
		Assert.Equal(scale, Play.Find("Shoot").transform.localScale);
		Assert.NotNull(Play.Find("Aim").GetComponent<ButtonHighLightScript>());

		// The remaining taps finish the tutorial, store the completion key and clear the last
		// highlight; one more tap leaves for MenuScene.
		for (int step = 2; step <= 10; step++) Play.Click("Tap", 0.3f);
		Assert.Equal("Succesfully Completed tutorial, Play and kill Zombies.. !!", Play.Text("TutorialText"));
		Assert.True(PlayerPrefs.HasKey("IsTutorialComplete"));
		Assert.Null(Play.Find("Distraction").GetComponent<ButtonHighLightScript>());

		Play.Click("Tap", 0.1f);
		Assert.Equal("MenuScene", Play.Scene());
	}
}
