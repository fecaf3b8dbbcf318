/*
 * Keeps a music on/off choice in PlayerPrefs and shows it on this object's GUITexture. Awake seeds
 * the choice once, then picks the texture from it. Each frame, a left click inside the texture's
 * screen rect calls SwitchSound, which stores the flipped value, swaps the texture and calls
 * OFFMusic on a UIROOT if the scene has one.
 */
using UnityEngine;

public class MusicOnOff : MonoBehaviour {

    public Texture onTexture;
    public Texture OffTexture;

	// Use this for initialization
    void Awake()
    {
        // Seeding must come before CheckSound so that a first run shows the on texture.
        FirstTimeSoundOn();
        CheckSound();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            SwitchSound();
        }
	}
    void FirstTimeSoundOn()
    {
        // GetInt returns 0 for a missing key, so this branch runs only until the flag is saved as
        // 1.
        if (PlayerPrefs.GetInt("OneTimeMusicCheck") == 0)
        {
            Debug.Log("SoundOn");
            PlayerPrefs.SetString("Music", "On");
            PlayerPrefs.SetInt("OneTimeMusicCheck", 1);
        }
    }

    void CheckSound()
    {
        // Any stored value other than "On" counts as off.
        if (PlayerPrefs.GetString("Music") != "On")
            GetComponent<GUITexture>().texture = OffTexture;
        else
            GetComponent<GUITexture>().texture = onTexture;
    }

    void SwitchSound()
    {
        if (PlayerPrefs.GetString("Music") != "On")
        {
            GetComponent<GUITexture>().texture = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Music", "On");
            if (FindObjectOfType<UIROOT>())
            {
                FindObjectOfType<UIROOT>().OFFMusic();
            }
        }
        else
        {
            GetComponent<GUITexture>().texture = OffTexture;
            PlayerPrefs.SetString("Music", "Off");
            if (FindObjectOfType<UIROOT>())
            {
                FindObjectOfType<UIROOT>().OFFMusic();
            }
            Debug.Log("Off");
        }


    }
}
