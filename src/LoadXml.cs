/*
 * Downloads a remote settings XML document synchronously and copies each child of its settings
 * root into PlayerPrefs, where other screens read the ad, review and layout options;
 * ResultManager, for instance, reads adEnable and ResultMode. Numeric elements go through
 * int.TryParse and are stored with SetInt, so text that does not parse leaves the earlier stored
 * value in place. Text elements are stored as they are with SetString, several under capitalised
 * keys that differ from their element names, such as bannermode stored as BannerMode. The time of
 * each load is kept under getSettingXmlTime.
 */
using UnityEngine;
using System.Xml;
using System;

public class LoadXml : MonoBehaviour
{
  ////////////////
  //訴求確認
  ///////////////
		private string XMLFilePath;
	private string VERSION;
	private int actadRate;
	private int escapeiconmode;
		private int reviewdisp;
		private int ewallmode;
		private int ewallrate;
		private string adEnable;
		private string bannermode;
		private string bigbannermode;
		private string iconadmode;
		private string wallmode;
		private string onpausead;
		private int colliderpos;
		private int toolpos;

  /// <summary>
  /// Minutes added to the current time before it is compared with the stored load time; -1 means
  /// one minute back.
  /// </summary>
  private int updateRag=-1;//更新チェック
		
private XmlDocument doc = null;
private XmlNodeList nodeListtext;

  //チェックできているかどうかのフラグ
  private bool initCheckFlg = false;

  private void LoadingXml()
    {
       XMLFilePath = "http://app.example/kyari/init_and.php";
       Debug.Log ("XMLFilePath"+XMLFilePath);

      //データ取得
      Debug.Log("XMLFilePath"+ XMLFilePath);
      Debug.Log("LoadXml:before_15min="+ DateTime.Now.AddMinutes(updateRag));
      Debug.Log("LoadXml:prefsdate="+ DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime", "01/01/2000 00:00:00")));
      Debug.Log("compeaaaaaaaaaa="+DateTime.Compare(DateTime.Now.AddMinutes(updateRag), DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime", "01/01/2000 00:00:00"))));
		// Compare is negative when one minute ago is earlier than the stored time: stored 10:00:30
		// and now 10:01:00 give 10:00:00 < 10:00:30, so the first branch logs and keeps the stored
		// settings; a missing key falls back to a default far in the past, so the else branch runs.
		if( DateTime.Compare(DateTime.Now.AddMinutes(updateRag), DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime", "01/01/2000 00:00:00")))<0 )
      {
        Debug.Log(" LoadXml:dont update");
        return;
	    }else{
        Debug.Log("LoadXml:start update");
    }
       // The timestamp is written before the download, so it changes even if the load below
       // throws.
       PlayerPrefs.SetString("getSettingXmlTime", DateTime.Now.ToString());
      doc = new XmlDocument();
      XmlReaderSettings readerSettings = new XmlReaderSettings();
      // Ignore skips a DOCTYPE instead of failing, since the default setting throws on a DTD.
      readerSettings.DtdProcessing = DtdProcessing.Ignore;
      // XmlReader.Create fetches the URL on the calling thread, so the frame waits for the
      // response; network or parse errors throw out of this method.
      using (XmlReader reader = XmlReader.Create(XMLFilePath, readerSettings))
      {
        doc.Load(reader);
      }
			 
		// The path is taken from the document, so the root must be named settings; if an element
		// is absent, index 0 gives null, InnerText throws, and no later key is stored.
		nodeListtext = doc.SelectNodes("settings/actadrate");
		Debug.Log("actadRate="+nodeListtext[0].InnerText);
		// On a failed parse TryParse sets actadRate to 0, but the if skips SetInt, so the saved
		// value stays.
		if(int.TryParse(nodeListtext[0].InnerText, out actadRate)){PlayerPrefs.SetInt("actadRate" , actadRate);}  

		nodeListtext = doc.SelectNodes("settings/actadpackage");
		Debug.Log("actadPackage="+nodeListtext[0].InnerText);
			// actadPackage is stored without any check.
			PlayerPrefs.SetString("actadPackage" , nodeListtext[0].InnerText);
		
		nodeListtext = doc.SelectNodes("settings/escapeiconmode");
		Debug.Log("escapeiconmode="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out escapeiconmode)){PlayerPrefs.SetInt("escapeiconmode" , escapeiconmode);}      
		
		nodeListtext = doc.SelectNodes("settings/reviewdisp");
		Debug.Log("reviewdisp="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out reviewdisp)){PlayerPrefs.SetInt("reviewdisp" , reviewdisp);}  
		
		nodeListtext = doc.SelectNodes("settings/reviewurl");
		Debug.Log("reviewurl="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("reviewurl" , nodeListtext[0].InnerText);}  

		nodeListtext = doc.SelectNodes("settings/lineurl");
		Debug.Log("lineurl="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("lineurl" , nodeListtext[0].InnerText);}
		
		nodeListtext = doc.SelectNodes("settings/adenable");
		Debug.Log("adEnable="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("adEnable" , nodeListtext[0].InnerText);}
		
		nodeListtext = doc.SelectNodes("settings/bannermode");
		Debug.Log("bannermode="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("BannerMode" , nodeListtext[0].InnerText);}
		
		nodeListtext = doc.SelectNodes("settings/bigbannermode");
		Debug.Log("bigbannermode="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("BigBannerMode" , nodeListtext[0].InnerText);}
		
		nodeListtext = doc.SelectNodes("settings/iconadmode");
		Debug.Log("iconadmode="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("IconadMode" , nodeListtext[0].InnerText);}
		
		nodeListtext = doc.SelectNodes("settings/wallmode");
		Debug.Log("wallmode="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("WallMode" , nodeListtext[0].InnerText);}
	
		nodeListtext = doc.SelectNodes("settings/onpausead");
		Debug.Log("onpausead="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("OnPauseAd" , nodeListtext[0].InnerText);}

		nodeListtext = doc.SelectNodes("settings/colliderpos");
		Debug.Log("colliderpos="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out colliderpos)){PlayerPrefs.SetInt("colliderpos" , colliderpos);}  

		nodeListtext = doc.SelectNodes("settings/ewallmode");
		Debug.Log("ewallmode="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out ewallmode)){PlayerPrefs.SetInt("ewallmode" , ewallmode);}  

		nodeListtext = doc.SelectNodes("settings/ewallrate");
		Debug.Log("ewallrate="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out ewallrate)){PlayerPrefs.SetInt("ewallrate" , ewallrate);}

		nodeListtext = doc.SelectNodes("settings/toolpos");
		Debug.Log("toolpos="+nodeListtext[0].InnerText);
		if(int.TryParse(nodeListtext[0].InnerText, out toolpos)){PlayerPrefs.SetInt("toolpos" , toolpos);} 
		
		nodeListtext = doc.SelectNodes("settings/resultmode");
		Debug.Log("resultmode="+nodeListtext[0].InnerText);
		if(nodeListtext[0].InnerText != null){PlayerPrefs.SetString("ResultMode" , nodeListtext[0].InnerText);}  
    }
}
