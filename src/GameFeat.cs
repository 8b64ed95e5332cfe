/*
 * Opens the GameFeat SDK's ad view by passing the current Unity Android activity to its static
 * show method.
 */
using UnityEngine;

public class GameFeat : MonoBehaviour {
	void loadGF(){
		AndroidJavaClass gameFeat = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");        
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
		gameFeat.CallStatic("show", activity);
	}

}
