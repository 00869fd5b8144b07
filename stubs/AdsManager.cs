// A stand-in of the ad service, not the service itself: it shows no ad and prints what it was asked to do.
using System;

public class AdsManager {

	public static AdsManager Instance = new AdsManager();

	public void ShowInterstitial () {
		Console.WriteLine("ad: interstitial");
	}

	public void HideBanner () {
		Console.WriteLine("ad: banner hidden");
	}
}
