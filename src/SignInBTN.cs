using UnityEngine;

/// <summary>
/// Sign-in button; every method is empty, so it has no behaviour.
/// </summary>
public class SignInBTN : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }
}
