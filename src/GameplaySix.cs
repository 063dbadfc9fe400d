/*
 * Drives a set of puzzle levels, one component per level object. The level GameObject's name
 * selects which branch of Update watches for that level's answer, such as device orientation,
 * compass turning, drags, taps or typed text. A correct answer calls one of the right-answer
 * methods. These read the current level's explanation from the HUD's RightAns XML, write the next
 * level number to the UnLockLevelNo preference, save the timer and set isNextLevelActive. The next
 * press then calls CompleteAns, which loads the prefab for that number and destroys the old level;
 * some pages open the level-complete panel instead. Wrong answers go through LevelWrongAns, which
 * spends a stored life, and several methods are called by name through Invoke, so renaming them
 * breaks those delayed calls without a compile error.
 */
#region Header
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
#endregion Header

//============================
// class for Gameplay 6 pages
//============================

public class GameplaySix : MonoBehaviour
{

    #region Public_Fields
    public int brushWidth = 5;
    public int i;
    public Texture2D texture;
    public Texture2D t2;
    public RawImage img;
    /// <summary>
    /// Starts at 5, but LevelWrongAns overwrites it with the stored LifeValue before using it, so
    /// the LifeValue preference is the real life count.
    /// </summary>
    private int lifeCount = 5;
	int[] TotalNumeric = new int[]{0,1,2,3,4,5};
	float posx, posy;

    Vector3 Level89StartPos, Level89EndPos, Level90StartPos, Level90EndPos, carEndPos, dragLevel107StartPos;
    /// <summary>
    /// LevelDragStartPos is where the current drag piece sat before it moved, and a missed drop on
    /// page 100 sends the piece back there. LevelDragEndPos is sampled from LevelDragEndObj on each
    /// press, so the target position is always read fresh. level111StartPos is child 1's position
    /// at Start and is the baseline for page 111's lift check.
    /// </summary>
    Vector3 LevelDragEndPos, LevelDragStartPos, level111StartPos;
    Vector3 DragCircle1StartPos, DragCircle2StartPos, DragCircle3StartPos, DragCircle4StartPos, DragCircle1EndPos, DragCircle2EndPos, DragCircle3EndPos, DragCircle4EndPos;
    public Vector3 iceCubeStartPos;

    /// <summary>
    /// hudRef is not taken from the inspector value: Start replaces it by walking the hierarchy.
    /// Level118DragStartObj is the arrow moved on pages 122 and 123. LevelDragEndObj is the drop
    /// target for pages 100, 122 and 123.
    /// </summary>
    public GameObject hudRef, Level107DragObj, Level118DragStartObj, LevelDragEndObj;
    /// <summary>
    /// The four circles used on page 125. Each circle pairs with the End object of the same number
    /// on the next line and snaps onto it when released within 40 units.
    /// </summary>
    public GameObject DragCircle1, DragCircle2, DragCircle3, DragCircle4;
    public GameObject DragCircle1End, DragCircle2End, DragCircle3End, DragCircle4End;
    public GameObject adsMS3 = null;
    public GameObject RateUsPanel;
    public GameObject adsMS11;


    /// <summary>
    /// Set by Level113DragObj when a drag begins on page 100. Page 100 ignores a release while this
    /// is still null, so releasing before any drag does nothing.
    /// </summary>
    GameObject LevelDragStartObj;



    /// <summary>
    /// isNextLevelActive is the gate for advancing: a right-answer method sets it, and the next
    /// press in Update calls CompleteAns or opens the completion panel. isLevel113Started marks a
    /// drag or press in progress and is reused by pages 100, 122, 123 and 125. islvl107Done is page
    /// 111's one-shot latch.
    /// </summary>
    bool isNextLevelActive = false, islvl107Done = false, isLevel107DragL = false, isLevel107DragR = false, isLevel113Started = false;
    /// <summary>
    /// isCrlcStart is not read in this class. Each isCircleNDragged latches once its circle has
    /// snapped, so page 125 completes only when all four are set.
    /// </summary>
    bool isCrlcStart = false, isCircle1Dragged = false, isCircle2Dragged = false, isCircle3Dragged = false, isCircle4Dragged = false;
    /// <summary>
    /// isLv117Done is the one-shot latch for both page 124 (face down) and page 110 (full compass
    /// turn). isFlipActive is the latch for pages 113, 99 and 126, so their delayed Invoke is
    /// queued only once and not every frame.
    /// </summary>
    bool isLv117Done = false, isLv114Done = false, isFlipActive = false;



    /// <summary>
    /// Set and cleared by OnRightFingerDown and OnRightFingerUp. Page 111 counts the lift only
    /// while this is true.
    /// </summary>
    public bool isDragR = false;

    /// <summary>
    /// Headings are compass degrees from 0 to 360. totalTurn accumulates the net turn on page 110
    /// and drives the fill ring there.
    /// </summary>
    float startHeading, currentHeading, previousHeading, totalTurn;
    Color32[] pix;
    /// <summary>
    /// greenBtnTap counts taps for Level111TapGreenBtn. dragCount counts successful drops on page
    /// 100 (goal 5) and taps on page 101 (goal 3). tapCount counts landscape taps for
    /// Level124RightAns.
    /// </summary>
    int greenBtnTap = 0, dragCount = 0, tapCount = 0;
    /// <summary>
    /// Needs at least four sprites: Level124RightAns shows index 0 to 3 on taps 1 to 4.
    /// </summary>
    public Sprite[] BateryImage;
    #endregion Public_Fields

    #region Private_Fields
	
	float yLevel107Pos;

    #endregion Private_Fields

    #region Public_Static_Fields
    //============================
    // shared instance for Gameplay 6 pages
    //============================
    public static GameplaySix gamePlay6Instance;

    #endregion Public_Static_Fields

    #region Public_Methods
    //============================
    // public methods for Gameplay 6 pages
    //============================
	
    //-----------------------------
    // Start() method for Gameplay 6 page
    //-----------------------------
    void Start()
    {

        // Only an instance that finds the slot empty registers. Unity's equality treats a
        // destroyed object as null, so a later level replaces the reference only after the earlier
        // one has been destroyed.
        if (gamePlay6Instance == null)
        {
            gamePlay6Instance = this;
        }
        // The HUD is found by position: the third child of this object's grandparent. Reordering
        // those siblings points hudRef at another object, and every
        // GetComponent<IngameHudHandling> call below then returns null.
        hudRef = gameObject.transform.parent.parent.GetChild(2).gameObject;

        // Shows progress as the stored level number over a fixed 165, for example "112 of 165".
        // When nothing is stored, the default of 1 is shown.
        hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text = PlayerPrefs.GetInt("UnLockLevelNo", 1) + " of 165";
        // Compass and location are started only when levels 101 or 110 load. Unity's trueHeading
        // depends on location updates, which is why both are turned on together.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 101 || PlayerPrefs.GetInt("UnLockLevelNo") == 110)
        {
            Input.location.Start();
            Input.compass.enabled = true;
            // totalTurn is the accumulated turn in degrees. previousHeading starts at the heading
            // at load time, so the turn is measured relative to where the phone pointed then.
            currentHeading = 0;
            totalTurn = 0;
            startHeading = Input.compass.trueHeading;
            previousHeading = Input.compass.trueHeading;
        }


        // On levels 115, 121 and 126 the HUD's Ms11Cheat object is shown and isIQpause is cleared
        // as soon as the level loads.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 115 || PlayerPrefs.GetInt("UnLockLevelNo") == 121 || PlayerPrefs.GetInt("UnLockLevelNo") == 126)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().Ms11Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }

        if (PlayerPrefs.GetInt("UnLockLevelNo") == 111)
        {
            // Baseline for page 111: Update compares child 1's current y with this y plus 200.
            level111StartPos = transform.GetChild(1).position;
        }
       
		// Calling Stop before Play restarts the HUD child's animation from its first frame on
		// every level load, even if it is still running from the previous level.
		hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();
        
    }

    //-----------------------------
    // Update() method for Gameplay 6 page
    //-----------------------------
    void Update()
    {
        // The level object's name picks the branch. CompleteAns sets that name to the bare level
        // number, and a name with no case falls to default and does nothing each frame.
        switch (transform.gameObject.name)
        {
            case "111":
                // Logged on every frame while this page is active.
                Debug.Log(transform.GetChild(1).transform.position.y + "/" + isDragR + "&&" + islvl107Done);
                // Example: if child 1 started at y 300, it must pass y 500 while the right finger
                // is still held. islvl107Done is set at once, so the frames during the 1 s delay
                // do not queue more calls.
                if (transform.GetChild(1).transform.position.y > level111StartPos.y + 200f && isDragR && !islvl107Done)
                {
					Invoke("Level107RightAns", 1f);
                    islvl107Done = true;
                }

                // GetMouseButtonDown is true only on the frame of the press. After an answer is
                // accepted, the next fresh press advances, and it runs once because CompleteAns
                // clears isNextLevelActive.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "113":
                // Triggers once when the device is held upside down in portrait, unless the HUD's
                // cheat flag is set. Level108RightAns runs 1 s later and sets the next level to
                // 114.
                if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown && !isFlipActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    Invoke("Level108RightAns", 1f);
                    isFlipActive = true;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;


            // Page 114 ends by opening the level-complete panel instead of loading the next level
            // through CompleteAns. The same sequence is used on pages 120, 101 and 125, with a
            // different completion sprite.
            case "114":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    // MSprites index 18 is this page's completion image. Pages 101, 120 and 125
                    // use 16, 19 and 20 in the same slot.
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[18];
                    // The panel's text comes from the tempStr preference, which this class never
                    // writes.
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");

                    // Adds the same 300 bonus CompleteAns grants, before the HUD is hidden.
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
					
					
					
					// Deactivating the HUD does not remove its component, so the calls through
					// hudRef that follow still reach it.
					hudRef.SetActive(false);
                    // Destroy is deferred to the end of the frame, so this Update runs to its end
                    // even if the destroyed child is the object this script sits on.
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
					 GameObject sound;
                    // Each sound is a fresh SoundPrefab instance whose name is set right after
                    // creation. The names used in this class are LevelCompletion, CorrectAnswer,
                    // LooseLife and LevelFail.
                    sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    // The interstitial is requested only when adsremoved is 0 or unset.
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    // While RateUsOnce is 0 or unset, the rate panel opens every time this page
                    // completes. The time since install is computed and logged but does not decide
                    // anything here.
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        System.TimeSpan difference;

                        System.DateTime now = System.DateTime.Now;
                        // InstallTime must hold the text of a DateTime.ToBinary value. If the text
                        // is not an integer, Convert.ToInt64 throws FormatException, this frame's
                        // Update stops, and the rate panel does not open.
                        long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                        System.DateTime installDate = System.DateTime.FromBinary(install);
                        difference = now.Subtract(installDate);

                        Debug.Log("time find  " + difference.TotalMinutes);

                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }
                break;

            // Page 120 uses the page 114 completion sequence with sprite 19.
            case "120":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[19];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");

                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;


                    hudRef.SetActive(false);
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
					 GameObject sound;
                    sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";

                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        System.TimeSpan difference;

                        System.DateTime now = System.DateTime.Now;
                        long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                        System.DateTime installDate = System.DateTime.FromBinary(install);
                        difference = now.Subtract(installDate);

                        Debug.Log("time find  " + difference.TotalMinutes);

                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }
                break;

            // Page 98 advances through CompleteAns and then asks for an interstitial unless ads
            // are removed. The old level's destruction is already queued when the ad is requested.
            case "98":
				{
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
					
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
					
                }
					break;
				}
            case "99":
                // Same upside-down check as page 113. Here Level112RightAns follows 1 s later and
                // sets the next level to 100.
                if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown && !isFlipActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    Invoke("Level112RightAns", 1f);
                    isFlipActive = true;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "100":
                // Each press samples the drop target's position, which the release check below
                // compares against.
                if (Input.GetMouseButtonDown(0))
                {
                    LevelDragEndPos = LevelDragEndObj.transform.position;
                }
                // A release is judged only when a drag started through Level113DragObj and a piece
                // has been assigned. The flag is cleared on both outcomes, so each drag is judged
                // once.
                if (Input.GetMouseButtonUp(0) && isLevel113Started && LevelDragStartObj != null)
                {
                    // Drops within 50 units snap onto the target and count. Example: a release 42
                    // units away snaps, and if dragCount goes from 4 to 5 the level is accepted. A
                    // release 60 units away sends the piece back to LevelDragStartPos and costs a
                    // life.
                    if (Vector3.Distance(LevelDragStartObj.transform.position, LevelDragEndPos) < 50f)
                    {
                        dragCount++;
                        LevelDragStartObj.transform.position = LevelDragEndPos;
                        if (dragCount == 5)
                        {
                            Level113RightAns();
                        }
                        isLevel113Started = false;
                    }
                    else
                    {
                        LevelDragStartObj.transform.position = LevelDragStartPos;
                        LevelWrongAns();
                        isLevel113Started = false;
                    }
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "101":
                // dragCount is raised by Level113DragObj taps and by Level114CheckAns in
                // landscape-right. At 3 the answer is accepted and the count is reset to 0, so
                // Level114RightAns fires once and not every frame.
                if (dragCount == 3)
                {
                    Level114RightAns();
                    dragCount = 0;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // Page 101 uses the page 114 completion sequence with sprite 16.
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[16];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");

                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
					 GameObject sound;
                    sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        System.TimeSpan difference;

                        System.DateTime now = System.DateTime.Now;
                        long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                        System.DateTime installDate = System.DateTime.FromBinary(install);
                        difference = now.Subtract(installDate);

                        Debug.Log("time find  " + difference.TotalMinutes);

                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }

                }
                break;
            case "121":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "124":
                // Lying face down once, outside cheat mode, queues Level116RightAns after 1.2 s,
                // which sets the next level to 125. isLv117Done is the latch that stops repeated
                // queuing.
                if (Input.deviceOrientation == DeviceOrientation.FaceDown && !isLv117Done && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    isLv117Done = true;
                    Invoke("Level116RightAns", 1.2f);

                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "110":
                // Compass headings run 0 to 360. A jump of 100 or more between frames is taken as
                // crossing north rather than a real turn. Decreasing headings add to totalTurn and
                // increasing headings subtract.
                if (!isNextLevelActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    // The heading is read and accumulated only until the answer is accepted and
                    // only while the cheat flag is off. When the cheat flag is on, previousHeading
                    // stays frozen at its last value.
                    currentHeading = Input.compass.trueHeading;
                    // A direct decrease adds the difference. For example, previousHeading 40 and
                    // currentHeading 30 add 10.
                    if (currentHeading < previousHeading && Mathf.Abs(previousHeading - currentHeading) < 100f)
                    {
                        totalTurn += Mathf.Abs(previousHeading - currentHeading);
                        previousHeading = currentHeading;
                        Debug.Log("R1");
                    }
                    else if (currentHeading > previousHeading && Mathf.Abs(previousHeading - currentHeading) > 100f)
                    {
                        totalTurn -= (Mathf.Abs(previousHeading - currentHeading) - 360);
                        previousHeading = currentHeading;
                        Debug.Log("R2");
                    }
                    else if (currentHeading < previousHeading && Mathf.Abs(previousHeading - currentHeading) > 100f)
                    {
                        totalTurn += (Mathf.Abs(previousHeading - currentHeading) - 360);
                        previousHeading = currentHeading;
                        Debug.Log("R3");
                    }
                    else if (currentHeading > previousHeading && Mathf.Abs(previousHeading - currentHeading) < 100f)
                    {
                        totalTurn -= Mathf.Abs(previousHeading - currentHeading);
                        previousHeading = currentHeading;
                        Debug.Log("R4");
                    }

                    // Turning the wrong way cannot build up a debt: totalTurn is clamped at 0.
                    if (totalTurn < 0f)
                    {
                        totalTurn = 0;
                        Debug.Log("R5");
                    }
                    else if (totalTurn <= 360 && totalTurn > 0)
                    {
                        Debug.Log("ZeroComplate");
                        if (totalTurn > 10)
                        {
                            transform.GetChild(1).GetComponent<Image>().fillAmount = totalTurn / 360f;
                        }
                        else
                        {
                            transform.GetChild(1).GetComponent<Image>().fillAmount = 0;
                        }

                    }
                    else if (totalTurn <= 720f && totalTurn > 360 && !isLv117Done)
                    {
                        isLv117Done = true;
                        transform.GetChild(1).GetComponent<Image>().fillAmount = 1;
                        Level117RightAns();
                        Debug.Log("OneComplate");
                    }
                }
                // Level117RightAns sets the next level to 111, so this press loads level 111.
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;
            case "122":
                // On page 122 every press marks a drag as started and samples the target's
                // position.
                if (Input.GetMouseButtonDown(0))
                {
                    isLevel113Started = true;
                    LevelDragEndPos = LevelDragEndObj.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel113Started)
                {
                    // A release within 20 units snaps the arrow onto the target and accepts,
                    // setting the next level to 123. A miss leaves the arrow where it was dropped
                    // and costs no life.
                    if (Vector3.Distance(Level118DragStartObj.transform.position, LevelDragEndPos) < 20f)
                    {
                        Level118DragStartObj.transform.position = LevelDragEndPos;
                        Level118RightAns();
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();

                }
                break;

            case "125":
                if (Input.GetMouseButtonDown(0))
                {
                    // A press arms the release check and samples all four target positions.
                    isLevel113Started = true;

                    DragCircle1EndPos = DragCircle1End.transform.position;
                    DragCircle2EndPos = DragCircle2End.transform.position;
                    DragCircle3EndPos = DragCircle3End.transform.position;
                    DragCircle4EndPos = DragCircle4End.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel113Started)
                {
                    // Each circle is tested on its own. Within 40 units it snaps, stops receiving
                    // pointer hits through raycastTarget, and is latched so it is not snapped
                    // again.
                    if (Vector3.Distance(DragCircle1.transform.position, DragCircle1EndPos) < 40f && !isCircle1Dragged)
                    {
                        DragCircle1.transform.position = DragCircle1EndPos;
                        DragCircle1.transform.GetComponent<Image>().raycastTarget = false;
                        isCircle1Dragged = true;
                        Debug.Log("1");
                    }
                    if (Vector3.Distance(DragCircle2.transform.position, DragCircle2EndPos) < 40f && !isCircle2Dragged)
                    {
                        DragCircle2.transform.position = DragCircle2EndPos;
                        isCircle2Dragged = true;
                        DragCircle2.transform.GetComponent<Image>().raycastTarget = false;
                        Debug.Log("2");
                    }
                    if (Vector3.Distance(DragCircle3.transform.position, DragCircle3EndPos) < 40f && !isCircle3Dragged)
                    {
                        DragCircle3.transform.position = DragCircle3EndPos;
                        isCircle3Dragged = true;
                        DragCircle3.transform.GetComponent<Image>().raycastTarget = false;
                        Debug.Log("thayu false");
                        // Snapping circle 3 turns pointer hits back on for circles 1, 2 and 4,
                        // whether or not they have snapped already.
                        DragCircle2.transform.GetComponent<Image>().raycastTarget = true;
                        DragCircle1.transform.GetComponent<Image>().raycastTarget = true;
                        DragCircle4.transform.GetComponent<Image>().raycastTarget = true;
                    }
                    if (Vector3.Distance(DragCircle4.transform.position, DragCircle4EndPos) < 40f && !isCircle4Dragged)
                    {
                        DragCircle4.transform.position = DragCircle4EndPos;
                        isCircle4Dragged = true;
                        DragCircle4.transform.GetComponent<Image>().raycastTarget = false;
                        Debug.Log("3");
                    }
                    else
                    {
                        isLevel113Started = false;
                    }

                    // Once all four latches are set, Level119RightAns is queued 0.1 s later; it
                    // sets the next level to 126 and shows child 5.
                    if (isCircle1Dragged && isCircle2Dragged && isCircle3Dragged && isCircle4Dragged)
                    {
                        Invoke("Level119RightAns", 0.1f);
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // Page 125 uses the page 114 completion sequence with sprite 20.
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[20];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");

                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
					 GameObject sound;
                    sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        System.TimeSpan difference;

                        System.DateTime now = System.DateTime.Now;
                        long install = System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                        System.DateTime installDate = System.DateTime.FromBinary(install);
                        difference = now.Subtract(installDate);

                        Debug.Log("time find  " + difference.TotalMinutes);

                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }

                }
                break;

            case "116":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "117":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                    // Page 117 advances, then requests an interstitial unless ads are removed.
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }
                break;

            case "123":
                if (Input.GetMouseButtonDown(0))
                {
                    // A press stores the arrow's home position and the target's position. On
                    // release, within 30 units snaps and accepts, setting the next level to 124;
                    // otherwise the arrow returns home with no life lost.
                    isLevel113Started = true;
                    LevelDragStartPos = Level118DragStartObj.transform.position;
                    LevelDragEndPos = LevelDragEndObj.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel113Started)
                {
                    if (Vector3.Distance(Level118DragStartObj.transform.position, LevelDragEndPos) < 30f)
                    {
                        Level118DragStartObj.transform.position = LevelDragEndPos;
                        Level122RightAns();
                    }
                    else
                    {
                        Level118DragStartObj.transform.position = LevelDragStartPos;
                    }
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

            case "118":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "115":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "126":
                // Lying face down once, outside cheat mode, queues Level125RightAns after 1 s,
                // which sets the next level to 127.
                if (Input.deviceOrientation == DeviceOrientation.FaceDown && !isFlipActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                {
                    Invoke("Level125RightAns", 1f);
                    isFlipActive = true;
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;
            default:
                break;
        }
    }

    //-----------------------------
    // CompleteAns() method for Gameplay 6 page
    //-----------------------------
    public void CompleteAns()
    {
        GameObject nextLevel;
        // Loads Levels/<n>, where n is the UnLockLevelNo already advanced by a right-answer
        // method, so this is the following level. If the prefab is missing, Resources.Load returns
        // null and Instantiate throws before the old level is removed.
        nextLevel = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
        // The name must be the bare number, because the new level's Update switches on its own
        // object name.
        nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
        // Assigning the parent places the new level after the old one, so the old level stays
        // child 0 and is the one destroyed below.
        nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform;
        nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1f, 1f, 1f);
        // With zero offsets the rect matches its anchor area, which fills the parent when the
        // prefab's anchors stretch.
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        nextLevel.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        // The new level is added before the old one is destroyed, and Destroy takes effect at
        // frame end, so the parent holds exactly the new level afterwards.
        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
        // Cleared because this component lives until the end of the frame; without this, it could
        // run the advance path again before it is destroyed.
        isNextLevelActive = false;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;
        // Every advance adds 300 to CounterTime, after the right-answer method has already saved
        // the pre-bonus value to IqTimer.
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
    }

    //-----------------------------
    // LevelWrongAns() method for Gameplay 6 page
    //-----------------------------
    public void LevelWrongAns()
    {
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LooseLife";
        // Every wrong answer takes 10 off the HUD's CounterTime, on top of the life lost.
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime -= 10f;
        // The stored LifeValue is read fresh each time. An unset value reads 0, so the first miss
        // drops it to −1 and ends the game.
        lifeCount = PlayerPrefs.GetInt("LifeValue");
        lifeCount--;

        PlayerPrefs.SetInt("LifeValue", lifeCount);

        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();

        // Example: LifeValue 2 becomes 1, HUD child 7 is shown and OnWrongAnswer hides it 1 s
        // later. LifeValue 1 becomes 0, HUD child 8 is shown and OnGameOver runs after 1 s.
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

    //-----------------------------
    // OnGameOver() method for Gameplay 6 page
    //-----------------------------
    public void OnGameOver()
    {
        // Replaces the overlay LevelWrongAns opened with the Levelfailed panel, pauses sound,
        // requests an interstitial unless ads are removed, and plays the fail sound.
        hudRef.transform.GetChild(8).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().Levelfailed.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
        {
            AppodealWrapper.SharedWrapper.ShowInterstitial();
        }
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LevelFail";

    }

    //-----------------------------
    // OnWrongAnswer() method for Gameplay 6 page
    //-----------------------------
    public void OnWrongAnswer()
    {
        // Closes the wrong-answer overlay that LevelWrongAns opened one second earlier.
        hudRef.transform.GetChild(7).gameObject.SetActive(false);
    }

    //-----------------------------
    // OnRightFingerDown() method for Gameplay 6 page
    //-----------------------------
    public void OnRightFingerDown()
    {
        // Pointer-down hook for page 111. Update counts child 1's lift only while this stays true.
        isDragR = true;
        Debug.Log("Down"+isDragR);
    }

    //-----------------------------
    // OnRightFingerUp() method for Gameplay 6 page
    //-----------------------------
    public void OnRightFingerUp()
    {
        // Releasing before child 1 has risen 200 units cancels the check until the finger is
        // pressed again.
        isDragR = false;
        Debug.Log("Up"+isDragR);
    }

    //-----------------------------
    // Level107RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level107RightAns()
    {
        Debug.Log("RightAns"+islvl107Done);
        islvl107Done = true;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        // The explanation is read before UnLockLevelNo is overwritten, so it comes from the
        // current level's node. For level 111 that is child index 110 of the XML root's first
        // child, and its first child's inner text is shown.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;

        // Page 111 leads to level 112, which CompleteAns loads on the next press.
        PlayerPrefs.SetInt("UnLockLevelNo", 112);
        // The HUD timer is saved at the moment of the right answer, before CompleteAns adds its
        // 300 bonus.
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        // isIQpause is cleared here and set back to true by CompleteAns when the next level loads.
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level108RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level108RightAns()
    {
        // Runs 1 s after the upside-down trigger on page 113. It follows the same sequence as
        // Level107RightAns, with next level 114.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 114);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level109RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level109RightAns()
    {
        // Same sequence as the other right-answer methods, with next level 115.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 115);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    public void SnapHuman110()
    {
        // Runs 1 s after Level110RightAns shows child 2. It hides child 2 again and sets the next
        // level to 121.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 121);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level110RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level110RightAns()
    {
        // verticalNormalizedPosition is 1 at the top and 0 at the bottom, so 0.01 or less means
        // the list was scrolled to its end. Example: 0.005 passes and starts the 1 s SnapHuman110
        // delay, while 0.3 costs a life.
        if (transform.GetChild(1).GetChild(0).GetComponent<ScrollRect>().verticalNormalizedPosition <= 0.01f)
        {
            transform.GetChild(2).gameObject.SetActive(true);
            Invoke("SnapHuman110", 1.0f);
        }
        else
        {
            LevelWrongAns();
        }
    }

    //-----------------------------
    // Level111TapGreenBtn() method for Gameplay 6 page
    //-----------------------------
    public void Level111TapGreenBtn()
    {
        // The second tap swaps child 1 out for child 2, and the fourth tap accepts with next level
        // 99. The checks are equalities, so taps past four change nothing.
        greenBtnTap++;
        if (greenBtnTap == 2)
        {
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
        }

        if (greenBtnTap == 4)
        {
            Level111RightAns();
        }
    }

    //-----------------------------
    // Level111RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level111RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 99);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level112RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level112RightAns()
    {
        // Runs 1 s after page 99's upside-down trigger, with next level 100.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 100);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level113DragObj() method for Gameplay 6 page
    //-----------------------------
    public void Level113DragObj(GameObject dragG)
    {
        // On level 100, each call makes the passed object the dragged piece, records where it
        // sits, then moves it under the pointer. Update judges the drop on release.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 100)
        {
            isLevel113Started = true;

            LevelDragStartObj = dragG;
            LevelDragStartPos = LevelDragStartObj.transform.position;
            // The pointer position is in screen pixels and is written directly as a world
            // position. This lines up only where canvas units equal screen pixels, as in a
            // screen-space overlay canvas.
            LevelDragStartObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo") == 101)
        {
            // On level 101 each call counts one tap and disables that button, so a button counts
            // only once toward the goal of 3.
            dragCount++;
            dragG.transform.GetComponent<Button>().interactable = false;
        }
    }

    //-----------------------------
    // Level113RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level113RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        // Called when page 100's fifth drop lands. Next level 101; the drag flag is also cleared
        // so a later release is not judged.
        PlayerPrefs.SetInt("UnLockLevelNo", 101);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel113Started = false;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level114CheckAns() method for Gameplay 6 page
    //-----------------------------
    public void Level114CheckAns()
    {
        // A tap counts only in landscape-right. Any other orientation costs a life and leaves
        // dragCount unchanged.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            dragCount++;
        }
        else
        {
            LevelWrongAns();
        }
    }

    //-----------------------------
    // Level114RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level114RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        // Reached from page 101's Update once dragCount hits 3, with next level 102.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 102);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level115FillBlank() method for Gameplay 6 page
    //-----------------------------
    public void Level115FillBlank(string letter)
    {
        // Appends the button's text to the answer shown on child 1.
        transform.GetChild(1).GetComponent<Text>().text += letter.ToString();
    }

    //-----------------------------
    // Level115DeleteAplhabet() method for Gameplay 6 page
    //-----------------------------
    public void Level115DeleteAplhabet()
    {
        // The length guard keeps Remove from throwing on empty text; otherwise the last character
        // is removed.
        if (transform.GetChild(1).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(1).GetComponent<Text>().text = transform.GetChild(1).GetComponent<Text>().text.Remove(transform.GetChild(1).GetComponent<Text>().text.Length - 1);
        }
    }

    //-----------------------------
    // Level115RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level115RightAns()
    {
        // Exact, case-sensitive match against "2000", with no trimming. Any other text costs a
        // life and leaves the typed text in place.
        if (transform.GetChild(1).GetComponent<Text>().text == "2000")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            // A correct "2000" sets the next level to 122.
            PlayerPrefs.SetInt("UnLockLevelNo", 122);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
			 GameObject sound;
            sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    //-----------------------------
    // Level116RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level116RightAns()
    {
        // Runs 1.2 s after the face-down trigger on page 124, with next level 125.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 125);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level117RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level117RightAns()
    {
        // Called once page 110's compass total passes 360, with next level 111.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 111);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level118DragArrow() method for Gameplay 6 page
    //-----------------------------
    public void Level118DragArrow()
    {
        // On level 117 the arrow follows the pointer horizontally only, and child 2's Button
        // component is disabled. On level 123 it follows the pointer freely. Elsewhere it moves
        // horizontally while keeping its current y.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 117)
        {
            transform.GetChild(2).GetComponent<Button>().enabled = false;
            Level118DragStartObj.transform.position = new Vector3(Input.mousePosition.x, Level118DragStartObj.transform.position.y, 0f);
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo") == 123)
        {
            Level118DragStartObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        }
        else
        {
            Level118DragStartObj.transform.position = new Vector3(Input.mousePosition.x, Level118DragStartObj.transform.position.y, 0f);
        }
    }

    //-----------------------------
    // Level118RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level118RightAns()
    {
        // Called when page 122's arrow lands within 20 units, with next level 123.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 123);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level119DragCrcl1() method for Gameplay 6 page
    //-----------------------------
    public void Level119DragCrcl1()
    {
        // Moves circle 1 under the pointer and records that spot. Page 125's release check snaps
        // the circle if it is within 40 units of DragCircle1End; the other three circles work the
        // same way.
        DragCircle1.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        DragCircle1StartPos = DragCircle1.transform.position;
    }

    //-----------------------------
    // Level119DragCrcl2() method for Gameplay 6 page
    //-----------------------------
    public void Level119DragCrcl2()
    {
        DragCircle2.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        DragCircle2StartPos = DragCircle2.transform.position;
    }

    //-----------------------------
    // Level119DragCrcl3() method for Gameplay 6 page
    //-----------------------------
    public void Level119DragCrcl3()
    {
        DragCircle3.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        DragCircle3StartPos = DragCircle3.transform.position;
    }

    //-----------------------------
    // Level119DragCrcl4() method for Gameplay 6 page
    //-----------------------------
    public void Level119DragCrcl4()
    {
        DragCircle4.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        DragCircle4StartPos = DragCircle4.transform.position;
    }

    //-----------------------------
    // Level119RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level119RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        // Next level 126, and child 5 of this level is shown together with the answer panel.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 126);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level120RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level120RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        // Next level 117, and child 5 of this level is also shown.
        PlayerPrefs.SetInt("UnLockLevelNo", 117);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level121RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level121RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        // Same sequence as the other right-answer methods, with next level 118.
        PlayerPrefs.SetInt("UnLockLevelNo", 118);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level122RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level122RightAns()
    {
        // Called when page 123's arrow lands within 30 units, with next level 124.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 124);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    //-----------------------------
    // Level123RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level123RightAns()
    {
        // Exact, case-sensitive match against "COFFEE". A correct answer sets the next level to
        // 119, and anything else costs a life and keeps the typed text.
        if (transform.GetChild(1).GetComponent<Text>().text == "COFFEE")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 119);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
			 GameObject sound;
            sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    //-----------------------------
    // Level123FillBlank() method for Gameplay 6 page
    //-----------------------------
    public void Level123FillBlank(string letter)
    {
        // Same append as Level115FillBlank, on this level's child 1.
        transform.GetChild(1).GetComponent<Text>().text += letter.ToString();
    }

    //-----------------------------
    // Level123DeleteAplhabet() method for Gameplay 6 page
    //-----------------------------
    public void Level123DeleteAplhabet()
    {
        // The length guard keeps Remove from throwing on empty text.
        if (transform.GetChild(1).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(1).GetComponent<Text>().text = transform.GetChild(1).GetComponent<Text>().text.Remove(transform.GetChild(1).GetComponent<Text>().text.Length - 1);
        }
    }

    //-----------------------------
    // Level124RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level124RightAns()
    {
        // Each tap in landscape-right advances the battery sprite: tap 1 shows BateryImage[0] up
        // to tap 4 showing BateryImage[3]. The fourth tap also accepts, with next level 116.
        // Another orientation costs a life without resetting tapCount, and a fifth tap matches no
        // branch.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            tapCount++;
            if (tapCount == 1)
            {
                transform.GetChild(1).GetComponent<Image>().sprite = BateryImage[0];
            }
            else if (tapCount == 2)
            {
                transform.GetChild(1).GetComponent<Image>().sprite = BateryImage[1];
            }
            else if (tapCount == 3)
            {
                transform.GetChild(1).GetComponent<Image>().sprite = BateryImage[2];
            }
            else if (tapCount == 4)
            {
                transform.GetChild(1).GetComponent<Image>().sprite = BateryImage[3];

                hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
                hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
                PlayerPrefs.SetInt("UnLockLevelNo", 116);
                PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
                isNextLevelActive = true;
				 GameObject sound;
                sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                sound.name = "CorrectAnswer";
            }
        }
        else
        {
            LevelWrongAns();
        }
    }

    //-----------------------------
    // Level125RightAns() method for Gameplay 6 page
    //-----------------------------
    public void Level125RightAns()
    {
        // Runs 1 s after the face-down trigger on page 126, with next level 127.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 127);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		 GameObject sound;
        sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    #endregion Public_Methods
}
