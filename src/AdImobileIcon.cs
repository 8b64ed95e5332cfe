/*
 * Holds an ad network icon's view IDs and per-platform account IDs. ImobileIconOn records the
 * density ratio and the target sprite, while Show and Hide toggle the view with the Android ID
 * through the SDK plugin.
 */
using UnityEngine;

public class AdImobileIcon : MonoBehaviour {
	public int adViewAndroidId;
	public int adViewIosId;
	private GameObject Adobject;
	private int iconsize;
	private float IconRatio;

	[SerializeField]
	protected Account account;

	private int left;
	private int top;
	private int right;
	private int bottom;
	private int width;
	private int height;

	void Awake () {
	}

	void Start () {
	}

	/// <summary>
	/// Only reads settings and stores the target object; it creates no ad view itself.
	/// </summary>
	public void ImobileIconOn (string TargetIconBaseName) {
		Debug.Log ("dev___ImobileIcon===On");
		IconRatio = PlayerPrefs.GetFloat ("DpiRatio");
		Debug.Log ("IconRatio==" + IconRatio);
		Debug.Log ("Device==" + PlayerPrefs.GetString ("Device"));
		if (GameObject.Find (TargetIconBaseName) != null) {
			Adobject = GameObject.Find (TargetIconBaseName);
		} else {
			Debug.Log ("dev___ImobileIcon==" + TargetIconBaseName + "==NotFound!!!");
		}
	}

	public void Show () {
		Debug.Log ("AdImobileIcon Show");
		IMobileSdkAdsUnityPlugin.setVisibility (adViewAndroidId, true);
	}

	/// <summary>
	/// Hide also stops the SDK, so Show alone may not bring ads back after it.
	/// </summary>
	public void Hide () {
		Debug.Log ("AdImobileIcon Hide");
		IMobileSdkAdsUnityPlugin.setVisibility (adViewAndroidId, false);
		IMobileSdkAdsUnityPlugin.stop ();
	}

	/// <summary>
	/// Serialized account data for each platform, with separate media and spot IDs for tablets.
	/// </summary>
	[System.Serializable]
	protected class Account {
		public ImobileID android;
		public ImobileID iOS;
	}

	[System.Serializable]
	protected class ImobileID {
		public string publisherId;
		public string mediaId;
		public string spotId;
		public string mediaIdTab;
		public string spotIdTab;
	}
}
