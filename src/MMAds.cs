using UnityEngine;
using UnityEngine.Advertisements;

public class MMAds : MonoBehaviour
{

    void OnEnable()
    {
        // Shows an interstitial every time this object becomes active.
        ConsoliAds.Instance.ShowInterstitial(AdPosition.AP_OnStart);
    }

    // Update is called once per frame
    void Update()
    {


    }
}
