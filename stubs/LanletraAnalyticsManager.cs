// Stand-in for the analytics service, which can't be had here: each event is printed.
using UnityEngine;

public static class LanletraAnalyticsManager {
	public static void reportGeneralEvent (string text) { Host.Print ("analytics: " + text); }
	public static void ratePopUpShown () { Host.Print ("analytics: rate pop-up shown"); }
	public static void ratePopRateUsClicked () { Host.Print ("analytics: rate pop-up rate us clicked"); }
	public static void ratePopLaterClicked () { Host.Print ("analytics: rate pop-up later clicked"); }
}
