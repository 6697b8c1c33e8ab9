/// <summary>
/// The game's ad placements. The two reward placements are the slots that UIManager loads.
/// </summary>
public static class AdPosition {
	public const int AP_OnStart = 0;
	public const int AP_Interstitial_Home = 4;
	public const int AP_Onrevivel_Reward = 5;
	public const int AP_Ondeath_Reward = 6;
}
