/// <summary>
/// The game's Google Play SKUs: 0 characters, 1 levels, 2 everything, 3 ads.
/// </summary>
public static class InAppPurchaseManager
{
	public static string[] allSkus = { "unlock_characters", "unlock_levels", "unlock_everything", "remove_ads" };
}
