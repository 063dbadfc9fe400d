/*
 * Runs a set of one-screen puzzle levels. The level object's name picks a branch in Update, and
 * that branch polls touch, drag distance, tilt, device orientation or scroll position. UI
 * callbacks such as LevelDragObj, LevelBtnTapDown and the tap and fill-blank handlers update the
 * counters and flags that Update reads. When a puzzle is solved, its RightAns method shows the HUD
 * answer panel, stores the next level number in PlayerPrefs "UnLockLevelNo", saves the timer and
 * sets isNextLevelActive. The next press then calls CompleteAns to swap in the next level prefab,
 * or, in four branches, opens the level-complete panel instead. Wrong moves go through
 * LevelWrongAns, which spends a life from PlayerPrefs "LifeValue" and ends the game when none are
 * left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gameplayseven : MonoBehaviour
{
    /// <summary>
    /// The 5 is replaced by the stored "LifeValue" inside LevelWrongAns before it is ever read.
    /// </summary>
    private int lifeCount = 5;

    /// <summary>
    /// Radius in texture pixels of the disc that lv135Drage clears on each call; a larger value
    /// clears more pixels per stroke.
    /// </summary>
    public int brushWidth = 5;
    /// <summary>
    /// Drop target position, captured from LevelDragObjEnd on each press in the drag levels and
    /// compared against on release.
    /// </summary>
    private Vector3 LevelDragEndPos;

    /// <summary>
    /// Position of the dragged object at the press. Drag releases that fall short snap back here,
    /// and in level 129 it is the lowest point the object may be dragged to.
    /// </summary>
    private Vector3 LevelDragStartPos;
    /// <summary>
    /// Position of LevelDragObjStart at the last press in the fruit level. A dropped "Tameto" is
    /// returned here.
    /// </summary>
    private Vector3 LevelTomatoStartPos;

    /// <summary>
    /// HUD root, found in Start as the third child of this object's grandparent. Every HUD call
    /// goes through its IngameHudHandling component.
    /// </summary>
    public GameObject hudRef;
    public GameObject LevelDragObjStart;
    public GameObject LevelDragObjEnd;
    public GameObject scrollRect;
    public GameObject adsMS3;
    public GameObject RateUsPanel;
    public GameObject adsMS11;
    /// <summary>
    /// Counts tapped hands in the "130" branch and good fruit drops in the "119" branch. Two of
    /// either solves that puzzle.
    /// </summary>
    private int dragCount;
    /// <summary>
    /// Counts disabled buttons in level 135. Three of them trigger Level134RightAns.
    /// </summary>
    private int tappedCount;
    /// <summary>
    /// Running total for the ant level: 2 small ants, then 5 big ants, for 7 in all.
    /// </summary>
    private int antTapped;
    private int rotateCount = 0;
    /// <summary>
    /// Fruit currently being dragged, set by Leleve133DragObj. It is cleared after a good drop so
    /// that the same fruit is not counted twice.
    /// </summary>
    private GameObject LevelDragStartObj;
    public Sprite openBox;
    private string dayStr;
    /// <summary>
    /// Set by every RightAns method. While it is true, the next press in Update advances to the
    /// next level.
    /// </summary>
    private bool isNextLevelActive;
    /// <summary>
    /// Reused per level. In the drag levels it means a press has been seen. In the "145" branch it
    /// signals that the colour sequence is complete. In Level139RightAns it guards against a second
    /// run.
    /// </summary>
    private bool isCurrentLevelActive;
    /// <summary>
    /// Together with isTapB this forms a two-button chord. Both flags must be true in the same
    /// frame for the "136" branch to fire.
    /// </summary>
    private bool isTapDown;
    private bool isTapB;
    private bool isPotatoDragged;
    private bool isTometoDragged;
    private bool isCarrotDragged;
    private bool islvl136Done;
    private bool isSmallAnttapped;
    private bool isBigAntTapped;
    private bool isOrange;
    private bool isYellow;
    private bool isRed;
    private bool isGreen;
    private bool isLevel139Done;
    private bool isLv135Done;
    /// <summary>
    /// Latches the face-down check in the "127" branch so that the answer is queued only once.
    /// </summary>
    private bool isFlipActive;
    private bool isDeviceRotate;

    /// <summary>
    /// Public and never set inside this class. Whatever sets it to true opens the box in the "137"
    /// branch.
    /// </summary>
    public bool isSwipeUp;

    /// <summary>
    /// Two frames shown in order by KillVamp1 and KillVamp2, so at least two entries are needed.
    /// </summary>
    public Sprite[] VampSprites;

    /// <summary>
    /// Latches the first tilt past 0.3 in the "139" branch; it is never cleared here, so only one
    /// tilt is detected.
    /// </summary>
    private bool isTiltActive;
    private bool isTyerRemove;

    //Level 135//
    public RawImage img;
    /// <summary>
    /// Working copy of t2 that lv135Drage erases into; it is shown through img.
    /// </summary>
    public Texture2D texture;
    public Texture2D t2;

    /// <summary>
    /// Pixel buffer. Start fills it from t2 to seed the texture, and lv135Drage refills it after
    /// each stroke to count cleared pixels.
    /// </summary>
    private Color32[] pix;

    /// <summary>
    /// Mouse position scaled into texture pixel space by lv135Drage.
    /// </summary>
    private float posx;
    private float posy;
    /// <summary>
    /// Number of fully transparent pixels found by the last lv135Drage call. It is reset to 0 at
    /// the start of each call.
    /// </summary>
    public int cnt;

    /// <summary>
    /// Static handle to this component; only the first instance to run Start claims it.
    /// </summary>
    public static Gameplayseven gamePlay7Instance;

    // Use this for initialization
    private void Start()
    {
        // Later instances leave the existing reference in place.
        if (gamePlay7Instance == null)
            gamePlay7Instance = this;

        hudRef = transform.parent.parent.GetChild(2).gameObject;
        // The counter shows the saved level number, defaulting to 1 when the key is missing, e.g.
        // "132 of 165".
        hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text =
            PlayerPrefs.GetInt("UnLockLevelNo", 1) + " of 165";

        //Level135...
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 132)
        {
            // Runs only for level 132, the scratch-off level. It copies t2 into a new 2048×1536
            // texture so that erasing never touches the t2 asset. SetPixels32 fills the whole
            // texture from this array, so t2 must have the same size.
            pix = t2.GetPixels32();
            texture = new Texture2D(2048, 1536);
            texture.SetPixels32(pix);
            // Apply uploads the copied pixels to the GPU before img starts showing the texture.
            texture.Apply();
            img.texture = texture;
        }

        // For these three levels the HUD's Ms11Cheat object is shown and isIQpause is cleared.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 131 || PlayerPrefs.GetInt("UnLockLevelNo") == 136 ||
            PlayerPrefs.GetInt("UnLockLevelNo") == 141)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().Ms11Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }

        // Stop before Play restarts the HUD animation from the beginning, even if it was still
        // running.
        hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();

        
    }

    // Update is called once per frame
    #region UPDATE

    private void Update()
    {
        // The case labels are level object names, which CompleteAns sets to the saved level
        // number. Region comments inside use a different numbering from the case labels.
        switch (transform.gameObject.name)
        {
            //Level126...
            case "130":
                // Level1126TapHand raises dragCount once per hand, since each hand disables its
                // button. Resetting to 0 keeps the answer from firing again on the next frame.
                if (dragCount == 2)
                {
                    Level126RightAns();
                    dragCount = 0;
                }

                // This branch and the "135", "140" and "145" branches close the level with the
                // level-complete panel instead of CompleteAns. No next level is loaded here.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    // The badge sprite differs by branch: MSprites[21] here, then 22, 23 and 24 in
                    // the other three panel branches.
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(6)
                            .GetChild(0)
                            .GetComponent<Image>().sprite =
                        hudRef.transform.GetComponent<IngameHudHandling>().MSprites[21];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(1)
                            .GetChild(0)
                            .GetComponent<Text>().text =
                        PlayerPrefs.GetString("tempStr");
                    // This adds the same 300 bonus that CompleteAns grants, because CompleteAns is
                    // not called on this path.
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    // Destroy removes the first child of LevelParentRef at the end of the frame,
                    // so the rest of this block still runs.
                    Destroy(
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0)
                            .gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
                        Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    // The interstitial is shown only while "adsremoved" is 0 or missing.
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }

                    var now = DateTime.Now;
                    // "InstallTime" must hold a DateTime.ToBinary value as a decimal string for
                    // Convert.ToInt64 and FromBinary to rebuild the install date.
                    var install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    var installDate = DateTime.FromBinary(install);
                    var difference = now.Subtract(installDate);
                    // The elapsed minutes are only logged; they do not affect anything below.
                    Debug.Log("time find  " + difference.TotalMinutes);

                    // The rate panel opens on every completion until "RateUsOnce" becomes
                    // non-zero.
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            // Level 127...
            case "129":
                if (Input.GetMouseButtonDown(0))
                {
                    isCurrentLevelActive = true;
                    // The press records where the object starts; LevelDragObj then moves it.
                    LevelDragStartPos = LevelDragObjStart.transform.position;
                }

                if (Input.GetMouseButtonUp(0) && isCurrentLevelActive)
                {
                    // The object must end more than 50 units from where the press began. A shorter
                    // drag snaps back, so small wiggles never count as an answer.
                    if (Vector3.Distance(LevelDragObjStart.transform.position, LevelDragStartPos) > 50)
                    {
                        Level127RightAns();
                    }
                    else
                    {
                        LevelDragObjStart.transform.position = LevelDragStartPos;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }


                break;

            // Level128 ...
            case "136":
                // LevelBtnTapDown sets the two flags and LevelBtnTaUp clears both. Only a frame
                // where both are held queues the answer, and clearing them here stops it from
                // being queued twice.
                if (isTapDown && isTapB)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    // Child 1 is shown at once, and the answer panel follows 1.5 s later.
                    Invoke("Level128RightAns", 1.5f);
                    isTapDown = false;
                    isTapB = false;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            //Level129...
            case "137":
                if (isSwipeUp)
                {
                    // The box sprite changes at once, and the answer follows 1.5 s later.
                    transform.GetChild(1).GetComponent<Image>().sprite = openBox;
                    Invoke("Level129RightAns", 1.5f);
                    isSwipeUp = false;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            // Level130...
            case "127":
                // The face-down check is skipped while the HUD's isCheatActive is true.
                // isFlipActive stops repeated queuing while the phone stays face down.
                if (Input.deviceOrientation == DeviceOrientation.FaceDown && !isFlipActive &&
                    !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    Invoke("Level130RightAns", 0.2f);
                    isFlipActive = true;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            // Level 131
            case "131":
                // Logs the dragged object's position on every frame of this level.
                Debug.Log(LevelDragObjStart.transform.position);
                if (Input.GetMouseButtonDown(0))
                {
                    isCurrentLevelActive = true;
                    LevelDragEndPos = LevelDragObjEnd.transform.position;
                    LevelDragStartPos = LevelDragObjStart.transform.position;
                }

                // !isNextLevelActive keeps releases after a solve from re-running
                // Level131RightAns.
                if (Input.GetMouseButtonUp(0) && isCurrentLevelActive && !isNextLevelActive)
                {
                    // The threshold is an absolute x of 200. LevelDragObj moves this object along
                    // x only, so dragging it far enough left solves the level.
                    if (LevelDragObjStart.transform.position.x < 200)
                        Level131RightAns();
                    else
                        LevelDragObjStart.transform.position = LevelDragStartPos;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            // Level132...
            case "119":
                if (Input.GetMouseButtonDown(0))
                {
                    isCurrentLevelActive = true;
                    LevelDragEndPos = LevelDragObjEnd.transform.position;
                    LevelTomatoStartPos = LevelDragObjStart.transform.position;
                }

                // A release counts only when a fruit was grabbed through Leleve133DragObj. A fruit
                // let go 100 units or more from the target stays where it was dropped.
                if (Input.GetMouseButtonUp(0) && isCurrentLevelActive && LevelDragStartObj != null)
                {
                    if (Vector3.Distance(LevelDragStartObj.transform.position, LevelDragEndPos) < 100 &&
                        LevelDragStartObj.name != "Tameto")
                    {
                        // The fruit stops receiving raycasts and the reference is cleared, so it
                        // cannot be grabbed or counted again.
                        dragCount++;
                        LevelDragStartObj.transform.GetComponent<Image>().raycastTarget = false;
                        LevelDragStartObj = null;
                        if (dragCount == 2)
                        {
                            Level132RightAns();
                        }
                    }
                    else if (Vector3.Distance(LevelDragStartObj.transform.position, LevelDragEndPos) < 100 &&
                             LevelDragStartObj.name == "Tameto")
                    {
                        // The tomato goes back to the position LevelDragObjStart had at the press,
                        // and a life is lost.
                        LevelDragStartObj.transform.position = LevelTomatoStartPos;
                        LevelWrongAns();
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            // Ant-tapping level. Level133AntTapped decides the answer, so this branch only
            // advances and shows an interstitial.
            case "133":

                // This re-fetches the HUD and rewrites the counter text every frame, using " of
                // 165", as Start does.
                hudRef = transform.parent.parent.GetChild(2).gameObject;
                hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text =
                    transform.gameObject.name + " of 165";

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }

                break;

            //Level134...
            case "135":
                // LevelBtnTapDown adds one per button in level 135. The third tap solves the
                // level, and the reset stops it firing again.
                if (tappedCount == 3)
                {
                    Level134RightAns();

                    tappedCount = 0;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(6)
                            .GetChild(0)
                            .GetComponent<Image>().sprite =
                        hudRef.transform.GetComponent<IngameHudHandling>().MSprites[22];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(1)
                            .GetChild(0)
                            .GetComponent<Text>().text =
                        PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0)
                            .gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
                        Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    var now = DateTime.Now;
                    var install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    var installDate = DateTime.FromBinary(install);
                    var difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);

                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            //Level135...
            case "132":
                // Scratch-off level. lv135Drage calls the answer once enough of the texture is
                // cleared.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            //Level136...
            case "139":
                // The first frame with sideways acceleration above 0.3 arms isTyerRemove. Because
                // isTiltActive is never cleared, that tilt is detected only once.
                if (!isTiltActive)
                {
                    if (Input.acceleration.x > 0.300f)
                    {
                        isTyerRemove = true;
                        isTiltActive = true;
                    }
                }

                // Once armed, turning the device upside down, face down or to landscape-right
                // answers the level, unless the HUD's isCheatActive is true.
                if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown ||
                    Input.deviceOrientation == DeviceOrientation.FaceDown ||
                    Input.deviceOrientation == DeviceOrientation.LandscapeRight)
                {
                    if (isTyerRemove && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                    {
                        // The answer is queued with no delay rather than called directly. Clearing
                        // isTyerRemove stops a second call while the device stays turned.
                        Invoke("Level136RightAns", 0);
                        isTyerRemove = false;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            // Typing level. Level137RightAns checks the spelled word, so this branch only
            // advances.
            case "134":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;
            //Level138...
            case "128":
                if (Input.GetMouseButtonDown(0))
                {
                    isCurrentLevelActive = true;
                    // Only the target position is captured here. Horizontal movement comes from
                    // LevelDragObj, which handles level 128 along x.
                    LevelDragEndPos = LevelDragObjEnd.transform.position;
                }

                // The distance check runs on every release, except while Level138RightAns is
                // already queued.
                if (Input.GetMouseButtonUp(0) && isCurrentLevelActive && !IsInvoking("Level138RightAns") &&
                    Vector3.Distance(LevelDragObjStart.transform.position, LevelDragEndPos) < 60)
                {
                    // The object snaps onto the target, and the answer follows 1.2 s later.
                    LevelDragObjStart.transform.position = LevelDragEndPos;
                    Invoke("Level138RightAns", 1.2f);
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }

                break;


            //Level139...
            case "140":
                // The puzzle is solved by scrolling to either end: at least 0.85 or at most 0.01
                // of the horizontal range.
                if (scrollRect.transform.GetComponent<ScrollRect>().horizontalNormalizedPosition >= 0.85f ||
                    scrollRect.transform.GetComponent<ScrollRect>().horizontalNormalizedPosition <= 0.01f)
                {
                    if (!isLevel139Done)
                    {
                        // The back button and the scroll view are disabled while the vampire
                        // frames play. KillVamp1 runs at 1 s and KillVamp2 at 2 s, and the answer
                        // comes at 3 s, where Level139RightAns re-enables the button.
                        // isLevel139Done keeps this from being queued again.
                        transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = false;
                        scrollRect.transform.GetComponent<ScrollRect>().enabled = false;
                        Invoke("KillVamp1", 1f);
                        Invoke("Level139RightAns", 3f);
                        isLevel139Done = true;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(6)
                            .GetChild(0)
                            .GetComponent<Image>().sprite =
                        hudRef.transform.GetComponent<IngameHudHandling>().MSprites[23];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(1)
                            .GetChild(0)
                            .GetComponent<Text>().text =
                        PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0)
                            .gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
                        Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    var now = DateTime.Now;
                    var install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    var installDate = DateTime.FromBinary(install);
                    var difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);

                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            //Level140...
            case "145":
                // Level140TapColor sets the flag after the last colour. The answer runs once, and
                // clearing the flag stops it firing again.
                if (isCurrentLevelActive)
                {
                    Level140RightAns();
                    isCurrentLevelActive = false;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(6)
                            .GetChild(0)
                            .GetComponent<Image>().sprite =
                        hudRef.transform.GetComponent<IngameHudHandling>().MSprites[24];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform
                            .GetChild(1)
                            .GetChild(0)
                            .GetComponent<Text>().text =
                        PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0)
                            .gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
                        Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    var now = DateTime.Now;
                    var install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    var installDate = DateTime.FromBinary(install);
                    var difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);

                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            // Nothing in this branch detects an answer. A RightAns method reached through UI
            // events has to set isNextLevelActive first.
            case "138":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }

                break;
            case "142":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;
            //Level143...
            case "144":
                // This level drags freely in x and y, since LevelDragObj follows both axes for
                // level 144.
                if (Input.GetMouseButtonDown(0))
                {
                    isCurrentLevelActive = true;
                    LevelDragEndPos = LevelDragObjEnd.transform.position;
                }

                // On a good drop the back button is disabled until Level143RightAns re-enables it
                // 2 s later, so the player can't leave while "SharkMove" plays. A release while it
                // is queued is not a new drop.
                if (Input.GetMouseButtonUp(0) && isCurrentLevelActive && !IsInvoking("Level143RightAns") &&
                    Vector3.Distance(LevelDragObjStart.transform.position, LevelDragEndPos) < 40)
                {
                    transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = false;
                    transform.GetChild(2).GetComponent<Animation>().Play("SharkMove");
                    LevelDragObjStart.transform.position = LevelDragEndPos;

                    Invoke("Level143RightAns", 2f);
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "143":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }

                break;

            case "141":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;
        }
    }

    #endregion

    #region UNIVERSAL

    /// <summary>
    /// Advances to the level stored by the preceding RightAns. For example, with "UnLockLevelNo" at
    /// 132 it loads Resources "Levels/132" and names it "132", so Update's case "132" picks it up.
    /// </summary>
    public void CompleteAns()
    {
        // Instantiate runs before Destroy. The new level is appended after the old one, so
        // GetChild(0) below still refers to the level being left.
        var nextLevel = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1)),
            Vector3.zero, Quaternion.identity) as GameObject;
        nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
        nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform;
        nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1, 1, 1);
        // Zero offsets make the new RectTransform match its anchors inside LevelParentRef.
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        nextLevel.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
        isNextLevelActive = false;
        // This sets isIQpause to true, the opposite of the false value each RightAns method
        // leaves.
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;
        // The 300 bonus comes after the RightAns method has saved "IqTimer". With CounterTime at
        // 120, for example, 120 is saved and the counter then reads 420.
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
    }

    /// <summary>
    /// Shared penalty for every wrong move. It plays "LooseLife", takes 10 off CounterTime and
    /// spends one stored life.
    /// </summary>
    public void LevelWrongAns()
    {
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
            Quaternion.identity) as GameObject;
        sound.name = "LooseLife";
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime -= 10;
        // A missing "LifeValue" reads as 0, which becomes -1 and goes straight to game over. With
        // 3 stored lives, 2 are saved and shown.
        lifeCount = PlayerPrefs.GetInt("LifeValue");
        lifeCount--;
        PlayerPrefs.SetInt("LifeValue", lifeCount);
        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text =
            PlayerPrefs.GetInt("LifeValue").ToString();
        // At 0 lives or fewer, HUD child 8 is shown and OnGameOver follows after 1 s. Otherwise
        // child 7 flashes and OnWrongAnswer hides it after 1 s.
        if (lifeCount <= 0)
        {
            hudRef.transform.GetChild(8).gameObject.SetActive(true);

            Invoke("OnGameOver", 1);
        }
        else
        {
            hudRef.transform.GetChild(7).gameObject.SetActive(true);
            Invoke("OnWrongAnswer", 1);
        }
    }

    /// <summary>
    /// Hides the child 8 overlay and shows the Levelfailed panel. It also pauses sound, shows an
    /// interstitial unless ads are removed, and plays "LevelFail".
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
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LevelFail";
    }

    public void OnWrongAnswer()
    {
        hudRef.transform.GetChild(7).gameObject.SetActive(false);
    }

    #endregion

    #region LEVEL126

    //Level1126...
    public void Level1126TapHand(GameObject tapHand)
    {
        // Each hand disables its own button and shows its first child, so every hand adds exactly
        // one to dragCount. The "130" branch waits for 2.
        tapHand.transform.GetComponent<Button>().enabled = false;
        tapHand.transform.GetChild(0).gameObject.SetActive(true);
        dragCount++;
    }

    /// <summary>
    /// Every RightAns method follows the same steps. It shows RightAnRef with the answer text from
    /// the RightAns XML, takes the entry for the current level, and only then overwrites
    /// "UnLockLevelNo". Reading after the write would show the wrong entry. For example, at level
    /// 130 it reads ChildNodes[129] and then stores 131.
    /// </summary>
    public void Level126RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 131);
        // The timer is saved as it stands at the moment of solving, before CompleteAns adds its
        // bonus.
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero,
            Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level127

    /// <summary>
    /// Drag callback whose movement rule depends on the saved level. Levels 131 and 128 slide along
    /// x only, level 144 follows both axes, level 129 moves up only, and all others slide along y.
    /// </summary>
    public void LevelDragObj()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 131 || PlayerPrefs.GetInt("UnLockLevelNo") == 128)
        {
            LevelDragObjStart.transform.position = new Vector3(Input.mousePosition.x,
                LevelDragObjStart.transform.position.y, 0);
            // Updating the start position here for the horizontal levels means that a snap-back in
            // case "131" returns the object to its last dragged spot, not to where the press
            // began.
            LevelDragStartPos = LevelDragObjStart.transform.position;
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo") == 144)
        {
            LevelDragObjStart.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo") == 129)
        {
            // The object moves only while the pointer is at or above the press position, so it can
            // be pushed up but not below where it started.
            if (Input.mousePosition.y >= LevelDragStartPos.y)
            {
                LevelDragObjStart.transform.position = new Vector3(LevelDragObjStart.transform.position.x,
                    Input.mousePosition.y, 0);
            }
        }
        else
        {
            LevelDragObjStart.transform.position = new Vector3(LevelDragObjStart.transform.position.x,
                Input.mousePosition.y, 0);
        }
    }

    /// <summary>
    /// Reached from the "129" branch after a drag longer than 50 units. It stores 130 as the next
    /// level.
    /// </summary>
    public void Level127RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

            PlayerPrefs.SetInt("UnLockLevelNo", 130);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level128

    /// <summary>
    /// Shared button-down callback. At level 135 each button disables itself and shows one child:
    /// "1" shows child 6, "2" shows child 5, and any other shows child 4. Each tap adds to
    /// tappedCount. At other levels "Shift" or "Down" set isTapDown and any other button sets
    /// isTapB.
    /// </summary>
    public void LevelBtnTapDown(GameObject tap)
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 135)
        {
            if (tap.transform.name == "1")
            {
                tappedCount++;
                tap.transform.GetComponent<Button>().enabled = false;

                transform.GetChild(6).gameObject.SetActive(true);
            }
            else if (tap.transform.name == "2")
            {
                tappedCount++;
                tap.transform.GetComponent<Button>().enabled = false;

                transform.GetChild(5).gameObject.SetActive(true);
            }
            else
            {
                tappedCount++;
                tap.transform.GetComponent<Button>().enabled = false;

                transform.GetChild(4).gameObject.SetActive(true);
            }
        }
        else
        {
            if (tap.transform.name == "Shift")
            {
                isTapDown = true;
            }
            else if (tap.transform.name == "Down")
            {
                isTapDown = true;
            }
            else
            {
                isTapB = true;
            }
        }
    }

    /// <summary>
    /// Releasing either button clears both halves of the chord, so both must be held at once again.
    /// </summary>
    public void LevelBtnTaUp()
    {
        isTapDown = false;
        isTapB = false;
    }

    /// <summary>
    /// Queued 1.5 s after the chord in the "136" branch. It stores 137.
    /// </summary>
    public void Level128RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 137);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level129

    /// <summary>
    /// Queued 1.5 s after the box opens in the "137" branch. It stores 138.
    /// </summary>
    public void Level129RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 138);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level130

    /// <summary>
    /// Queued 0.2 s after the face-down flip in the "127" branch. It stores 128.
    /// </summary>
    public void Level130RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 128);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level131

    /// <summary>
    /// Called from the "131" branch on a release left of x 200. It stores 132.
    /// </summary>
    public void Level131RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 132);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level133

    //Level 132...
    public void Leleve133DragObj(GameObject dragFruits)
    {
        LevelDragStartObj = dragFruits;
        LevelDragStartObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y,
            0);
        LevelDragStartPos = LevelDragStartObj.transform.position;
    }

    /// <summary>
    /// Called after two non-tomato fruits are dropped on the target in the "119" branch. It stores
    /// 120.
    /// </summary>
    public void Level132RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 120);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //Level133
    //Ant Tapped
    public void Level133AntTapped(GameObject ant)
    {
        // Small ants must come first. Two taps hide both, change the prompt and unlock the big
        // ants. A small ant tapped after that costs a life.
        if (ant.transform.name == "SmallAnt")
        {
            if (!isSmallAnttapped)
            {
                antTapped++;

                ant.SetActive(false);
                if (antTapped == 2)
                {
                    transform.GetChild(0).GetComponent<Text>().text = "Tap all the big ants.";
                    isSmallAnttapped = true;
                    isBigAntTapped = true;
                }
            }
            else if (isSmallAnttapped)
            {
                LevelWrongAns();
            }
        }
        else if (ant.transform.name == "BigAnt")
        {
            // A big ant tapped before both small ants are gone costs a life. Once unlocked, each
            // big ant hides itself and adds one.
            if (!isSmallAnttapped)
            {
                LevelWrongAns();
            }
            else if (isBigAntTapped)
            {
                ant.SetActive(false);
                antTapped++;
                Debug.Log(ant.name);
                // Two small ants plus five big ants make 7. The flags are then set so that further
                // big-ant taps do nothing.
                if (antTapped == 7)
                {
                    isSmallAnttapped = true;
                    isBigAntTapped = false;
                    Level133RightAns();
                }
            }
        }
    }

    /// <summary>
    /// Called once the ant count reaches 7. It stores 134.
    /// </summary>
    public void Level133RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 134);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level134

    /// <summary>
    /// Called from the "135" branch after the third button. It stores 136.
    /// </summary>
    public void Level134RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 136);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level135

    /// <summary>
    /// Scratch-off callback. It clears a disc of radius brushWidth around the pointer in the
    /// texture, then counts transparent pixels to decide whether the picture is uncovered.
    /// </summary>
    public void lv135Drage()
    {
        cnt = 0;


        var currPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Screen position is scaled to texture space. On a 1080-wide screen, mouse x 540 gives 540
        // / 1080 × 2048 = 1024.
        posx = Input.mousePosition.x / Screen.width * 2048;
        posy = Input.mousePosition.y / Screen.height * 1536;

        var x0 = (int) posx;
        var y0 = (int) posy;
        // Each column offset xi gets a half-height of ceil(sqrt(r² − xi²)), and the four mirrored
        // writes fill all quadrants. With brushWidth 5, xi 0 gives 5, xi 3 gives ceil(4) = 4, and
        // xi 5 gives 0.
        for (var xi = 0; xi <= brushWidth; xi++)
        {
            var xsqr = xi * xi;
            var ysqr = (brushWidth) * (brushWidth) - xsqr;
            var ymax = (int) Mathf.Ceil(Mathf.Sqrt(ysqr));

            for (var yi = 0; yi <= ymax; yi++)
            {
                var x1 = x0 + xi;
                var x2 = x0 - xi;
                var y1 = y0 + yi;
                var y2 = y0 - yi;

                // The colour is white with alpha 0, and alpha 0 is what the count below treats as
                // cleared.
                texture.SetPixel(x1, y1, new Color32(255, 255, 255, 0));
                texture.SetPixel(x2, y1, new Color32(255, 255, 255, 0));
                texture.SetPixel(x1, y2, new Color32(255, 255, 255, 0));
                texture.SetPixel(x2, y2, new Color32(255, 255, 255, 0));
            }
        }

        // The whole 2048×1536 texture, 3,145,728 pixels, is uploaded and scanned on every call.
        texture.Apply();
        pix = texture.GetPixels32();
        for (var i = 0; i < pix.Length; i++)
        {
            if (pix[i].a == 0)
            {
                cnt++;
            }
        }

        // The level is solved when fewer than 200 pixels keep any alpha. Pixels already
        // transparent in t2 count as cleared. isLv135Done makes sure the answer is shown only
        // once.
        if (cnt > pix.Length - 200)
        {
            if (!isLv135Done)
            {
                Level135RightAns();
                isLv135Done = true;
                Debug.Log("Success");
            }
        }
    }

    /// <summary>
    /// Called once the texture is almost fully cleared. It stores 133.
    /// </summary>
    public void Level135RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 133);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level136

    /// <summary>
    /// Queued from the "139" branch after the tilt and turn. It stores 140.
    /// </summary>
    public void Level136RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 140);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level137

    /// <summary>
    /// Checks the spelled word in child 1 against "DIABETES", compared exactly and
    /// case-sensitively. A match stores 135; anything else costs a life and leaves the typed text
    /// in place.
    /// </summary>
    public void Level137RightAns()
    {
        if (transform.GetChild(1).GetComponent<Text>().text ==
            "DIABETES")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                    .GetComponent<Text>().text =
                hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                    .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;

            PlayerPrefs.SetInt("UnLockLevelNo", 135);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Appends the letter from the on-screen keyboard to the answer text in child 1.
    /// </summary>
    public void Level137FillBlank(string letter)
    {
        transform.GetChild(1).GetComponent<Text>().text += letter;
    }

    public void Level137DeleteAplhabet()
    {
        // Removes the last character. On empty text it does nothing, so Remove never receives -1.
        if (transform.GetChild(1).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(1).GetComponent<Text>().text =
                transform.GetChild(1).GetComponent<Text>().text.Remove(transform.GetChild(1).GetComponent<Text>().text
                    .Length - 1);
        }
    }

    #endregion

    #region Level138

    /// <summary>
    /// Queued 1.2 s after the drop in the "128" branch. It stores 129.
    /// </summary>
    public void Level138RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 129);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level139

    /// <summary>
    /// First of two timed vampire frames. It shows VampSprites[0] and queues KillVamp2 for 1 s
    /// later.
    /// </summary>
    public void KillVamp1()
    {
        transform.GetChild(3).GetComponent<Image>().sprite = VampSprites[0];
        Invoke("KillVamp2", 1f);
    }

    public void KillVamp2()
    {
        transform.GetChild(3).GetComponent<Image>().sprite = VampSprites[1];
    }

    /// <summary>
    /// isCurrentLevelActive starts false, so the first call goes through. It stores 141, re-enables
    /// the back button disabled in the "140" branch, and sets the flag so any later call does
    /// nothing.
    /// </summary>
    public void Level139RightAns()
    {
        if (!isCurrentLevelActive)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                    .GetComponent<Text>().text =
                hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                    .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                    .InnerText;

            PlayerPrefs.SetInt("UnLockLevelNo", 141);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = true;
            var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
            isCurrentLevelActive = true;
        }
    }

    #endregion

    #region Level140

    /// <summary>
    /// The colours must be tapped in the order O, R, Y, G. Each correct tap hides its button,
    /// changes the prompt and unlocks the next colour. Any out-of-order tap, including O a second
    /// time, costs a life.
    /// </summary>
    public void Level140TapColor(GameObject colorTap)
    {
        if (colorTap.transform.name == "O" && !isOrange)
        {
            colorTap.SetActive(false);
            transform.GetChild(0).GetComponent<Text>().text = "Let there be intense romentic love.";
            isOrange = true;
            isRed = true;
        }
        else if (colorTap.transform.name == "R" && isRed)
        {
            colorTap.SetActive(false);
            transform.GetChild(0).GetComponent<Text>().text = "Let there be good friendship.";
            isRed = false;
            isYellow = true;
        }
        else if (colorTap.transform.name == "Y" && isYellow)
        {
            colorTap.SetActive(false);
            transform.GetChild(0).GetComponent<Text>().text = "Let there be healthy and balanced life.";
            isYellow = false;
            isGreen = true;
        }
        else if (colorTap.transform.name == "G" && isGreen)
        {
            colorTap.SetActive(false);
            // The last colour only sets isCurrentLevelActive. The "145" branch turns that into
            // Level140RightAns on its next frame.
            isCurrentLevelActive = true;
            isGreen = false;
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Called once from the "145" branch after G. It stores 146.
    /// </summary>
    public void Level140RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 146);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion

    #region Level141

    /// <summary>
    /// Stores 139 as the next level, using the same steps as the other answer methods.
    /// </summary>
    public void Level141RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 139);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    #endregion
    #region Level142
    /// <summary>
    /// Appends the letter to the answer text in child 15.
    /// </summary>
    public void Level142FillBlank(string letter)
    {
        transform.GetChild(15).GetComponent<Text>().text += letter;
    }
    public void Level142DeleteAplhabet()
    {
        // Removes the last character of child 15's text. Empty text is left alone.
        if (transform.GetChild(15).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(15).GetComponent<Text>().text =
                transform.GetChild(15).GetComponent<Text>().text
                 .Remove(transform.GetChild(15).GetComponent<Text>().text
                     .Length - 1);
        }
    }

    //Level 142.
    public void Level142RightAns()
    {
        // The typed text must equal PlayerPrefs "tempStr" exactly. The panel shows that string
        // instead of the XML entry. A match stores 143; anything else costs a life.
        if (transform.GetChild(15).GetComponent<Text>().text ==
            PlayerPrefs.GetString("tempStr"))
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                    .GetComponent<Text>().text =
                PlayerPrefs.GetString("tempStr");

            PlayerPrefs.SetInt("UnLockLevelNo", 143);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }
    #endregion
    
    #region Level143
    /// <summary>
    /// Queued 2 s after the drop in the "144" branch, while "SharkMove" plays. It stores 145 and
    /// re-enables the back button.
    /// </summary>
    public void Level143RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 145);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = true;

        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
        }
    #endregion

    #region Level144
    //Level 144...
    public void Level144RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 144);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    #endregion
    #region Level145
    /// <summary>
    /// The slider position must match today's weekday. Sunday is exactly 0, Monday is 0.168–0.191,
    /// Tuesday 0.328–0.369, Wednesday 0.498–0.549, Thursday 0.671–0.701, Friday 0.833–0.881, and
    /// Saturday is 1 or more. For example, 0.35 on a Tuesday solves the level, while 0.35 on a
    /// Wednesday falls through to LevelWrongAns. Enum names do not depend on culture, so the
    /// English day strings always compare.
    /// </summary>
    public void Level145RightDay()
    {
        if (transform.GetChild(3).GetComponent<Slider>().value == 0)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Sunday")
            {
                Level145RightAns();

                isCurrentLevelActive = false;
                return;
            }
        }

        //monday right ans
        if (transform.GetChild(3).GetComponent<Slider>().value >= 0.168 &&
            transform.GetChild(3).GetComponent<Slider>().value <= 0.191)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Monday")
            {
                Level145RightAns();

                isCurrentLevelActive = false;
                return;
            }
        }

        if (transform.GetChild(3).GetComponent<Slider>().value >= 0.328 &&
            transform.GetChild(3).GetComponent<Slider>().value <= 0.369)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Tuesday")
            {
                Level145RightAns();

                isCurrentLevelActive = false;
                return;
            }
        }

        if (transform.GetChild(3).GetComponent<Slider>().value >= 0.498 &&
            transform.GetChild(3).GetComponent<Slider>().value <= 0.549)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Wednesday")
            {
                Level145RightAns();

                isCurrentLevelActive = false;
                return;
            }
        }

        if (transform.GetChild(3).GetComponent<Slider>().value >= 0.671 &&
            transform.GetChild(3).GetComponent<Slider>().value <= 0.701)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Thursday")
            {
                Level145RightAns();
                isCurrentLevelActive = false;
                return;
            }
        }

        if (transform.GetChild(3).GetComponent<Slider>().value >= 0.833 &&
            transform.GetChild(3).GetComponent<Slider>().value <= 0.881)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Friday")
            {
                Level145RightAns();
                isCurrentLevelActive = false;
                return;
            }
        }

        if (transform.GetChild(3).GetComponent<Slider>().value >= 1.0f)
        {
            if (DateTime.Now.DayOfWeek.ToString() == "Saturday")
            {
                Level145RightAns();

                isCurrentLevelActive = false;
                return;
            }
        }

        // Reached when no band matches today's day, including slider values that fall between the
        // bands.
        LevelWrongAns();
    }
    /// <summary>
    /// Called after a correct weekday match. It stores 142.
    /// </summary>
    public void Level145RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0)
                .GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild
                .ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0]
                .InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 142);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        var sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    #endregion
}
