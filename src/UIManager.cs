/*
 * Switches between named UI panels of a fighting game and drives scene loads, pausing and the
 * end-of-level flow. Panels are looked up by name in UIMenus, and most handlers hide every panel
 * before activating one. When an enemy-destroyed event fires, the match is ended and, three
 * seconds later, either a rating prompt or the level-complete panel appears and time is frozen.
 * Awake, resume and going back reset Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class UIManager : MonoBehaviour {

	public UIFader UI_fader;
	public UI_Screen[] UIMenus;
	
	// Use this for initialization
	void Awake () {
		// Time scale carries over between scenes, so a scene left while paused or finished (scale
		// 0) would otherwise start frozen.
		Time.timeScale = 1;
		DisableAllScreens();
		ConsoliAds.Instance.LoadRewarded(AdPosition.AP_Onrevivel_Reward);
		ConsoliAds.Instance.LoadRewarded(AdPosition.AP_Ondeath_Reward);
	}

	public void PlayGame()
	{
		DisableAllScreens();
		ShowMenu("CharacterSelection");
	}
	void OnEnable(){
		// Paired with the removal in OnDisable so the static event does not keep calling a
		// disabled manager.
		EnemyActions.OnUnitDestroy += LevelComplete;
	}
	void OnDisable(){
		EnemyActions.OnUnitDestroy -= LevelComplete;
	}
	public void OnMoreGames()
	{
	}
	public void OnContinue()
	{
		SoundManager._instance.playSingleAudio(0);
		DisableAllScreens();
		ShowMenu("LevelSelection");
	}
	public void OnSelectLevel()
	{
		UI_fader.gameObject.SetActive(true);
		UI_fader.Fade(UIFader.FADE.FadeOut,0.3f,0);
		// The 0.5 s delay lets the 0.3 s fade finish before the scene loads.
		Invoke("loadLevel",.5f);
	}
	void loadLevel()
	{
		SceneManager.LoadScene("Game");

	}
	/// <summary>
	/// Every entry is scanned, so if several panels share a name the last match wins; an unknown
	/// name only logs.
	/// </summary>
	public void ShowMenu(string name,bool disableAllScreens){
		if(disableAllScreens)
		{
			DisableAllScreens();
		}
		GameObject menuObject = null;
		foreach (UI_Screen menu in UIMenus){
			if(menu.UI_Name == name){
				menuObject = menu.UI_Gameobject;
			}
		}
		if(menuObject != null){
			menuObject.SetActive(true);
		}else{
			Debug.Log("no menu found with name: " + name );
		}	
	}
	public void ShowMenu(string name){
		ShowMenu(name,true);
	}

	public void CloseMenu(string name){
		
		foreach (UI_Screen menu in UIMenus){
			if(menu.UI_Name == name){
				menu.UI_Gameobject.SetActive(false);
			}
		}
	}

	public void SelectPlayer(){
		
	}
	public void SelectEnemy(){
	
	}
	public void OnNext()
	{
		SoundManager._instance.playSingleAudio(0);
		SceneManager.LoadScene("MainMenu");	
	}
	public void OnRestart()
	{
		SoundManager._instance.playSingleAudio(0);
		// Reloads the current scene: "Game 2" reloads itself, and any other scene loads "Game".
		if(Application.loadedLevelName == "Game 2")
		{
			SceneManager.LoadScene("Game 2");	
		}
		else
		{
			SceneManager.LoadScene("Game");	
		}
		
	}
	public void OnBack()
	{
		SoundManager._instance.playSingleAudio(0);
		ConsoliAds.Instance.ShowInterstitial(2);
		SceneManager.LoadScene("MainMenu");
		Time.timeScale = 1;
	}
	public void OnResume()
	{
		SoundManager._instance.playSingleAudio(0);
		Time.timeScale = 1;   
		ShowMenu("TouchScreenControls");
		ShowMenu("HUD",false);
	}
	public void OnPause()
	{
		SoundManager._instance.playSingleAudio(0);
		ConsoliAds.Instance.ShowInterstitial(2);
		ShowMenu("PausePanel");
		Time.timeScale = 0;   
	}
	public void LevelFail()
	{
		ConsoliAds.Instance.ShowInterstitial(2);
		LanletraAnalyticsManager.reportGeneralEvent("LevelFail");
		DisableAllScreens();
		Time.timeScale = 0;
		ShowMenu("GameOver");
	}
	void LevelComplete(GameObject g)
	{
		// In RoyalRumble the match ends only when exactly one "Enemy"-tagged object is found at
		// the moment of the event.
		if(GlobalGameDataManager.gameMode==GameMode.RoyalRumble)	
		{
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			if(enemies.Length==1)
			{
				// Cancelling first means repeated events leave only one pending end screen.
				CancelInvoke("AfterCutSceneShowUi");
				ShowMenu("HUD",true);
				GameTagManager._instance.Thend();
				// Invoke counts scaled time, so this fires three seconds later only while time is
				// not paused.
				Invoke("AfterCutSceneShowUi", 3f);
			}
		}
		else
		{
			CancelInvoke("AfterCutSceneShowUi");
			ShowMenu("HUD",true);
			GameTagManager._instance.Thend();
			if(GlobalGameDataManager.gameMode==GameMode.OneOnOne)
				
			{
			GameTagManager._instance.currentPlayerOneOnOne.GetComponentInChildren<Animator>().SetTrigger("Victory");
			}
			else	if(GlobalGameDataManager.gameMode==GameMode.TagMode)
			{
				GameTagManager._instance.player[GameTagManager._instance.currentPlayer].GetComponentInChildren<Animator>().SetTrigger("Victory");
			}
			Invoke("AfterCutSceneShowUi", 3f);
		}
	}
	void AfterCutSceneShowUi()
	{
		ConsoliAds.Instance.ShowInterstitial(2);
		LanletraAnalyticsManager.reportGeneralEvent("LevelComplete");
		// Until the flag is set by OnRateUS the rating prompt replaces everything; otherwise
		// LevelComplete is shown on top of the HUD.
		if(!GlobalGameDataManager._instance.RateUS)
		{
			DisableAllScreens();
			ShowMenu("RateUs");
			LanletraAnalyticsManager.ratePopUpShown();
		}
		else
		{
			ShowMenu("LevelComplete");
		}
		
		Time.timeScale = 0;
	}
	public void OnRateUS()
	{
		SoundManager._instance.playSingleAudio(0);
		GlobalGameDataManager._instance.RateUS = true;
		Application.OpenURL("market://details?id=com.example.tagteam.ringfight");
		LanletraAnalyticsManager.ratePopRateUsClicked();
		PlayerPrefs.SetInt ("RateUS",1);
		// Reuses the "later" path to close the prompt and show LevelComplete.
		OnRateUsLater();
	}
	public void OnRateUsLater()
	{
		SoundManager._instance.playSingleAudio(0);
		DisableAllScreens();
		LanletraAnalyticsManager.ratePopLaterClicked();
		ShowMenu("LevelComplete");
	}
	public void PlayAgain()
	{
	}
	public void DisableAllScreens()
	{
		// A missing panel is logged rather than thrown, so the remaining panels are still hidden.
		foreach (UI_Screen menu in UIMenus){
			if(menu.UI_Gameobject != null){
				menu.UI_Gameobject.SetActive(false);
			}else{
				Debug.Log("Null ref found in UI with name: " + menu.UI_Name );
			}
		}
	}
		
		
}
