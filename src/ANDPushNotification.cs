/*
 * On start, creates a new GameObject with an ANDROIDPushNotificationObject component and calls
 * InitGCM on it with the package name, sender id and API key strings.
 */
using UnityEngine;

public class ANDPushNotification : MonoBehaviour {

	void Start () {
        Debug.Log("Start ANDPushNotification");
		ANDROIDPushNotificationObject obj = new GameObject("ANDROIDPushNotificationObject").AddComponent<ANDROIDPushNotificationObject>();
        obj.InitGCM("com.example.kyari","YOUR_GCM_SENDER_ID","YOUR_GCM_API_KEY");
	}
}
