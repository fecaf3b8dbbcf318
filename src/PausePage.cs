/*
 * Pause screen: on start it mutes all audio, shows an interstitial ad and a banner through a
 * JAdController if one exists, and keeps the GameManager object. The resume, home and retry
 * handlers each restore time scale and volume before leaving and hide the banner. Resume also asks
 * GameManager to hide the pause page.
 */
using UnityEngine;
using System.Collections;

public class PausePage : MonoBehaviour {

	private GameObject GameM;
	public GameObject StorePage;
    public GUITexture closeGui;

    float buildTexPageWidth = 1280;
    float buildTexPageHeight = 800;


    void Start()
    {
        // Global mute while paused; every exit handler sets it back to 1.
        AudioListener.volume = 0;
        StartCoroutine(ShowAd("levelpas", .0f, 0f));
        ShowBanner();
        if (GameObject.Find("GameManager") != null)
        {
            GameM = GameObject.Find("GameManager");
        }
    }

    void ShowBanner()
    {
        if (FindObjectOfType<JAdController>())
            FindObjectOfType<JAdController>().ShowBanner();
    }

    void HideBanner()
    {
        if (FindObjectOfType<JAdController>())
            FindObjectOfType<JAdController>().HideBanner();
    }
    IEnumerator ShowAd(string at, float xval, float yval)
    {
        // With the 0 and 0 passed from Start the wait is zero seconds.
        yield return new WaitForSeconds(Random.Range(xval, yval));
        if (FindObjectOfType<JAdController>())
            FindObjectOfType<JAdController>().ShowAd(at);

    }

    void Update()
    {
        // Input is skipped while a login, more-games or exit page is present or the more-games
        // panel is flagged as showing.
        if (GameObject.Find("LoginObj") == null && GameObject.Find("MoreGameP") == null && GameObject.Find("ExitPage") == null && !MoreGameAction.ismoreGameShowing)
        {
            ButtonClick();
        }
    }

	void EnableStore(){
		StorePage.SetActive (true);
	}

	void DisableStore(){
		StorePage.SetActive (false);
	}


	void OnResume(){
		GameM.SendMessage ("HidePausePage");
		// Restores a normal time scale.
		Time.timeScale = 1;
        AudioListener.volume = 1;
		// The 0.25 second delay keeps this page alive briefly after resuming.
		Destroy (gameObject, 0.25f);
        HideBanner();
	}

	void OnHome(){
		Time.timeScale = 1f;
        AudioListener.volume = 1;
        PlayerPrefs.SetString("ComeTo", "Menu");
		Application.LoadLevel ("Menu");
        HideBanner();
	}

	void OnRetry(){
	    Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel(Application.loadedLevelName);
        HideBanner();
	}

	void ButtonClick (){
	}

	void MoreApp(){
		OpenMoreGame ();
	}

	void OpenMoreGame(){
		if(GameObject.Find("MoreGame")){
			GameObject.Find ("MoreGame").SendMessage ("OpenMoreGame");
		}
		
	}

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        Debug.Log(guitextureName.name);
        // Scales from the 1280x800 layout to the screen, e.g. a 640x400 texture on a 1920x1200
        // screen gets a 960x600 inset.
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
