/*
 * Wraps the offer-wall SDK's Java UnityWrapper class through JNI and turns its callbacks into C#
 * events. Awake names this GameObject after the class and registers that name with the wrapper, so
 * callbacks sent by name reach ReceiverRetrieve or ReceiverFinalizeOnError. Each of those builds
 * an Offer from the JSON and raises retrievePoints or finalizeOfferOnError.
 */
using UnityEngine;
using System;

public class MetapsPluginAndroid : MonoBehaviour
{
	/// <summary>
	/// A snapshot of a Java offer object: each field is read once through its getter in the
	/// constructor and cannot change afterward.
	/// </summary>
	public class Offer {
        public readonly string AppId;
		public readonly string CampaignId;
		public readonly string PackageName;
		public readonly string Scenario;
		public readonly string AppName;
		public readonly int RewardEndUser;
		public readonly int RewardDeveloper;
		public readonly int OfferStatus;

		public Offer (AndroidJavaObject androidOffer) {
			AppId = androidOffer.Call<string>("getAppId");
			CampaignId = androidOffer.Call<string>("getCampaignId");
			PackageName = androidOffer.Call<string>("getPackageName");
			Scenario = androidOffer.Call<string>("getScenario");
			AppName = androidOffer.Call<string>("getAppName");
			RewardEndUser = androidOffer.Call<int>("getRewardForUser");
			RewardDeveloper = androidOffer.Call<int>("getRewardForMedia");
			OfferStatus = androidOffer.Call<int>("getStatus");
        }
    }

	public static event Action<int, MetapsPluginAndroid.Offer> retrievePoints;
	public static event Action<MetapsPluginAndroid.Offer> finalizeOfferOnError;

	private static AndroidJavaClass factory;
	/// <summary>
	/// The wrapper class is created on first use and cached in the static field for all later
	/// calls.
	/// </summary>
	private static  AndroidJavaClass Factory {
		get {
			if (factory == null) {
                Debug.Log("Loading metaps unity wrapper");
				factory = new AndroidJavaClass("net.metaps.sdk.UnityWrapper");
			}
			return factory;
		}
	}

	void Awake()
	{
		gameObject.name = this.GetType().ToString();
		SetCallbackHandler(gameObject.name);
		Debug.Log("Wrapper sends message to " + gameObject.name);
		// Keeps the callback target alive across scene loads so that callbacks still find it.
		DontDestroyOnLoad(this);
	}

	private static void SetCallbackHandler(string handlerName)
	{
		Factory.CallStatic("setHandlerName", handlerName);
    }

	/// <summary>
	/// The mode values come from the Java side rather than from constants here.
	/// </summary>
	public static int SdkModeProduction()
	{
		return Factory.CallStatic<int>("getSdkModeProductionValue");
	}
	
	public static int SdkModeTest()
	{
		return Factory.CallStatic<int>("getSdkModeTestValue");
	}
	
	public static void Initialize (string applicationId, bool useReceiver, int mode)
	{
		Factory.CallStatic("initialize", applicationId, useReceiver, mode);
	}
	
	public static bool IsInitializationFinished()
	{
		return Factory.CallStatic<bool>("isInitializationFinished");
	}
	
	public static void LaunchOfferWall(string endUserId, string scenario)
	{
		Factory.CallStatic("launchOfferWall", endUserId, scenario);
	}

	public static void SendAction(string applicationId)
	{
		Factory.CallStatic("sendAction", applicationId);
	}

	public static void RunInstallReport()
	{
		Factory.CallStatic("runInstallReport");
	}

	public void ReceiverRetrieve(string offerJsonString)
	{
		// With no subscriber, the JSON is never converted and the reward is dropped. Otherwise the
		// end-user reward is passed on as the points.
		if (retrievePoints != null){
	        MetapsPluginAndroid.Offer offer = new MetapsPluginAndroid.Offer(Factory.CallStatic<AndroidJavaObject>("buildOfferFromJson", offerJsonString));
			retrievePoints(offer.RewardEndUser, offer);
		}

	}

	public void ReceiverFinalizeOnError(string offerJsonString)
	{
		if (finalizeOfferOnError != null)
		{
			Offer offer = new Offer(Factory.CallStatic<AndroidJavaObject>("buildOfferFromJson", offerJsonString));
			finalizeOfferOnError(offer);
		}
	}
}
