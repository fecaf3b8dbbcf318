/*
 * Shows the objective briefing for the contract number saved under the "Level" preference. It also
 * scales its background and title textures from a 1280x800 layout to the current screen.
 */
using UnityEngine;

public class HelpWanted : MonoBehaviour {

	public GUITexture helpBg;
	public GUITexture helpText;
	public GUIText helpdetailText;

	/// <summary>
	/// Reference resolution that the texture sizes below were measured against; GuiTextureSizer
	/// divides by these.
	/// </summary>
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	
	
	// Use this for initialization
	void Start () {
		GuiTextureSizer (helpBg , 549f , 485f);
		GuiTextureSizer (helpText , 138f , 38f);
		
		// Integer division keeps the font proportional to screen width; for example, a 1280 px
		// wide screen gives 37.
		helpdetailText.fontSize = Screen.width / 34;
		ShowHelpText();
	}
	
	
	void ShowHelpText()
	{
		// Menu writes "Level" when a contract icon is tapped. Any value outside 1 to 10 leaves the
		// text unchanged, including the 0 returned when the key is missing.
		switch(PlayerPrefs.GetInt("Level"))
		{
			case 1:
			helpdetailText.text = "A Men Having Long Hair \nis the Person to Kill. ";
			break;
			case 2:
			helpdetailText.text = "A Men Wearing Red T Shirt\nis coming from the Middle of \nBuilding Shoot That Person. ";
			break;
			case 3:
			helpdetailText.text = "Two Guy are Standing On \ntop of The Building \nKill Those Two Person. ";
			break;
			case 4:
			helpdetailText.text = "Kill Two Beard Guy. ";
			break;
			case 5:
			helpdetailText.text = "Kill Two Guy, \nOne Having Moustaches\n and \nOne Wearing Eye Wear \nWith Hat. ";
			break;
			case 6:
			helpdetailText.text = "Kill Two Guy, \nOne Wearing Red T Shirt\nand \nOne Standing Between \nThe Two Building. ";
			break;
			case 7:
			helpdetailText.text = "Kill A Soldier Standing \nOn Top of the Building. ";
			break;
			case 8:
			helpdetailText.text = "Kill Three Soldier. ";
			break;
			case 9:
			helpdetailText.text = "Kill 4 Guy, \nTwo Red T Shirt Guy \nand \nTwo Having Moustache.";
			break;
			case 10:
			helpdetailText.text = "Kill 4 Guy, \nOne With T Shirt and Hat \nAnd Three that \nLooks Same .";
			break;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void GuiTextureSizer (GUITexture guitextureName , float textureWidth , float textureHeight)
	{	
		Debug.Log (guitextureName.name);
		// The offset stays at 0,0, so only the size scales. For example, 549 x 485 on a 1920x1080
		// screen becomes 823.5 x 654.75 pixels.
		guitextureName.pixelInset = new Rect(0f , 0f , Screen.width*(textureWidth/buildTexPageWidth)  , Screen.height*(textureHeight/buildTexPageHeight));
	}
}
