/*
 * Initializes Unity Ads on awake when the platform supports it, and shows an ad on request only if
 * one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

internal class UnityAdsPlay : MonoBehaviour
{
    public string UnityAdsAppID = "YOUR_UNITY_ADS_APP_ID";

    // Use this for initialization
    void Awake()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            // The false argument turns off test mode.
            Advertisement.Initialize(UnityAdsAppID, false);
        }
        else
        {
            Debug.Log(
                "Platform not supported");
        }
    }

    void Start()
    {

    }

    public void OnLevelWasLoaded(int level)
    {

    }

    public void ShowUnityAd()
    {
        Debug.Log("unityads");
        // If no ad is ready, the method only logs and returns.
        if (Advertisement.isReady(null))
        {
            var options = new ShowOptions();
            options.resultCallback = result => { };

            Advertisement.Show(null, options);
        }
    }
}
