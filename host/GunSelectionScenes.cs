/*
 * Builds the gun selection and tutorial scenes. GunSelection creates a GunSelectionHandler and
 * fills its references: the guns, ten upgrade tables made by Upgrades, the locked and unlocked
 * panels, and the store and follow pages. Nearly every button goes through GunBtn, so a click
 * calls gun.OnButtonClick with that button's name. Tutorial creates a TutorialHandler with a
 * control object and an arrow object for each control, plus one tap button.
 */
using UnityEngine;
using UnityEngine.UI;
using static Kit;

/// <summary>
/// Builders of the gun selection and tutorial scenes.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Produces four steps that rise linearly from the base values, adding 10 ammo, 30 damage and
	/// 50 range per step. For Upgrades(30, 40, 100), scr_Start is 30/40/100 and scr_Upgrade3 is
	/// 60/130/250.
	/// </summary>
	static UpgradeGunClass Upgrades(int ammo, int damage, int range)
	{
		UpgradeDetails Level(int i) => new UpgradeDetails { i_Ammo = ammo + 10 * i, i_Damage = damage + 30 * i, i_Range = range + 50 * i };
		return new UpgradeGunClass { scr_Start = Level(0), scr_Upgrade1 = Level(1), scr_Upgrade2 = Level(2), scr_Upgrade3 = Level(3) };
	}

	static void GunSelection()
	{
		Services();
		Add<ZombieAchievementHandler>("ZombieAchievementHandler");

		GunSelectionHandler gun = Add<GunSelectionHandler>("GunSelection");
		Transform root = gun.transform;
		// The button's name doubles as the command, so "Prev" reaches OnButtonClick as the string
		// "Prev".
		GameObject GunBtn(string name, Transform parent) => Btn(name, parent, () => gun.OnButtonClick(name));

		gun.txt_StoreGunCoin = Txt("GunCoins", root);
		gun.obj_ArrowIndication = Obj("ArrowIndication", root, active: false);
		gun.GunDicriptionLevel = Txt("Message", root);
		gun.GunDicriptionLevel.gameObject.AddComponent<TextFadeout>();
		gun._fadeImg = Img("Fade", root);

		// The assault parent is stored as both obj_GunsParent and _goAssultGun; the sniper parent
		// starts hidden.
		gun.obj_GunsParent = gun._goAssultGun = Obj("AssaultGuns", root);
		gun._goSniperGun = Obj("SniperGuns", root, active: false);
		gun.obj_Guns = new GameObject[5];
		gun.obj_SniperGuns = new GameObject[5];
		// Five guns of each kind, numbered from 1: AssaultGun1 to AssaultGun5 and SniperGun1 to
		// SniperGun5.
		for (int i = 0; i < 5; i++)
		{
			gun.obj_Guns[i] = Obj("AssaultGun" + (i + 1), gun._goAssultGun.transform);
			gun.obj_SniperGuns[i] = Obj("SniperGun" + (i + 1), gun._goSniperGun.transform);
		}
		// Guns 1 to 5 start with 30 to 50 ammo and 40 to 80 damage. Guns 6 to 10 start with 5 to
		// 10 ammo, 100 to 140 damage and 250 to 300 range.
		gun.Gun1UpgradeValue = Upgrades(30, 40, 100);
		gun.Gun2UpgradeValue = Upgrades(35, 50, 120);
		gun.Gun3UpgradeValue = Upgrades(40, 60, 140);
		gun.Gun4UpgradeValue = Upgrades(45, 70, 160);
		gun.Gun5UpgradeValue = Upgrades(50, 80, 180);
		gun.Gun6UpgradeValue = Upgrades(5, 100, 250);
		gun.Gun7UpgradeValue = Upgrades(6, 110, 260);
		gun.Gun8UpgradeValue = Upgrades(7, 120, 270);
		gun.Gun9UpgradeValue = Upgrades(8, 130, 280);
		gun.Gun10UpgradeValue = Upgrades(10, 140, 300);

		gun.txt_GunName = Txt("GunName", root);
		gun._Gunname = gun.txt_GunName.gameObject;
		// Prev and Next are each stored in two fields that point to the same object.
		gun._PreviewButton = gun.btn_Prev = GunBtn("Prev", root);
		gun.NextButton = gun.btn_Next = GunBtn("Next", root);
		gun._AssunltBtn = GunBtn("AssultGun", root);
		gun._sniperBtn = GunBtn("SniperGun", root);
		gun._ButtonArray = new[] { gun._AssunltBtn, gun._sniperBtn };
		gun._goButtonImg = new[] { new Sprite { name = "Normal" }, new Sprite { name = "Red" } };
		gun._goPlaybutton = Obj("PlayHighlight", root);
		gun._goConsumable = Obj("ConsumablePage", root, active: false);
		gun._goUpgrade = Obj("UpgradePage", root, active: false);
		gun.btn_UnlockAllGuns = GunBtn("UnlockGuns", root);
		// These buttons are needed only by name; nothing keeps a reference to them.
		foreach (string name in new[] { "Play", "Back", "Store", "Follow", "CoinAds", "MoreGames" }) GunBtn(name, root);

		gun.obj_Locked = Obj("LockedPanel", root);
		gun.txt_BuyCost = Txt("BuyCost", gun.obj_Locked.transform);
		gun.txt_VideoAdsCount = Txt("VideosLeft", gun.obj_Locked.transform);
		gun.Btn_Buy = GunBtn("Buy", gun.obj_Locked.transform);
		gun.btnVideo = GunBtn("WatchVideo", gun.obj_Locked.transform);
		gun.btn_FB = GunBtn("FBConnect", gun.obj_Locked.transform);

		gun.obj_Unlocked = Obj("UnlockedPanel", root);
		Transform unlocked = gun.obj_Unlocked.transform;
		gun.txt_UpgradeCost = Txt("UpgradeCost", unlocked);
		gun.txt_MaxiReloadCount = Txt("ReloadCount", unlocked);
		gun.txt_AvaliableBullet = Txt("AvailableBullets", unlocked);
		gun.btn_UpgradeGun = GunBtn("Upgrade", unlocked);
		GunBtn("AmmoBuy", unlocked);
		gun.img_ArmorUpgrade = Img("AmmoBar", unlocked);
		gun.img_ArmorNextUpgrade = Img("AmmoNextBar", unlocked);
		gun.img_DamageUpgrade = Img("DamageBar", unlocked);
		gun.img_DamageNextUpgrade = Img("DamageNextBar", unlocked);
		gun.img_RangeUpgrade = Img("RangeBar", unlocked);
		gun.img_RangeNextUpgrade = Img("RangeNextBar", unlocked);
		// The locked and unlocked panels and both gun-type buttons form the handler's scaling set.
		gun.arr_ScalingObjects = new[] { gun.obj_Locked, gun.obj_Unlocked, gun._AssunltBtn, gun._sniperBtn };

		gun.obj_Store = Obj("StorePage", root, active: false);
		gun.txt_StoreCoin = Txt("StoreCoins", gun.obj_Store.transform);
		// The store page makes its own Back, CoinAds and MoreGames, with the same names as those
		// on the root. The page starts inactive, so at first only the root ones are active.
		gun.obj_Store.AddComponent<StorePageHandler>().arr_ScalingObjects = new[] {
			GunBtn("Back", gun.obj_Store.transform), GunBtn("CoinAds", gun.obj_Store.transform), GunBtn("MoreGames", gun.obj_Store.transform) };

		gun._goFreeCoin = Obj("FollowPage", root, active: false);
		Transform follow = gun._goFreeCoin.transform;
		gun._FaceBookBtn = GunBtn("Facebook", follow);
		gun._YouTubeBtn = GunBtn("Youtube", follow);
		gun._TwiterBtn = GunBtn("Twiter", follow);
		gun._InstagramBtn = GunBtn("Instagram", follow);
		// The four social buttons are kept in fields and also scaled by FreeCoinAnimationPage,
		// with Freecoin and Back added last.
		gun._goFreeCoin.AddComponent<FreeCoinAnimationPage>().arr_ScalingObjects = new[] {
			gun._FaceBookBtn, gun._YouTubeBtn, gun._TwiterBtn, gun._InstagramBtn, GunBtn("Freecoin", follow), GunBtn("Back", follow) };
	}

	/// <summary>
	/// B makes a control object and A its "&lt;name&gt;Arrow" partner; "Shoot", for example, gives
	/// Shoot and ShootArrow, both directly under the tutorial root.
	/// </summary>
	static void Tutorial()
	{
		Services();
		TutorialHandler tutorial = Add<TutorialHandler>("Tutorial");
		Transform root = tutorial.transform;
		GameObject B(string name) => Obj(name, root);
		GameObject A(string name) => Obj(name + "Arrow", root);
		tutorial.btn_Shoot = B("Shoot"); tutorial.arr_Shoot = A("Shoot");
		tutorial.btn_Aim = B("Aim"); tutorial.arr_Aim = A("Aim");
		tutorial.btn_Reload = B("Reload"); tutorial.arr_Reload = A("Reload");
		tutorial.btn_BulletCount = B("BulletCount"); tutorial.arr_BulletCount = A("BulletCount");
		tutorial.btn_Grenade = B("Grenade"); tutorial.arr_Grenade = A("Grenade");
		tutorial.btn_HealthPack = B("HealthPack"); tutorial.arr_HealthPack = A("HealthPack");
		tutorial.btn_Freeze = B("Freeze"); tutorial.arr_Freeze = A("Freeze");
		tutorial.btn_ZombieIndication = B("ZombieIndication"); tutorial.arr_ZombieIndication = A("ZombieIndication");
		tutorial.btn_Pause = B("Pause"); tutorial.arr_Pause = A("Pause");
		tutorial.btnDistraction = B("Distraction"); tutorial.arr_distraction = A("Distraction");
		tutorial.tutorailTxt = Txt("TutorialText", root);
		// The only real button here, with tutorial.OnButtonClick passed straight in as its click
		// action.
		Btn("Tap", root, tutorial.OnButtonClick);
	}
}
