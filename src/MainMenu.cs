/*
 * Shows exactly one main-menu panel, chosen by MainUIName, and hides the rest.
 */
using UnityEngine;

public enum MainUIName {
	OpponentSelection,
	Vs,
	LeaderBoard
}

public class MainMenu : MonoBehaviour {

	public static MainMenu _instance;

	// One panel per MainUIName, in its order.
	public GameObject[] panels;

	void Awake () {
		_instance = this;
	}

	public void TurnOnUi (MainUIName name) {
		for (int i = 0; i < panels.Length; i++) {
			// For Vs only panels[1] stays on.
			panels [i].SetActive (i == (int)name);
		}
	}
}
