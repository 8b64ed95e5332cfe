// Stand-in for the Android push-notification plug-in: no push service is reached, so the
// registration is printed and kept.
using UnityEngine;

public class ANDROIDPushNotificationObject : MonoBehaviour
{
    public string RegisteredPackage { get; private set; }
    public string RegisteredSenderId { get; private set; }

    public void InitGCM(string packageName, string senderId, string apiKey)
    {
        RegisteredPackage = packageName;
        RegisteredSenderId = senderId;
        Engine.Report("[push] InitGCM " + packageName + " sender " + senderId);
    }
}
