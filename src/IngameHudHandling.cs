/*
 * Runs the in-game HUD of a level scene. On Start it spawns the current level's prefab from
 * Resources under LevelParentRef, restores the sound, music and vibrate toggles from PlayerPrefs,
 * and loads the answer list from an XML text asset. While isIQpause is true, Update counts
 * CounterTime down each frame and shows it as minutes and seconds; the pause, hint and settings
 * handlers clear that flag and set it again. Hints, retries and life refills spend the
 * "CurrentCheat" count and read per-level comma lists indexed by "UnLockLevelNo" minus one, and
 * restarts reload GamePlay at the first level of the current block.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads its level number from the "UnLockLevelNo" pref on every call rather than caching it, so a
/// value changed by another script takes effect at once.
/// </summary>
public class IngameHudHandling : MonoBehaviour
{
    /// <summary>
    /// Receives the countdown as "MM.SS" on every frame the timer runs; the same text is saved to
    /// the "tempStr" pref for the pause screen and for level 142's answer.
    /// </summary>
    public Text timerTextRef;
    public Text iqQuestionText;
    /// <summary>
    /// Shows the hint cost for the current level, taken from the "RequiredCheatValue" list when
    /// that level's hint is still locked.
    /// </summary>
    public Text HintValueTextRef;
    /// <summary>
    /// Shows the "CurrentCheat" count; Update rewrites it every frame, so credits granted or spent
    /// anywhere appear without a separate refresh.
    /// </summary>
    public Text pauseCheatBox;

    /// <summary>
    /// Copy of the last countdown text, written by OnTimerCalculation alongside the "tempStr" pref.
    /// </summary>
    public string timerTempStr;

    /// <summary>
    /// Set while the pause, hint or answer overlays are open and cleared when they close; this
    /// class only writes it, never reads it.
    /// </summary>
    public bool isCheatActive;

    /// <summary>
    /// True means the countdown runs: Update ticks the timer only while it is set. Level 1 never
    /// sets it in Start, so its timer stays still, and on level 142 Update clears it again after a
    /// single tick.
    /// </summary>
    public bool isIQpause;

    /// <summary>
    /// Set once the answer panel is showing; the next mouse press in Update hides the panel, clears
    /// this flag and restarts the countdown.
    /// </summary>
    public bool isCheatDone;

    /// <summary>
    /// Set when the countdown reaches zero; the restart paths check it to store 500 as the next
    /// "IqTimer" and then clear it.
    /// </summary>
    public bool isTimeOver;


    /// <summary>
    /// When set, both restart handlers open the credits screen instead of reloading the scene, and
    /// clear it again; nothing in this class sets it to true.
    /// </summary>
    public bool isGameComplate;
    /// <summary>
    /// Whole minutes and leftover seconds of CounterTime, worked out in OnTimerCalculation before
    /// each decrement.
    /// </summary>
    public int Min;

    public int Sec;
    public int Hr;

    public GameObject canRef;
    public GameObject MainCamRef;
    public GameObject Musicref;
    public GameObject LevelCompleteref;
    /// <summary>
    /// Failed screen, shown by TimeOver one second after the countdown ends and hidden again by
    /// OnCheatUse.
    /// </summary>
    public GameObject Levelfailed;
    public GameObject LevelParentRef;
    public GameObject PauseScreenRef;
    /// <summary>
    /// Answer panel. Its child 0 holds the answer Text at index 0, a child at index 1 that is
    /// hidden while an answer shows, and extra children 2 and 3 that only levels 33 and 15 turn on.
    /// </summary>
    public GameObject RightAnRef;
    public GameObject HintPanelRef;

    public GameObject Level6RightAnsRefBtn;

    /// <summary>
    /// Music source paused and restarted by OnSoundPause and OnSoundPlay, while Start and
    /// OnMusicButton drive the AudioSource under Musicref's child 0.
    /// </summary>
    public GameObject BGmusicRef;

    public GameObject SettingScreenRef;

    /// <summary>
    /// Shown for one second at time-out, before TimeOver replaces it with the failed screen.
    /// </summary>
    public GameObject flunkPanel;
    public GameObject likeUsButton;
    public GameObject rateUsPanel;

    public Sprite[] MSprites;
    private string CheatVal;       //storing the value
    private string[] RequiredCheatList;       //to store the value after splitting
    /// <summary>
    /// Cost of the current level's hint, parsed in OnCheatButton's locked branch and spent in
    /// OnCheatYesButton; until that branch runs it holds 0.
    /// </summary>
    private int requiredCheat;

    /// <summary>
    /// Seconds left on the countdown. The 300 default holds only for level 1; Start replaces it
    /// with timerScore on level 4 and with the stored "IqTimer" on every other level.
    /// </summary>
    public float CounterTime = 300f;

    /// <summary>
    /// Starting time in seconds for level 4, copied into CounterTime by Start.
    /// </summary>
    public int timerScore = 500;

    /// <summary>
    /// Levels on which OnAnywereClick does not report a wrong answer; the whole array is scanned on
    /// every tap, so the order of entries does not matter.
    /// </summary>
    private int[] WrongLevels = { 13, 16, 20, 22, 23, 30, 31, 32, 35, 38, 44, 47, 48, 51, 53, 54, 55, 58, 59, 63, 65, 67, 72, 71, 76, 77, 82, 86, 95, 93, 98, 100, 102, 103, 104, 108, 109, 111, 122, 123, 125, 128, 129, 131, 132, 137, 140, 143, 144, 148, 149, 152, 157, 158, 159, 161, 164 };

    private TextAsset textAsset;
    /// <summary>
    /// Parsed answer list: the answer for level n is the text of the first child of the n-th child
    /// node under the document's first node.
    /// </summary>
    public XmlDocument RightAns;

    /// <summary>
    /// changeFont is applied to the answer text on level 31 only; changeFont1 is applied on every
    /// other level.
    /// </summary>
    public Font changeFont;
    public Font changeFont1;
    public GameObject RemoveAdsButton;
    /// <summary>
    /// Offer panel shown by OnCheatYesButton when the player has fewer credits than the hint costs.
    /// </summary>
    public GameObject SpecialIAPRef;
    /// <summary>
    /// Static handle for other scripts; Start keeps the first instance and ignores later ones while
    /// it lives. Unity's == treats a destroyed object as null, so after a scene reload the new HUD
    /// takes over.
    /// </summary>
    public static IngameHudHandling hudInstance;

    public GameObject CheatScreen;
    /// <summary>
    /// Panel asking the player to pay for a locked hint; OnCheatButton opens it and
    /// OnCheatYesButton or OnCheatNoButton answers it.
    /// </summary>
    public GameObject CheateAskPanel;

    public GameObject Ms3Cheat;
    public GameObject Ms11Cheat;
    public GameObject removeAdsPopUp;

    /// <summary>
    /// Credits screen, opened instead of a restart once isGameComplate is set.
    /// </summary>
    public GameObject CreaditScreen;
    private void Start()
    {

        if (hudInstance == null)
        {
            hudInstance = this;
        }

        // Loads the prefab "Levels/<n>" for the stored level number, defaulting to 1; a number
        // with no prefab makes Resources.Load return null and Instantiate fail.
        GameObject level = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
        level.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();



        // Parents the level under LevelParentRef, then resets position and scale so it sits at the
        // parent's origin at unit size.
        level.transform.parent = LevelParentRef.transform;
        level.transform.localPosition = Vector3.zero;
        level.transform.localScale = new Vector3(1, 1, 1);


        // Zero offsets put the level's edges exactly on its anchors, so with stretched anchors it
        // fills LevelParentRef.
        level.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        level.transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

        // Level 4 starts from timerScore instead of the stored timer. This branch and the next
        // both show the lives from "LifeValue" in child 4/0 and start the countdown; level 1 falls
        // to the empty branch and its timer stays stopped.
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 4)
        {
            this.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
            isIQpause = true;
            CounterTime = timerScore;
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo", 1) != 1)
        {
            this.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
            isIQpause = true;

            // Other levels continue from the stored "IqTimer"; with no stored value this reads 0,
            // so the first tick ends the time at once.
            CounterTime = PlayerPrefs.GetFloat("IqTimer", 0.0f);
        }
        else
        {

        }

        // The like button is hidden once "LikeUsDone" is 1. LikeUsOnFB only grants its reward
        // while it is 0, so the button is shown while the reward is still there.
        if (PlayerPrefs.GetInt("LikeUsDone", 0) == 1)
        {
            likeUsButton.SetActive(false);
        }


        // "RightAnsList" must exist in Resources as a TextAsset holding valid XML; a missing asset
        // gives null and the next line but one throws, and malformed text makes LoadXml throw.
        textAsset = (TextAsset)Resources.Load("RightAnsList");
        RightAns = new XmlDocument();
        RightAns.LoadXml(textAsset.text);

        // A "Sound" value of 1 means audible: it sets the global AudioListener volume and the
        // first settings toggle, and any other value, including a missing key, mutes all audio.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
            SettingScreenRef.transform.GetChild(0).GetChild(0).GetComponent<Toggle>().isOn = true;
        }
        else
        {

            AudioListener.volume = 0.0f;

            SettingScreenRef.transform.GetChild(0).GetChild(0).GetComponent<Toggle>().isOn = false;
        }
        // The music toggle is inverted: "Music" 1 means music plays and the toggle shows off,
        // matching OnMusicButton, where switching it on stores 0. A missing key reads as 0, so
        // music starts paused.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            SettingScreenRef.transform.GetChild(0).GetChild(1).GetComponent<Toggle>().isOn = false;
            Musicref.transform.GetChild(0).transform.GetComponent<AudioSource>().Play();
        }
        else
        {

            SettingScreenRef.transform.GetChild(0).GetChild(1).GetComponent<Toggle>().isOn = true;
            Musicref.transform.GetChild(0).transform.GetComponent<AudioSource>().Pause();
        }

        // Vibrate is only stored and mirrored on the third toggle; nothing in this class acts on
        // it.
        if (PlayerPrefs.GetInt("Vibrate") == 1)
        {
            SettingScreenRef.transform.GetChild(0).GetChild(2).GetComponent<Toggle>().isOn = true;
        }
        else
        {

            SettingScreenRef.transform.GetChild(0).GetChild(2).GetComponent<Toggle>().isOn = false;
        }

        // Once "RemoveAds" is 1 the remove-ads button stays hidden on every later Start.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAdsButton.SetActive(false);
        }

        // Requires "NotificationTime" to hold a number written by DateTime.ToBinary; an empty or
        // missing value makes Convert.ToInt64 throw a FormatException.
        long notificationTime = Convert.ToInt64(PlayerPrefs.GetString("NotificationTime"));
        DateTime oldDate = DateTime.FromBinary(notificationTime);

        DateTime newDate = DateTime.Now;

        // Age of the last scheduling: a value saved 4 seconds ago gives 4 and takes the cancel
        // branch below, while one saved 30 seconds ago takes the reset branch.
        TimeSpan difference = newDate.Subtract(oldDate);

        // A notification scheduled less than 10 seconds ago is cancelled on start; for an older
        // one only the flag is cleared and no cancel call is made.
        if (PlayerPrefs.GetInt("NotificationSet", 0) == 1 && difference.TotalSeconds < 10)
        {
            LocalNotification.CancelNotification(1);

            PlayerPrefs.SetInt("NotificationSet", 0);
        }
        else if (difference.TotalSeconds >= 10)
        {


            PlayerPrefs.SetInt("NotificationSet", 0);
        }





    }

    /// <summary>
    /// Resumes the countdown after the player declines an offer.
    /// </summary>
    public void NoThanks()
    {
        isIQpause = true;
    }

    private void Update()
    {
        // "IsSomethigDone" is a one-shot signal in PlayerPrefs: when another script sets it to 1,
        // the timer resumes and the key is reset, so each signal takes effect once.
        if(PlayerPrefs.GetInt("IsSomethigDone") == 1)
        {
            isIQpause = true;
            PlayerPrefs.SetInt("IsSomethigDone" , 0);
        }
        if (isIQpause)
        {
            OnTimerCalculation();

            // On level 142 the timer ticks once each time it is resumed and then stops again, with
            // child 2 hidden; on every other level child 2 is kept visible while the countdown
            // runs.
            if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 142)
            {
                isIQpause = false;
                this.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                this.transform.GetChild(2).gameObject.SetActive(true);
            }
        }

        // On level 1 any mouse press closes the answer panel and restores its child 1, without
        // resuming the timer, since level 1 has no countdown.
        if (Input.GetMouseButtonDown(0) && PlayerPrefs.GetInt("UnLockLevelNo", 1) == 1)
        {
            RightAnRef.SetActive(false);
            isCheatActive = false;
            RightAnRef.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            isCheatDone = false;
        }

        // After an answer has been shown, the next press closes it and resumes the countdown.
        // isCheatDone is cleared here, so only that one press counts.
        if (Input.GetMouseButtonDown(0) && isCheatDone)
        {
            isCheatActive = false;
            RightAnRef.SetActive(false);
            RightAnRef.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            isCheatDone = false;
            isIQpause = true;

        }

        // Refreshed every frame so the shown credit count always matches "CurrentCheat".
        pauseCheatBox.transform.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentCheat").ToString();      
    }

    /// <summary>
    /// Minutes and seconds come from CounterTime before this frame's deltaTime is subtracted.
    /// Example: 125.7 gives Min 2 and Sec 5, and the text "02.05".
    /// </summary>
    public void OnTimerCalculation()
    {

        Min = Mathf.FloorToInt(CounterTime / 60);

        Sec = Mathf.FloorToInt(CounterTime - (Min * 60));
        CounterTime -= Time.deltaTime;

        timerTextRef.text = Min.ToString("00") + "." + Sec.ToString("00");
        timerTempStr = timerTextRef.text;

        // Saved so the pause screen and level 142's answer can show the last displayed time after
        // this frame.
        PlayerPrefs.SetString("tempStr", timerTempStr);

        // Reaching zero shows flunkPanel, pauses music and calls TimeOver one second later.
        // Clearing isIQpause stops Update from calling this method, so the branch runs only once
        // per time-out.
        if (CounterTime <= 0)
        {

            isTimeOver = true;

            flunkPanel.SetActive(true);

            isIQpause = false;

            OnSoundPause();

            Invoke("TimeOver", 1f);


        }
    }

    /// <summary>
    /// Second half of a time-out: swaps the short flunk panel for the failed screen and spawns the
    /// fail sound.
    /// </summary>
    public void TimeOver()
    {
        flunkPanel.SetActive(false);
        Levelfailed.SetActive(true);

        // Spawns "SoundPrefab" and names the instance "LevelFail"; nothing else about the sound is
        // set here.
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LevelFail";
    }

    /// <summary>
    /// Stops the countdown, copies the last shown time from "tempStr" into the pause screen's child
    /// 4/0 and pauses music.
    /// </summary>
    public void OnPauseButton()
    {
        isCheatActive = true;

        isIQpause = false;

        PauseScreenRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");

         pauseCheatBox.transform.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentCheat").ToString();

        OnSoundPause();
    }

    /// <summary>
    /// Leaves the pause state. Level 1 keeps its timer stopped and other levels resume; music
    /// restarts only if the "Music" pref is 1.
    /// </summary>
    public void OnPlayButton()
    {
        isCheatActive = false;

        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 1)
        {
            isIQpause = false;
        }
        else
        {
            isIQpause = true;
        }

        OnSoundPlay();
    }

    /// <summary>
    /// Sends the player back to the first level of the current block and reloads GamePlay. Blocks
    /// run 1-6, 7-12, 13-18, then 19-26, 27-34, 35-42, then 43-48 to 55-60, fives from 61-65 to
    /// 91-95, then 96-101, 102-106, 107-114, 115-120 and fives from 121-125 to 161-165. Example:
    /// level 23 lies in 19-26 and becomes 19. Above 165 no branch matches and the level stays.
    /// </summary>
    public void OnLevelComplateplay()
    {

        if (isGameComplate)
        {
            CreaditScreen.SetActive(true);
            isGameComplate = false;
        }
        else
        {
            // GetInt without a default reads 0 for a missing key, which falls into the first block
            // and gives level 1.
            if (PlayerPrefs.GetInt("UnLockLevelNo") <= 6)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 1);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 6 && PlayerPrefs.GetInt("UnLockLevelNo") <= 12)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 7);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 12 && PlayerPrefs.GetInt("UnLockLevelNo") <= 18)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 13);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 18 && PlayerPrefs.GetInt("UnLockLevelNo") <= 26)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 19);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 26 && PlayerPrefs.GetInt("UnLockLevelNo") <= 34)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 27);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 34 && PlayerPrefs.GetInt("UnLockLevelNo") <= 42)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 35);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 42 && PlayerPrefs.GetInt("UnLockLevelNo") <= 48)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 43);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 48 && PlayerPrefs.GetInt("UnLockLevelNo") <= 54)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 49);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 54 && PlayerPrefs.GetInt("UnLockLevelNo") <= 60)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 55);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 60 && PlayerPrefs.GetInt("UnLockLevelNo") <= 65)
            {
                PlayerPrefs.SetInt("UnLockLevelNo", 61);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 65 && PlayerPrefs.GetInt("UnLockLevelNo") <= 70)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 66);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 70 && PlayerPrefs.GetInt("UnLockLevelNo") <= 75)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 71);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 75 && PlayerPrefs.GetInt("UnLockLevelNo") <= 80)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 76);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 80 && PlayerPrefs.GetInt("UnLockLevelNo") <= 85)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 81);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 85 && PlayerPrefs.GetInt("UnLockLevelNo") <= 90)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 86);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 90 && PlayerPrefs.GetInt("UnLockLevelNo") <= 95)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 91);
            }


            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 95 && PlayerPrefs.GetInt("UnLockLevelNo") <= 101)

            {

                PlayerPrefs.SetInt("UnLockLevelNo", 96);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 101 && PlayerPrefs.GetInt("UnLockLevelNo") <= 106)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 102);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 106 && PlayerPrefs.GetInt("UnLockLevelNo") <= 114)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 107);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 114 && PlayerPrefs.GetInt("UnLockLevelNo") <= 120)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 115);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 120 && PlayerPrefs.GetInt("UnLockLevelNo") <= 125)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 121);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 125 && PlayerPrefs.GetInt("UnLockLevelNo") <= 130)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 126);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 130 && PlayerPrefs.GetInt("UnLockLevelNo") <= 135)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 131);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 135 && PlayerPrefs.GetInt("UnLockLevelNo") <= 140)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 136);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 140 && PlayerPrefs.GetInt("UnLockLevelNo") <= 145)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 141);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 145 && PlayerPrefs.GetInt("UnLockLevelNo") <= 150)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 146);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 150 && PlayerPrefs.GetInt("UnLockLevelNo") <= 155)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 151);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 155 && PlayerPrefs.GetInt("UnLockLevelNo") <= 160)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 156);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 160 && PlayerPrefs.GetInt("UnLockLevelNo") <= 165)
            {

                PlayerPrefs.SetInt("UnLockLevelNo", 161);
            }


            // After a time-out, 500 is stored as the "IqTimer" the next Start reads; otherwise the
            // stored timer is kept.
            isIQpause = true;
            if (isTimeOver)
            {
                PlayerPrefs.SetFloat("IqTimer", 500.0f);
                isTimeOver = false;
            }

            SceneManager.LoadScene("GamePlay");
        }
    }

    /// <summary>
    /// Uses the same block mapping as OnLevelComplateplay, but every branch also refills
    /// "LifeValue" to 5; above 165 neither the level nor the lives change.
    /// </summary>
    public void OnLevelFailed()
    {

        if (isGameComplate)
        {
            CreaditScreen.SetActive(true);
            isGameComplate = false;
        }
        else
        {
            if (PlayerPrefs.GetInt("UnLockLevelNo") <= 6)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 1);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 6 && PlayerPrefs.GetInt("UnLockLevelNo") <= 12)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 7);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 12 && PlayerPrefs.GetInt("UnLockLevelNo") <= 18)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 13);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 18 && PlayerPrefs.GetInt("UnLockLevelNo") <= 26)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 19);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 26 && PlayerPrefs.GetInt("UnLockLevelNo") <= 34)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 27);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 34 && PlayerPrefs.GetInt("UnLockLevelNo") <= 42)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 35);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 42 && PlayerPrefs.GetInt("UnLockLevelNo") <= 48)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 43);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 48 && PlayerPrefs.GetInt("UnLockLevelNo") <= 54)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 49);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 54 && PlayerPrefs.GetInt("UnLockLevelNo") <= 60)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 55);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 60 && PlayerPrefs.GetInt("UnLockLevelNo") <= 65)
            {
                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 61);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 65 && PlayerPrefs.GetInt("UnLockLevelNo") <= 70)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 66);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 70 && PlayerPrefs.GetInt("UnLockLevelNo") <= 75)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 71);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 75 && PlayerPrefs.GetInt("UnLockLevelNo") <= 80)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 76);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 80 && PlayerPrefs.GetInt("UnLockLevelNo") <= 85)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 81);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 85 && PlayerPrefs.GetInt("UnLockLevelNo") <= 90)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 86);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 90 && PlayerPrefs.GetInt("UnLockLevelNo") <= 95)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 91);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 95 && PlayerPrefs.GetInt("UnLockLevelNo") <= 101)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 96);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 101 && PlayerPrefs.GetInt("UnLockLevelNo") <= 106)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 102);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 106 && PlayerPrefs.GetInt("UnLockLevelNo") <= 114)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 107);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 114 && PlayerPrefs.GetInt("UnLockLevelNo") <= 120)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 115);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 120 && PlayerPrefs.GetInt("UnLockLevelNo") <= 125)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 121);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 125 && PlayerPrefs.GetInt("UnLockLevelNo") <= 130)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 126);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 130 && PlayerPrefs.GetInt("UnLockLevelNo") <= 135)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 131);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 135 && PlayerPrefs.GetInt("UnLockLevelNo") <= 140)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 136);
            }

            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 140 && PlayerPrefs.GetInt("UnLockLevelNo") <= 145)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 141);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 145 && PlayerPrefs.GetInt("UnLockLevelNo") <= 150)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 146);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 150 && PlayerPrefs.GetInt("UnLockLevelNo") <= 155)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 151);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 155 && PlayerPrefs.GetInt("UnLockLevelNo") <= 160)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 156);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") > 160 && PlayerPrefs.GetInt("UnLockLevelNo") <= 165)
            {

                PlayerPrefs.SetInt("LifeValue", 5);
                PlayerPrefs.SetInt("UnLockLevelNo", 161);
            }


            isIQpause = true;
            if (isTimeOver)
            {
                PlayerPrefs.SetFloat("IqTimer", 500.0f);
                isTimeOver = false;
            }

            SceneManager.LoadScene("GamePlay");
        }
    }

    /// <summary>
    /// Sets the static SplashScript.isMenu before loading MainMenu, so the flag is still set in the
    /// next scene.
    /// </summary>
    public void OnHomeLevel()
    {

        SplashScript.isMenu = true;
        SceneManager.LoadScene("MainMenu");

    }

    /// <summary>
    /// Hands the shop button over to the StartUp singleton.
    /// </summary>
    public void OnCartButtonPressed()
    {
        StartUp.startUpInstance.OnIAPButton();
    }

    /// <summary>
    /// Hands the settings button over to the StartUp singleton.
    /// </summary>
    public void OnSettingsButtonPressed()
    {
        StartUp.startUpInstance.OnSettingButton();


    }

    /// <summary>
    /// Opens the hint for the current level: a locked hint opens the payment panel, and a bought
    /// one shows the answer at no cost.
    /// </summary>
    public void OnCheatButton()
    {
        StartUp.startUpInstance.OnHintButton();

        // "UnlockedCheats" is a comma list with one entry per level, at index n-1 for level n: 0
        // means the hint is locked and 1 means it has been bought.
        strUnLocklevel = PlayerPrefs.GetString("UnlockedCheats");

        string[] unlockedList = strUnLocklevel.Split(',');
        strUnLocklevel = null;

        // TryParse replaces this 5 with 0 when the entry is not a number, so a malformed entry
        // counts as locked, and an entry other than 0 or 1 does nothing. A list shorter than the
        // level number throws IndexOutOfRangeException.
        int cheatStatus = 5;

        int.TryParse(unlockedList[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1], out cheatStatus);
        Debug.Log(unlockedList.Length);

        // Locked: stops the timer, opens the payment panel and stores the cost for
        // OnCheatYesButton.
        if (cheatStatus == 0)
        {
            CheateAskPanel.SetActive(true);

            isCheatActive = true;

            isIQpause = false;

            // "RequiredCheatValue" is a comma list of hint costs in the same level order;
            // int.Parse throws if the entry is not a number.
            CheatVal = PlayerPrefs.GetString("RequiredCheatValue");

            RequiredCheatList = CheatVal.Split(',');

            requiredCheat = int.Parse(RequiredCheatList[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ToString());
            Debug.Log(requiredCheat + "/" + PlayerPrefs.GetInt("CurrentCheat") + "/" + PlayerPrefs.GetInt("UnLockLevelNo", 1));
            HintValueTextRef.text = RequiredCheatList[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ToString();
        }

        else if (cheatStatus == 1)
        {
            // Already bought: shows the answer directly, without spending credits or asking first.
            isCheatActive = true;

            isIQpause = false;
            HintPanelRef.SetActive(false);
            RightAnRef.SetActive(true);
            RightAnRef.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            isCheatDone = true;
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 31)
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().font = changeFont;
            }
            else
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().font = changeFont1;
            }
            // Level 142's answer is the timer text last saved in "tempStr", not an XML entry.
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 142)
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
            }
            else
            {
                // Picks the n-th answer node for level n; a list with fewer nodes than the level
                // number throws.
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = RightAns.FirstChild.ChildNodes
                [PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            }
            // Level 15 shows answer child 3 and level 33 shows child 2; every other level hides
            // both, and these two levels leave the other child as it was.
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 15)
            {
                RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") == 33)
            {
                RightAnRef.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            }
            else
            {
                RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                RightAnRef.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);

            }
            // On levels 30 and 38 the stored answer uses "***" in place of "<", which XML text
            // cannot hold unescaped, so it is swapped back before display.
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 30 || PlayerPrefs.GetInt("UnLockLevelNo") == 38)
            {
                string emotions = GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes
[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText.Replace("***", "<");
                GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = emotions;
            }
        }
    }
    /// <summary>
    /// Scratch buffer for the "UnlockedCheats" string; each method that uses it resets it to null
    /// when done.
    /// </summary>
    private string strUnLocklevel;
    /// <summary>
    /// Pays for the hint opened by OnCheatButton, shows the answer and records the purchase so
    /// later views are free.
    /// </summary>
    public void OnCheatYesButton()
    {
        // Buying needs at least requiredCheat credits; with fewer, only SpecialIAPRef opens and
        // nothing is spent.
        if (requiredCheat <= PlayerPrefs.GetInt("CurrentCheat"))
        {
            StartUp.startUpInstance.OnCheatUse();
            PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") - requiredCheat);
            HintPanelRef.SetActive(false);
            RightAnRef.SetActive(true);
            RightAnRef.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            isCheatDone = true;
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 31)
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().font = changeFont;
            }
            else
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().font = changeFont1;
            }
            RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = RightAns.FirstChild.ChildNodes
                [PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 15)
            {
                RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") == 33)
            {
                Debug.Log("Hello");
                RightAnRef.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("UnLockLevelNo") == 142)
            {
                RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
            }
            else
            {
                RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                RightAnRef.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 30 || PlayerPrefs.GetInt("UnLockLevelNo") == 38)
            {
                string emotions = GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes
[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText.Replace("***", "<");
                GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = emotions;
            }

            // Rebuilds the list with this level's entry set to "1", so the next OnCheatButton
            // shows the answer for free. Example: "0,0,1" on level 2 becomes "0,1,1".
            strUnLocklevel = PlayerPrefs.GetString("UnlockedCheats");

            string[] unlockedList = strUnLocklevel.Split(',');
            strUnLocklevel = null;
            for (int i = 0; i < unlockedList.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)
                {
                    unlockedList[i] = "1";
                }
                // Joining onto null starts from an empty string, so the first entry needs no
                // special case; TrimEnd then drops the trailing comma.
                strUnLocklevel = strUnLocklevel + unlockedList[i] + ",";

            }
            strUnLocklevel = strUnLocklevel.TrimEnd(",".ToCharArray());
            PlayerPrefs.SetString("UnlockedCheats", strUnLocklevel);
            strUnLocklevel = null;
            Debug.Log(requiredCheat + "/" + PlayerPrefs.GetInt("CurrentCheat") + "/" + PlayerPrefs.GetInt("UnLockLevelNo", 1));

        }
        else
        {
            SpecialIAPRef.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the hint prompt without buying; level 1 keeps its timer stopped and other levels
    /// resume.
    /// </summary>
    public void OnCheatNoButton()
    {
        isCheatActive = false;
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 1)
        {
            isIQpause = false;
        }
        else
        {
            isIQpause = true;
        }
    }

    /// <summary>
    /// Returning from the offer panel always resumes the countdown and clears the overlay flag.
    /// </summary>
    public void BackFromCheatIAP()
    {
        isIQpause = true;
        isCheatActive = false;
    }

    /// <summary>
    /// Spends 2 credits to refill lives to 5 and reload GamePlay at the same level; with fewer than
    /// 2 credits it opens CheatScreen instead.
    /// </summary>
    public void OnCheatUse()
    {
        if (PlayerPrefs.GetInt("CurrentCheat") >= 2)
        {
            Debug.Log(requiredCheat + "/" + PlayerPrefs.GetInt("CurrentCheat") + "/" + PlayerPrefs.GetInt("UnLockLevelNo", 1));
            OnSoundPlay();
            Levelfailed.transform.gameObject.SetActive(false);
            PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") - 2);
            PlayerPrefs.SetInt("LifeValue", 5);
            isIQpause = true;
            this.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
            if (isTimeOver)
            {
                PlayerPrefs.SetFloat("IqTimer", 500.0f);
                isTimeOver = false;
            }

            SceneManager.LoadScene("GamePlay");
        }
        else
        {
            CheatScreen.SetActive(true);
        }
    }


    /// <summary>
    /// Handles a tap outside the answer targets: on most levels it reports a wrong answer to the
    /// level's gameplay script.
    /// </summary>
    public void OnAnywereClick()
    {
        // Level 85 also resets doNothingTimer on the GameplayFour found at the parent's child 1/0,
        // whatever else the tap does.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 85)
        {
            this.transform.parent.GetChild(1).GetChild(0).GetComponent<GameplayFour>().doNothingTimer = 0.0f;
            Debug.Log(this.transform.parent.GetChild(1).GetChild(0).GetComponent<GameplayFour>().doNothingTimer);
        }
        // Only the first gameplay component found on LevelParentRef's first child, checked in this
        // order, gets the wrong-answer call; a level with none of them does nothing.
        if (LevelParentRef.transform.GetChild(0).GetComponent<Gameplay>() != null)
        {
            bool wrongAnsLevel = false;
            // Levels listed in WrongLevels ignore the tap and only log it.
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<Gameplay>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<Gameplaytwo>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<Gameplaytwo>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<Gameplaythree>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<Gameplaythree>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<GameplayFour>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<GameplayFour>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<GameplayFive>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<GameplayFive>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<GameplaySix>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<GameplaySix>().LevelWrongAns();
            }
        }
        else if (LevelParentRef.transform.GetChild(0).GetComponent<Gameplayseven>() != null)
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<Gameplayseven>().LevelWrongAns();
            }
        }

        else if (LevelParentRef.transform.GetChild(0).GetComponent<Gameplayeight>() != null) 
        {
            bool wrongAnsLevel = false;
            foreach (int levelNum in WrongLevels)
            {
                if (PlayerPrefs.GetInt("UnLockLevelNo") == levelNum)
                {
                    wrongAnsLevel = true;
                }
            }
            if (wrongAnsLevel)
            {
                Debug.Log("Do nothing");
            }
            else
            {
                LevelParentRef.transform.GetChild(0).GetComponent<Gameplayeight>().LevelWrongAns();
            }
        }
    }

    /// <summary>
    /// Pauses BGmusicRef's source, keeping its playback position.
    /// </summary>
    public void OnSoundPause()
    {
        BGmusicRef.transform.GetComponent<AudioSource>().Pause();
    }

    /// <summary>
    /// Restarts the music only when the "Music" pref is 1, so the player's mute setting survives
    /// pause and resume.
    /// </summary>
    public void OnSoundPlay()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            BGmusicRef.transform.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Level 81 routes to GameplayFour.Level73RightAns and every other level to
    /// Gameplay.Level6RightAnswer; if the level object lacks that component, GetComponent returns
    /// null and the call throws.
    /// </summary>
    public void OnLevel6RightAns()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 81)
        {
            LevelParentRef.transform.GetChild(0).transform.GetComponent<GameplayFour>().Level73RightAns();
        }
        else
        {
            LevelParentRef.transform.GetChild(0).transform.GetComponent<Gameplay>().Level6RightAnswer();
        }
    }

    /// <summary>
    /// Stores the sound setting and applies it at once through the global AudioListener volume.
    /// </summary>
    public void OnSoundButton(Toggle tog)
    {
        if (tog.isOn)
        {
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.volume = 1.0f;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            AudioListener.volume = 0.0f;
        }
    }

    /// <summary>
    /// Inverted toggle: on stores "Music" 0 and pauses the track, off stores 1.
    /// </summary>
    public void OnMusicButton(Toggle tog)
    {
        if (tog.isOn)
        {
            PlayerPrefs.SetInt("Music", 0);
            Musicref.transform.GetChild(0).transform.GetComponent<AudioSource>().Pause();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 1);

            // The track resumes only while the countdown runs; while the timer is stopped it stays
            // paused here.
            if (isIQpause)
            {
                Musicref.transform.GetChild(0).transform.GetComponent<AudioSource>().UnPause();
            }
        }

    }

    /// <summary>
    /// Only stores the choice; nothing in this class reads "Vibrate" apart from Start's toggle
    /// restore.
    /// </summary>
    public void OnVibrateButton(Toggle tog)
    {
        if (tog.isOn)
        {
            PlayerPrefs.SetInt("Vibrate", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Vibrate", 0);
        }
    }

    /// <summary>
    /// Grants 10 credits and sets "RateUsOnce", which makes OnStarRateUs skip the reward panel and
    /// only open the store page.
    /// </summary>
    public void OnRateUSButton()
    {
        StartUp.startUpInstance.OnRateUs();
        PlayerPrefs.SetInt("RateUsOnce", 1);
        PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") + 10);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenterio.iqapp");
    }

    /// <summary>
    /// Grants 10 credits on every press and does not set "RateUsOnce".
    /// </summary>
    public void OnRateUSButtonPressed()
    {
        PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") + 10);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenterio.iqapp");
    }

    /// <summary>
    /// The first visit opens the reward panel; once "RateUsOnce" is 1 it goes straight to the store
    /// page.
    /// </summary>
    public void OnStarRateUs()
    {
        if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
        {
            rateUsPanel.SetActive(true);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenterio.iqapp");
        }
    }

    /// <summary>
    /// Resumes the countdown after the player declines to watch an ad for credits.
    /// </summary>
    public void OnCheatAdsNo()
    {
        isIQpause = true;
    }

    /// <summary>
    /// The 3-credit reward is granted only once: "LikeUsDone" becomes 1 and the button is hidden
    /// now and on every later Start.
    /// </summary>
    public void LikeUsOnFB()
    {
        Debug.Log("EnterLikeFB");
        if (PlayerPrefs.GetInt("LikeUsDone", 0) == 0)
        {
            StartUp.startUpInstance.OnFaceBookLike();
            Debug.Log("ExitLikeFB");
            PlayerPrefs.SetInt("CurrentCheat", PlayerPrefs.GetInt("CurrentCheat") + 3);
            PlayerPrefs.SetInt("LikeUsDone", 1);
            likeUsButton.SetActive(false);
            Application.OpenURL("https://www.facebook.com/theunbeatablegame/");
        }

    }    

    private void OnApplicationFocus(bool focusStatus)
    {
        // On losing focus the same check as Start runs, then notification 1 is scheduled again and
        // the flag and current time are saved, so a return within 10 seconds cancels it.
        if (!focusStatus)
        {
            long notificationTime = Convert.ToInt64(PlayerPrefs.GetString("NotificationTime"));
            DateTime oldDate = DateTime.FromBinary(notificationTime);

            DateTime newDate = DateTime.Now;

            TimeSpan difference = newDate.Subtract(oldDate);

            if (PlayerPrefs.GetInt("NotificationSet", 0) == 1 && difference.TotalSeconds < 10)
            {
                LocalNotification.CancelNotification(1);

                PlayerPrefs.SetInt("NotificationSet", 0);
            }
            else if (difference.TotalSeconds >= 10)
            {
                Debug.Log("canclenotification18");
            }

            // The flag is cleared in every case before rescheduling, and set again right after
            // SendNotification.
            PlayerPrefs.SetInt("NotificationSet", 0);

            LocalNotification.SendNotification(1, 900, "Don't give up!", " The Unbeatable Game can be beaten.", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);

            PlayerPrefs.SetInt("NotificationSet", 1);

            // Stored as DateTime.ToBinary text; Start and the other handlers read it back with
            // Convert.ToInt64 and DateTime.FromBinary.
            PlayerPrefs.SetString("NotificationTime", DateTime.Now.ToBinary().ToString());
        }
        else
        {
            // On regaining focus, a notification scheduled less than 10 seconds ago is cancelled;
            // for an older one only the flag is cleared.
            long notificationTime = Convert.ToInt64(PlayerPrefs.GetString("NotificationTime"));
            DateTime oldDate = DateTime.FromBinary(notificationTime);

            DateTime newDate = DateTime.Now;

            TimeSpan difference = newDate.Subtract(oldDate);

            if (PlayerPrefs.GetInt("NotificationSet", 0) == 1 && difference.TotalSeconds < 10)
            {
                LocalNotification.CancelNotification(1);

                PlayerPrefs.SetInt("NotificationSet", 0);
            }
            else if (difference.TotalSeconds >= 10)
            {


                PlayerPrefs.SetInt("NotificationSet", 0);
            }
        }
    }

    /// <summary>
    /// On quit the same cancel-or-clear check runs, then notification 1 is scheduled and the flag
    /// and time are saved, as on focus loss.
    /// </summary>
    private void OnApplicationQuit()
    {
        long notificationTime = Convert.ToInt64(PlayerPrefs.GetString("NotificationTime"));
        DateTime oldDate = DateTime.FromBinary(notificationTime);

        DateTime newDate = DateTime.Now;

        TimeSpan difference = newDate.Subtract(oldDate);

        if (PlayerPrefs.GetInt("NotificationSet", 0) == 1 && difference.TotalSeconds < 10)
        {
            LocalNotification.CancelNotification(1);

            PlayerPrefs.SetInt("NotificationSet", 0);
        }
        else if (difference.TotalSeconds >= 10)
        {


            PlayerPrefs.SetInt("NotificationSet", 0);
        }
        LocalNotification.SendNotification(1, 900, "Don't give up!", " The Unbeatable Game can be beaten.", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);

        PlayerPrefs.SetInt("NotificationSet", 1);

        PlayerPrefs.SetString("NotificationTime", DateTime.Now.ToBinary().ToString());
    }
}
