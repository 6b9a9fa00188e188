// Stand-in for the Google Play billing plug-in: every purchase answers unpaid.
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct(" + sku + "): not paid");
	}
}
