/*
 * Registers every scene name with its builder and builds the title and menu scenes. Program calls
 * RegisterAll before the title scene is loaded. Menu builds a MenuPageHandler whose buttons report
 * to it by name through MenuBtn. It also builds store, settings, rate and offer pages that start
 * hidden, background music, and two menu zombies walking a shared path.
 */
using UnityEngine;
using UnityEngine.UI;
using static Kit;

/// <summary>
/// Builders of the title, menu, loading and sample scenes.
/// </summary>
public static partial class Scenes
{
	public static void RegisterAll()
	{
		StandIn.RegisterScene("TitleScene", Title);
		StandIn.RegisterScene("MenuScene", Menu);
		// The loading page and the sample scene are built inline, each from a single component.
		StandIn.RegisterScene("LoadingPage", () => Add<LoadingPage>("LoadingPage"));
		StandIn.RegisterScene("LevelSelectionScene", GunSelection);
		StandIn.RegisterScene("Tutorial_1", Tutorial);
		// The game scene's name is taken from StaticVariables at the moment RegisterAll runs; a
		// later change to that value is not picked up here.
		StandIn.RegisterScene(StaticVariables.str_LsSceneSelected, Game);
		StandIn.RegisterScene("iTweenSample", () => Add<SampleInfo>("SampleInfo"));
	}

	static void Title()
	{
		TitlePage title = Add<TitlePage>("TitlePage");
		title.obj_LetterB = Img("LetterB", title.transform);
		title.obj_Title = Img("Title", title.transform);
		title.obj_TapToPlay = Txt("TapToPlayText", title.transform, "Tap to play");
		Btn("TapToPlay", title.transform, title.OnButtonClick);
	}

	static void Menu()
	{
		Services();
		GameObject bg = Obj("BGSounds");
		bg.AddComponent<AudioSource>();
		bg.AddComponent<BGSoundManager>();

		MenuPageHandler menu = Add<MenuPageHandler>("MenuPage");
		Transform root = menu.transform;
		// click turns a name into menu.OnButtonClick(name), and MenuBtn closes over each button's
		// name, so the "Play" button sends "Play".
		System.Action<string> click = name => menu.OnButtonClick(name);
		GameObject MenuBtn(string name, Transform parent) => Btn(name, parent, () => click(name));

		Transform buttons = Obj("MenuButtons", root).transform;
		// The five main buttons are collected because MenuTitleAnimation scales them.
		GameObject[] main = { MenuBtn("Play", buttons), MenuBtn("Store", buttons), MenuBtn("Settings", buttons), MenuBtn("CoinAds", buttons), MenuBtn("MoreGames", buttons) };
		MenuBtn("Coin", buttons);
		MenuBtn("LB", buttons);
		MenuBtn("AH", buttons);
		menu._BtnPremium = MenuBtn("Premium", buttons);
		menu._rateButtton = MenuBtn("ratebtn", buttons);
		// txt_SignIn is the label under the SignIn button and starts as "Sign In".
		menu.txt_SignIn = Txt("SignInLabel", MenuBtn("SignIn", buttons).transform, "Sign In");
		menu.txt_StoreCoinValuesMenu = Txt("MenuCoins", root);
		Add<UpdateCoinCount>("TopBarCoins", root)._CoinText = Txt("TopBarCoinsText", root);
		menu.Btn_InAppBuy = new GameObject[0];

		MenuTitleAnimation title = Add<MenuTitleAnimation>("MenuTitle", root);
		title.obj_Title = Img("Title", title.transform);
		title.arr_ScalingObjects = main;
		title._goRays = Obj("Rays", title.transform);
		// The rays get a rotation component with z set to 1.
		title._goRays.AddComponent<rotation>().z = 1f;

		GameObject store = Obj("StorePage", root, active: false);
		menu.obj_Store = store;
		menu._StoreParent = Obj("StoreParent", store.transform);
		menu.TitleStore = Txt("StoreTitle", store.transform);
		menu.txt_StoreCoinValuesStore = Txt("StoreCoins", store.transform);
		// The store scales its parent and the Back button only; CoinAds and MoreGames on the store
		// are not in that set.
		store.AddComponent<StorePageHandler>().arr_ScalingObjects = new[] { menu._StoreParent, MenuBtn("Back", store.transform) };
		MenuBtn("CoinAds", store.transform);
		MenuBtn("MoreGames", store.transform);

		GameObject settingsPage = Obj("SettingsPage", root, active: false);
		menu.obj_Settings = settingsPage;
		SettingsPageScript settings = settingsPage.AddComponent<SettingsPageScript>();
		settings.txt_Title = Txt("SettingsTitle", settingsPage.transform);
		settings.obj_Settings = Obj("SettingsView", settingsPage.transform);
		settings.obj_Credits = Obj("CreditsView", settingsPage.transform, active: false);
		Txt("CreditsText", settings.obj_Credits.transform, "Made by the zombie team");
		Transform view = settings.obj_Settings.transform;
		menu.txt_SettingsCoinStore = Txt("SettingsCoins", view);
		// Makes a button under the settings view with "<name>On" and "<name>Off" children and
		// hands them out through out parameters. The menu's on/off fields are filled as the array
		// below is built: "Sound" fills obj_SoundOn and obj_SoundOff.
		GameObject Toggle(string name, out GameObject on, out GameObject off)
		{
			GameObject b = MenuBtn(name, view);
			on = Obj(name + "On", b.transform);
			off = Obj(name + "Off", b.transform);
			return b;
		}
		settings.arr_ScalingObjects = new[] {
			Toggle("Sound", out menu.obj_SoundOn, out menu.obj_SoundOff), Toggle("Music", out menu.obj_MusicOn, out menu.obj_MusicOff),
			Toggle("AutoBuy", out menu.obj_AutoBuyOn, out menu.obj_AutoBuyOff), Toggle("Controls", out menu.obj_ControlsOn, out menu.obj_ControlsOff) };
		// Credits and Back report to the settings script, not the menu. Back is on the page
		// itself, outside the settings view, so hiding the view leaves it in place.
		settings.Array_ForSmallButton = new[] {
			MenuBtn("Coin", view), MenuBtn("Promo", view),
			Btn("Credits", view, () => settings.onButtonClick("Credits")), Btn("Back", settingsPage.transform, () => settings.onButtonClick("Back")) };

		// Both rate popups and the offer page start hidden. "cancel" exists on RatePopup2 and on
		// OfferPage and sends the same name from both.
		menu.RateFirst = Obj("RatePopup1", root, active: false);
		MenuBtn("yes", menu.RateFirst.transform);
		MenuBtn("no", menu.RateFirst.transform);
		menu.RateSecond = Obj("RatePopup2", root, active: false);
		MenuBtn("rate", menu.RateSecond.transform);
		MenuBtn("cancel", menu.RateSecond.transform);

		menu.Offerpage = Obj("OfferPage", root, active: false);
		menu.TxtOfferContent = Txt("OfferText", menu.Offerpage.transform);
		menu.OldCost = Txt("OldCost", menu.Offerpage.transform);
		menu.NewCost = Txt("NewCost", menu.Offerpage.transform);
		MenuBtn("claim", menu.Offerpage.transform);
		MenuBtn("cancel", menu.Offerpage.transform);

		menu._fadeImg = Img("Fade", root);

		GameObject[] path = { Obj("MenuPath1", null, -4, 0, 6), Obj("MenuPath2", null, 4, 0, 6), Obj("MenuPath3", null, 0, 0, 10) };
		// Two zombies: i 0 at x -1 with idle 0.5, and i 1 at x 1 with idle 1.5. Both follow the
		// same three-point path.
		for (int i = 0; i < 2; i++)
		{
			ZombieControllerMenu zombie = Add<ZombieControllerMenu>("MenuZombie" + (i + 1), null, i * 2 - 1, 0, 8);
			zombie._Animator = zombie.gameObject.AddComponent<Animator>();
			zombie._zombieCharacteristics = new ZombieCharacteristics {
				mZombieFunctioningType = ZombieFunctioningType.Walk_FollowPath, _fIdleTime = 0.5f + i, mPathFollowArray = path };
		}
	}
}
