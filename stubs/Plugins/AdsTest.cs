// Stand-in for the video and audio ad services: prints each call and shows nothing.
using System;
using System.Collections;

public class AdsTest {

	public static void InitializeUnityAds (bool testMode) { Console.WriteLine("ad: initialize video ads"); }
	public static void playLeadboltAudioAD () { Console.WriteLine("ad: audio ad"); }
	public static void ShowLeadboltIntertestial () { Console.WriteLine("ad: show interstitial"); }

	public static IEnumerator displayunityads () {
		yield return null;
		Console.WriteLine("ad: show video ad");
	}
}
