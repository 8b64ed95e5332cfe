// Stand-in for the native alert plug-in: no dialog can open here, so the call is printed.
using UnityEngine;

public static class NativeAlertObject
{
    public static void ShowAlert(string appId) { Engine.Report("[alert] " + appId); }
}
