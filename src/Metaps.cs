/*
 * Starts the Metaps offer-wall SDK and adds each reward it reports to a saved currency total.
 * Awake subscribes to the plugin's static events, and Start then initializes the SDK in production
 * mode. The reward handler updates PlayerPrefs, and OnGUI draws test buttons only in the scene
 * named metaps.
 */
using UnityEngine;

public class Metaps : MonoBehaviour
{
	public string applicationId;
	private string endUserId="testEndUserId";
	private string scenario = "testScenario";
	
	public GameObject MyPageManager;
	
	private string infoLabel = string.Empty;
	
	void Start ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Attaches this thread to the Java VM before the JNI calls that follow.
			AndroidJNI.AttachCurrentThread();
		}

		Debug.Log("metaps__initialization");
		MetapsPluginAndroid.Initialize(applicationId, true, MetapsPluginAndroid.SdkModeProduction());
	}
	
	
	void Awake ()
	{
		Debug.Log("metaps__Awake" );
		MetapsPluginAndroid.retrievePoints += MetapsRetrivePoints;
		MetapsPluginAndroid.finalizeOfferOnError += MetapsFinalizeOfferOnError;
	}
	
	void OnDisable ()
	{
		Debug.Log("metaps__OnDisable");
		// Removes the handlers so the static events stop calling this component once it is
		// disabled.
		MetapsPluginAndroid.retrievePoints -= MetapsRetrivePoints;
		MetapsPluginAndroid.finalizeOfferOnError -= MetapsFinalizeOfferOnError;
	}
	
	public void MetapsRetrivePoints(int points, MetapsPluginAndroid.Offer offer)
	{
		Debug.Log("metaps__Points retrieved " + points + " from " + offer.AppName);
		
		// AppGetMoney keeps only the latest reward. The total starts from a default of 0, so a
		// stored total of 300 and a reward of 50 save 350.
		PlayerPrefs.SetInt("AppGetMoney", points);
		int result = PlayerPrefs.GetInt("AppGetMoneyTotal",0);
		
		Debug.Log(" metaps__TotalPoint" + result);
		
		result += points;
		
		Debug.Log(" metaps__TotalPointNow" + result);
		
		PlayerPrefs.SetInt("AppGetMoneyTotal", result);

	}
	
	public void MetapsFinalizeOfferOnError(MetapsPluginAndroid.Offer offer)
	{
		Debug.Log("metaps__Error with " + offer.AppName);
	}
	
	private void MetapStart ()
	{
		// Until the SDK reports that initialization is finished, launching is skipped and only a
		// log line is written.
		if (!MetapsPluginAndroid.IsInitializationFinished()){
			Debug.Log("metaps__Initialization process is not yet finished");
		}else{
			Debug.Log("metaps__Launch Offer Wall");
			MetapsPluginAndroid.LaunchOfferWall(endUserId, scenario);
		}
	}
	
	void OnGUI()
	{
		if (Application.loadedLevelName == "metaps")
		{
			GUIStyle infoLabelStyle = new GUIStyle();
			infoLabelStyle.alignment = TextAnchor.MiddleCenter;
			infoLabelStyle.normal.textColor = Color.white;
			infoLabelStyle.wordWrap = true;
			
			float buttonDistance = 60.0f;
			float width = 300f;
			float height = 40f;
			float y = 50.0f;
	        // Centers the 300-wide column: on a 720-wide screen x is 210, and the rows fall at y
	        // 50, 110, 170, 230 and 290.
	        float x = Screen.width/2 - width/2;
			
			GUI.Label(new Rect(x, y, width, height), "Metaps Unity Sample App", infoLabelStyle);
			
			y += buttonDistance;
			// GUI.Button is evaluated first, so the button always draws, but a click is ignored
			// until initialization finishes.
			if(GUI.Button(new Rect(x, y, width, height), "Launch Offer Wall") && MetapsPluginAndroid.IsInitializationFinished())
			{
				MetapsPluginAndroid.LaunchOfferWall(endUserId, scenario);
			}

			y += buttonDistance;
			if(GUI.Button(new Rect(x, y, width, height), "Send Action"))
			{
				MetapsPluginAndroid.SendAction(applicationId);
			}

			y += buttonDistance;
			if(GUI.Button(new Rect(x, y, width, height), "Run Install Report"))
			{
				MetapsPluginAndroid.RunInstallReport();
			}

			y += buttonDistance;
			GUIStyle infoBoxStyle = new GUIStyle();
			infoBoxStyle.alignment = TextAnchor.UpperLeft;
			infoBoxStyle.stretchHeight = true;
			infoBoxStyle.normal.textColor = Color.yellow;
			infoBoxStyle.wordWrap = true;
			
			GUI.Box(new Rect(x, y, width, height), infoLabel, infoBoxStyle);
			
	        if (Input.GetKeyDown(KeyCode.Escape))
				Application.Quit();
        }
	}
}
