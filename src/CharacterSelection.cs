/*
 * Runs a fighter-selection screen where the user steps through fighters one at a time and picks
 * one, or two in OneOnOne mode, for the player side and then the opponent side. Start copies the
 * inspector lists into the working lists tempPlayer, tempEnemy and sprite, which later picks
 * shrink, and clears the tag-name lists kept on GlobalGameDataManager. Each pick spawns a copy of
 * the fighter at a spawn point and records its name and index in GlobalGameDataManager. The last
 * opponent pick opens the Vs screen and starts the camera zoom in Update. Two seconds later it
 * shows the leaderboard and an interstitial ad. Locked fighters show the unlock button instead of
 * start, and WatchVideo unlocks them through ads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ConsoliDLL;

public class CharacterSelection : MonoBehaviour {

	/// <summary>
	/// Source fighters only; after Start all browsing and picking go through tempPlayer.
	/// </summary>
	public List<GameObject> characters;
	/// <summary>
	/// Index into tempPlayer and sprite, which can be shorter than characters once a pick has
	/// removed an entry.
	/// </summary>
	public int currentCharacter;

	public List<GameObject> opponent;
	public int opponentPlayer;

	/// <summary>
	/// Decides in Start whether this instance sets up the player side or the opponent side.
	/// </summary>
	public bool characterPlayer;

	public int tag1Player;
	public int tag2Player;

	[HideInInspector]
	public List<int> players;

	[HideInInspector]
	public List<string> names;

	[HideInInspector]
	public List<int> enemies;

	[HideInInspector]
	public List<string> enemiesNames;

	[HideInInspector]
	public List<GameObject> tempPlayer;

	[HideInInspector]
	public List<GameObject> tempEnemy;

	public Transform[] enemiesPosition;
	public Transform[] positions;
	/// <summary>
	/// One counter indexes both positions and enemiesPosition, and each OneOnOne pick made through
	/// this instance moves it up by one.
	/// </summary>
	int positionIndex = 0;

	int unlockedCharaterIndex = 1;
	public Animator anim;

	public Image Player1;
	public Image Player2;

	public Image Opponent1;
	public Image Opponent2;

	public GameObject unlockButton;
	public GameObject NotAvailbe;
	public GameObject startButton;

	bool startLerping;

	public GameObject newPanel;

	public Image img;
	/// <summary>
	/// Kept parallel to tempPlayer, so a pick removes the matching entry from both.
	/// </summary>
	public List<Sprite> sprite = new List<Sprite>();
	public Sprite[] images;
	public float val;

	void Awake () {

		if (GlobalGameDataManager.gameMode == GameMode.OneOnOne) {
			Player1.gameObject.SetActive (true);
			Opponent1.gameObject.SetActive (true);

		}


	}
	// Use this for initialization
	void Start () {

		if (GlobalGameDataManager.gameMode == GameMode.OneOnOne) {
			Player1.gameObject.SetActive (true);
			Opponent1.gameObject.SetActive (true);

		}
		for (int i = 0; i < characters.Count; i++) {
			tempPlayer.Add (characters [i]);

		}

		for (int i = 0; i < images.Length; i++) {
			sprite.Add (images [i]);

		}
		
		for (int i = 0; i < opponent.Count; i++) {
			tempEnemy.Add (opponent [i]);
		}

		// Only one side is reset; on the opponent side the inspector list is cleared after Start
		// has copied it, so tempEnemy still holds the fighters.
		if (characterPlayer) {
			EnableCharacter ();
			if (GlobalGameDataManager._instance.listTagPlayers != null) {
				GlobalGameDataManager._instance.listTagPlayers.Clear ();
			}
			players.Clear ();
		} else {
			EnableCharacterOpponent ();
			if (GlobalGameDataManager._instance.tagEnemies != null) {
				GlobalGameDataManager._instance.tagEnemies.Clear ();
			}
			opponent.Clear ();

		}
	}

	void OnEnable()
	{
	
	}

	public void EnableCharacter(){
		// currentCharacter must be within tempPlayer's range, or this indexing throws.
		tempPlayer [currentCharacter].SetActive (true);

		UnLockCharacter lockCharacter = tempPlayer [currentCharacter].GetComponent<UnLockCharacter> ();
		// A fighter without UnLockCharacter leaves both buttons as they were.
		if (lockCharacter != null) {
			if (lockCharacter.unlocked) {
				unlockButton.SetActive (false);
				startButton.SetActive (true);
			} else {
				unlockButton.SetActive (true);
				startButton.SetActive (false);
			}
		}

	}

	public void ResetAll()
	{
		for (int i = 0; i < tempPlayer.Count; i++) {

			tempPlayer [i].SetActive (false);
		}
	}

	public void OnNext()
	{
		int temp = currentCharacter;
		SoundManager._instance.playSingleAudio (0);
		// Wraps forward: with 4 fighters, index 3 goes to 0 and index 2 goes to 3.
		currentCharacter = temp >= tempPlayer.Count-1? 0 : ++temp;
		Debug.Log ("current charater index" + temp);

		// Every fighter is hidden first, so only the newly chosen one stays visible.
		ResetAll ();
		EnableCharacter ();




	}

	public void OnPrevious()
	{
		SoundManager._instance.playSingleAudio (0);
		// Wraps backward: index 0 goes to the last fighter.
		currentCharacter = currentCharacter >0 ?  currentCharacter - 1 : tempPlayer.Count-1;

		ResetAll ();
		EnableCharacter ();




	}

	public void OnBackMainMenu()
	{
		SoundManager._instance.playSingleAudio (0);
		// LoadScene finishes at the end of the frame, so the ClearAll call below still runs in
		// this scene.
		SceneManager.LoadScene ("MainMenu");
		if (GameTagManager._instance) {
			GameTagManager._instance.ClearAll ();
		}

	}

	public void OnSelectPlayer()
	{
		SoundManager._instance.playSingleAudio (0);
		if (GlobalGameDataManager.gameMode == GameMode.OneOnOne) {
			
			Debug.Log ("Here");
			// A third press is ignored once two fighters are picked.
			if (players.Count < 2) {
				players.Add (currentCharacter);
				names.Add (tempPlayer [currentCharacter].name);
				GlobalGameDataManager._instance.listTagPlayers.Add (tempPlayer [currentCharacter].name);

				GameObject character = Instantiate (tempPlayer [currentCharacter], positions [positionIndex].position, positions [positionIndex].rotation);
				character.SetActive (true);

				Player1.gameObject.SetActive (false);
				Player2.gameObject.SetActive (true);
				positionIndex++;

				// After the second pick, opponent selection opens and CurrentPlayer keeps only the
				// second pick's index.
				if (players.Count == 2) {
					MainMenu._instance.TurnOnUi (MainUIName.OpponentSelection);
					GlobalGameDataManager._instance.CurrentPlayer = currentCharacter;
					currentCharacter = 0;



				} else {
					// The first pick is removed from tempPlayer and sprite so it cannot be chosen
					// again. The index goes back to 0 to stay in range, so picking index 2 of 5
					// leaves 4 with the old first fighter shown.
					ResetAll ();
					tempPlayer.Remove (tempPlayer [currentCharacter]);
					sprite.Remove (sprite [currentCharacter]);
					currentCharacter = 0;
					EnableCharacter ();

				}

			}
		}

		else {
			SoundManager._instance.playSingleAudio (0);
			// Outside OneOnOne there is one pick, spawned at the current positionIndex without
			// advancing it.
			Instantiate (tempPlayer [currentCharacter], positions [positionIndex].position, positions [positionIndex].rotation);
		
			// RoyalRumble skips opponent selection and goes straight to the leaderboard and ad.
			if (GlobalGameDataManager.gameMode == GameMode.RoyalRumble) {
				Debug.Log ("In Royal22");
				Invoke ("StartGame2", 0);

			} else {
				
				MainMenu._instance.TurnOnUi (MainUIName.OpponentSelection);
			}
			GlobalGameDataManager._instance.CurrentPlayer = currentCharacter;

		}
	}
		


	public void EnableCharacterOpponent(){
		// opponentPlayer must be within tempEnemy's range.
		tempEnemy [opponentPlayer].SetActive (true);

	}

	public void ResetAllOpponent()
	{
		for (int i = 0; i < tempEnemy.Count; i++) {

			tempEnemy [i].SetActive (false);
		}
	}

	public void OnNextOpponent()
	{
		int temp = opponentPlayer;
		SoundManager._instance.playSingleAudio (0);
		// Same forward wrap as OnNext, over tempEnemy.
		opponentPlayer = temp >= tempEnemy.Count-1? 0 : ++temp;
		Debug.Log (temp);

		ResetAllOpponent ();
		EnableCharacterOpponent ();




	}

	public void OnPreviousOpponent()
	{
		SoundManager._instance.playSingleAudio (0);
		opponentPlayer = opponentPlayer >0 ?  opponentPlayer - 1 : tempEnemy.Count-1;

		ResetAllOpponent ();
		EnableCharacterOpponent ();




	}

	public void OnSelectOpponent()
	{
		SoundManager._instance.playSingleAudio (0);
		if (GlobalGameDataManager.gameMode == GameMode.OneOnOne) {
			// Opponents follow the same two-pick limit and the same name recording as the player
			// side.
			if (enemies.Count < 2) {
				enemies.Add (opponentPlayer);
				enemiesNames.Add (tempEnemy [opponentPlayer].name);
				GlobalGameDataManager._instance.tagEnemies.Add (tempEnemy [opponentPlayer].name);

				GameObject character = Instantiate (tempEnemy [opponentPlayer], enemiesPosition [positionIndex].position, enemiesPosition [positionIndex].rotation);
				character.SetActive (true);

				Opponent1.gameObject.SetActive (false);
				Opponent2.gameObject.SetActive (true);
				positionIndex++;

				// The second opponent ends selection and starts the zoom, and StartGame runs two
				// seconds later.
				if (enemies.Count == 2) {
					startLerping = true;
					MainMenu._instance.TurnOnUi (MainUIName.Vs);
					GlobalGameDataManager._instance.OponentPlayer = opponentPlayer;
					opponentPlayer = 0;
					Invoke ("StartGame", 2);
			
				} else {
					ResetAllOpponent ();
					// The chosen opponent leaves tempEnemy so it cannot be picked twice; there is
					// no sprite list to trim on this side.
					tempEnemy.Remove (tempEnemy [opponentPlayer]);
					opponentPlayer = 0;
					EnableCharacterOpponent ();

				}

			}
		}
			
		else {
			// A single opponent pick ends the same way as the second OneOnOne pick.
			startLerping = true;
			SoundManager._instance.playSingleAudio (0);
			MainMenu._instance.TurnOnUi (MainUIName.Vs);
			Instantiate (tempEnemy [opponentPlayer], enemiesPosition [positionIndex].position, enemiesPosition [positionIndex].rotation);
			GlobalGameDataManager._instance.OponentPlayer = opponentPlayer;
		
			Invoke ("StartGame", 2);
		}
	}

	public void StartGame2()
	{
		MainMenu._instance.TurnOnUi (MainUIName.LeaderBoard);
		ConsoliAds.Instance.ShowInterstitial(1);
	}


	public void StartGame()
	{	
		MainMenu._instance.TurnOnUi (MainUIName.LeaderBoard);
		ConsoliAds.Instance.ShowInterstitial(1);
	}

	void Update()
	{
		if (startLerping) {
			// Eases the camera toward a field of view of 60. At 40 with deltaTime 0.02, t is 0.004
			// and the field of view becomes 40.08.
			val = Mathf.Lerp (Camera.main.fieldOfView, 60, 0.2f * Time.deltaTime);
			Camera.main.fieldOfView = val;
		}
	}

	public void ShowNewPanel()
	{
		newPanel.SetActive (true);
		// Works because sprite stays index-aligned with tempPlayer.
		img.sprite = sprite [currentCharacter];

	}

	public void HideShowPanel()
	{
		ConsoliAds.Instance.ShowInterstitial(1);
	}

	public void WatchVideo()
	{
		newPanel.SetActive (false);
		// The event text includes the index of the fighter currently shown.
		LanletraAnalyticsManager.reportGeneralEvent("Watch Video Clicked Character number: " + currentCharacter);

		// The revive reward placement is tried first, then the death reward one, then an interstitial.
		// Every branch unlocks the current fighter and refreshes the buttons.
		if (ConsoliAds.Instance.IsRewardedVideoAvailable (AdPosition.AP_Onrevivel_Reward)) {
			
			ConsoliAds.Instance.ShowRewardedVideo (AdPosition.AP_Onrevivel_Reward);
			ConsoliAds.Instance.LoadRewarded (AdPosition.AP_Onrevivel_Reward);
			tempPlayer[currentCharacter].GetComponent<UnLockCharacter>().UnlockCharacter();
			EnableCharacter ();
		}

		else if(ConsoliAds.Instance.IsRewardedVideoAvailable (AdPosition.AP_Ondeath_Reward) ) {
		
			ConsoliAds.Instance.ShowRewardedVideo (AdPosition.AP_Ondeath_Reward);
			ConsoliAds.Instance.LoadRewarded (AdPosition.AP_Ondeath_Reward);
			tempPlayer[currentCharacter].GetComponent<UnLockCharacter>().UnlockCharacter();
			EnableCharacter ();

		}
		else{
			ConsoliAds.Instance.ShowInterstitial(3);
			tempPlayer[currentCharacter].GetComponent<UnLockCharacter>().UnlockCharacter();
			EnableCharacter ();
		
		}
	}

}
