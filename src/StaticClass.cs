/*
 * Static fields shared across scenes; ShareIcon sets iconPath after saving the icon.
 */
using UnityEngine;

public class StaticClass 
{
    public static bool levelfailed;
    public static string iconPath = null;
    public static bool isFirstTime;
}
