using UnityEngine;

/// <summary>
/// Holds the flag that tells the menu it was entered from gameplay.
/// </summary>
public class SplashScript : MonoBehaviour
{
    public static bool isMenu;
}
