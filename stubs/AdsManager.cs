// Stand-in for the ad service: it shows no ad and logs which one would have been shown.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();

	public void ShowUnityAdmobHeyzap () {
		Debug.Log("Ad: ShowUnityAdmobHeyzap");
	}

	public void ShowInterstitial () {
		Debug.Log("Ad: ShowInterstitial");
	}

	public void HideBanner () {
		Debug.Log("Ad: HideBanner");
	}

	public void ShowBannerAtTop () {
		Debug.Log("Ad: ShowBannerAtTop");
	}
}
