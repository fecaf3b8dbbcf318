/*
 * Coordinates ads, Google+ and notifications through sibling components on one persistent object.
 * Start downloads an XML config and reads per-screen ad network codes ("c", "ad", "adc" or "0")
 * plus show intervals from it, falling back to fixed defaults when the download fails.
 * SetAdsSequenceVal stores these codes and starts a timed startup sequence. LoadAd and ShowAd map
 * a screen name to its code and dispatch it with SendMessage to methods named after the code, so
 * the codes must match method names. Admob and AdColony shows are throttled by a single timestamp
 * that Chartboost also resets.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class JAdController : MonoBehaviour
{
	/// <summary>
	/// All of these are fetched from this same GameObject in Start, and any that is absent stays
	/// null.
	/// </summary>
	JGoogleDll jgoogleDll;
	JGoogleAnalytics jGoogleAnalytics;
	ChartboostExample  jChartBoost;
	JAdColony jAdColony;
	JGplusCaller jGplusCaller;
	JNotificationNative jNotificationNative;
	

	//Ads Scheduling
	int timeToLoad = 40;
	/// <summary>
	/// These are default intervals in seconds, replaced by the adtime and adctime attributes when
	/// the config loads.
	/// </summary>
	int timeToLoadAdc = 5;
	private XmlNode adsNode;
	/// <summary>
	/// Holds raw attribute strings in fixed slots: 0 to 5 are screen codes, 6 is the adc flag, 7 is
	/// adtime, 8 is adctime, and 9 is upgradepage.
	/// </summary>
	string[] nodeVal=new string[10];
	
	private string menu;
	private string levelsel;
	private string levelcom;
	private string levelfail;
	private string levelpas;
	private string gamewin;
	
	private string upgradepage;
	private string shouldShowAdcolony;
	
	private float currentTime;
	/// <summary>
	/// This is the time of the last shown ad, shared by Showad, Showadc and ShowChartBoost, so a
	/// show on any network restarts both cooldowns.
	/// </summary>
	private float previousTime;
	IEnumerator Start()
	{
		jGoogleAnalytics = GetComponent<JGoogleAnalytics>();
		jgoogleDll=GetComponent<JGoogleDll>();
		jChartBoost = GetComponent<ChartboostExample>();
		jAdColony=GetComponent<JAdColony>();
		jGplusCaller = GetComponent<JGplusCaller>();
		jNotificationNative = GetComponent<JNotificationNative>();

		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);

		string url="http://ads-config.example/mobilegames/datagames/dutyarmysniper.xml";
		WWW www = new WWW (url);
		yield return www;
		if(www.error == null) 
		{
			// The timer starts when the config loads, so the first Admob show waits the full
			// timeToLoad.
			previousTime = Time.time;
			XmlDocument xmlDoc = new XmlDocument ();
			// With a null resolver, external DTDs or entities are not fetched during parsing.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (www.text);
			// Only the first GameName/ads node is read. A missing node or attribute throws
			// NullReferenceException, and non-numeric times make int.Parse throw; either ends
			// Start before SetAdsSequenceVal runs.
			adsNode=xmlDoc.SelectNodes ("GameName/ads")[0];
			
			nodeVal[0]=adsNode.Attributes.GetNamedItem("menu").Value;
			nodeVal[1]=adsNode.Attributes.GetNamedItem("levelsel").Value;
			nodeVal[2]=adsNode.Attributes.GetNamedItem("levelcom").Value;
			nodeVal[3]=adsNode.Attributes.GetNamedItem("levelfail").Value;
			
			nodeVal[4]=adsNode.Attributes.GetNamedItem("levelpas").Value;
			nodeVal[5]=adsNode.Attributes.GetNamedItem("gamewin").Value;
			
			nodeVal[6]=adsNode.Attributes.GetNamedItem("adc").Value;
			nodeVal[7]=adsNode.Attributes.GetNamedItem("adtime").Value;
			nodeVal[8]=adsNode.Attributes.GetNamedItem("adctime").Value;
			nodeVal[9]=adsNode.Attributes.GetNamedItem("upgradepage").Value;
			// For example, adtime="40" gives a 40-second Admob interval.
			timeToLoad = int.Parse(nodeVal[7]);
			
			timeToLoadAdc = int.Parse(nodeVal[8]);
			
			
			// Screen codes are filtered, but the adc flag is passed raw and is later compared with
			// "true" in Showadc.
			SetAdsSequenceVal (AdNetworkOrDefault(nodeVal[0],"c"),AdNetworkOrDefault(nodeVal[1],"ad"),AdNetworkOrDefault(nodeVal[2],"ad"),AdNetworkOrDefault(nodeVal[3],"ad"),AdNetworkOrDefault(nodeVal[4],"ad"),AdNetworkOrDefault(nodeVal[5],"ad"),nodeVal[6],AdNetworkOrDefault(nodeVal[9],"ad"));
		} 
		else
		{
			// On download failure, the menu uses Chartboost, every other screen uses Admob, and
			// AdColony is switched off.
			SetAdsSequenceVal ("c","ad","ad","ad","ad","ad","false","ad");
		}
	}
	private static string AdNetworkOrDefault(string value, string fallback)
	{
		// Only codes with a handler (c, ad, adc) or "0" pass unchanged, so an unknown code such as
		// "xyz" becomes the fallback. ShowAd with "0" reaches the empty Show0.
		switch(value)
		{
		case "c":
		case "ad":
		case "adc":
		case "0":
			return value;
		default:
			return fallback;
		}
	}
	void SetAdsSequenceVal(string m,string ls,string lc,string lf,string lp,string gw,string adc,string up)
	{
		menu=m;
		levelsel=ls;
		levelcom=lc;
		levelfail=lf;
		levelpas=lp;
		gamewin=gw;
		
		upgradepage=up;
		
		shouldShowAdcolony=adc;
		
		// The fields must be set before CreatesAds starts, because it reads menu.
		StartCoroutine(CreatesAds());
	}
	
	IEnumerator CreatesAds()
	{
		// Staggers setup: Chartboost caching at 0s only when menu is "c", AdColony at 1s, the
		// Admob interstitial and banner at 3s, preloads for menu and levelcom at 5s, the G+ button
		// at 7s, and the local notification at 17s.
		yield return new WaitForSeconds(0);
		if(menu=="c")
			LoadChartBoost();
		
		yield return new WaitForSeconds(1.0f);
		LoadAdColony();
		
		yield return new WaitForSeconds(2.0f);
		
		CreateFullAdmob();

		
		CreateBanner();
		yield return new WaitForSeconds(2.0f);
		LoadAd("menu");
		LoadAd("levelcom");
		
		yield return new WaitForSeconds(2.0f);
		jGplusCaller.CreateGPlusButton(100,5);

		yield return new WaitForSeconds(10.0f);
		jNotificationNative.SetLocalNotification();

	}
	
	void menu0()
	{}
	void Show0()
	{
	}

	/// <summary>
	/// SendMessage without options requires a receiver on this object, such as c, ad or adc. An
	/// unrecognised screen name does nothing, and "Null" forces an Admob load.
	/// </summary>
	public void LoadAd(string at)
	{
		switch(at)
		{
		case "menu":
			Debug.Log (menu + "  adfadfadf");
			SendMessage(menu);
			break;
		case "levelsel":
			SendMessage(levelsel);
			break;
		case "levelcom":
			SendMessage(levelcom);
			break;
		case "levelfail":
			SendMessage(levelfail);
			break;
		case "levelpas":
			SendMessage(levelpas);
			break;
		case "gamewin":
			SendMessage(gamewin);
			break;
		case "upgradepage":
			SendMessage(upgradepage);
			break;
		case "Null":
			SendMessage("ad");
			break;
		}
	}

	public void ShowAd(string at)
	{
		switch(at)
		{
		case "menu":
			Debug.Log ("At Menu "+ menu);
			// The "Show" prefix targets Showc, Showad, Showadc or Show0, and DontRequireReceiver
			// silently ignores a code with no matching method.
			SendMessage("Show"+menu,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelsel":
			SendMessage("Show"+levelsel,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelcom":
			SendMessage("Show"+levelcom,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelfail":
			SendMessage("Show"+levelfail,SendMessageOptions.DontRequireReceiver);
			break;
		case "levelpas":
			SendMessage("Show"+levelpas,SendMessageOptions.DontRequireReceiver);
			break;
		case "gamewin":
			SendMessage("Show"+gamewin,SendMessageOptions.DontRequireReceiver);
			break;
		case "upgradepage":
			SendMessage("Show"+upgradepage,SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	public void AddPushWoosh()
	{
		// Adds the push component once, from level 3 onward. The OnTimeAdd flag is saved in
		// PlayerPrefs, so later calls and sessions skip it.
		if(PlayerPrefs.GetInt("Level") >= 3)
		{
			if(PlayerPrefs.GetInt("OnTimeAdd") <= 0)
			{
				transform.gameObject.AddComponent<PushNotificationsAndroid>();
				PlayerPrefs.SetInt("OnTimeAdd", 1);
			}
		}
	}

	void c()
	{
		LoadChartBoost();
	}
	void ad()
	{
		LoadAdmob();
	}
	void adc()
	{
		LoadAdColony();
	}
	//Show Ads
	void Showc()
	{
		ShowChartBoost();

	}
	void Showad()
	{
		// Remaining cooldown, traced: with timeToLoad 40 and the last show at 100s, a call at 125s
		// leaves 15, so nothing shows; a call at 140s leaves 0, so the ad shows and the timer
		// resets.
		currentTime = timeToLoad-(Time.time-previousTime);
		if(currentTime <= 0)
		{
			ShowAdmob();
			previousTime = Time.time;
		}
	}
	void Showadc()
	{
		// AdColony runs only when the config's adc attribute is exactly "true". Its interval is
		// separate, but it shares previousTime with Admob.
		if(shouldShowAdcolony=="true")
		{
			currentTime = timeToLoadAdc-(Time.time-previousTime);
			if(currentTime <= 0)
			{
				ShowAdColony();
				previousTime = Time.time;
			}
		}
	}

	//Admob Load Ads and ShowAds
	void CreateFullAdmob()
	{
		// The interstitial is started once during startup; later loads come through the "ad"
		// message handler.
		jgoogleDll.StartInterstitialAd();
	}
	void LoadAdmob()
	{
		jgoogleDll.LoadInterstitialAd();
	}
	void ShowAdmob()
	{
		jgoogleDll.ShowInterstitialAd();
	}

	//Chartboost Load and ShowAds
	void LoadChartBoost()
	{
		Debug.Log("Chart B load");
		jChartBoost.CacheChartBoost();
	}
	void ShowChartBoost()
	{
		Debug.Log("Show  C ");
		// Chartboost has no cooldown check of its own, but it resets the shared timer, which
		// delays the next Admob or AdColony show.
		previousTime = Time.time;
		jChartBoost.ShowChartBoost();
	}
	
	//Adcolony Load Ads And ShowAds
	void LoadAdColony()
	{
		jAdColony.LoadAd();
	}
	void ShowAdColony()
	{
		jAdColony.ShowAd();
	}
	
	public void CreateBanner()
	{
		jgoogleDll.CreateBannerUpperCneter();
	}
	
	public void HideBanner()
	{
		jgoogleDll.B1Hide();
	}
	
	public void ShowBanner()
	{
		jgoogleDll.B1Show();
	}

	public void OpenMoreGame()
	{
		// Does nothing when no MoreGameAction is in the scene.
		if(FindObjectOfType<MoreGameAction>())
		{
			FindObjectOfType<MoreGameAction>().OpenMoreGame();
		}

	}
}
