/// <summary>
/// Match modes; each main-menu mode button passes its index, cast here.
/// </summary>
public enum GameMode {
	OneOnOne,
	TagMode,
	RoyalRumble
}
