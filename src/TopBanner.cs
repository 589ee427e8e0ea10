using UnityEngine;

public class TopBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Hide first so only the top-positioned banner stays on screen.
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.ShowBannerAtTop();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
