using UnityEngine;

/// <summary>
/// Holds the scene's background music, the AudioSource on its object; it is muted while the
/// "Music" PlayerPrefs string is not "On".
/// </summary>
public class UIROOT : MonoBehaviour
{
	void Start()
	{
		OFFMusic();
	}

	public void OFFMusic()
	{
		GetComponent<AudioSource>().mute = PlayerPrefs.GetString("Music") != "On";
	}
}
