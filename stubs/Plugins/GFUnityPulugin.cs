// Stand-in for the GameFeat offer-wall plug-in: no wall can open here, so the call is printed.
using UnityEngine;

public static class GFUnityPulugin
{
    public static void start(string appId) { Engine.Report("[gamefeat] start " + appId); }
}
