// Stand-ins for the AdMob and Google Analytics plug-ins, which are not rebuilt: they print what
// they would show or send.
using System;
using UnityEngine;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd ();
	bool loaded;
	public static AdmobAd Instance () { return instance; }
	public void LoadInterstitialAd (bool first) { loaded = true; }
	public void ShowInterstitialAd () {
		if (loaded) Console.WriteLine ("Interstitial ad shown");
		loaded = false;
	}
}

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	void Awake () { instance = this; }
	public void LogScreen (string title) { Console.WriteLine ("Analytics screen: " + title); }
}
