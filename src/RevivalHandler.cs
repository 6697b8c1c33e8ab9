/*
 * Handles a revive request. OnRevive shows a rewarded video from the revival placement, else from
 * the death placement, else an interstitial, and revives the player in each of the three branches.
 * Revive clones the fallen player in place at full health, hides the original, sets time scale to
 * 1, turns on the parent's children 0 and 4, and hides this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RevivalHandler : MonoBehaviour {
    public GameObject PanelNotAvailable;
    // Use this for initialization
    void Start () {
	
	}
    public void OnRevive()
    {
        LanletraAnalyticsManager.reportGeneralEvent("Watch Video Clicked Character number: " + "On Revival Add");
        // The revival placement is tried first and the death placement is only a fallback. When
        // neither has a video ready, an interstitial is shown and the player is still revived.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(AdPosition.AP_Onrevivel_Reward))
        {
            ConsoliAds.Instance.ShowRewardedVideo(AdPosition.AP_Onrevivel_Reward);
            ConsoliAds.Instance.LoadRewarded(AdPosition.AP_Onrevivel_Reward);
            Revive();
        }
        else if (ConsoliAds.Instance.IsRewardedVideoAvailable(AdPosition.AP_Ondeath_Reward))
        {
            ConsoliAds.Instance.ShowRewardedVideo(AdPosition.AP_Ondeath_Reward);
            Revive();
            ConsoliAds.Instance.LoadRewarded(AdPosition.AP_Ondeath_Reward);
        }
        else
        {
            ConsoliAds.Instance.ShowInterstitial(AdPosition.AP_Interstitial_Home);
            Revive();
        }
         Debug.Log("Game Object Name : " + transform.parent.GetChild(4).gameObject);
    }
    void Revive()
    {
        if (GlobalGameDataManager.gameMode == GameMode.TagMode)
        {
            // In tag mode the fallen player is the entry at currentPlayer. The clone is written
            // back into that array slot so the tag manager tracks the new object.
            int _currentPlayer = GameTagManager._instance.currentPlayer;
            GameObject fallen = GameTagManager._instance.player[_currentPlayer];
            GameObject revived = Instantiate(fallen, fallen.transform.position,fallen.transform.rotation);
            revived.GetComponent<HealthSystem>().CurrentHp = revived.GetComponent<HealthSystem>().MaxHp;
            fallen.SetActive(false);

            GameTagManager._instance.player[_currentPlayer] = revived;
            Time.timeScale = 1;
            transform.parent.GetChild(0).gameObject.SetActive(true);
            transform.parent.GetChild(4).gameObject.SetActive(true);
        }
        else
        {
            // Other modes find the player by its Player tag.
            GameObject fallen = GameObject.FindGameObjectWithTag("Player");
            GameObject revived = Instantiate(fallen, fallen.transform.position, fallen.transform.rotation);
            fallen.SetActive(false);
            revived.GetComponent<HealthSystem>().CurrentHp = revived.GetComponent<HealthSystem>().MaxHp;
            Time.timeScale = 1;
            transform.parent.GetChild(0).gameObject.SetActive(true);
            transform.parent.GetChild(4).gameObject.SetActive(true);
        }

        gameObject.SetActive(false);

    }
	// Update is called once per frame
	void Update () {
	
	}
}
