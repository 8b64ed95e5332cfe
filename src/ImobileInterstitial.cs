/*
 * Registers a full-screen ad spot with the SDK on Awake and shows it through Disp, but only while
 * a PlayerPrefs flag enables ads. The SDK event handlers only log what they receive.
 */
using UnityEngine;

public class ImobileInterstitial : MonoBehaviour
{
    private string gameobjectName;
    public string publisherId;
    public string mediaid;
    public string spotid;
    private bool ShowFlg;

    /// <summary>
    /// Observer, register and start all run in Awake, before any Start, so the spot is already
    /// loading when other scripts call Disp.
    /// </summary>
    void Awake()
    {
        gameobjectName = gameObject.name;
        IMobileSdkAdsUnityPlugin.addObserver(gameobjectName);
        IMobileSdkAdsUnityPlugin.register(publisherId, mediaid, spotid);
        IMobileSdkAdsUnityPlugin.start(spotid);
    }
    void Start()
    {
    }  
    public void Disp()
    {
        // Ads show only when "adEnable" equals "adon"; an unset key returns an empty string, so
        // ads stay off until that value is written.
        if (PlayerPrefs.GetString("adEnable")=="adon") {
                  Debug.Log("IMobileSdkAdsUnityPlugin.show==ID==" + spotid);
                      IMobileSdkAdsUnityPlugin.show(spotid);
                      Debug.Log("IMobileSdkAdsUnityPlugin.show!!!");
        }
    }
    /// <summary>
    /// Logging-only handlers; no SDK event changes whether Disp shows the ad.
    /// </summary>
    private void imobileSdkAdsDidReadyWithValue(string value)
    {
        Debug.Log("imobileSdkAdsSpotDidReady:" + value);
    }

    private void imobileSdkAdsSpotDidFailWithValue(string value)
    {
        Debug.Log("imobileSdkAdsSpotDidFail:" + value);
    }

    private void imobileSdkAdsSpotIsNotReady(string value)
    {
        Debug.Log("imobileSdkAdsSpotIsNotReady:" + value);
    }

    private void imobileSdkAdsSpotDidClick(string value)
    {
        Debug.Log("imobileSdkAdsSpotDidClick:" + value);
    }

    private void imobileSdkAdsSpotDidClose(string value)
    {
        Debug.Log("dev_imobileSdkAdsSpotDidClose:" + value);
    }
}
