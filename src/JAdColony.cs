/*
 * Wraps the AdColony SDK for one scene object. Start registers the video and V4VC callbacks and
 * configures the SDK with an app ID and zone IDs. The public methods play a video or V4VC ad only
 * if the SDK reports one available, and otherwise ask a ToostPanel to show an error. When a video
 * finishes, the SDK is reconfigured two seconds later, and a reward is granted if the ad was
 * shown. Rewards are written to PlayerPrefs according to which store screens exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class JAdColony : MonoBehaviour 
{
	private int currency;
	
	private void Start()
	{
		Initialize();
	}
	IEnumerator ShowNow()
	{
		yield return new WaitForSeconds(5);
		ShowAd();
		StartCoroutine(ShowNow());
	}
	public void Initialize()
	{
		Debug.Log("ITs Initializze");

		// These are static SDK hooks pointing at this instance's handlers, so every Initialize
		// call assigns the same handlers again.
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;

		AdColony.Configure (
			"version:1.0,store:google", //Google Play Store
			"YOUR_ADCOLONY_APP_ID", //AdColony App ID
			new string[] { 
			"YOUR_ADCOLONY_VIDEO_ZONE_ID", //Video Zone ID
			"YOUR_ADCOLONY_V4VC_ZONE_ID", //V4VC Zone ID
			"YOUR_ADCOLONY_V4VC_ZONE_ID" //V4VC Zone ID
		});
	}
	private void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log("On Video Finished");
		// Invoke by name calls LoadAd, which runs Initialize again, two seconds after every
		// finished video, whether or not it was shown.
		Invoke("LoadAd",2f);
		if(ad_was_shown)
		{
			GiveSomeReward();
		}
	}
	
	public void PlayAVideo(string zoneID)
	{
		if (AdColony.IsVideoAvailable(zoneID))
		{
			Debug.Log("Play AdColony Video");
			AdColony.ShowVideoAd(zoneID);
			
		}
		else {
			SaySomethingWrong();
			Debug.Log("Video Not Available");
		}
	}
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log("Play AdColony V4VC Ad");
			// prePopup chooses OfferV4VC instead of ShowV4VC, and postPopup is passed through to
			// whichever is called.
			if(prePopup)
			{
				AdColony.OfferV4VC(postPopup, zoneID);
			}
			else
			{
				AdColony.ShowV4VC(postPopup, zoneID);
			}
		}
		else {
			Debug.Log("V4VC Ad Not Available");
		}
	}
	private void OnV4VCResult(bool success, string name, int amount)
	{
		if (success)
		{
			Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
			// The SDK's amount goes into currency, while GiveSomeReward applies its own fixed
			// increments regardless of amount.
			currency += amount;
			GiveSomeReward();
		}
		else {
			SaySomethingWrong();
			Debug.LogWarning("V4VC FAILED!");
		}
	}
	private void SaySomethingWrong()
	{
		// With no ToostPanel in the scene, the failure is only logged.
		if(FindObjectOfType<ToostPanel>())
		{
			FindObjectOfType<ToostPanel>().SayErrorLoadingVideo();
		}		
	}
	private void GiveSomeReward()
	{
		// Each open store screen, found by its clone name, adds its own fixed reward, and several
		// open screens each apply theirs. GetInt returns 0 for a missing key, so with
		// StoreCoins(Clone) open, Coins 250 becomes 350, or 100 on the first reward.
		if(GameObject.Find("StoreCharge(Clone)"))
		{
			PlayerPrefs.SetInt("CurrentLives", (PlayerPrefs.GetInt("CurrentLives")+1));
		}
		if(GameObject.Find("StoreCoins(Clone)"))
		{
			PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins")+100));
		}
		if(GameObject.Find("StoreGems(Clone)"))
		{
			PlayerPrefs.SetInt("Gems", (PlayerPrefs.GetInt("Gems")+1));
		}
		if(FindObjectOfType<ToostPanel>())
		{
			FindObjectOfType<ToostPanel>().GiveXpReward();
		}
	
	}
	void Update () {

	}

	#region Interfaces

	/// <summary>
	/// Loading here only reconfigures the SDK. It is called by the controller and by the delayed
	/// Invoke after each video.
	/// </summary>
	public void LoadAd()
	{
		Initialize();
	}
	public void HideAd()
	{
		PlayAVideo("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}
	public void ShowAd()
	{
		PlayAVideo("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}
	public void ShowAdV()
	{
		PlayAVideo("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}
	#endregion
}
