/*
 * Runs a set of puzzle levels, each a prefab whose name is its level number and picks one branch
 * of the per-frame switch in Update. Each branch watches its own kind of input, such as compass
 * turning, dragged pieces, a held press, the device's charging state or a scratch-off texture.
 * When a level is solved, a right-answer method shows the HUD answer panel, writes the next level
 * number to the UnLockLevelNo preference and raises isNextLevelActive, so the next click reaches
 * CompleteLevelAns and loads the prefab for that stored number. Three branches instead close out
 * with the level-complete screen. State is shared through instance flags and the HUD's
 * IngameHudHandling component, which Start finds and many methods use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gameplaythree : MonoBehaviour {

    /// <summary>
    /// Start and end positions for the four pieces of level "55". Both are captured on every press,
    /// so a piece that missed returns to where the press found it, and one already snapped in place
    /// gets its target as its new start.
    /// </summary>
    Vector3 Level50PiStartPos;
    Vector3 Level50Z1StartPos;
    Vector3 Level50Z2StartPos;
    Vector3 Level50AStartPos;
    Vector3 Level50PiEndPos;
    Vector3 Level50Z1EndPos;
    Vector3 Level50Z2EndPos;
    Vector3 Level50AEndPos;
    Vector3 Level58StartPos;
    Vector3 Level58EndPos;
    /// <summary>
    /// Raised by any press in level "55" and cleared when any of the four pieces misses its target.
    /// A release is only judged while it is true.
    /// </summary>
    bool isLevel50Started;
    /// <summary>
    /// Each of these placement flags is set when its piece snaps home and is never cleared in this
    /// class, so a placed piece counts for the rest of the level.
    /// </summary>
    bool isDragPi;
    bool isDragZ1;
    bool isDragZ2;
    bool isDragA;
    bool isLevel58Started;
    /// <summary>
    /// Latch for level "63" so that one approach of the stick to its target counts once. It re-arms
    /// only after the stick moves 22 or more units away.
    /// </summary>
    bool isLevelStickStart;
    /// <summary>
    /// Raised by OnBoxRotate through Invoke and consumed at the top of case "52", which resets the
    /// screw sprite.
    /// </summary>
    bool isBoxRotate;
    public Sprite openBox;
    /// <summary>
    /// Index into LineCount of the digit that level "55" shows. It starts at 0 and stays within 0–9
    /// through the plus and minus handlers.
    /// </summary>
    int digitIndex;
    /// <summary>
    /// Counts consecutive frames in which the level "51" piece sits within 100 units of its target.
    /// Any frame outside resets it to 0.
    /// </summary>
    int lockCounter;
    string s;
    public GameObject hudRef;
    public GameObject Level58DragObj;
    public GameObject Level58EndObj;
    public GameObject Level59DragObj;
    public GameObject Level59EndObj;
    public GameObject Level50PiDragObj;
    public GameObject Level50Z1DragObj;
    public GameObject Level50Z2DragObj;
    public GameObject Level50ADragObj;
    public GameObject Level50PiObj;
    public GameObject Level50Z1Obj;
    public GameObject Level50Z2Obj;
    public GameObject Level50AObj;
    public GameObject adsMS3;
    public GameObject RateUsPanel;
    public GameObject adsMS11;
    public Sprite[] Screw;
    /// <summary>
    /// The digits 0–9, indexed by digitIndex to give the text of the level "55" digit picker.
    /// </summary>
    private int[] LineCount = new int[10] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };


    public GameObject Level51DragObjt;
    public GameObject Level51DragObjh;
    public GameObject Level51DragObjr;
    public GameObject Level51DragObje1;
    public GameObject Level51DragObje2;
    public GameObject Level51DragObjc;
    public GameObject Level51DragObjo;
    public GameObject Level51DragObjw;
    public GameObject Level51DragObjs;
    public GameObject Level51EndPost;
    public GameObject Level51EndPosh;
    public GameObject Level51EndPosr;
    public GameObject Level51EndPose1;
    public GameObject Level51EndPose2;
    public GameObject Level51EndPosc;
    public GameObject Level51EndPoso;
    public GameObject Level51EndPosw;
    public GameObject Level51EndPoss;
    Vector3 Level51StartPost;
    Vector3 Level51StartPosh;
    Vector3 Level51StartPosr;
    Vector3 Level51StartPose1;
    Vector3 Level51StartPose2;
    Vector3 Level51StartPosc;
    Vector3 Level51StartPoso;
    Vector3 Level51StartPosw;
    Vector3 Level51StartPoss;
    bool isLevel51Started;
    bool isDragt;
    bool isDragh;
    bool isDragr;
    bool isDrage1;
    bool isDrage2;
    bool isDragc;
    bool isDrago;
    bool isDragw;
    bool isDrags;
    /// <summary>
    /// Shared gate between solving and moving on. Right-answer methods set it, and while it is set
    /// a press in the current Update branch advances the level. CompleteLevelAns clears it.
    /// </summary>
    bool isNextLevelActive;
    /// <summary>
    /// These one-shot flags keep a level's success path from firing again on later frames once it
    /// has started.
    /// </summary>
    bool isLv62Done;
    bool isFingerDown;
    bool isLv60Done;
    bool isLv58Done;
    bool isLv49Done;
    bool isLv59Done;
    /// <summary>
    /// Incremented on each fresh contact in level "63". It is at least 1 after the first increment,
    /// so the first contact already passes the check.
    /// </summary>
    int frog;
    float startHeading;
    /// <summary>
    /// Compass state for level "52". totalTurn holds accumulated degrees and grows while the
    /// heading value falls. For example, a heading going from 20 to 10 adds 10.
    /// </summary>
    float currentHeading;
    float previousHeading;
    float totalTurn; 
    /// <summary>
    /// Seconds the level "46" press has been held. OnLevel52PointerUp resets it to 0.
    /// </summary>
    float fingerTimer;
    /// <summary>
    /// Starts at 5 but is replaced in LevelWrongAns by the number read from the HUD life text
    /// before it is decremented.
    /// </summary>
    int lifeCount = 5;

    // Level62 variable variable ------
    public RawImage img;
    /// <summary>
    /// Working 2048×1536 texture that lv62Drage erases. It is filled from t2 in Start, so t2 itself
    /// is never drawn on.
    /// </summary>
    public Texture2D texture;
    public Texture2D t2;
    /// <summary>
    /// Pixel buffer, first holding t2's pixels and later refilled with the working texture's pixels
    /// after each stroke for counting.
    /// </summary>
    Color32[] pix;
    /// <summary>
    /// Brush radius in texture pixels, so a stroke clears a disc about 2 × brushWidth + 1 pixels
    /// across.
    /// </summary>
    public int brushWidth = 5;
    float posx;
    float posy;
    /// <summary>
    /// Number of fully transparent pixels found after the latest stroke. It is recounted from 0 on
    /// every call.
    /// </summary>
    public int cnt;
    // --------------------

    public static Gameplaythree gamePlay3Instance;

    void Start () {
        // Only the first instance to run Start is stored. A later instance leaves the static field
        // pointing at the earlier one.
        if (gamePlay3Instance == null)
        {
            gamePlay3Instance = this;
        }
        // Relies on a fixed hierarchy: the HUD is the third child of this object's grandparent. If
        // that order changes, every later hudRef call hits the wrong object.
        hudRef = transform.parent.parent.GetChild(2).gameObject;
        // Shows the current level number out of 165. A missing UnLockLevelNo key reads as 1, so
        // the text becomes "1 of 165".
        hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString() + " of 165";

        // The compass level starts location services and the compass, and takes the current heading
        // as its reference. totalTurn starts at 0 so only turning made after loading counts.
        if (PlayerPrefs.GetInt("UnLockLevelNo")==52)
        {
            Input.location.Start();
            Input.compass.enabled = true;
            currentHeading = 0;
            totalTurn = 0;
            startHeading = Input.compass.trueHeading;
            previousHeading = Input.compass.trueHeading;
        } else if (PlayerPrefs.GetInt("UnLockLevelNo") == 65) {

            // Copies the source pixels so the scratch level edits its own texture and leaves the
            // assigned t2 asset unchanged.
            pix = t2.GetPixels32();

            // SetPixels32 needs exactly width × height entries, so t2 must hold 2048 × 1536 =
            // 3,145,728 pixels for the copy to fit.
            texture = new Texture2D(2048, 1536);
            texture.SetPixels32(pix);
            // Apply uploads the pixels to the GPU before the RawImage shows the new texture.
            // Without it the image would not show the copied content.
            texture.Apply();
            img.texture = texture;
        }
        // for cheat level 55 and 
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 55 || PlayerPrefs.GetInt("UnLockLevelNo") == 61)
        {
            // Levels 55 and 61 turn on the Ms3Cheat object, and level 66 turns on Ms11Cheat. In
            // all three cases the HUD's isIQpause is cleared.
            hudRef.transform.GetComponent<IngameHudHandling>().Ms3Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }
        else if(PlayerPrefs.GetInt("UnLockLevelNo") == 66) {
            hudRef.transform.GetComponent<IngameHudHandling>().Ms11Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }


        // Time is Clock Sound Play Function
        hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        // Stopping first makes Play restart the clock animation from its beginning, even when it
        // was already running.
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();
    }

    // Update is called once per frame
    void Update () {

        // CompleteLevelAns names each level it creates after its number, so the object's name
        // decides which puzzle logic runs each frame. A name with no case does nothing here.
        switch (gameObject.name)
        {
            case "52":
                // A pending OnBoxRotate call has set the flag, so the screw sprite drops back to
                // Screw[0]. The band checks below can overwrite it again in the same frame.
                if (isBoxRotate == true)
                {
                    transform.GetChild(1).GetComponent<Image>().sprite = Screw[0];
                    isBoxRotate = false;
                }
                // The heading is accumulated into totalTurn so that the total turn counts, not the
                // raw angle. A jump larger than 100 degrees between frames is taken as a wrap past
                // 0/360 and is corrected by 360. For example, previousHeading 20 and currentHeading
                // 10 add 10 to totalTurn, and previousHeading 10 and currentHeading 350 add 20 to
                // totalTurn.
                currentHeading = Input.compass.trueHeading;
                if (currentHeading < previousHeading && Mathf.Abs(previousHeading - currentHeading) < 100)
                {
                    totalTurn += Mathf.Abs(previousHeading - currentHeading);
                    previousHeading = currentHeading;
                }
                else if (currentHeading > previousHeading && Mathf.Abs(previousHeading - currentHeading) > 100)
                {
                    totalTurn -= Mathf.Abs(previousHeading - currentHeading) - 360;
                    previousHeading = currentHeading;
                }
                else if (currentHeading < previousHeading && Mathf.Abs(previousHeading - currentHeading) > 100)
                {
                    // The mirror case: previousHeading 350 and currentHeading 10 give a difference
                    // of 340, so totalTurn gains 340 − 360 = −20. Equal headings, or a jump of
                    // exactly 100 degrees, match no branch and leave previousHeading unchanged.
                    totalTurn += Mathf.Abs(previousHeading - currentHeading) - 360;
                    previousHeading = currentHeading;
                }
                else if (currentHeading > previousHeading && Mathf.Abs(previousHeading - currentHeading) < 100)
                {
                    totalTurn -= Mathf.Abs(previousHeading - currentHeading);
                    previousHeading = currentHeading;
                }

                // totalTurn is clamped at 0, so turning the other way first cannot build up a debt
                // the player must undo. Each band of totalTurn below picks the screw sprite for the
                // current amount of turning.
                if (totalTurn < 0)
                {
                    totalTurn = 0;
                }
                else if (totalTurn <= 180 && totalTurn > 0)
                {
                    // This runs on every frame while totalTurn is in this band, so OnBoxRotate is
                    // queued many times. Each call only raises isBoxRotate, which the top of this
                    // case uses to reset the sprite to Screw[0].
                    Invoke("OnBoxRotate", 1.5f);
                }
                else if (totalTurn <= 360 && totalTurn > 180)
                {
                    // This band sets Screw[1] on every frame, so it also covers any reset to
                    // Screw[0] made earlier in the same frame.
                    transform.GetChild(1).GetComponent<Image>().sprite = Screw[1];
                }
                else if (totalTurn <= 720 && totalTurn > 360)
                {
                    // Once the level is solved, turning back into this band no longer swaps the
                    // sprite back from Screw[3].
                    if (isLv49Done == false)
                    {
                        transform.GetChild(1).GetComponent<Image>().sprite = Screw[2];
                    }
                }
                else if (totalTurn <= 1080 && totalTurn > 720)
                {
                    // For example, totalTurn 800 falls here. On the first such frame it shows
                    // Screw[3], latches isLv49Done and schedules Level49RightAnswer three seconds
                    // later. Later frames in this band do nothing more.
                    if (isLv49Done == false)
                    {
                        transform.GetChild(1).GetComponent<Image>().sprite = Screw[3];
                        isLv49Done = true;
                        Invoke("Level49RightAnswer", 3);
                        Debug.Log("OneComplate");
                        Debug.Log("TwoComplate");
                    }
                }
                else if (totalTurn <= 1440 && totalTurn > 1080)
                {
                }
                else if (totalTurn > 1440)
                {
                }
                // Each level branch ends with this step: once solved, the next press loads the
                // next level. A press in the frame that sets the flag does not count, because
                // GetMouseButtonDown is checked after the solve.
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "55":
                if (Input.GetMouseButtonDown(0))
                {
                    // Every press in level "55" records where all four pieces and their targets
                    // are at that moment, and these become the reference points for the coming
                    // release.
                    isLevel50Started = true;
                    Level50PiStartPos = Level50PiDragObj.transform.position;
                    Level50PiEndPos = Level50PiObj.transform.position;

                    Level50Z1StartPos = Level50Z1DragObj.transform.position;
                    Level50Z1EndPos = Level50Z1Obj.transform.position;

                    Level50Z2StartPos = Level50Z2DragObj.transform.position;
                    Level50Z2EndPos = Level50Z2Obj.transform.position;

                    Level50AStartPos = Level50ADragObj.transform.position;
                    Level50AEndPos = Level50AObj.transform.position;

                }


                // A release is judged only after a press started the round. Each piece then either
                // snaps onto its target or goes back to its recorded start.
                if (Input.GetMouseButtonUp(0) && isLevel50Started == true)
                {
                    // Distances use the same units as the drag handlers, which put pieces at the
                    // pointer's pixel coordinates. A piece dropped 80 units from its target snaps,
                    // and one dropped 120 away returns.
                    if (Vector3.Distance(Level50PiDragObj.transform.position, Level50PiEndPos) < 100.0f)
                    {
                        Level50PiDragObj.transform.position = Level50PiEndPos;
                        isDragPi = true;
                    }
                    else
                    {
                        Level50PiDragObj.transform.position = Level50PiStartPos;
                        isLevel50Started = false;
                    }


                    if (Vector3.Distance(Level50Z1DragObj.transform.position, Level50Z1EndPos) < 100.0f)
                    {
                        Level50Z1DragObj.transform.position = Level50Z1EndPos;
                        isDragZ1 = true;
                    }
                    else
                    {
                        Level50Z1DragObj.transform.position = Level50Z1StartPos;
                        isLevel50Started = false;
                    }

                    if (Vector3.Distance(Level50Z2DragObj.transform.position, Level50Z2EndPos) < 100.0f)
                    {
                        Level50Z2DragObj.transform.position = Level50Z2EndPos;
                        isDragZ2 = true;
                    }
                    else
                    {
                        Level50Z2DragObj.transform.position = Level50Z2StartPos;
                        isLevel50Started = false;
                    }


                    if (Vector3.Distance(Level50ADragObj.transform.position, Level50AEndPos) < 100.0f)
                    {
                        Level50ADragObj.transform.position = Level50AEndPos;
                        isDragA = true;
                    }
                    else
                    {
                        Level50ADragObj.transform.position = Level50AStartPos;
                        isLevel50Started = false;
                    }

                    // All four flags are needed, but they can come from different releases,
                    // because earlier placements stay set.
                    if (isDragPi == true && isDragA == true && isDragZ1 == true && isDragZ2 == true)
                    {
                        Level50RightAnswer();
                    }
                }

                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }

                break;

            case "59":
                // Level "59" records the start positions of all nine pieces on every press.
                // Targets are read live from their objects at release, so only the starts are
                // stored.
                if (Input.GetMouseButtonDown(0))
                {
                    isLevel51Started = true;
                    Level51StartPost = Level51DragObjt.transform.position;
                    Level51StartPosh = Level51DragObjh.transform.position;
                    Level51StartPosr = Level51DragObjr.transform.position;
                    Level51StartPose1 = Level51DragObje1.transform.position;
                    Level51StartPose2 = Level51DragObje2.transform.position;
                    Level51StartPosc = Level51DragObjc.transform.position;
                    Level51StartPoso = Level51DragObjo.transform.position;
                    Level51StartPosw = Level51DragObjw.transform.position;
                    Level51StartPoss = Level51DragObjs.transform.position;
                }

                // Unlike level "55", a miss here does not clear isLevel51Started. Later releases
                // are still judged until the next press records new starts.
                if (Input.GetMouseButtonUp(0) && isLevel51Started == true)
                {
                    // The snap radius here is 50 units, half that of level "55", so a piece must
                    // be dropped closer to its slot.
                    if (Vector3.Distance(Level51DragObjt.transform.position, Level51EndPost.transform.position) < 50)
                    {
                        Level51DragObjt.transform.position = Level51EndPost.transform.position;
                        isDragt = true;
                    }
                    else
                    {
                        Level51DragObjt.transform.position = Level51StartPost;
                    }


                    if (Vector3.Distance(Level51DragObjh.transform.position, Level51EndPosh.transform.position) < 50.0f)
                    {
                        Level51DragObjh.transform.position = Level51EndPosh.transform.position;
                        isDragh = true;
                    }
                    else
                    {
                        Level51DragObjh.transform.position = Level51StartPosh;
                    }


                    if (Vector3.Distance(Level51DragObjr.transform.position, Level51EndPosr.transform.position) < 50.0f)
                    {
                        Level51DragObjr.transform.position = Level51EndPosr.transform.position;
                        isDragr = true;
                    }
                    else
                    {
                        Level51DragObjr.transform.position = Level51StartPosr;
                    }


                    if (Vector3.Distance(Level51DragObje1.transform.position, Level51EndPose1.transform.position) < 50.0f)
                    {
                        Level51DragObje1.transform.position = Level51EndPose1.transform.position;
                        isDrage1 = true;
                    }
                    else
                    {
                        Level51DragObje1.transform.position = Level51StartPose1;
                    }


                    if (Vector3.Distance(Level51DragObje2.transform.position, Level51EndPose2.transform.position) < 50.0f)
                    {
                        Level51DragObje2.transform.position = Level51EndPose2.transform.position;
                        isDrage2 = true;
                    }
                    else
                    {
                        Level51DragObje2.transform.position = Level51StartPose2;
                    }


                    if (Vector3.Distance(Level51DragObjc.transform.position, Level51EndPosc.transform.position) < 50.0f)
                    {
                        Level51DragObjc.transform.position = Level51EndPosc.transform.position;
                        isDragc = true;
                    }
                    else
                    {
                        Level51DragObjc.transform.position = Level51StartPosc;
                    }

                    if (Vector3.Distance(Level51DragObjo.transform.position, Level51EndPoso.transform.position) < 50.0f)
                    {
                        Level51DragObjo.transform.position = Level51EndPoso.transform.position;
                        isDrago = true;
                    }
                    else
                    {
                        Level51DragObjo.transform.position = Level51StartPoso;
                    }


                    if (Vector3.Distance(Level51DragObjw.transform.position, Level51EndPosw.transform.position) < 50.0f)
                    {
                        Level51DragObjw.transform.position = Level51EndPosw.transform.position;
                        isDragw = true;
                    }
                    else
                    {
                        Level51DragObjw.transform.position = Level51StartPosw;
                    }


                    if (Vector3.Distance(Level51DragObjs.transform.position, Level51EndPoss.transform.position) < 50.0f)
                    {
                        Level51DragObjs.transform.position = Level51EndPoss.transform.position;
                        isDrags = true;
                    }
                    else
                    {
                        Level51DragObjs.transform.position = Level51StartPoss;
                    }

                    // The level is solved only when all nine flags are set. Placements carry over
                    // between releases as in level "55".
                    if (isDragt == true && isDragh == true && isDragr == true && isDrage1 == true && isDrage2 == true
                         && isDragc == true && isDrago == true && isDragw == true && isDrags == true)
                    {
                        Level51RightAnswer();
                    }
                }
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;

            case "46":
                if (isFingerDown == true)
                {
                    // Adds the frame time while the press is held. At 60 frames per second the
                    // 2-second threshold is reached after about 120 frames. Releasing early resets
                    // the count through OnLevel52PointerUp.
                    fingerTimer += Time.deltaTime;
                    Debug.Log(fingerTimer);
                    if (fingerTimer >= 2.0f)
                    {
                        Level52RightAnswer();
                        // Clearing the flag stops the timer, so Level52RightAnswer runs once per
                        // hold even if the finger stays down.
                        isFingerDown = false;
                    }
                }
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;

            case "53":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;

            case "54":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Instead of loading another level, this branch hides itself and the
                        // answer panel and shows the HUD's level-complete screen with MSprites[7]
                        // and the stored tempStr text. It then adds 300 to CounterTime and hides
                        // the HUD.
                        gameObject.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite =
                            hudRef.transform.GetComponent<IngameHudHandling>().MSprites[7];
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text =
                            PlayerPrefs.GetString("tempStr");
                        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                        hudRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                        // Removes the first child under the level parent. Unity destroys it at the
                        // end of the frame, so the rest of this block still runs.
                        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                        // The spawned sound object's name, here "LevelCompletion", is the only
                        // thing that tells it apart from the other sounds spawned from the same
                        // prefab.
                        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                        sound.name = "LevelCompletion";
                        // An interstitial is shown only while the adsremoved preference is 0 or
                        // missing.
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }

                        // The time since the stored InstallTime is worked out and only written to
                        // the log. Nothing else in this block uses it.
                        System.TimeSpan difference = (System.DateTime.Now).Subtract(System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"))));
                        Debug.Log("time find  " + difference.TotalMinutes);

                        // The rate-us panel opens only while RateUsOnce is still 0 or unset.
                        if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                        {
                            hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                        }
                    }
                }
                break;
            case "50":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "61":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "64":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "63":
                if (Input.GetMouseButtonDown(0))
                {
                    // Each press records the stick's current position as the place it returns to
                    // on release, and the target's position as the contact point.
                    isLevel58Started = true;
                    Level58EndPos = Level58EndObj.transform.position;
                    Level58StartPos = Level58DragObj.transform.position;
                }

                // Contact needs the stick within 20 units of the target, the latch open and the
                // level not yet done. The check runs every frame, so contact during a drag counts
                // before release.
                if (Vector3.Distance(Level58DragObj.transform.position, Level58EndPos) <= 20.0f && isLevelStickStart == false && isLv58Done == false)
                {
                    frog++;
                    isLevelStickStart = true;
                    if (frog >= 1)
                    {
                        // The first contact shows the third child of child 1, plays FrogJump on
                        // child 0 and schedules Level58RightAnswer two seconds later. isLv58Done
                        // blocks any repeat.
                        transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        transform.GetChild(1).GetChild(0).GetComponent<Animation>().Play("FrogJump");
                        isLv58Done = true;
                        Invoke("Level58RightAnswer", 2);
                    }
                }
                else if (Vector3.Distance(Level58DragObj.transform.position, Level58EndPos) >= 22.0f)
                {
                    // The gap between 20 and 22 units keeps the latch from flickering. At 21 units
                    // neither branch runs and the latch keeps its state.
                    isLevelStickStart = false;
                }


                if (Input.GetMouseButtonUp(0) && isLevel58Started == true)
                {
                    // Any release returns the stick to the position it had at the last press,
                    // whether or not it touched the target.
                    Level58DragObj.transform.position = Level58StartPos;
                }

                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                        // In this branch an interstitial follows the level load when ads are not
                        // removed. Levels "51" and "57" do the same.
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }
                    }
                }
                break;

            case "51":
                // lv59
                if (Vector3.Distance(Level59DragObj.transform.position, Level59EndObj.transform.position) < 100.0f)
                {
                    // A piece held within 100 units turns red and counts frames. For example, 51
                    // consecutive frames in range, about 0.85 s at 60 fps, pass the "> 50" check.
                    // Leaving the range for one frame turns the piece black and starts the count
                    // over.
                    lockCounter++;
                    Level59DragObj.GetComponent<Image>().color = Color.red;
                }
                else
                {
                    lockCounter = 0;
                    Level59DragObj.GetComponent<Image>().color = Color.black;
                }
                if (lockCounter > 50 && !isLv59Done)
                {
                    Level59RightAnswer();
                    // The animator on child 2 is switched off once the level is solved. isLv59Done
                    // keeps the success path from running again on later frames.
                    transform.GetChild(2).GetComponent<Animator>().enabled = false;
                }

                if (isNextLevelActive == true)
                {
                    // This runs after the range check above, so green wins over red in every frame
                    // once the level is solved.
                    Level59DragObj.GetComponent<Image>().color = Color.green;
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }
                    }
                }
                break;

            case "60":
                // lv60
                bool isCharging = BatteryLevelPlugin.ischarging();
                // The charging state is polled every frame. The first frame that reports charging
                // starts the animator on child 1 and schedules Level60RightAnswer eight seconds
                // later, and isLv60Done stops any repeat.
                if (isCharging && !isLv60Done)
                {
                    isLv60Done = true;
                    transform.GetChild(1).GetComponent<Animator>().enabled = true;
                    Invoke("Level60RightAnswer", 8);
                    Debug.Log("scuccess");
                }
                Debug.Log(isCharging);

                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Same close-out as level "54", with MSprites[8] on the complete screen.
                        gameObject.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite =
                            hudRef.transform.GetComponent<IngameHudHandling>().MSprites[8];
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text =
                            PlayerPrefs.GetString("tempStr");
                        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                        hudRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                        sound.name = "LevelCompletion";
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }

                        System.TimeSpan difference = (System.DateTime.Now).Subtract(System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"))));
                        Debug.Log("time find  " + difference.TotalMinutes);

                        if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                        {
                            hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                        }
                    }
                }
                break;
            case "66":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "65":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Same close-out as levels "54" and "60", with MSprites[9] on the complete
                        // screen.
                        gameObject.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite =
                            hudRef.transform.GetComponent<IngameHudHandling>().MSprites[9];
                        hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text =
                            PlayerPrefs.GetString("tempStr");
                        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                        hudRef.SetActive(false);
                        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                        sound.name = "LevelCompletion";
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }

                        System.TimeSpan difference = (System.DateTime.Now).Subtract(System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("InstallTime"))));
                        Debug.Log("time find  " + difference.TotalMinutes);

                        if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                        {
                            hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                        }
                    }
                }
                break;
            case "62":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;
            case "57":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                        {
                            AppodealWrapper.SharedWrapper.ShowInterstitial();
                        }
                    }
                }
                break;
            case "56":
                if (isNextLevelActive == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        CompleteLevelAns();
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Replaces the current level with the prefab for the level number that a right-answer method
    /// has just stored. For example, after Level50RightAnswer writes 56, this loads "Levels/56" and
    /// names it "56", so the new object's Update runs case "56".
    /// </summary>
    public void CompleteLevelAns()
    {
        GameObject nextLevel = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
        nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
        // Setting the parent adds the new level as the last child, so the first child removed
        // below is the older level, provided one was already there.
        nextLevel.transform.parent = hudRef.GetComponent<IngameHudHandling>().LevelParentRef.transform;
        nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1f, 1f, 1f);
        // Zero offsets make the RectTransform's edges match its anchors, so the new level takes
        // the size its anchors give it inside the parent.
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        nextLevel.transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        // Destroy is deferred to the end of the frame, so the lines after this one still run even
        // when the destroyed object is this one.
        Destroy(hudRef.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);

        isNextLevelActive = false;
        hudRef.GetComponent<IngameHudHandling>().isIQpause = true;
        // Each level change adds 300 to the HUD's CounterTime and sets isIQpause. LevelWrongAns
        // takes 10 from the same counter.
        hudRef.GetComponent<IngameHudHandling>().CounterTime += 300;

    }
    /// <summary>
    /// Handles a wrong answer by taking 10 from CounterTime and one life. The life count is read
    /// from the HUD text, so that text must hold a plain integer or int.Parse throws. For example,
    /// "3" becomes 2 and shows the wrong-answer marker, while "1" becomes 0 and leads to game over.
    /// </summary>
    public void LevelWrongAns()
    {
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LooseLife";
        hudRef.GetComponent<IngameHudHandling>().CounterTime -= 10;
        lifeCount = int.Parse(hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text);
        lifeCount--;
        // The new count is saved to the LifeValue preference and then read back into the HUD text,
        // so the display and the stored value match.
        PlayerPrefs.SetInt("LifeValue", lifeCount);
        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
        if (lifeCount <= 0)
        {
            hudRef.transform.GetChild(8).gameObject.SetActive(true);
            // The game-over marker (HUD child 8) shows for one second before OnGameOver opens the
            // failed screen. A wrong answer with lives left shows child 7 and hides it after one
            // second.
            Invoke("OnGameOver", 1);
        }
        else
        {
            hudRef.transform.GetChild(7).gameObject.SetActive(true);
            Invoke("OnWrongAnswer", 1);
        }

    }
    /// <summary>
    /// Hides the game-over marker, shows the HUD's Levelfailed screen, pauses the HUD sound and
    /// plays "LevelFail".
    /// </summary>
    public void OnGameOver()
    {
        hudRef.transform.GetChild(8).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().Levelfailed.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
        if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
        {
            // StaticClass.levelfailed is set only on the path where an interstitial is shown, that
            // is, when ads are not removed.
            StaticClass.levelfailed = true;
            AppodealWrapper.SharedWrapper.ShowInterstitial();
        }
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LevelFail";

    }
    public void OnWrongAnswer()
    {
        hudRef.transform.GetChild(7).gameObject.SetActive(false);
    }

    /// <summary>
    /// Scheduled through Invoke from case "52". It only raises isBoxRotate, and Update does the
    /// sprite reset.
    /// </summary>
    public void OnBoxRotate()
    {
        isBoxRotate = true;
    }

    /// <summary>
    /// Solve path for the compass puzzle. It reads the answer text for the current level, then
    /// moves UnLockLevelNo to 53, saves CounterTime as IqTimer, shows openBox and arms the
    /// next-level press. Unlike the other right-answer methods, it spawns no sound.
    /// </summary>
    public void Level49RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        // The answer node is chosen by the current level number minus one, so the lookup must come
        // before UnLockLevelNo is overwritten. For example, level 52 reads child node 51.
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 53);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).GetComponent<Image>().sprite = openBox;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isBoxRotate = false;
    }
    /// <summary>
    /// Solve path for the four-piece drag puzzle. It shows the answer panel and sets UnLockLevelNo
    /// to 56.
    /// </summary>
    public void Level50RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 56);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Drag callbacks move a piece to the pointer's screen position with z set to 0. Dropping and
    /// snapping are judged in Update on release.
    /// </summary>
    public void Level50OnDragPi()
    {
        Level50PiDragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level50OnDragZ1()
    {
        Level50Z1DragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level50OnDragZ2()
    {
        Level50Z2DragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level50OnDragA()
    {
        Level50ADragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Dragt()
    {
        Level51DragObjt.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Dragh()
    {
        Level51DragObjh.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Dragr()
    {
        Level51DragObjr.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Drage1()
    {
        Level51DragObje1.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Drage2()
    {
        Level51DragObje2.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Dragc()
    {
        Level51DragObjc.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Drago()
    {
        Level51DragObjo.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Dragw()
    {
        Level51DragObjw.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    public void Level51Drags()
    {
        Level51DragObjs.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    /// <summary>
    /// Solve path for the nine-piece puzzle. It sets UnLockLevelNo to 60 and shows child 2 of the
    /// level.
    /// </summary>
    public void Level51RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 60);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Pressing starts the hold timer that Update advances in case "46".
    /// </summary>
    public void OnLevel52PointerDown()
    {
        isFingerDown = true;
    }

    /// <summary>
    /// Releasing resets the timer, so only one unbroken hold of two seconds solves the level.
    /// </summary>
    public void OnLevel52PointerUp()
    {
        fingerTimer = 0;
        isFingerDown = false;
    }



    /// <summary>
    /// Solve path for the held-press puzzle. It sets UnLockLevelNo to 47 and shows child 2.
    /// </summary>
    public void Level52RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 47);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Sets UnLockLevelNo to 54. No code shown here calls it.
    /// </summary>
    public void Level53RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 54);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Sets UnLockLevelNo to 55. No code shown here calls it.
    /// </summary>
    public void Level54RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 55);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Runs half a second after a correct digit answer. It sets UnLockLevelNo to 51 and shows child
    /// 1.
    /// </summary>
    public void DeleyLevel55()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 51);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Checks the digit picker's text (child 7, first child) against "2". A match shows child 2 and
    /// delays the solve by 0.5 s, and any other text costs a life through LevelWrongAns.
    /// </summary>
    public void Level55RIghtAnswer()
    {
        if (transform.GetChild(7).GetChild(0).GetComponent<Text>().text == "2")
        {
            transform.GetChild(2).gameObject.SetActive(true);
            Invoke("DeleyLevel55", 0.5f);
        }
        else
        {
            LevelWrongAns();
        }
    }

    public void Level55PlusAlphabet()
    {
        // This cycles the digit through 0–9. digitIndex goes up while it is at most 8
        // (LineCount.Length − 2), and from 9 it wraps to 0.
        if (digitIndex <= (LineCount.Length - 2))
        {
            digitIndex++;
            transform.GetChild(7).GetChild(0).GetComponent<Text>().text = LineCount[digitIndex].ToString();
        }
        else
        {
            digitIndex = 0;
            transform.GetChild(7).GetChild(0).GetComponent<Text>().text = LineCount[digitIndex].ToString();
        }
    }

    public void Level55MinusAlphbet()
    {
        if (digitIndex >= 1)
        {
            digitIndex--;
            transform.GetChild(7).GetChild(0).GetComponent<Text>().text = LineCount[digitIndex].ToString();
        }
        else
        {
            // Below 0 the index wraps to the top, so pressing minus at 0 shows 9, the mirror of
            // plus wrapping 9 to 0.
            digitIndex = LineCount.Length - 1;
            transform.GetChild(7).GetChild(0).GetComponent<Text>().text = LineCount[digitIndex].ToString();
        }
    }

    /// <summary>
    /// Checks the typed answer held in child 14's text. At level 66 the exact, case-sensitive
    /// answer is "A" and leads to 67. Any other level expects "MAP" and leads to 62, with no
    /// correct-answer sound. A mismatch costs a life.
    /// </summary>
    public void Level56RightAns()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 66)
        {
            if (transform.GetChild(14).GetComponent<Text>().text == "A")
            {
                hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

                hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                                  ChildNodes[0].InnerText;

                PlayerPrefs.SetInt("UnLockLevelNo", 67);
                PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
                isNextLevelActive = true;

                GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                sound.name = "CorrectAnswer";
            }
            else
            {
                LevelWrongAns();
            }
        }
        else
        {
            if (transform.GetChild(14).GetComponent<Text>().text == "MAP")
            {
                hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

                hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                                  ChildNodes[0].InnerText;

                PlayerPrefs.SetInt("UnLockLevelNo", 62);
                PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
                hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
                isNextLevelActive = true;
            }
            else
            {
                LevelWrongAns();
            }
        }
    }
    /// <summary>
    /// Appends the button's letter to the typed answer. There is no length limit, so repeated
    /// presses keep growing the text.
    /// </summary>
    public void Level56FillBlank(string letter)
    {
        transform.GetChild(14).GetComponent<Text>().text += letter.ToString();
    }
    public void Level56DeleteAplhabet()
    {
        if (transform.GetChild(14).GetComponent<Text>().text.Length > 0)
        {
            // Removes only the last character. The length check above means an empty answer stays
            // empty.
            transform.GetChild(14).GetComponent<Text>().text = transform.GetChild(14).GetComponent<Text>().text.Remove(transform.GetChild(14).GetComponent<Text>().text.Length - 1);
        }
    }
    /// <summary>
    /// Sets UnLockLevelNo to 65 and shows child 2. No code shown here calls it.
    /// </summary>
    public void Level57RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 65);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Moves the level "63" stick to the pointer. Update checks contact every frame and puts the
    /// stick back on release.
    /// </summary>
    public void Level58OnSticDrag()
    {
        Level58DragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }

    /// <summary>
    /// Called two seconds after the frog jumps. It sets UnLockLevelNo to 64 and shows child 2.
    /// </summary>
    public void Level58RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 64);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Sets isLv59Done first so the Update check cannot call it again, colours the piece green and
    /// sets UnLockLevelNo to 52.
    /// </summary>
    public void Level59RightAnswer()
    {
        isLv59Done = true;
        Level59DragObj.GetComponent<Image>().color = Color.green;
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 52);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
    /// <summary>
    /// Moves the level "51" piece to the pointer. Update decides from its distance each frame
    /// whether it counts toward the 51-frame hold.
    /// </summary>
    public void Level59OnDrag()
    {
        Level59DragObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
    }
    public void Level60RightAnswer()
    {
        // Stops the animator that case "60" started eight seconds earlier, then sets UnLockLevelNo
        // to 61.
        transform.GetChild(1).GetComponent<Animator>().enabled = false;
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 61);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Erases a disc of the working texture under the pointer, then counts transparent pixels to
    /// decide whether enough has been scratched. It uses the texture that Start builds only when
    /// UnLockLevelNo is 65.
    /// </summary>
    public void lv62Drage()
    {
        cnt = 0;
        Vector2 pixelUV = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Screen position is scaled to texture pixels. On a 1080-pixel-wide screen, for example, x
        // 540 maps to 540 / 1080 × 2048 = 1024.
        posx = (Input.mousePosition.x / Screen.width) * 2048;
        posy = (Input.mousePosition.y / Screen.height) * 1536;

        int x = (int)posx;
        int y = (int)posy;

        for (int v = 0; v <= brushWidth; v++)
        {
            // For each column offset v, rows reach ceil(√(w² − v²)), which traces a disc. With
            // brushWidth 5 and v 3 this is ceil(√16) = 4, so rows 0–4 are cleared.
            for (int h = 0, y2 = (int)Mathf.Ceil(Mathf.Sqrt((brushWidth * brushWidth) - (v * v))); h <= y2; h++)
            {

                int px = x + v; // x + x
                int nx = x - v; // x - x
                int py = y + h; // y + y
                int ny = y - h; // y - y
                // Four mirrored writes cover all quadrants around the centre. The colour has alpha
                // 0, which is what the count below looks for.
                texture.SetPixel(px, py, new Color32(255, 255, 255, 0));
                texture.SetPixel(nx, py, new Color32(255, 255, 255, 0));
                texture.SetPixel(px, ny, new Color32(255, 255, 255, 0));
                texture.SetPixel(nx, ny, new Color32(255, 255, 255, 0));
            }
        }
        // Apply makes the strokes visible and keeps GetPixels32 reading the edited pixels back.
        texture.Apply();
        pix = texture.GetPixels32();

        // Every stroke rescans all 3,145,728 pixels, since cnt is rebuilt from 0 each time.
        for (int i = 0; i < pix.Length; i++)
        {
            if (pix[i].a == 0)
            {
                cnt++;
            }
        }

        // The level is solved once fewer than 15000 pixels keep any alpha, that is, cnt above
        // 3,145,728 − 15000 = 3,130,728. isLv62Done makes the success path run once.
        if (cnt > (pix.Length - 15000) && !isLv62Done)
        {
            Level62RightAnswer();
            isLv62Done = true;
            transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
            Debug.Log("Success");
        }

    }

    /// <summary>
    /// Solve path for the scratch puzzle. It sets UnLockLevelNo to 66, so the next level loaded is
    /// "66".
    /// </summary>
    public void Level62RightAnswer()
    {
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 66);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
       
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    // level63 complete
    public void Level63RightAnswer()
    {
        // Sets UnLockLevelNo to 63 and shows child 2. No code shown here calls it.
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 63);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    // level64 complete
    public void Level64RightAnswer()
    {
        // Sets UnLockLevelNo to 58 and shows child 5. No code shown here calls it.
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 58);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    // level65 complete
    public void Level65RightAnswer()
    {
        // Sets UnLockLevelNo to 57 and shows child 1. No code shown here calls it.
        hudRef.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[(PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1)].
                                                          ChildNodes[0].InnerText;

        PlayerPrefs.SetInt("UnLockLevelNo", 57);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(1).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

}
