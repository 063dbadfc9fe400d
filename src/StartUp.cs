using System;
using UnityEngine;

/// <summary>
/// The MainMenu scene's object. The first instance is kept across scene loads and a later copy
/// destroys itself, as GoogleMobileAdsManager does. On the first run only it writes the
/// preferences the game reads and nothing else writes. Each On... method logs its event.
/// </summary>
public class StartUp : MonoBehaviour
{
    public static StartUp startUpInstance;

    /// <summary>
    /// Every level starts with the same hint cost.
    /// </summary>
    private const int HintCost = 5;

    private const int LevelCount = 165;

    void Awake()
    {
        if (startUpInstance != null && startUpInstance != this)
        {
            Destroy(gameObject);
            return;
        }
        startUpInstance = this;
        DontDestroyOnLoad(gameObject);

        // "InstallTime" is written here and nowhere else, so its absence marks the first run.
        if (!PlayerPrefs.HasKey("InstallTime"))
        {
            // Both times are saved as DateTime.ToBinary strings, the form their readers parse.
            PlayerPrefs.SetString("InstallTime", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetString("NotificationTime", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("LifeValue", 5);
            string[] unlocked = new string[LevelCount];
            string[] cost = new string[LevelCount];
            for (int i = 0; i < LevelCount; i++)
            {
                unlocked[i] = "0";
                cost[i] = HintCost.ToString();
            }
            PlayerPrefs.SetString("UnlockedCheats", string.Join(",", unlocked));
            PlayerPrefs.SetString("RequiredCheatValue", string.Join(",", cost));
            Debug.Log("StartUp: first run, preferences written");
        }
    }

    public void OnIqEnter()
    {
        Debug.Log("Event: IqEnter " + PlayerPrefs.GetInt("UnLockLevelNo", 1));
    }

    public void OnFaceBookShare()
    {
        Debug.Log("Event: FaceBookShare");
    }

    public void OnFaceBookShareScore()
    {
        Debug.Log("Event: FaceBookShareScore");
    }

    public void OnFaceBookLike()
    {
        Debug.Log("Event: FaceBookLike");
    }

    public void OnIAPButton()
    {
        Debug.Log("Event: IAPButton");
    }

    public void OnSettingButton()
    {
        Debug.Log("Event: SettingButton");
    }

    public void OnHintButton()
    {
        Debug.Log("Event: HintButton " + PlayerPrefs.GetInt("UnLockLevelNo", 1));
    }

    public void OnCheatUse()
    {
        Debug.Log("Event: CheatUse " + PlayerPrefs.GetInt("UnLockLevelNo", 1));
    }

    public void OnRateUs()
    {
        Debug.Log("Event: RateUs");
    }
}
