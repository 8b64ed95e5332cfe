/*
 * Registers a full-screen ad spot with the SDK on Awake and shows it on demand through Disp. The
 * callback methods only log SDK events.
 */
using UnityEngine;

public class AdsImobile : MonoBehaviour
{
    private string gameobjectName;
    public string publisherId;
    public string mediaid;
    public string spotid;
    private bool ShowFlg;

    /// <summary>
    /// Registers this object's name as the observer before register and start, so the spot is
    /// loading before Disp can be called.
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
    /// <summary>
    /// Shows the spot unconditionally, unlike the interstitial class, which checks a PlayerPrefs
    /// switch first.
    /// </summary>
    public void Disp()
    {
          Debug.Log("IMobileSdkAdsUnityPlugin.show==ID==" + spotid);
          IMobileSdkAdsUnityPlugin.show(spotid);
          Debug.Log("IMobileSdkAdsUnityPlugin.show!!!");
    }
    /// <summary>
    /// Each handler only logs its value; none changes state, so readiness or failure never affects
    /// what Disp does.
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
