/*
 * Toggles a saved "Sound" preference between "On" and "Off" on click, and shows the matching
 * texture; Awake defaults it to "On" once, then displays it.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{

	public Texture onTexture, OffTexture;

	void Awake ()
	{
		FirstTimeSoundOn ();
		CheckSound ();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A click counts only if the button is pressed while the pointer is inside this texture's
		// screen rectangle.
		if (GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			SwitchSound ();
		}
	}
	
	//===============Only at first time on sounds

	void FirstTimeSoundOn ()
	{
		// GetInt returns 0 for a missing key, so this runs only until the flag is saved.
		if (PlayerPrefs.GetInt ("OneTimeSoundCheck") == 0) {
			Debug.Log ("SoundOn");
			PlayerPrefs.SetString ("Sound", "On");
			PlayerPrefs.SetInt ("OneTimeSoundCheck", 1);
		}
	}
	
	void CheckSound ()
	{
		// Any value other than "On", including a missing key, shows the off texture.
		if (PlayerPrefs.GetString ("Sound") != "On") {
			transform.GetComponent<GUITexture> ().texture = OffTexture;
		} else {
			transform.GetComponent<GUITexture> ().texture = onTexture;
		}
	}

	void SwitchSound ()
	{
		
		if (PlayerPrefs.GetString ("Sound") != "On") {
			transform.GetComponent<GUITexture> ().texture = onTexture;
			Debug.Log ("On");
			PlayerPrefs.SetString ("Sound", "On");
		} else {
			transform.GetComponent<GUITexture> ().texture = OffTexture;
			PlayerPrefs.SetString ("Sound", "Off");
			Debug.Log ("Off");
		}
	}
}
