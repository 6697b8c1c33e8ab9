using UnityEngine;

/// <summary>
/// The player's team: player holds its fighters and currentPlayer the index of the one in the ring.
/// </summary>
public class GameTagManager : MonoBehaviour {

	public static GameTagManager _instance;

	public GameObject[] player;
	public int currentPlayer;
	public GameObject currentPlayerOneOnOne;

	bool matchOver;

	void Awake () {
		_instance = this;
	}

	// The fighter in the ring goes out and the next member of the team comes in where it stood.
	public void TagChangePlayer () {
		if (matchOver) {
			return;
		}
		GameObject outgoing = player [currentPlayer];
		currentPlayer = (currentPlayer + 1) % player.Length;
		GameObject incoming = player [currentPlayer];
		incoming.transform.position = outgoing.transform.position;
		incoming.transform.rotation = outgoing.transform.rotation;
		outgoing.SetActive (false);
		incoming.SetActive (true);
	}

	// The match is over: a tag after it changes nothing.
	public void Thend () {
		matchOver = true;
	}

	public void ClearAll () {
		for (int i = 0; i < player.Length; i++) {
			player [i] = null;
		}
		currentPlayer = 0;
	}
}
