// Stand-in for the mobile joystick asset: JoysticSizer only switches it on.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
