// Stand-in for the ad SDK, which can't be had here: a slot's rewarded video is ready once loaded and
// used up when shown; every call prints a line.
using System.Collections.Generic;
using UnityEngine;

namespace ConsoliDLL { }

public class ConsoliAds {
	public static ConsoliAds Instance = new ConsoliAds ();
	HashSet<int> ready = new HashSet<int> ();

	public void LoadRewarded (int slot) {
		ready.Add (slot);
		Host.Print ("ad: rewarded video " + slot + " loaded");
	}

	public bool IsRewardedVideoAvailable (int slot) { return ready.Contains (slot); }

	public void ShowRewardedVideo (int slot) {
		ready.Remove (slot);
		Host.Print ("ad: rewarded video " + slot + " shown");
	}

	public void ShowInterstitial (int slot) { Host.Print ("ad: interstitial " + slot + " shown"); }
}
