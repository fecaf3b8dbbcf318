using UnityEngine;

/// <summary>
/// Toast panel of the store page; shows a short message in the GUIText on its object.
/// </summary>
public class ToostPanel : MonoBehaviour
{
	public void SayErrorLoadingVideo()
	{
		GetComponent<GUIText>().text = "VIDEO COULD NOT BE LOADED";
	}

	public void GiveXpReward()
	{
		PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") + 1);
		GetComponent<GUIText>().text = "YOU GOT 1 XP";
	}
}
