/*
 * Finds a scene object by name and returns its banner or icon ad component, both through one
 * generic lookup.
 */
using UnityEngine;

public class NendUtils {
	public static NendAdBanner GetBannerComponent(string gameObjectName) {
		return GetNendComponent<NendAdBanner> (gameObjectName);
	}

	public static NendAdIcon GetIconComponent(string gameObjectName) {
		return GetNendComponent<NendAdIcon> (gameObjectName);
	}

	/// <summary>
	/// Returns null when no active object has that name, or when that object lacks a T component.
	/// </summary>
	static T GetNendComponent<T>(string gameObjectName) where T: NendAd {
		var obj = GameObject.Find (gameObjectName);
		if (null != obj) {
			return obj.GetComponent<T>();
		}
		return null;
	}
}
