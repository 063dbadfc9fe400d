/*
 * Loads the Appodeal banner at start unless ads were removed, and hides it on any frame where
 * adsremoved equals 1.
 */
using UnityEngine;


public class ShowbannerAds : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
        {
            StartCoroutine(AppodealWrapper.SharedWrapper.LoadBanner());
        }
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("adsremoved") == 1)
        {
            AppodealWrapper.SharedWrapper.HideBanner();
        }
    }

}
