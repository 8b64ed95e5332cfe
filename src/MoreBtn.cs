/*
 * MoreView passes an app identifier to the GFUnityPulugin start call.
 */
using UnityEngine;

public class MoreBtn : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
	
	void MoreView ()
	{
	    GFUnityPulugin.start("YOUR_APP_ID");
	}
}
