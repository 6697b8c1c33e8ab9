// Stand-in for the store's billing, which can't be had here: every purchase answers unpaid.
using UnityEngine;

public static class IAPPlugin {
	public static void BuyProduct (string productId) { Host.Print ("purchase: " + productId + " did not go through"); }
}
