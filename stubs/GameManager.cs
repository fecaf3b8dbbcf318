// Stand-in for the missions' game manager, which is not part of this code.
using UnityEngine;

public class GameManager : MonoBehaviour
{
	void HidePausePage() => Debug.Log("GameManager: pause page hidden, play goes on");
}
