// Stand-ins for the ad, sign-in and leaderboard, billing, share and toast services. Each prints what it was asked to do.
// Billing always answers unpaid; only a test's own call (PaysForTests) makes it pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();
	const string str_RatedKey = "AdsManager_Rated";
	public const string str_StorePage = "market://details?id=com.studio.zombieshooter";

	public bool IsRated => PlayerPrefs.GetInt(str_RatedKey) == 1;

	public void RateGame()
	{
		Application.OpenURL(str_StorePage);
		PlayerPrefs.SetInt(str_RatedKey, 1);
	}

	public void ShowAds(string placement) => Debug.Log("[Ads] ads for " + placement);

	/// <summary>The video plays to its end and is reported watched.</summary>
	public void ShowRewardedVideo(Action<bool> onFinished)
	{
		Debug.Log("[Ads] rewarded video watched");
		onFinished(true);
	}
}

public class MyAdsManager
{
	public static MyAdsManager myScript = new MyAdsManager();
	public string TextMsg_Discount = "Limited offer: unlock every gun at a discount!";
}

public class PlayGameServicesHandler
{
	public static PlayGameServicesHandler Instance = new PlayGameServicesHandler();
	public readonly List<int> UnlockedAchievements = new List<int>();

	public void UnlockAchievement(int id)
	{
		Debug.Log("[PlayGames] unlock achievement " + id);
		UnlockedAchievements.Add(id);
	}

	public void SignIn(Action<bool> onResult)
	{
		Debug.Log("[PlayGames] signed in");
		onResult(true);
	}

	public void SignOut() => Debug.Log("[PlayGames] signed out");
	public void ShowLeaderboard() => Debug.Log("[PlayGames] leaderboard shown");
	public void ShowAchievements() => Debug.Log("[PlayGames] achievements shown");
}

public static class BillingManager
{
	static readonly string[] s_Prices = { "$0.99", "$1.99", "$4.99", "$2.99", "$3.99", "$5.99", "$7.99", "$9.99", "$19.99", "$2.49" };
	internal static bool PaysForTests;

	public static string GetPrice(int index) => s_Prices[index];

	public static void Purchase(int index, Action<bool> onResult)
	{
		Debug.Log("[Billing] purchase of product " + index + (PaysForTests ? ": paid" : ": not paid"));
		onResult(PaysForTests);
	}
}

public static class ShareManager
{
	public static void Share(string message, Action<bool> onDone)
	{
		Debug.Log("[Share] " + message);
		onDone(true);
	}
}

public static class ToastManager
{
	public static void Show(string message) => Debug.Log("[Toast] " + message);
}
