/*
 * Drives the title menu and the mode and level selection screens by polling taps in Update. On
 * Start it seeds the unlock counters in PlayerPrefs, scales every GUITexture from a 1280x800
 * layout, and reveals the unlocked mission and contract icons. It then picks the opening page from
 * the "ComeTo" preference. Navigation is a pageNo counter moved by ButtonClick: 0 is the menu, 1
 * the mode choice and 2 the level list. LoadPage spawns a fade overlay and delays the real page
 * swap with Invoke. The choices reach later scenes through the PlayerPrefs keys ModeNo, MissionNo
 * and Level.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
	public GUITexture menubg;
	public GUITexture sniperGui;
	public GUITexture theGui;
	public GUITexture teamGui;
	public GUITexture scopeGui;
	public GUITexture taptoPlay;
	public GUITexture char1Gui;
	public GUITexture char2Gui;
	
	public GUIText moneyText;
	public GUIText goldText;
	
	/// <summary>
	/// Mission icons indexed by mission number; slot 0 is never touched, because every loop starts
	/// at 1.
	/// </summary>
	public GUITexture[] m;
	/// <summary>
	/// Contract icons indexed by contract number; as with m, slot 0 is skipped.
	/// </summary>
	public GUITexture[] c;

	public GUIText DetailText;
	
	//All SelectionPageGui 
	public GUITexture selectionBg;
	public GUITexture selectionGui;
	public GUITexture backGui;
	public GUITexture playGui;
	public GUITexture settingsGui;
	public GUITexture moregameGui;
	public GUITexture gunWarningGui;
	
	public GUITexture contractTexture;
	public GUITexture missionTexture;
	public GUITexture titleGui;
	public GUITexture plusSymbol;
	public GUITexture moneyGui;
	public GUITexture goldGui;
	public GUITexture missionIcon;
	public GUITexture contractIcon;
	
	public GameObject selectionObj;
	
	/// <summary>
	/// Current page: 0 menu, 1 mode choice, 2 mission or contract list. Back can push it below 0.
	/// </summary>
	int pageNo;
	
	public GameObject storePageObj;
	public GameObject settingPageObj;
	

	
	public GUITexture closeGui;
	public GUITexture closeGuiSetting;
	
	public GameObject menuObj;
	public GameObject contractObj;
	public GameObject missionObj;
	
	int currentContractNo;
	int currentMissionNo;
	
	
	/// <summary>
	/// Reference layout size; every GuiTextureSizer call scales its width and height by the
	/// screen's ratio to these.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;

	// Use this for initialization
	void Start () 
	{
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on while the menu is open.
		Screen.sleepTimeout = -1;
		PlayerPrefs.SetString("isGunPurchase1" , "true");
			// GetInt returns 0 for a missing key, so a first run unlocks exactly one mission and
			// one contract.
			if(PlayerPrefs.GetInt("MissionLockNo") == 0)
				{
					PlayerPrefs.SetInt("MissionLockNo" , 1);
				}
			if(PlayerPrefs.GetInt("ContractLockNo") == 0)
				{
					PlayerPrefs.SetInt("ContractLockNo" , 1);
				}
		DetailText.fontSize = Screen.width / 34;
		moneyText.fontSize = Screen.width / 34;
		goldText.fontSize = Screen.width / 34;
		
		CheckMoneyAndGoldText();
		
		GuiTextureSizer (menubg ,1280f , 800f);
		GuiTextureSizer (sniperGui ,400f , 55f);
		GuiTextureSizer (theGui ,158f , 58f);
		GuiTextureSizer (teamGui ,303f , 73f);
		GuiTextureSizer (scopeGui ,328f , 330f);
		GuiTextureSizer (taptoPlay ,382f , 30f);
		GuiTextureSizer (char1Gui , 247f , 694f);
		GuiTextureSizer (char2Gui , 186f , 654f);
		
		// Starts at 1 to match the mission numbering used by CheckLock and ButtonClick.
		for(int i = 1 ; i < m.Length ; i++)
		{
			GuiTextureSizer (m[i] , 153f , 142f);
		}
		for(int i = 1 ; i < c.Length ; i++)
		{
			GuiTextureSizer (c[i] , 136f , 137f);
		}
		
		// Only reveals icons; the unlock counters were made at least 1 just above.
		CheckLock();
		
		SetSelectionPages();
		
		LoadSound();
		RequestFullAd();
		ShowCBigAds();
	}
	
	
	   void ShowCBigAds()
	{
		// Both ad calls look the object up by name and silently do nothing when no "AdController"
		// exists.
		if(GameObject.Find("AdController"))
		{
			GameObject.Find("AdController").GetComponent<JAdController>().ShowAd("menu");
		}
	} 
	
	void RequestFullAd()
	{
		if(GameObject.Find("AdController"))
		{
			GameObject.Find("AdController").GetComponent<JAdController>().LoadAd("menu");
		}
	} 
	
	void CheckMoneyAndGoldText()
	{
		// Appending "" turns the stored integer into display text; a missing key shows 0.
		moneyText.text = PlayerPrefs.GetInt("TotalAmount") + "" ;
		goldText.text = PlayerPrefs.GetInt("NoOfGold") + "" ;
	}
	
	void LoadFullAd()
	{
		if(GameObject.Find("AdController"))
		{
			GameObject.Find("AdController").GetComponent<JAdController>().LoadAd("levelsel");
		}
	} 
	
	void LoadSound()
	{
		// "(Clone)" is the name Unity gives an instantiated copy, so an existing MenuBg instance
		// is reused instead of creating a second one.
		if(GameObject.Find("MenuBg(Clone)"))
		{
			GameObject.Find("MenuBg(Clone)").transform.position = Camera.main.transform.position;
		}
		else
		{
			GameObject currentBg = Instantiate(Resources.Load("MenuBg"))as GameObject;
			currentBg.transform.position =  Camera.main.transform.position;
		}
	}
	
	void SetSelectionPages()
	{
		GuiTextureSizer (selectionBg ,1280f , 800f);
		GuiTextureSizer (selectionGui ,400f , 55f);
		
		GuiTextureSizer (backGui ,166f , 98f);
		GuiTextureSizer (playGui , 249f , 68f);
		GuiTextureSizer (settingsGui , 204f , 28f);
		GuiTextureSizer (moregameGui , 232f , 28f);
		GuiTextureSizer (gunWarningGui , 201f , 66f);
		
		
		GuiTextureSizer (contractTexture , 509f , 31f);
		GuiTextureSizer (missionTexture , 449f , 31f);
		GuiTextureSizer (plusSymbol , 82f , 82f);
		GuiTextureSizer (moneyGui , 86f , 54f);
		GuiTextureSizer (goldGui , 71f , 51f);
		
		GuiTextureSizer (missionIcon , 142f , 143f);
		GuiTextureSizer (contractIcon , 129f , 136f);
		
		// An unset or unknown "ComeTo" falls through to the third test, so the menu is the default
		// page.
		if(PlayerPrefs.GetString("ComeTo") == "Menu")
			{
				LoadMenu();
			}
		if(PlayerPrefs.GetString("ComeTo") == "Selection")
			{
				LoadSelection();
			}
		if(PlayerPrefs.GetString("ComeTo") != "Selection" && PlayerPrefs.GetString("ComeTo") != "Menu")
			{
				LoadMenu();
			}
	}
	
	void LoadMenu()
	{
		pageNo = 0;
		// The menu opens straight away, with no delayed Invoke, under a different fade prefab than
		// LoadPage uses.
		Instantiate(Resources.Load("FadePageSytle2"));
		selectionObj.SetActive(false);
		menuObj.SetActive(true);
	}
	
	void LoadSelection()
	{
		pageNo = 1;
		Instantiate(Resources.Load("FadePageSytle2"));
		// Uses the same three steps as LoadPage case 1, but after 0.3 s instead of 2.5 s.
		Invoke("EnableSelectionObj" , 0.3f);
		Invoke("EnableMandC" , 0.3f);
		Invoke("DisableMC" , 0.3f);
		DetailText.text = string.Empty;
	}
	
	void CheckLock()
	{
		// The upper bound includes the counter, so a MissionLockNo of 3 activates m[1], m[2] and
		// m[3].
		for(int i = 1 ; i < PlayerPrefs.GetInt("MissionLockNo") + 1 ; i++)
		{
			m[i].gameObject.SetActive(true);
		}
		for(int i = 1 ; i < PlayerPrefs.GetInt("ContractLockNo") + 1 ; i++)
		{
			c[i].gameObject.SetActive(true);
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Menu taps are ignored while a login, more-games or exit overlay exists, so clicks on
		// those overlays don't also hit buttons beneath them.
		if(GameObject.Find("LoginObj") == null && GameObject.Find("MoreGameP") == null && GameObject.Find("ExitPage") == null && !MoreGameAction.ismoreGameShowing)
		{
			ButtonClick();
		}
	}
	
	void ButtonClick ()
	{
		// Each test pairs a hit on the texture's screen rect with the frame the button went down.
		// The tests are independent ifs, so overlapping rects can all fire in one frame.
		if((plusSymbol.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			Instantiate(Resources.Load("FadePage"));
			// The store only opens 2.5 s later, after the fade has covered the screen.
			Invoke("LoadStore" , 2.5f);
		}
		if((settingsGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			Instantiate(Resources.Load("FadePage"));
			Invoke("LoadSetting" , 2.5f);
		}
		
		if((taptoPlay.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			pageNo = 1;
			LoadPage();
		}
		if((backGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			// From page 1 this returns to 0, the menu. From page 0 it gives -1, and LoadPage then
			// only plays the fade.
			pageNo -= 1;
			LoadPage();
		}
		if((playGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			if(pageNo == 2)
			{	
				Debug.Log("Should Go To Loading");
				// ModeNo 1 loads the scene named "Mission" plus the chosen number, the first mission while
				// none has been chosen yet; any other mode goes to the "Wanted" scene, which reads "Level".
				if(PlayerPrefs.GetInt("ModeNo") == 1)
				{
					Application.LoadLevel("Mission" + PlayerPrefs.GetInt("MissionNo" , 1));
				}
				else
				{
					Application.LoadLevel("Wanted");
				}
			}
			else
			{
				// For example, Play on page 1 moves to 2, and LoadPage then shows the mission or
				// contract list for the chosen ModeNo.
				pageNo += 1;
				LoadPage();
			}
			Debug.Log(pageNo);
		}
		// The icon tests also require the icon to be active, because DisableMandC hides them on
		// the level list.
		if((missionIcon.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0) && missionIcon.gameObject.activeInHierarchy)
		{	
			PlayerPrefs.SetInt("ModeNo" , 1);
			missionTexture.gameObject.SetActive(true);
			contractTexture.gameObject.SetActive(false);
			DetailText.text = "GET THE PLACES BACK\nBY KILLING ALL ENEMY";
		}
		if((contractIcon.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0) && contractIcon.gameObject.activeInHierarchy)
		{
			DetailText.text = "EARN MONEY TO\nUPGRADE GUN";
			PlayerPrefs.SetInt("ModeNo" , 2);
			missionTexture.gameObject.SetActive(false);
			contractTexture.gameObject.SetActive(true);
		}
		for(int x = 1 ; x < m.Length ; x++)
		{
			if((m[x].GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0) && (m[x].gameObject.activeInHierarchy))
			{
				currentMissionNo = x;
				// Saved for the Play branch above, which builds the scene name from this number.
				PlayerPrefs.SetInt("MissionNo" , x);
				ShowMissionText();
			}
		}
		for(int x = 1 ; x < c.Length ; x++)
		{
			if((c[x].GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0) && c[x].gameObject.activeInHierarchy)
			{
				currentContractNo = x;
				ShowContractText();
				Debug.Log(x);
				// This is the key HelpWanted.ShowHelpText reads to pick its briefing.
				PlayerPrefs.SetInt("Level" , x);
			}
		}
		if((closeGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			// LoadPage reruns the current page's fade and setup while the store is hidden 2.5 s
			// later.
			LoadPage();
			HideStore();
		}
		if((closeGuiSetting.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			LoadPage();
			HideSetting();
		}
		if((gunWarningGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			// The scene load is delayed to match the fade spawned on the next line.
			Invoke("OpenGunSelection" , 2.5f );
			Instantiate(Resources.Load("FadePage"));
		}
		
		if((moregameGui.GetScreenRect().Contains(Input.mousePosition)) && Input.GetMouseButtonDown(0))
		{
			OpenMoreGame();
		}
	}
	
	void OpenMoreGame(){
	  		if(GameObject.Find("MoreGame")){
					// Relies on SendMessage reaching an "OpenMoreGame" method on the object named
					// "MoreGame"; nothing happens if that object is absent.
					GameObject.Find("MoreGame").SendMessage("OpenMoreGame");
			}
	}
	
	void OpenGunSelection()
	{
		Application.LoadLevel("GunSelection");
	}
	
	void LoadStore()
	{
		storePageObj.SetActive(true);
	}
	
	void LoadSetting()
	{
		settingPageObj.SetActive(true);
	}
	
	void HideStore()
	{
		Invoke("DisableStore" , 2.5f); 
	}
	
	void HideSetting()
	{
		Invoke("DisableSetting" , 2.5f); 
	}
	
	void DisableSetting()
	{
		settingPageObj.SetActive(false);
	}
	
	void DisableStore()
	{
		storePageObj.SetActive(false);
	}
	
	/// <summary>
	/// The fade appears at once, and each case delays its object swaps by 2.5 s so they happen
	/// under it. Case 2 also queues the selection ad at 4 s. A pageNo of 3 or below 0 produces only
	/// the fade.
	/// </summary>
	void LoadPage()
	{
		Instantiate(Resources.Load("FadePage"));
		
		switch(pageNo)
		{
			case 0:
				Invoke("EnableMenu" , 2.5f);
				DetailText.text = string.Empty;
				break;
			case 1:
				Invoke("EnableSelectionObj" , 2.5f);
				Invoke("EnableMandC" , 2.5f);
				Invoke("DisableMC" , 2.5f);
				DetailText.text = string.Empty;
			break;
			//Play
			case 2:
				Invoke("LoadCurrentSelectionMode" , 2.5f);
				Invoke("DisableMandC" , 2.5f);
				Invoke("LoadFullAd" , 4f);
				break;
			case 3:
				break;
			
		}
	}
	
	void DisableMandC()
	{
		missionIcon.gameObject.SetActive(false);
		contractIcon.gameObject.SetActive(false);
	}
	
	void EnableMandC()
	{
		missionIcon.gameObject.SetActive(true);
		contractIcon.gameObject.SetActive(true);
	}
		
	void DisableMC()
	{
		contractObj.SetActive(false);
		missionObj.SetActive(false);
	}
	/// <summary>
	/// A ModeNo other than 1 or 2, such as the 0 of an unset key, matches no case and shows no
	/// list.
	/// </summary>
	void LoadCurrentSelectionMode()
	{
		switch(PlayerPrefs.GetInt("ModeNo"))
		{
			case 1:
				missionObj.SetActive(true);
				contractObj.SetActive(false);
				storePageObj.SetActive(false);
				settingPageObj.SetActive(false);
				DisableMandC();
				break;
				
			case 2:
				contractObj.SetActive(true);
				missionObj.SetActive(false);
				storePageObj.SetActive(false);
				settingPageObj.SetActive(false);
				DisableMandC();
				break;
		}
	}
		
	void EnableMenu()
	{
		selectionObj.SetActive(false);
		menuObj.SetActive(true);
	}
	
	void EnableSelectionObj ()
	{
		selectionObj.SetActive(true);
		menuObj.SetActive(false);
	}
	
	
	void ShowContractText()
	{
		// currentContractNo equals the tapped index in c; numbers outside 1 to 10 leave DetailText
		// as it was.
		switch(currentContractNo)
		{
			case 1:
				DetailText.text = "OBJECTIVE: KILL A GUY\nTime : 60 Sec\nDeal Amount : 500";
				break;
			case 2:
				DetailText.text = "OBJECTIVE: KILL A GUY\nTime : 60 Sec\nDeal Amount : 800";
				break;
			case 3:
				DetailText.text = "OBJECTIVE: KILL TWO GUY\nTime : 80 Sec\nDeal Amount : 800";
				break;
			case 4:
				DetailText.text = "OBJECTIVE: KILL TWO GUY\nTime : 2 Min\nDeal Amount : 1000";
				break;
			case 5:
				DetailText.text = "OBJECTIVE: KILL TWO GUY\nTime : 2 Min\nDeal Amount : 1000";
				break;
			case 6:
				DetailText.text = "OBJECTIVE: KILL TWO GUY\nTime : 2 Min\nDeal Amount : 1200";
				break;
			case 7:
				DetailText.text = "OBJECTIVE: KILL A GUY\nTime : 2 Min\nDeal Amount : 1200";
				break;
			case 8:
				DetailText.text = "OBJECTIVE: KILL Three GUY\nTime : 2 Min\nDeal Amount : 1400";
				break;
			case 9:
				DetailText.text = "OBJECTIVE: KILL Four GUY\nTime : 3 Min\nDeal Amount : 1500";
				break;
			case 10:
				DetailText.text = "OBJECTIVE: KILL Four GUY\nTime : 2 Min\nDeal Amount : 1800";
				break;
				
		}
	}
	
	void ShowMissionText()
	{
		// Follows the same pattern as the contract text, keyed by the tapped index in m.
		switch(currentMissionNo)
		{
			case 1:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1200\nGOLD : 1";
				break;
			case 2:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1400\nGOLD : 1";
				break;
			case 3:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1400\nGOLD : 2";
				break;
			case 4:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1500\nGOLD : 2";
				break;
			case 5:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1800\nGOLD : 2";
				break;
			case 6:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 2000\nGOLD : 3";
				break;
			case 7:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 2500\nGOLD : 3";
				break;
			case 8:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 3000\nGOLD : 3";
				break;
			case 9:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 3500\nGOLD : 4";
				break;
			case 10:
				DetailText.text = "OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 4000\nGOLD : 4";
				break;
				
		}
	}
	
	void GuiTextureSizer (GUITexture guitextureName , float textureWidth , float textureHeight)
	{	
		// Uses the same scaling as HelpWanted, without the log; for example, the 1280x800
		// background fills the screen exactly at any resolution.
		guitextureName.pixelInset = new Rect(0f , 0f , Screen.width*(textureWidth/buildTexPageWidth) , Screen.height*(textureHeight/buildTexPageHeight));
	}
}
