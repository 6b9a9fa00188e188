/// <summary>
/// The PlayerPrefs keys of the game.
/// </summary>
public static class MyGamePrefs
{
	public const string RewardRecieved = "RewardRecieved";
	public const string Is_Rated = "Is_Rated";
	public const string Is_Shared = "Is_Shared";
}
