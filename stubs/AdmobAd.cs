// Stand-in for the AdMob plug-in (AdmobAd, AdmobAdAgent), only what AdmobAdListener and loadLevels call. There is
// no ad network here: a loaded interstitial is printed when shown, and the player closes it at once.
using System;
using UnityEngine;

public class AdmobAd {
	static AdmobAd instance;

	public static AdmobAd Instance () {
		if (instance == null) {
			instance = new AdmobAd();
		}
		return instance;
	}

	/// <summary>
	/// Ready at once here, with isHidden ignored; the plug-in fetches ads over the network.
	/// </summary>
	public void LoadInterstitialAd (bool isHidden) { AdmobAdAgent.LoadInterstitial(); }

	public void ShowInterstitialAd () { AdmobAdAgent.ShowInterstitial(); }
}

public static class AdmobAdAgent {
	public static event Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication;
	public static event Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
	public static event Action OnAdShown, OnAdHidden;
	public static event Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	static bool interstitialLoaded;

	internal static void LoadInterstitial () {
		interstitialLoaded = true;
		OnReceiveAdInterstitial?.Invoke();
	}

	internal static void ShowInterstitial () {
		if (interstitialLoaded) {
			interstitialLoaded = false;
			Console.WriteLine("Interstitial ad shown");
			OnPresentScreenInterstitial?.Invoke();
			OnDismissScreenInterstitial?.Invoke();
		}
	}

	// The first listener is kept across levels; later ones are destroyed.
	public static void RetainGameObject (ref bool instanceFound, GameObject listener) {
		if (instanceFound) {
			UnityEngine.Object.Destroy(listener);
		}
		else {
			instanceFound = true;
			UnityEngine.Object.DontDestroyOnLoad(listener);
		}
	}
}
