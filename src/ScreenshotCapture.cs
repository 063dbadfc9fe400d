/*
 * Component with an empty Start, so adding it does nothing.
 */
using UnityEngine;
public class ScreenshotCapture : MonoBehaviour
{
    void Start()
    {
        

    }


}
