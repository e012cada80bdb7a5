/*
 * Routes game requests to outside services by eBUTTON_CALL_STATE: rewarded videos, sharing,
 * purchases, opening pages, sign-in, leaderboards and toasts. Coin rewards go through AddCoins,
 * which raises the stored coins and refreshes whichever coin-showing screen is open. Other results
 * reach the caller only through its callback, and only on success.
 */
using UnityEngine;

/// <summary>
/// The bridge from the game to the ad, share, billing, sign-in and toast services. Callbacks run
/// only for a watched video, a done share or a paid purchase.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

	/// <summary>
	/// The callback receives the state that started the request, so one callback can serve several
	/// kinds of request.
	/// </summary>
	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE mState);

	public static ExternalInterfaceHandler Instance;

	public const string str_MoreGamesPage = "market://search?q=pub:ZombieStudio";
	public const string str_PromoPage = "https://zombiestudio.example/promo";
	public const string str_FacebookPage = "https://facebook.com/zombiestudio";
	public const string str_YoutubePage = "https://youtube.com/zombiestudio";
	public const string str_TwitterPage = "https://twitter.com/zombiestudio";
	public const string str_InstagramPage = "https://instagram.com/zombiestudio";

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// States with no case here do nothing. A null callBack means a success is dropped without
	/// notice.
	/// </summary>
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE mState, ExternalInterfaceCallBack callBack = null) {
		switch(mState) {
		case eBUTTON_CALL_STATE.CoinVideoAds:
			// The coin video ignores callBack and pays i_CoinsForVideo itself once the video is
			// watched.
			AdsManager.Instance.ShowRewardedVideo(watched => { if(watched) AddCoins(StaticVariables.i_CoinsForVideo); });
			break;
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
		case eBUTTON_CALL_STATE.ResumeVideoAds:
			AdsManager.Instance.ShowRewardedVideo(watched => { if(watched && callBack != null) callBack(mState); });
			break;
		case eBUTTON_CALL_STATE.FBShare:
			ShareManager.Share("Come and kill zombies with me!", shared => { if(shared && callBack != null) callBack(mState); });
			break;
		case eBUTTON_CALL_STATE.Premium:
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:
			BillingManager.Purchase(getProductIndex(mState), paid => { if(paid && callBack != null) callBack(mState); });
			break;
		case eBUTTON_CALL_STATE.Discount:
			// The menu buys the discount with no callback: a paid one unlocks every level and gun here.
			BillingManager.Purchase(getProductIndex(mState), paid => {
				// The menu is looked up when the payment result arrives, not when the purchase
				// starts.
				if(paid && MenuPageHandler.Instance) {
					MenuPageHandler.Instance.UnlockAllLevels();
					MenuPageHandler.Instance.UnlockallGun();
				}
			});
			break;
		case eBUTTON_CALL_STATE.MoreGames:
			Application.OpenURL(str_MoreGamesPage);
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			Application.OpenURL(str_PromoPage);
			break;
		case eBUTTON_CALL_STATE.FreeCash_FB:
			OpenPageForCoins(str_FacebookPage);
			break;
		case eBUTTON_CALL_STATE.FreeCash_Youtube:
			OpenPageForCoins(str_YoutubePage);
			break;
		case eBUTTON_CALL_STATE.FreeCash_twitter:
			OpenPageForCoins(str_TwitterPage);
			break;
		case eBUTTON_CALL_STATE.FreeCash_Insta:
			OpenPageForCoins(str_InstagramPage);
			break;
		}
	}

	/// <summary>
	/// The offer page shows product 2 as the old price of product 9, the discount.
	/// </summary>
	int getProductIndex(eBUTTON_CALL_STATE mState) {
		// Premium maps to 1 and UnlockAllUpgrades to 2; every other state maps to 9, and among the
		// states that call this, only Discount does.
		switch(mState) {
		case eBUTTON_CALL_STATE.Premium:
			return 1;
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:
			return 2;
		default:
			return 9;
		}
	}

	void OpenPageForCoins(string page) {
		Application.OpenURL(page);
		// Adds i_CoinsForFollow right after opening the page, on every call.
		AddCoins(StaticVariables.i_CoinsForFollow);
	}

	/// <summary>
	/// Both handlers are checked because either screen may be open; the toast then reads the amount
	/// followed by " coins added".
	/// </summary>
	void AddCoins(int coins) {
		StaticVariables.CoinValue += coins;
		if(MenuPageHandler.Instance) {
			MenuPageHandler.Instance.UpdateCoinData();
		}
		if(GunSelectionHandler.Instance) {
			GunSelectionHandler.Instance.UpdateCoinData();
		}
		ShowToastMsg(coins + " coins added");
	}

	public void OnAdsRelatedCalls(eADS_STATE mState) {
		AdsManager.Instance.ShowAds(mState.ToString());
	}

	/// <summary>
	/// SignIn signs out when signed in; the menu's label follows the result.
	/// </summary>
	public void OnPGSRelatedCalls(eBUTTON_CALL_STATE mState, int value) {
		switch(mState) {
		case eBUTTON_CALL_STATE.SignIn:
			// Only a stored "Success" counts as signed in; any other value, including none, takes
			// the sign-in path.
			if(PlayerPrefs.GetString("PlayerAuthenticated") == "Success") {
				PlayGameServicesHandler.Instance.SignOut();
				PlayerPrefs.SetString("PlayerAuthenticated", "SignedOut");
				if(MenuPageHandler.Instance) {
					MenuPageHandler.Instance.SignOutCall();
				}
			} else {
				PlayGameServicesHandler.Instance.SignIn(success => {
					// A failed sign-in leaves the stored state and the menu label unchanged.
					if(!success) return;
					PlayerPrefs.SetString("PlayerAuthenticated", "Success");
					if(MenuPageHandler.Instance) {
						MenuPageHandler.Instance.SignInResponse();
					}
				});
			}
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			PlayGameServicesHandler.Instance.ShowLeaderboard();
			break;
		case eBUTTON_CALL_STATE.ShowAchievement:
			PlayGameServicesHandler.Instance.ShowAchievements();
			break;
		}
	}

	public string getStringForBuyButtons(int index) {
		// Returns the price text for a billing product index, such as 2 for the unlock-all
		// product.
		return BillingManager.GetPrice(index);
	}

	public void ShowToastMsg(string msg) {
		ToastManager.Show(msg);
	}
}
