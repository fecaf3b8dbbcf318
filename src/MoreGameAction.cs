using UnityEngine;

/// <summary>
/// More-games page; while it is showing, the menu and pause page take no input.
/// </summary>
public class MoreGameAction : MonoBehaviour
{
	public static bool ismoreGameShowing;

	public GameObject moreGamePage;
	public GUITexture moreGameClose;

	public void OpenMoreGame()
	{
		moreGamePage.SetActive(true);
		ismoreGameShowing = true;
	}

	void Update()
	{
		if(ismoreGameShowing && moreGameClose.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			moreGamePage.SetActive(false);
			ismoreGameShowing = false;
		}
	}
}
