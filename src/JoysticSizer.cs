/*
 * Scales this object's GUITexture to a 220x220 area of a 1280x800 layout, then enables its
 * Joystick component a quarter second later.
 */
using UnityEngine;

public class JoysticSizer : MonoBehaviour {
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	// Use this for initialization
	void Start () 
	{
		GuiTextureSizer( gameObject.transform.GetComponent<GUITexture>() , 220f , 220f);
		
		// The Joystick is switched on by Invoke rather than here, so it starts 0.25 s after the
		// resize.
		Invoke("EnableJoystic" , 0.25f);
	}
	
	void EnableJoystic()
	{
		GetComponent<Joystick>().enabled = true;
	}
	
	void Update () 
	{	
	
	}
	
	void GuiTextureSizer (GUITexture guitextureName , float textureWidth , float textureHeight)
	{	
		Debug.Log (guitextureName.name);
		guitextureName.pixelInset = new Rect(0f , 0f , Screen.width*(textureWidth/buildTexPageWidth)  , Screen.height*(textureHeight/buildTexPageHeight));
	}
}
