// Stand-in for the banner and interstitial ad service: prints each call and shows nothing.
using System;

public class AdmobAd {

	public enum BannerAdType { _320x50 }
	public enum AdLayout { Bottom }

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance () { return instance; }

	public void LoadBannerAd (BannerAdType type, AdLayout layout) { Console.WriteLine("ad: banner " + type + " " + layout); }
	public void ShowBannerAd () { Console.WriteLine("ad: show banner"); }
	public void ShowInterstitialAd () { Console.WriteLine("ad: show interstitial"); }
	public void LoadInterstitialAd (bool testMode) { Console.WriteLine("ad: load interstitial"); }
}
