/*
 * Runs a chain of small puzzle levels. Each level is a prefab loaded from Resources as
 * "Levels/<n>", named n, and carries one Gameplay. Update switches on that name to poll the
 * level's own input, such as shaking, swipes, drags, tap timing or a blinking light. Button
 * handlers and those polls lead to right-answer methods, which show the HUD answer panel with the
 * current level's text from RightAns, write the next level number to the UnLockLevelNo preference,
 * save CounterTime as IqTimer and set isNextLevelActive. The next press then runs CompleteLevelAns
 * to swap levels, or, for levels 6, 12 and 18, shows the level-complete screen instead. Wrong
 * answers all go through LevelWrongAns, which spends a stored life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// One component holds the state for every puzzle, but only the fields used by the branch that
/// matches this object's name matter. They start from their initial values each time a new level
/// object carrying this component is built.
/// </summary>
public class Gameplay : MonoBehaviour
{
    /// <summary>
    /// Whole minutes and seconds taken from lightTimer in the light-cycle branch. Only
    /// Level21Seconds decides when a light turns on and off.
    /// </summary>
    private int Level21Minutes;
    private int Level21Seconds;
    /// <summary>
    /// acceleration is the latest accelerometer reading with z dropped. deltaAcceleration is how
    /// far that reading sits from the smoothed lowPassValue; a large gap counts as a shake.
    /// </summary>
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;
    /// <summary>
    /// The key's position when the press began. On release the key counts as removed only if it is
    /// more than 50 units from here.
    /// </summary>
    private Vector3 Level24KeyStartPosition;
    /// <summary>
    /// Positions of the dragged object and its target, captured on every press. A drag that ends
    /// within 100 units of Level26EndPos succeeds; any other drag returns to Level26StartPos.
    /// </summary>
    private Vector3 Level26StartPos;
    private Vector3 Level26EndPos;
    /// <summary>
    /// Swipe start and end in screen pixels. Their difference gives both the ray direction and the
    /// ray length used to find the rope.
    /// </summary>
    private UnityEngine.Vector3 stPosition;
    private UnityEngine.Vector3 endPosition;
    /// <summary>
    /// True from a press until the release that completes the swipe, so each swipe is measured
    /// once.
    /// </summary>
    private bool isDrage;
    /// <summary>
    /// True only while the tappable light is on and Level21GreenSignal has not yet cleared it.
    /// Level21QuickTap succeeds only then.
    /// </summary>
    private bool isGreenLightActive;
    /// <summary>
    /// Set when the light puzzle is solved, which stops the light cycle in Update.
    /// </summary>
    private bool isLevel21Start;
    /// <summary>
    /// Guards the random pick so it happens once per cycle, since Level21Seconds stays at 1 for
    /// about a second of frames.
    /// </summary>
    private bool islvl21done;
    /// <summary>
    /// Lets the completion press through only on frames after the one in which both held buttons
    /// were detected.
    /// </summary>
    private bool isLevel18Done;
    /// <summary>
    /// Keeps a second Level21GreenSignal from being scheduled while one is still pending.
    /// </summary>
    private bool isGreenFastActive;

    /// <summary>
    /// Compared against squared magnitudes, so Start squares it: 1.5 becomes 2.25.
    /// </summary>
    float shakeDetectionThreshold = 1.5f;
    /// <summary>
    /// Each frame the smoothed value moves 1/60 of the way toward the new reading. It follows slow
    /// tilting, so only sudden jolts leave a large difference.
    /// </summary>
    float lowPassFilterFactor = 1.0f / 60;

    /// <summary>
    /// Cleared by the first detected shake, so the shake branches act once. Level16RightAns also
    /// accepts an answer only after it has been cleared.
    /// </summary>
    public bool isShakeActive = true;

    /// <summary>
    /// Start seeds this with the current reading, so the first frame compares two real readings
    /// instead of a reading against zero.
    /// </summary>
    private Vector3 lowPassValue = Vector3.zero;
    /// <summary>
    /// Letter wheel for the alphabet plus and minus buttons. letterIndex picks the shown letter and
    /// wraps at both ends.
    /// </summary>
    char[] Alphabet = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'};
    /// <summary>
    /// Digit wheel for the Level16 plus and minus buttons on every level except 29; it wraps 9 to 0
    /// and 0 to 9.
    /// </summary>
    int[] Numeric = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    /// <summary>
    /// Values from -9 to 9 used by the same buttons on level 29. Index 9 holds 0 and index 10 holds
    /// 1, and the ends do not wrap.
    /// </summary>
    int[] TotalNumeric = { -9, -8, -7, -6, -5, -4, -3, -2, -1,0,1, 2, 3, 4, 5, 6, 7, 8,9 };
    /// <summary>
    /// This is the required tap order for the ordering puzzle. Each tapped value must equal the
    /// entry at index ascendingIndex. Reaching the array length solves it.
    /// </summary>
    int[] asceValue = { -25, -20, -13, 2,8,19 };
    /// <summary>
    /// letterIndex and digitIndex select the shown wheel entries. ascendingIndex counts correct
    /// taps so far in the ordering puzzle, and tappedValue is the value of the latest tap.
    /// </summary>
    int letterIndex, digitIndex, ascendingIndex, tappedValue;
    /// <summary>
    /// Replaced by the LifeValue preference inside LevelWrongAns before it is decremented, so this
    /// starting 5 is not the value that gets counted down.
    /// </summary>
    int lifeCount = 5;
    /// <summary>
    /// Index into TotalNumeric for level 29. It starts at 10, which shows 1.
    /// </summary>
    int level25Inc = 10;
    /// <summary>
    /// Rope cuts made so far. It also indexes Rops, so Rops needs entries up to index 3.
    /// </summary>
    int ropCount;
    /// <summary>
    /// Found again from the hierarchy in Start, so any value assigned to it beforehand is replaced.
    /// </summary>
    public GameObject hudRef;
    public GameObject keyRef;
    public GameObject Level24DragObj;
    /// <summary>
    /// Level26DragStartObj follows the pointer during the drag; Level26DragEndObj only supplies the
    /// target position.
    /// </summary>
    public GameObject Level26DragStartObj;
    public GameObject Level26DragEndObj;
    public GameObject adsMS3;
    public GameObject RateUsPanel;
    public GameObject adsMS11;
    /// <summary>
    /// breakGlassRef replaces the level 1 image after the shake. alarmRef1 to alarmRef4 show tap
    /// counts 1 to 4 in the alarm puzzle.
    /// </summary>
    public Sprite breakGlassRef;
    public Sprite alarmRef1;
    public Sprite alarmRef2;
    public Sprite alarmRef3;
    public Sprite alarmRef4;
    /// <summary>
    /// True from a right answer until the next press advances or completes the level. Most Update
    /// branches wait on it before acting on a press.
    /// </summary>
    bool isNextLevelActive;
    /// <summary>
    /// Held states of the two buttons in level 18. When both are true at once, the level is solved.
    /// </summary>
    bool isTapBtnOne;
    bool isTapBtnTwo;
    /// <summary>
    /// True while an alarm tap run is under way, so Level9TimerTap penalizes only after the first
    /// tap.
    /// </summary>
    bool isLevel9TapActive;
    bool islv12Done;
    /// <summary>
    /// Set by Level13RightText and consumed by the next Update, which schedules the answer check.
    /// </summary>
    bool isLevel13Active;
    /// <summary>
    /// tapping marks an alarm run in progress. firstTap is true only during the call that started
    /// the run.
    /// </summary>
    bool tapping;
    bool firstTap;

    /// <summary>
    /// Buttons hidden in the ordering puzzle. A wrong tap shows every one of them again, and the
    /// list is only ever added to.
    /// </summary>
    List<GameObject> tappedNumeric = new List<GameObject>();
    /// <summary>
    /// Makes sure the repeating Level9TimerTap check is started once.
    /// </summary>
    bool timerStarted;
    bool isLevel24Started;
    bool isLevel26Started;
    /// <summary>
    /// Set by the ordering puzzle's tap handlers and cleared after Update judges the tap, so each
    /// tap is checked once.
    /// </summary>
    bool isLevel17Started;
    /// <summary>
    /// The largest gap in seconds allowed between alarm taps, and the idle time after which a run
    /// fails.
    /// </summary>
    float taptime = 1f;
    float lasttap;
    /// <summary>
    /// lightTimer is the seconds since the current light cycle began. ranLight is the index of the
    /// lit light, 0 to 2; light 2 is the one that can be tapped.
    /// </summary>
    float lightTimer;
    int ranLight;
    /// <summary>
    /// Counted taps in the current alarm run. It is reset to 0 when the run times out.
    /// </summary>
    int alarmTapCount;
    /// <summary>
    /// Rope sprites indexed by the number of cuts.
    /// </summary>
    public Sprite[] Rops;
    /// <summary>
    /// Plays back what RecordSound captures; each new recording is assigned as its clip.
    /// </summary>
    public  AudioSource asource;
    public  int channel = 0;
    float[] spectrum;
    public int numSamples;
    bool isReady = false;

    /// <summary>
    /// True once the key has been dragged during the current press, so a short release puts the key
    /// back and restores the prompt.
    /// </summary>
    bool IsLevel24Drag;

    bool tmp = false;

    bool islv7NotDone;
    /// <summary>
    /// Static handle to a Gameplay instance, assigned in Start.
    /// </summary>
    public static Gameplay gamePlayInstance;
    /// <summary>
    /// Microphone list read by RecordSound. NowPlay ends the recording on the same first entry.
    /// </summary>
    string[] deviceNames;

    /// <summary>
    /// Connects this level to the HUD and applies per-level setup when the level object starts.
    /// </summary>
    void Start()
    {
        // Assigns only while the static is unset. Unity's == also reports a destroyed instance as
        // null.
        if (gamePlayInstance == null)
        {
            gamePlayInstance = this;
        }
        
        // The level sits under LevelParentRef, and the HUD is the third child of that object's
        // parent. Every hudRef use depends on this hierarchy.
        hudRef = transform.parent.parent.GetChild(2).gameObject;
        Debug.Log(hudRef.name);
        Debug.Log(hudRef.GetComponent<IngameHudHandling>().iqQuestionText.name);
        // Shows the current level number out of 165; UnLockLevelNo counts as 1 when it has never
        // been stored.
        hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text =PlayerPrefs.GetInt("UnLockLevelNo", 1) + " of 165";
        islv7NotDone = true;
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        // Level 27 starts its digit wheel at index 3. Its first plus press shows 4 and its first
        // minus press shows 2.
        if (PlayerPrefs.GetInt("UnLockLevelNo")==27)
        {
            digitIndex = 3;
        }
        // Levels 13, 19 and 27 turn on the Ms3Cheat object and clear isIQpause when they start.
        if(PlayerPrefs.GetInt("UnLockLevelNo") == 13 || PlayerPrefs.GetInt("UnLockLevelNo") == 19|| PlayerPrefs.GetInt("UnLockLevelNo") == 27)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().Ms3Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }
        // Stopping before playing restarts the HUD animation from the beginning for each new
        // level.
        hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Unity calls this before Start, so StartUp is told about the level entry whenever the object
    /// is enabled, including when it is first created.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("Oniq=======>" + PlayerPrefs.GetInt("UnLockLevelNo", 1));
        StartUp.startUpInstance.OnIqEnter();
    }
    
    /// <summary>
    /// Each frame runs only the case that matches this object's name, which is the level number
    /// given by CompleteLevelAns. A name with no matching case does nothing.
    /// </summary>
    private void Update()
    {
        switch (gameObject.transform.name)
        {
            case "1":
                // Example: with the smoothed value at (0,0) and a reading of (1.6,0), the smoothed
                // value becomes about (0.027,0) and the difference about 1.573. Its square, about
                // 2.47, is at least 2.25, so this frame counts as a shake.
                acceleration = new Vector3(Input.acceleration.x, Input.acceleration.y, 0.0f);
                lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
                deltaAcceleration = acceleration - lowPassValue;
                // A second test compares a y-only reading with a value one more filter step toward
                // the full reading, so a hard vertical jolt can also count as a shake.
                Vector3 verticalAcceleration = new Vector3(0, Input.acceleration.y , 0.0f);
                Vector3 filteredValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
                Vector3 verticalDelta = verticalAcceleration - filteredValue;
                if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || verticalDelta.sqrMagnitude >= shakeDetectionThreshold)
                {
                    // The shake is ignored while the HUD cheat is active and after the first
                    // success.
                    if (isShakeActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                    {
                        // Every sound here comes from instantiating SoundPrefab; the name given to
                        // the instance is the only thing that differs between sounds.
                        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
                        sound.name = "BreakingGlass";
                        transform.GetChild(0).GetComponent<Image>().sprite = breakGlassRef;
                        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
                        // The answer text is child n-1 of RightAns's first element, where n is the
                        // current level. It must be read before UnLockLevelNo is overwritten just
                        // below.
                        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo",1)-1].ChildNodes[0].InnerText;
                        isShakeActive = false;
                        isNextLevelActive = true;
                        PlayerPrefs.SetInt("UnLockLevelNo", 2);
                        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                        tmp = true;
                    }
                }
                // Checked in the same frame as the shake, so a press during that frame moves on at
                // once.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    Debug.Log("Helo");
                    hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    // Repeats the steps of CompleteLevelAns, except that CounterTime gets no 300
                    // bonus on this path.
                    GameObject nextLevel = (GameObject)Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1)), Vector3.zero, Quaternion.identity);
                    nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
                    nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform;
                    nextLevel.transform.localPosition = Vector3.zero;
                    nextLevel.transform.localScale = new Vector3(1f, 1f, 1f);
                    nextLevel.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                    nextLevel.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);

                    isNextLevelActive = false;
                }
                break;
            // Plain levels: after a right answer, the next press loads the level stored in
            // UnLockLevelNo.
            case "4":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                    
                    CompleteLevelAns();
                }
                break;
            case "2":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
            case "11":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
            case "8":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteLevelAns();
                }
                break;
            case "6":

                // These lines run every frame while level 6 is shown. HUD child 4's label is the
                // one LevelWrongAns writes the life count into, and here it is forced to 6.
                hudRef.transform.GetComponent<IngameHudHandling>().Level6RightAnsRefBtn.SetActive(true);
                
                hudRef.transform.GetChild(5).gameObject.SetActive(false);
                    hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = "6";
                    Debug.Log(hudRef.transform.parent.name);
                
                // Level 6 does not load another level. It shows the level-complete screen with
                // MSprites[0] and the tempStr text, hides the HUD, destroys this level and, when
                // adsremoved is 0, shows an interstitial.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    Debug.Log("PlayerPrefs.GetString"+PlayerPrefs.GetString("tempStr"));
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[0];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
                    hudRef.SetActive(false);
                    // Destroy takes effect at the end of the frame, so the calls after it still
                    // run.
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                            Debug.Log("adddddddddddddddddddddd");
                            AppodealWrapper.SharedWrapper.ShowInterstitial();

                    }
                }
                break;
            // Moves on like the plain levels, then shows an interstitial unless adsremoved is set.
            case "3":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteLevelAns();
                 
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }
                break;
            case "14":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "12":
                // Starts the alarm idle check once, right away and then every second after that.
                if (!timerStarted)
                {
                    InvokeRepeating("Level9TimerTap", 0f, 1f);
                    timerStarted = true;
                }
                // Ends like level 6 but with MSprites[1], and also offers the rate panel.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[1];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
                    hudRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {                     
                            AppodealWrapper.SharedWrapper.ShowInterstitial();                        
                    }

                    // The time since install is only logged and does not change what is shown.
                    TimeSpan difference;
                    DateTime now = System.DateTime.Now;
                    long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                     DateTime installDate = System.DateTime.FromBinary(install);
                    difference =  now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);

                    // RateUsOnce is only read here, so the panel appears as long as that
                    // preference stays 0.
                    if (PlayerPrefs.GetInt("RateUsOnce", 0)==0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }
                break;
            case "16":
              // eulerAngles.z is reported in the range 0 to 360, so the dial must end strictly
              // between 260 and 280 degrees. For example, a turn to -90 reads as 270 and passes.
              if(transform.GetChild(1).transform.localRotation.eulerAngles.z>260 && transform.GetChild(1).transform.localRotation.eulerAngles.z < 280)
              {
                        // Checked on release and only before the level is solved, so the solve
                        // runs once.
                        if (!isNextLevelActive&&Input.GetMouseButtonUp(0))
                        {
                            Level10RightAnswer();
                        }
              }
                else
                {
                    // A release outside the window counts as wrong only if UITwist reports the
                    // image was picked. The flag is then cleared, so one release costs at most one
                    // life.
                    if (Input.GetMouseButtonUp(0) && transform.GetChild(1).GetComponent<UITwist>().isPickImage && !isNextLevelActive)
                    {
                        LevelWrongAns();
                        transform.GetChild(1).GetComponent<UITwist>().isPickImage = false;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {

                    CompleteLevelAns();
                }

                break;
            case "5":
               
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "20":
               
                // A swipe is the straight line from the press point to the release point, in
                // screen pixels.
                if (Input.GetMouseButtonDown(0) && !isDrage)
                {
                    stPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
                    isDrage = true;
                }
                // Only the first three cuts count. The ray starts at the press point, points at
                // the release point and is as long as the swipe, so it can hit only colliders
                // between those two points in the same pixel space.
                if (Input.GetMouseButtonUp(0) && isDrage&&ropCount<3)
                {
                    endPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
                    isDrage = false;
                    Ray ray = new Ray(  stPosition, endPosition - stPosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, (endPosition - stPosition).magnitude))
                    {
                        // Each hit on a collider named Roap adds a cut and changes the sprite:
                        // cuts 1, 2 and 3 show Rops[1] to Rops[3].
                        if(hit.collider.name == "Roap")
                        {
                            ropCount++;
                            transform.GetChild(1).GetComponent<Image>().sprite = Rops[ropCount];
                        }
                    }
                    
                }
                // islv12Done lets the delayed solve be scheduled only once.
                if (ropCount >= 3 && !islv12Done)
                {
                    islv12Done = true;
                    Invoke("Level12RightAnswer",0.5f);
                }
                // Editor-only drawing of the last swipe, for checking the ray.
                Debug.DrawRay(stPosition, (endPosition - stPosition).normalized * (endPosition - stPosition).magnitude, Color.red);
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "7":
                // Set by Level13RightText. The back button is disabled while the half-second check
                // is pending, and Level13RightAnswer turns it back on after the check.
                if (isLevel13Active)
                {
                    // The button is the first child of this level's grandparent.
                    transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = false;
                    isLevel13Active = false;
                    Invoke("Level13RightAnswer", 0.5f);
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                 
                    CompleteLevelAns();
                }
                break;
            case "9":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                 
                    CompleteLevelAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();                      
                    }
                }
                break;
            case "21":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();                      
                    }
                }
                break;
            case "25":
                // Level 25 uses the same shake filter as level 1 but without the vertical test.
                // The first shake swaps child 1 for child 2 and clears isShakeActive, which
                // Level16RightAns requires.
                acceleration = new Vector3(Input.acceleration.x, Input.acceleration.y, 0.0f);
                lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
                deltaAcceleration = acceleration - lowPassValue;
                if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold&&isShakeActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    transform.GetChild(1).gameObject.SetActive(false);
                    transform.GetChild(2).gameObject.SetActive(true);
                    isShakeActive = false;
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
            case "17":
              // Runs once per tap, after Level17AsecndingOrder or Level17AsecndingGo has set the
              // flag.
              if(isLevel17Started)
                {
                    // Example: taps of -25 then -20 raise ascendingIndex to 2. Tapping 8 next
                    // resets it to 0, costs a life and shows every hidden button again. Six
                    // correct taps in a row solve the puzzle and reset the index.
                    if (tappedValue == asceValue[ascendingIndex])
                    {                        
                        ascendingIndex++;
                        if(ascendingIndex == asceValue.Length)
                        {
                            ascendingIndex = 0;
                            Level17RightAnswer();
                        }
                    }
                    
                    else if (tappedValue != asceValue[ascendingIndex])
                    {
                        ascendingIndex = 0;
                        LevelWrongAns();
                      foreach (GameObject item in tappedNumeric)
                        {
                            item.SetActive(true);
                        }
                        
                    }
                    isLevel17Started = false;
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "18":

                // Holding both buttons at once solves level 18. isNextLevelActive is set right
                // away, before the answer that follows 0.2 s later, so releasing the buttons no
                // longer costs a life.
                if (isTapBtnOne && isTapBtnTwo && !isNextLevelActive)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).gameObject.SetActive(true);
                    isNextLevelActive = true;
                    Invoke("Level18RightAnswer",0.2f);
                    isTapBtnOne = false;
                    // Clearing isTapBtnOne stops this branch from running again. The else branch
                    // then sets isLevel18Done on the next frame, so the press that solved the
                    // level cannot also complete it.
                    isLevel18Done = false;
                }
                else
                {
                    isLevel18Done = true;
                }

                // Ends like level 6 but with MSprites[2], and runs the same rate panel check as
                // level 12.
                if (isNextLevelActive && Input.GetMouseButtonDown(0) && isLevel18Done)
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[2];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
                    hudRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {

                        
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        
                    }

                    TimeSpan difference;
                    DateTime now = System.DateTime.Now;
                    long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    DateTime installDate = System.DateTime.FromBinary(install);
                    difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);

                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }
                break;
            case "15":
                // After moving on, this hides the extra element that Level19RightAnswer turns on
                // in the answer panel, so later answer panels do not show it.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {

                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        
                    }
                }
                break;
            case "19":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "10":
                // A light cycle lasts about two seconds. Nothing is lit until Level21Seconds
                // reaches 1; then one random light of three stays on until it reaches 2, when the
                // light goes off and the timer restarts.
                if (!isLevel21Start)
                {
                    // lightTimer is in seconds. Level21Minutes holds whole minutes and
                    // Level21Seconds the whole seconds within the current minute. For example, 61.4
                    // gives 1 and 1.
                    Level21Minutes = Mathf.FloorToInt(lightTimer / 60f);
                    Level21Seconds = Mathf.FloorToInt(lightTimer - Level21Minutes * 60);
                    lightTimer += Time.deltaTime;
                    if(Level21Seconds==1 && !islvl21done)
                    {
                        // Range with int bounds excludes the upper bound, so ranLight is 0, 1 or
                        // 2.
                        ranLight = UnityEngine.Random.Range(0, 3);
                        transform.GetChild(2).GetChild(ranLight).gameObject.SetActive(true);
                        islvl21done = true;
                        // Light 2 is the tappable one, and only for 0.8 s before
                        // Level21GreenSignal hides it. Example: lit at 1.0 s, tappable until about
                        // 1.8 s, and the cycle resets at 2.0 s.
                        if (ranLight == 2 && !isGreenFastActive)
                        {
                            Invoke("Level21GreenSignal", 0.8f);
                            isGreenFastActive = true;
                            isGreenLightActive = true;
                        }
                    }
                    if (Level21Seconds == 2)
                    {
                        transform.GetChild(2).GetChild(ranLight).gameObject.SetActive(false);
                        lightTimer = 0f;
                        islvl21done = false;
                        isGreenLightActive = false;
                    }
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
            case "27":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                   
                    CompleteLevelAns();
                }
                break;
            case "28":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteLevelAns();
                }
                break;
            case "13":
                // Every press records the key's position and arms the release check.
                if (Input.GetMouseButtonDown(0))
                {
                    isLevel24Started = true;
                    Level24KeyStartPosition = Level24DragObj.transform.position;
                }
                if (Input.GetMouseButtonUp(0)&&isLevel24Started)
                {
                    // The key follows the pointer in pixels. Example: pressed at (400,300) and
                    // released at (470,300) is 70 units, more than 50, so solved. Released at
                    // (430,300) after a drag is 30 units, so the key is put back, its overlay
                    // hidden and the prompt restored.
                    if (Vector3.Distance(Level24DragObj.transform.position,Level24KeyStartPosition)>50)
                    {
                        Level24RightAnswer();
                    }
                    else if(IsLevel24Drag)
                    {
                        // Only a real drag is undone; a press and release with no drag leaves
                        // everything as it is.
                        Level24DragObj.transform.position = Level24KeyStartPosition;
                        Level24DragObj.transform.GetChild(0).gameObject.SetActive(false);
                        transform.GetChild(0).GetComponent<Text>().text = "Remove the Key from Donkey.";
                        IsLevel24Drag = false;
                        isLevel24Started = false;
                    }
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
            case "29":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {                       
                            AppodealWrapper.SharedWrapper.ShowInterstitial();                       
                    }
                }
                break;
            case "30":
                // Each press records where the dragged object and its target are.
                if (Input.GetMouseButtonDown(0))
                {
                    isLevel26Started = true;
                    Level26EndPos = Level26DragEndObj.transform.position;
                    Level26StartPos = Level26DragStartObj.transform.position;
                }
                if (Input.GetMouseButtonUp(0)&&isLevel26Started)
                {
                    // Example: released 80 units from the target, the level is solved and the
                    // object snaps onto the target. Released 150 units away, the object returns to
                    // where it was when the press began.
                    if (Vector3.Distance(Level26DragStartObj.transform.position, Level26EndPos) < 100f)
                    {
                        Level26RightAnswer();
                    }
                    else
                    {
                        Level26DragStartObj.transform.position = Level26StartPos;
                    }
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {                  
                    CompleteLevelAns();
                }
                break;
        }

        
    }

    /// <summary>
    /// RecordSound and NowPlay call each other through Invoke every 0.5 s, alternating between
    /// recording and playing back. isReady is false while recording and true while playing. At
    /// least one microphone must be listed, since deviceNames[0] is read directly.
    /// </summary>
    public void RecordSound()
    {
        isReady = false;
        // This records one second at 44100 Hz from the first listed device.
        deviceNames = Microphone.devices;
        asource.clip = Microphone.Start(deviceNames[0], false, 1, 44100);
        Invoke("NowPlay", 0.5f);
    }

    /// <summary>
    /// Ends the recording that RecordSound started, plays the clip, marks it ready and schedules
    /// the next recording.
    /// </summary>
    private void NowPlay()
    {
        Microphone.End(deviceNames[0]);
        asource.Play();
        isReady = true;
        Invoke("RecordSound", 0.5f);
    }

    /// <summary>
    /// Swaps the current level for the one numbered UnLockLevelNo, which the right-answer method
    /// has already advanced.
    /// </summary>
    public void CompleteLevelAns()
    {
        // Loaded by that number from Resources/Levels and given the same name, so Update picks its
        // branch.
        GameObject nextLevel = (GameObject)Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1)), Vector3.zero, Quaternion.identity);
        nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
        // Assigning parent keeps the world position, so local position and scale are reset
        // afterwards. The zero offsets stretch the RectTransform to fill its parent.
        nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform;
        nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1f, 1f, 1f);
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        nextLevel.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        // The new level was added as the last child, so child 0 is still the old level. It is
        // removed at the end of the frame.
        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
        isNextLevelActive = false;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;
        // The 300 bonus is added after the right-answer method saved IqTimer, so the stored timer
        // does not include it.
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
    }

    /// <summary>
    /// Shared penalty for wrong answers and timeouts. It plays a sound, takes 10 from CounterTime
    /// and one life from the stored LifeValue, then shows a banner for one second.
    /// </summary>
    public void LevelWrongAns()
    {
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "LooseLife";

        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime -= 10f;

        // Lives are kept in PlayerPrefs, so they carry across levels. Example: LifeValue 3 becomes
        // 2 and the wrong-answer banner shows; LifeValue 1 becomes 0 and the game-over path runs.
        lifeCount = PlayerPrefs.GetInt("LifeValue");
        lifeCount--;
        PlayerPrefs.SetInt("LifeValue", lifeCount);
        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
        // Whichever banner is shown is hidden one second later by the method invoked with it.
        if (lifeCount <= 0)
        {
            hudRef.transform.GetChild(8).gameObject.SetActive(true);
            Invoke("OnGameOver", 1f);
        }
        else
        {
            hudRef.transform.GetChild(7).gameObject.SetActive(true);
            Invoke("OnWrongAnswer", 1f);
        }
    }

    /// <summary>
    /// Runs one second after the last life is lost. It swaps the game-over banner for the
    /// Levelfailed panel, pauses sound, shows an interstitial unless adsremoved is set, and plays
    /// the fail sound.
    /// </summary>
    public void OnGameOver()
    {
        hudRef.transform.GetChild(8).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().Levelfailed.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
        {          
                AppodealWrapper.SharedWrapper.ShowInterstitial();           
        }
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "LevelFail";
    }
    /// <summary>
    /// Hides the wrong-answer banner shown one second earlier.
    /// </summary>
    public void OnWrongAnswer()
    {
        hudRef.transform.GetChild(7).gameObject.SetActive(false);
    }

    /// <summary>
    /// Follows the pattern every right-answer method here uses. It shows the answer panel with the
    /// current level's text, stores the next level (5 here) and saves CounterTime as IqTimer. It
    /// also clears isIQpause, turns on a child of this level and sets isNextLevelActive so the next
    /// press moves on.
    /// </summary>
    public void Level2RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 5);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }

    /// <summary>
    /// Same pattern: moves to level 3 and turns on child 5.
    /// </summary>
    public void Level3RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 3);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }

    /// <summary>
    /// Same pattern: moves to level 12 and turns on child 7.
    /// </summary>
    public void Level4RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 12);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(7).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }

    /// <summary>
    /// Steps the letter on child 5 forward, wrapping Z to A. At index 24 (Y) it goes to 25 (Z); at
    /// 25 it goes back to 0.
    /// </summary>
    public void Level4PlusAlphabet()
    {
        if (letterIndex <= Alphabet.Length - 2)
        {
            letterIndex++;

            transform.GetChild(5).GetChild(0).GetComponent<Text>().text = Alphabet[letterIndex].ToString();
        }
        else
        {
            letterIndex = 0;
            transform.GetChild(5).GetChild(0).GetComponent<Text>().text = Alphabet[letterIndex].ToString();
        }
    }
    /// <summary>
    /// Steps the letter back, wrapping A to Z: index 0 goes to 25.
    /// </summary>
    public void Level4MinusAlphbet()
    {
        if (letterIndex >= 1)
        {
            letterIndex--;
            transform.GetChild(5).GetChild(0).GetComponent<Text>().text = Alphabet[letterIndex].ToString();
        }
        else
        {
            letterIndex = Alphabet.Length -1;
            transform.GetChild(5).GetChild(0).GetComponent<Text>().text = Alphabet[letterIndex].ToString();
        }
    }

    /// <summary>
    /// Compares the typed text on child 14 with HUMANBEING exactly. A match moves to level 9;
    /// anything else costs a life and leaves the text in place for editing.
    /// </summary>
    public void Level5RightAns()
    {
        if(transform.GetChild(14).GetComponent<Text>().text == "HUMANBEING")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 9);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            transform.GetChild(15).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;

            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Appends the given letter to the answer on child 14, with no length limit.
    /// </summary>
    public void Level5FillBlank(string letter)
    {
        transform.GetChild(14).GetComponent<Text>().text += letter.ToString(); 
    }

    /// <summary>
    /// Removes the last character and does nothing when the text is empty.
    /// </summary>
    public void Level5DeleteAplhabet()
    {
        if (transform.GetChild(14).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(14).GetComponent<Text>().text = transform.GetChild(14).GetComponent<Text>().text.Remove(transform.GetChild(14).GetComponent<Text>().text.Length - 1);
        }
    }

    /// <summary>
    /// Same pattern: moves to level 7 and turns on child 1.
    /// </summary>
    public void Level6RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 7);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Same pattern: moves to level 4 and turns on child 6.
    /// </summary>
    public void Level7RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 4);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(6).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Accepts only when the letter label on child 5, the one the alphabet wheel writes, reads A;
    /// then moves to level 15.
    /// </summary>
    public void Level8RightAnswer()
    {
        if(transform.GetChild(5).GetChild(0).GetComponent<Text>().text == "A")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 15);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            transform.GetChild(6).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;

            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }
    /// <summary>
    /// The first tap starts a run with alarmTapCount = 1. firstTap keeps that same call from
    /// counting twice. Each later tap less than taptime after the previous one adds 1 and changes
    /// the alarm sprite. The fourth tap solves the puzzle.
    /// </summary>
    public void Level9AlarmTap()
    {
        // Example with taps at 0.0, 0.6, 1.1 and 1.5 s: the count goes 1, 2, 3, 4 and the sprite
        // moves through alarmRef1 to alarmRef4. The fourth tap solves the puzzle, moves to level
        // 13 and stops the idle check.
        if (!tapping)
        {
            tapping = true;
            firstTap = true;
            alarmTapCount++;
            lasttap = Time.time;
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(2).GetComponent<Image>().sprite = alarmRef1;
            isLevel9TapActive = true;
        }
        else
        {
            firstTap = false;
        }
        // A tap that comes later than taptime is not counted and does not refresh lasttap, so the
        // next Level9TimerTap call ends the run.
        if (Time.time - lasttap < taptime&&!firstTap)
        {
            lasttap = Time.time;
            alarmTapCount++;
            if (alarmTapCount == 2)
            {
                transform.GetChild(2).GetComponent<Image>().sprite = alarmRef2;
            }
            if (alarmTapCount == 3)
            {
                transform.GetChild(2).GetComponent<Image>().sprite = alarmRef3;
            }
            if (alarmTapCount == 4)
            {
                transform.GetChild(2).GetComponent<Image>().sprite = alarmRef4;
            }

        }
        if (alarmTapCount >=4)
        {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
                    PlayerPrefs.SetInt("UnLockLevelNo", 13);
                    PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                    transform.GetChild(6).gameObject.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
                    isNextLevelActive = true;
                    CancelInvoke("Level9TimerTap");
                    GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
                    sound.name = "CorrectAnswer";
            
        }
    }
    /// <summary>
    /// Runs every second from the level 12 branch. Once a run has started, more than taptime
    /// without a counted tap resets it, hides the alarm image and costs a life. Because the check
    /// runs once a second, a stalled run can last almost two seconds before it fails.
    /// </summary>
    void Level9TimerTap()
    {
        if (Time.time - lasttap > taptime&& isLevel9TapActive)
        {
            tapping = false;
            alarmTapCount = 0;
            transform.GetChild(2).GetComponent<Image>().sprite = null;
            transform.GetChild(2).gameObject.SetActive(false);
            isLevel9TapActive = false;
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Called from the dial branch in Update. Disabling UITwist stops any further turning. Moves to
    /// level 17.
    /// </summary>
    public void Level10RightAnswer()
    {
        transform.GetChild(1).GetComponent<UITwist>().enabled = false;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 17);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Same pattern: moves to level 6 and turns on children 1 and 6.
    /// </summary>
    public void Level11RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 6);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(6).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Runs half a second after the third rope cut and moves to level 21, with no answer sound.
    /// </summary>
    public void Level12RightAnswer()
    {
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 21);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        islv12Done = true;
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the chosen digit and flags Update to check it half a second later.
    /// </summary>
    public void Level13RightText(string digit)
    {
        transform.GetChild(8).GetChild(0).GetComponent<Text>().text = digit;
        isLevel13Active = true;
    }
    /// <summary>
    /// The accepted digit is 5, which moves to level 8. Any other digit costs a life and puts ?
    /// back. Either way, the button disabled during the wait is enabled again.
    /// </summary>
    public void Level13RightAnswer()
    {
        if (transform.GetChild(8).GetChild(0).GetComponent<Text>().text == "5")
        {
            Debug.Log("Hello");
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 8);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            transform.GetChild(1).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = true;

            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
            transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = true;
            transform.GetChild(8).GetChild(0).GetComponent<Text>().text = "?";
        }
    }

    /// <summary>
    /// Same pattern: moves to level 10 and turns on children 1 and 6.
    /// </summary>
    public void Level14RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 10);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(6).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }

    /// <summary>
    /// The same appending input as Level5FillBlank, into the same child 14 label.
    /// </summary>
    public void Level15FillBlank(string letter)
    {
        transform.GetChild(14).GetComponent<Text>().text += letter.ToString();
    }

    /// <summary>
    /// Accepts MISSISSIPPI exactly and moves to level 22; any other text costs a life.
    /// </summary>
    public void Level15RightAns()
    {
        if(transform.GetChild(14).GetComponent<Text>().text == "MISSISSIPPI")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 22);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;

            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Needs both the digit 5 on child 3 and an earlier shake that cleared isShakeActive; then
    /// moves to level 26.
    /// </summary>
    public void Level16RightAns()
    {
        if(transform.GetChild(3).GetChild(0).GetComponent<Text>().text == "5" && !isShakeActive)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 26);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                      transform.GetChild(8).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
        
    }

    /// <summary>
    /// On level 29 it steps through TotalNumeric on child 2 and stops at 9. Everywhere else it
    /// steps through Numeric on child 3 and wraps 9 to 0.
    /// </summary>
    public void Level16PlusAlphabet()
    {
        // UnLockLevelNo still holds the level being played until a right answer changes it, so
        // this test picks out level 29.
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 29)
        {
            if (level25Inc < TotalNumeric.Length-1)
            {
                level25Inc++;

                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[level25Inc].ToString();
            }
        }
        else
        {


            if (digitIndex <= Numeric.Length - 2)
            {
                digitIndex++;

                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Numeric[digitIndex].ToString();
            }
            else
            {
                digitIndex = 0;
                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Numeric[digitIndex].ToString();
            }
        }
    }
    /// <summary>
    /// Mirrors the plus handler: on level 29 it stops at -9, and elsewhere 0 wraps to 9. Example on
    /// level 29: starting from 1, two presses show 0 and then -1.
    /// </summary>
    public void Level16MinusAlphbet()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 29)
        {
            if (level25Inc > 0)
            {
                level25Inc--;

                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[level25Inc].ToString();
            }
        }
        else
        {


            if (digitIndex >= 1)
            {
                digitIndex--;
                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Numeric[digitIndex].ToString();
            }
            else
            {
                digitIndex = Numeric.Length - 1;
                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Numeric[digitIndex].ToString();
            }
        }
    }

    /// <summary>
    /// Called by Update when the whole tap order is correct; moves to level 18.
    /// </summary>
    public void Level17RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 18);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }

    /// <summary>
    /// Stores the tapped number's value for Update to judge against the expected order.
    /// </summary>
    public void Level17AsecndingOrder(int value)
    {
        tappedValue = value;
        isLevel17Started = true;
    }
    /// <summary>
    /// Hides the tapped button and remembers it, so a wrong order can show it again.
    /// </summary>
    public void Level17AsecndingGo(GameObject button)
    {
        tappedNumeric.Add(button);
        button.SetActive(false);
        isLevel17Started = true;

    }
    /// <summary>
    /// Runs 0.2 s after both buttons are held; moves to level 19 and clears both held flags.
    /// </summary>
    public void Level18RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 19);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isTapBtnOne = false;
        isTapBtnTwo = false;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";

    }
    
    public void Level18tapFirstBtnDown()
    {
        isTapBtnOne = true;
    }
    /// <summary>
    /// Releasing either button before the puzzle is solved costs a life.
    /// </summary>
    public void Level18tapFirstBtnUp ()
    {
        if (!isNextLevelActive)
        {
            LevelWrongAns();
        }
        isTapBtnOne = false;
    }

    public void Level18tapSecondBtnDown()
    {
        isTapBtnTwo = true;
    }
    public void Level18tapSecondBtnUp()
    {
        if (!isNextLevelActive)
        {
            LevelWrongAns();
        }
        isTapBtnTwo = false;
    }

    /// <summary>
    /// Also turns on the extra answer-panel element that the level 15 branch later hides; moves to
    /// level 16.
    /// </summary>
    public void Level19RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 16);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Accepts the digit 2 on child 3 and moves to level 20; any other digit costs a life.
    /// </summary>
    public void Level20RightAns()
    {
        if (transform.GetChild(3).GetChild(0).GetComponent<Text>().text == "2")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 20);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            transform.GetChild(5).gameObject.SetActive(true);
            transform.GetChild(6).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
            

    }

    public void Level21GreenSignal()
    {
        // Update recomputes Level21Seconds from lightTimer on the next frame, so this assignment
        // lasts only until then.
        Level21Seconds = 1;
        transform.GetChild(2).GetChild(ranLight).gameObject.SetActive(false);
        isGreenFastActive = false;
        isGreenLightActive = false;
    }

    /// <summary>
    /// Succeeds only while the tappable light is showing: it moves to level 11 and stops the light
    /// cycle. A tap at any other time costs a life.
    /// </summary>
    public void Level21QuickTap()
    {
        if (isGreenLightActive)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 11);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            isLevel21Start = true;
            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Accepts the digit 0 on child 3 and moves to level 28; any other digit costs a life.
    /// </summary>
    public void Level22RightAnswer()
    {
        if (transform.GetChild(3).GetChild(0).GetComponent<Text>().text == "0")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);       
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 28);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            transform.GetChild(2).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Same pattern: moves to level 29 without turning on a child.
    /// </summary>
    public void Level23RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 29);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Moves to level 14 and places child 2 where the key was released.
    /// </summary>
    public void Level24RightAnswer()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 14);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.transform.position = Level24DragObj.transform.position;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Every call counts as a wrong answer.
    /// </summary>
    public void KeyDrag()
    {
        LevelWrongAns();
    }
    /// <summary>
    /// Moves the key to the pointer, in pixels, on each call. The first call of a drag also shows
    /// the key's overlay and changes the prompt.
    /// </summary>
    public void Level24OnDrag()
    {
        Level24DragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        if (!IsLevel24Drag)
        {
            Level24DragObj.transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).GetComponent<Text>().text = "Remove the Key from Don   .";
            IsLevel24Drag = true;
        }
    }
    /// <summary>
    /// Accepts -1 on child 2 and moves to level 30; any other value costs a life.
    /// </summary>
    public void Level25RightAnswer()
    {
        if (transform.GetChild(2).GetChild(0).GetComponent<Text>().text == "-1")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 30);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }
    /// <summary>
    /// Snaps the object onto its target, shows child 4 there and moves to level 31. Each *** in the
    /// stored answer text is shown as &lt;. isLevel26Started is cleared so later releases are not
    /// tested again.
    /// </summary>
    public void Level26RightAnswer()
    {
        Level26DragStartObj.transform.position = Level26EndPos;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        String rAns = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText.Replace("***", "<");
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = rAns;
        PlayerPrefs.SetInt("UnLockLevelNo", 31);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.transform.position = Level26DragStartObj.transform.position;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel26Started = false;
        GameObject sound = (GameObject)Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity);
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Moves the dragged object to the pointer, in pixels. The release check in Update then judges
    /// where it ended.
    /// </summary>
    public void Level26OnDrag()
    {
        Level26DragStartObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }
}
