using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RemoveAdsHandler : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
    public void btnOnRemoveAds()
    {
        // Starts the remove-ads purchase through IAPPlugin.
        IAPPlugin.BuyProduct("com.example.game.noads");
    }
	// Update is called once per frame
	void Update () {
	
	}


}
