// Stand-in for the sharing plugin, not rebuilt here: shareNew prints what would be shared.
using UnityEngine;

public static class RateMeListener {
	public static void shareNew(string image, string subject, string text) {
		Debug.Log("RateMeListener: share \"" + text + "\" (" + subject + ") with " + image);
	}
}
