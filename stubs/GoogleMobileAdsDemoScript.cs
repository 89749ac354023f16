// Plain stand-in for the ad script on the object "Admob": no network, no ads are rebuilt. A request
// loads one interstitial; showing prints that it was shown and uses it up.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	bool loaded;
	public void RequestInterstitial()
	{
		loaded = true;
		Console.WriteLine("ad: interstitial requested");
	}
	public void ShowInterstitial()
	{
		Console.WriteLine(loaded ? "ad: interstitial shown" : "ad: no interstitial ready");
		loaded = false;
	}
}
