/*
 * Each test calls Play, which runs Program.Run on a string of input lines with Console.Out
 * redirected to a StringWriter. The test then checks the printed text, the last status line, or
 * the objects left standing. Run leaves its final scene alive, so GameObject.Find and the static
 * _instance fields read that scene's state after Play returns. PlayerPrefs is cleared before each
 * test but carries over between Play calls within one test. Parallel runs are switched off because
 * engine state, PlayerPrefs and Console are shared by the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays a player's taps through the start and reads what comes back.
/// </summary>
public class GameTests {

	/// <summary>
	/// Expects a mode to have been pressed first. It picks the shown fighter and opponent and waits
	/// 2 seconds, 100 frames, for the leaderboard to replace the Vs panel. It then continues, picks
	/// a level and waits 1 second for the Game scene.
	/// </summary>
	const string ToGame = "press Select\npress SelectOpponent\nwait 2\npress Continue\npress Level\nwait 1\n";
	/// <summary>
	/// OneOnOne needs two fighters and two opponents, and the second fighter is locked, so a
	/// rewarded video unlocks it between the two Select presses.
	/// </summary>
	const string ToOneOnOneGame = "press OneOnOne\npress Select\npress Unlock\npress WatchVideo\npress Select\npress SelectOpponent\npress SelectOpponent\nwait 2\npress Continue\npress Level\nwait 1\n";

	public GameTests () {
		PlayerPrefs.DeleteAll ();
	}

	static string Play (string input) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Program.Run (new StringReader (input));
		} finally {
			// Restored in finally so that a Run that throws does not leave later tests writing
			// into this StringWriter.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// The status line printed after the last input line.
	static string Screen (string output) {
		// Trimming removes the trailing newline and any carriage return, so the last element is
		// the final status line.
		string[] lines = output.Trim ().Split ('\n');
		return lines [lines.Length - 1].Trim ();
	}

	static Vector3 At (string name) {
		// Find returns only active objects, so a hidden or destroyed name makes this throw rather
		// than return a position.
		return GameObject.Find (name).transform.position;
	}

	[Fact]
	public void BrowsingShowsTheLockOfALockedFighter () {
		// Next and Previous from the first, unlocked fighter both land on a locked one, showing
		// Unlock in place of Select.
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Unlock", Screen (Play ("press TagMode\npress Next")));
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Select", Screen (Play ("press TagMode\npress Next\npress Previous")));
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Unlock", Screen (Play ("press TagMode\npress Previous")));
	}

	[Fact]
	public void WatchingAVideoUnlocksTheFighter () {
		string output = Play ("press TagMode\npress Next\npress Unlock\npress WatchVideo");
		// Slot 5 is the AP_Onrevivel_Reward placement. The unlock is saved under the fighter's
		// name, so a fresh Play still shows Select for it.
		Assert.Contains ("ad: rewarded video 5 shown", output);
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Select", Screen (output));
		Assert.Equal (1, PlayerPrefs.GetInt ("Fighter2"));
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Select", Screen (Play ("press TagMode\npress Next")));
	}

	[Fact]
	public void OneOnOnePicksTwoAndTwoUpToTheLeaderboard () {
		// The second fighter is locked until a video unlocks it; a third pick adds nothing.
		string output = Play ("press OneOnOne\npress Select\npress Select\npress Unlock\npress WatchVideo\npress Select\npress Select\npress SelectOpponent\npress SelectOpponent");
		Assert.Contains ("Select is not on screen", output);
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection Vs Select", Screen (output));
		Assert.Equal (new[] { "Fighter1", "Fighter2" }, GlobalGameDataManager._instance.listTagPlayers);
		Assert.Equal (new[] { "Rival1", "Rival2" }, GlobalGameDataManager._instance.tagEnemies);
		// Cutting the last three lines of ToOneOnOneGame stops after the second opponent pick and
		// the 2-second wait, when the leaderboard is up.
		output = Play (ToOneOnOneGame.Replace ("press Continue\npress Level\nwait 1\n", ""));
		Assert.Contains ("ad: interstitial 1 shown", output);
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection LeaderBoard Select", Screen (output));
	}

	[Fact]
	public void RoyalRumblePickGoesStraightToTheLeaderboard () {
		Assert.Equal ("[MainMenu] timeScale 1: CharacterSelection LeaderBoard Select", Screen (Play ("press RoyalRumble\npress Select")));
	}

	[Fact]
	public void LevelSelectionLoadsTheGameAndTheKeptDataGoesWithIt () {
		string output = Play (ToOneOnOneGame + "press Tag");
		Assert.Contains ("ad: interstitial 0 shown", output);
		Assert.Contains ("scene loaded: Game", output);
		// In OneOnOne the Tag button is off after the load, and the pick list survives the scene
		// change because GlobalGameDataManager is kept.
		Assert.Contains ("Tag is not on screen", output);
		Assert.Equal ("[Game] timeScale 1:", Screen (output));
		Assert.Equal (new[] { "Fighter1", "Fighter2" }, GlobalGameDataManager._instance.listTagPlayers);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt () {
		Assert.Equal ("[Game] timeScale 0: PausePanel", Screen (Play ("press TagMode\n" + ToGame + "press Pause")));
		Vector3 paused = At ("Enemy1");
		// Same inputs plus one paused second. Frames are deterministic, so Enemy1 must stand
		// exactly where the first run left it.
		Play ("press TagMode\n" + ToGame + "press Pause\nwait 1");
		Assert.Equal (paused.x, At ("Enemy1").x);
		string output = Play ("press TagMode\n" + ToGame + "press Pause\nwait 1\npress Resume");
		Assert.Equal ("[Game] timeScale 1: HUD TouchScreenControls", Screen (output));
	}

	[Fact]
	public void WonFightShowsRateUsThenLevelComplete () {
		string output = Play ("press TagMode\n" + ToGame + "knockout Enemy1");
		Assert.Contains ("animation: Victory on Fighter1", output);
		// Right after the knockout only HUD remains; RateUs and a stopped clock come after 3
		// seconds.
		Assert.Equal ("[Game] timeScale 1: HUD", Screen (output));
		output = Play ("press TagMode\n" + ToGame + "knockout Enemy1\nwait 3");
		Assert.Equal ("[Game] timeScale 0: RateUs", Screen (output));
		output = Play ("press TagMode\n" + ToGame + "knockout Enemy1\nwait 3\npress Rate");
		Assert.Contains ("open page: market://", output);
		Assert.Equal ("[Game] timeScale 0: LevelComplete", Screen (output));
	}

	[Fact]
	public void APlayerWhoRatedIsNotAskedAgain () {
		Play ("press TagMode\n" + ToGame + "knockout Enemy1\nwait 3\npress Rate");
		// The Rate press in the first Play set a preference that survives into the second Play, so
		// the second win goes straight to LevelComplete.
		Assert.Equal ("[Game] timeScale 0: LevelComplete", Screen (Play ("press TagMode\n" + ToGame + "knockout Enemy1\nwait 3")));
	}

	[Fact]
	public void RoyalRumbleEndsOnlyWhenOneEnemyIsLeft () {
		string toRumble = "press RoyalRumble\npress Select\npress Continue\npress Level\nwait 1\n";
		// Of three enemies, one knockout leaves two, which is not enough to end the match; a
		// second knockout leaves one and brings RateUs.
		Assert.Equal ("[Game] timeScale 1:", Screen (Play (toRumble + "knockout Enemy1\nwait 3")));
		Assert.Equal ("[Game] timeScale 0: RateUs", Screen (Play (toRumble + "knockout Enemy1\nknockout Enemy2\nwait 3")));
	}

	[Fact]
	public void LostFightAndReviveInTagMode () {
		Assert.Equal ("[Game] timeScale 0: GameOver", Screen (Play ("press TagMode\n" + ToGame + "knockout Fighter1")));
		string output = Play ("press TagMode\n" + ToGame + "knockout Fighter1\npress Revive");
		Assert.Equal ("[Game] timeScale 1: HUD TouchScreenControls", Screen (output));
		// Revive puts a clone in the team array at full health, and the original fighter is gone.
		GameObject revived = GameTagManager._instance.player [0];
		Assert.Equal ("Fighter1(Clone)", revived.name);
		Assert.Equal (revived.GetComponent<HealthSystem> ().MaxHp, revived.GetComponent<HealthSystem> ().CurrentHp);
		Assert.Null (GameObject.Find ("Fighter1"));
	}

	[Fact]
	public void TagBringsThePartnerInWhereTheFighterStoodUntilTheMatchEnds () {
		Play ("press TagMode\n" + ToGame + "press Tag");
		Assert.Equal (1, GameTagManager._instance.currentPlayer);
		Assert.Null (GameObject.Find ("Fighter1"));
		// Fighter2 started at x -5 and must now stand at Fighter1's x 0.
		Assert.Equal (0, At ("Fighter2").x);
		Play ("press TagMode\n" + ToGame + "knockout Enemy1\npress Tag");
		// After a won match a tag changes nothing, so currentPlayer stays 0.
		Assert.Equal (0, GameTagManager._instance.currentPlayer);
	}

	[Fact]
	public void OnlyTheFirstEnemyChasesThePlayer () {
		Play ("press TagMode\n" + ToGame + "wait 1");
		// Enemy1 starts at x 5 and must move toward the player; Enemy2 must stay at its point.
		Assert.True (At ("Enemy1").x < 4);
		Assert.Equal (5, At ("Enemy2").x);
	}

	[Fact]
	public void RemoveAdsPurchaseIsAnsweredUnpaid () {
		string output = Play ("press RemoveAds");
		Assert.Contains ("purchase: com.example.game.noads did not go through", output);
		Assert.Equal ("[MainMenu] timeScale 1:", Screen (output));
	}

	[Fact]
	public void BackNextAndRestart () {
		Assert.Equal ("[MainMenu] timeScale 1:", Screen (Play ("press TagMode\npress Back")));
		Assert.Equal ("[MainMenu] timeScale 1:", Screen (Play ("press TagMode\n" + ToGame + "press Pause\npress Back")));
		string won = "press TagMode\n" + ToGame + "knockout Enemy1\nwait 3\npress Later\n";
		Assert.Equal ("[MainMenu] timeScale 1:", Screen (Play (won + "press Next")));
		string output = Play (won + "press Restart\nwait 0.1");
		// Restart reloads Game, so the load line appears twice; wait 0.1 gives 5 frames for the
		// new scene to start.
		Assert.Equal (2, output.Split ("scene loaded: Game").Length - 1);
		Assert.Equal ("[Game] timeScale 1:", Screen (output));
		Assert.NotNull (GameObject.Find ("Enemy1"));
	}
}
