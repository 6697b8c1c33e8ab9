using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The picks and settings that live across scene loads. A second instance, from a later load of a
/// scene that holds one, removes itself.
/// </summary>
public class GlobalGameDataManager : MonoBehaviour {

	public static GameMode gameMode;
	public static GlobalGameDataManager _instance;

	public List<string> listTagPlayers;
	public List<string> tagEnemies;
	public int CurrentPlayer;
	public int OponentPlayer;
	public bool RateUS;

	void Awake () {
		if (_instance != null) {
			Destroy (gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (gameObject);
		// A player who rated is not asked again.
		RateUS = PlayerPrefs.GetInt ("RateUS") == 1;
	}

	// Called by the main menu's mode buttons before the character selection opens.
	public void SetGameMode (int mode) {
		gameMode = (GameMode)mode;
	}
}
