// Stand-in for the share plugin (the phone's share sheet): it logs what would be shared.
using UnityEngine;

public static class SocialNetworks {
	public static void ShareURL (string title, string url) {
		Debug.Log("Share: " + title + " " + url);
	}
}
