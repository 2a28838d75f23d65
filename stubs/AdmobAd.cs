// Stand-in for the AdMob plug-in: no ad network, it says what it shows.
using UnityEngine;

public class AdmobAd
{
	private static AdmobAd instance;
	private bool interstitialLoaded;

	public static AdmobAd Instance() => instance ??= new AdmobAd();

	public void ShowBannerAd() => Engine.Print("AdMob banner shown");

	public void LoadInterstitialAd(bool testMode)
	{
		interstitialLoaded = true;
		Engine.Print("AdMob interstitial loaded");
	}

	// Only a loaded interstitial shows, once
	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		Engine.Print("AdMob interstitial shown");
	}
}
