// Stand-ins for the outside services (not rebuilt): ads, billing, the offer wall and analytics. Each
// logs what the game asked of it through Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Ad service stand-in: every request is only logged.</summary>
public static class AdManager
{
	public static void ShowPHContent(string placement) { Debug.Log("AdManager: ShowPHContent " + placement); }
	public static void RequestAdMobInterstitial() { Debug.Log("AdManager: RequestAdMobInterstitial"); }
	public static void ShowAdmonInterstitial() { Debug.Log("AdManager: ShowAdmonInterstitial"); }
	public static void ShowMopubInterstitial() { Debug.Log("AdManager: ShowMopubInterstitial"); }
	public static void LoadMopubInterstitial() { Debug.Log("AdManager: LoadMopubInterstitial"); }
	public static void showAdmob() { Debug.Log("AdManager: showAdmob"); }
	public static void hideAdmob() { Debug.Log("AdManager: hideAdmob"); }
}

/// <summary>Billing stand-in: every purchase answers unpaid. Only a test's own call to PayForTest
/// makes the next purchases paid; a paid purchase credits its pack and is reported.</summary>
public static class InAppHandler
{
	public static event Action<bool> AdStatusRecieved;
	public static event Action<int> CashPurchased;

	static bool paidForTest, anythingBought;

	public static void PayForTest() { paidForTest = true; }

	/// <summary>Reports whether anything was bought, which removes the ads.</summary>
	public static void initialize()
	{
		if (AdStatusRecieved != null) AdStatusRecieved(anythingBought);
	}

	public static void Purchase_Cash1() { purchase(25, false); }
	public static void Purchase_Cash2() { purchase(75, false); }
	public static void Purchase_Cash3() { purchase(150, false); }
	public static void Purchase_Cash4() { purchase(275, false); }
	public static void Purchase_Cash5() { purchase(50000, true); }

	static void purchase(int amount, bool cash)
	{
		if (!paidForTest)
		{
			Debug.Log("InAppHandler: purchase of " + amount + " not paid");
			return;
		}
		anythingBought = true;
		if (cash) PreferenceManager.incrementPlayerCash(amount); else PreferenceManager.incrementPlayerCoins(amount);
		if (CashPurchased != null) CashPurchased(amount);
	}

	internal static void Reset() { paidForTest = anythingBought = false; }
}

/// <summary>Offer-wall stand-in: a connect succeeds when both keys are given.</summary>
public static class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
	{
		var given = new List<string>();
		foreach (KeyValuePair<string, object> flag in flags) given.Add(flag.Key + "=" + flag.Value);
		Debug.Log("TapjoyPlugin: connect " + appId + " flags " + string.Join(",", given));
		Action answer = string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(secretKey) ? connectCallFailed : connectCallSucceeded;
		if (answer != null) answer();
	}
}

/// <summary>Analytics stand-in: design events are logged.</summary>
public class GA
{
	public static readonly GA API = new GA();
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName) { Debug.Log("GA: " + eventName); }
}
