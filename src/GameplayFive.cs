/*
 * Runs a group of one-screen puzzle levels. Each level prefab is named by its level number, and
 * Update switches on that name to read the input the level needs: drags, swipes, a rope cut by
 * raycast, a shake, a tilt, or a held pedal that drives a car. A solved puzzle calls a
 * LevelNNRightAns handler. It shows the answer panel, stores the next level number in the
 * UnLockLevelNo preference and raises isNextLevelActive. The next press calls CompleteAns to swap
 * in that level's prefab, or for a few levels shows the completion panel instead. LevelWrongAns
 * takes a stored life and some time on each wrong move.
 */
using UnityEngine;
using Facebook.Unity;
using System;
using UnityEngine.UI;
using UIAddons;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// The switch on gameObject.name matches the names CompleteAns gives to instantiated level prefabs,
/// so this component works from the root of a level object. Level elements are reached by child
/// index, so a prefab's child order must match the indices used below. The number in a handler's
/// name does not match the level that calls it; case "105", for instance, calls Level98RightAns.
/// </summary>
public class GameplayFive : MonoBehaviour
{
    float Level21Timer = 0;

    public bool isLevel95Done;

    /// <summary>
    /// acceleration is the latest accelerometer sample with z dropped.
    /// </summary>
    Vector3 acceleration = Vector3.zero;
    /// <summary>
    /// deltaAcceleration is the gap between that sample and the slow running average in
    /// lowPassValue, which the shake test in case "97" uses.
    /// </summary>
    Vector3 deltaAcceleration = Vector3.zero;
    public Sprite dustbinImage;

    /// <summary>
    /// Captured on each press in case "95": where the draggable sat before the drag, so it can be
    /// sent back.
    /// </summary>
    Vector3 Level89StartPos;
    /// <summary>
    /// Target the draggable in case "95" must reach, within 30 units, for the answer to count.
    /// </summary>
    Vector3 Level89EndPos;

    /// <summary>
    /// Shared by the drag and swipe cases "93", "102", "104", "112" and "109": the draggable's
    /// position at the last press.
    /// </summary>
    Vector3 Level90StartPos;
    /// <summary>
    /// Drop target recorded at the last press in cases "104", "112" and "109".
    /// </summary>
    Vector3 Level90EndPos;

    /// <summary>
    /// Cached target for the car in case "105"; Start sets it only when the stored level is 105 or
    /// 106.
    /// </summary>
    Vector3 carEndPos;
    /// <summary>
    /// Screen position of the press that begins a cut in case "103".
    /// </summary>
    Vector3 stPosition;
    /// <summary>
    /// Screen position of the release that ends the cut; together with stPosition it gives the ray
    /// that is cast.
    /// </summary>
    Vector3 endPosition;
    public Vector3 iceCubeStartPos;
	/// <summary>
	/// Index into TotalNumeric for the digit picker. The picker methods keep it between 0 and 5
	/// once it is in that range, so a starting value outside it would index past the array.
	/// </summary>
	public int i;

    public Texture2D texture;
    public Texture2D t2;

    public RawImage img;

    float posx;
    float posy;
    public int brushWidth = 5;
    private Color32[] pix;

    /// <summary>
    /// Overwritten from the LifeValue preference on every wrong answer, so the starting 5 is never
    /// what decides game over.
    /// </summary>
    int lifeCount = 5;
    /// <summary>
    /// Correct ropes cut in case "103"; three of them solve the level, and no cut is judged after
    /// that.
    /// </summary>
    int ropCount = 0;

    public GameObject hudRef;
    public GameObject Level89DragStart;
    public GameObject Level89dragEnd;

    public GameObject Level90DragStart;

    public GameObject Level96DragStart;
    public GameObject Level96DragEnd;

    public GameObject carRef;
    public GameObject carEndRef;
    public GameObject iceRef;
    public GameObject brokenIceref;
    public GameObject r1;
    public GameObject adsMS3;
    public GameObject RateUsPanel;
    public GameObject adsMS11;

    /// <summary>
    /// Digits the picker cycles through in order; Level102RightAns accepts when the shown text is
    /// "3".
    /// </summary>
    int[] TotalNumeric = { 0, 1, 2, 3, 4, 5 };

    /// <summary>
    /// Set when the draggable in case "104" is dropped within 50 units of its target.
    /// Level96RightAns needs it together with the digit 4.
    /// </summary>
    bool is4Placed = false;
    /// <summary>
    /// Lets case "90" complete only on a frame after the one that solved it, so the solving press
    /// cannot also move on.
    /// </summary>
    bool isLevel88Done = false;
    /// <summary>
    /// True while the first text of case "90" is pressed.
    /// </summary>
    bool isTapAllTxt = false;
    /// <summary>
    /// True while the second text of case "90" is pressed; both true in the same frame solves the
    /// level.
    /// </summary>
    bool isTapColorTxt = false;

    /// <summary>
    /// Raised by each right-answer handler when it accepts. While it is true, the next press in
    /// Update moves on, and CompleteAns lowers it again.
    /// </summary>
    bool isNextLevelActive = false;

    bool isLv86Done = false;

    bool isLevel85Started = false;
    bool isLevel89Started = false;
    bool isLevel90Started = false;
    /// <summary>
    /// Held pedal state for the car cases. The pointer handlers set and clear it, and it is cleared
    /// when the car arrives.
    /// </summary>
    bool isAccOn = false;
    /// <summary>
    /// Keeps the arrival check from calling the answer handler again on later frames.
    /// </summary>
    bool isCarReached = false;
    bool islvl100Done = false;
    /// <summary>
    /// Set by Level104RightAns; from then on, tilt no longer scrolls in case "94".
    /// </summary>
    bool isTiltActive = false;

    /// <summary>
    /// Makes a shake in case "97" count once: it is cleared on the first reading past the
    /// threshold.
    /// </summary>
    public bool isShakeActive = true;
    private Vector3 lowPassValue = Vector3.zero;
    /// <summary>
    /// Compared against squared magnitudes. Start squares it for level 97, so the test acts as 1.5
    /// on the plain magnitude (1.5 × 1.5 = 2.25).
    /// </summary>
    private float shakeDetectionThreshold = 1.5f;

    /// <summary>
    /// Weight of each new sample in the running average. At 1/60, about 0.0167, the average moves a
    /// sixtieth of the way to the current reading each frame.
    /// </summary>
    private float lowPassFilterFactor = 1.0f / 60;


    float startHeading;
    float currentHeading;
    float previousHeading;
    float totalTurn;

    /// <summary>
    /// Replacement sprites by index: 0 Black, 1 Red, 2 Blue, 3 Pink, 4 Orange, matching level
    /// children 1 to 5 in case "103".
    /// </summary>
    public Sprite[] Rops;

    /// <summary>
    /// True between a press and its release in case "103", so a second press during a drag does not
    /// move the start point.
    /// </summary>
    bool isDrage;

    bool islv94Done = false;

    /// <summary>
    /// Only the first instance to run Start is stored here; later instances leave it unchanged.
    /// </summary>
    public static GameplayFive gamePlay5Instance;

    void Start()
    {
        // A later level instance does not replace an instance already stored.
        if (gamePlay5Instance == null)
        {
            gamePlay5Instance = this;
        }

        // The HUD is the third child of this object's grandparent; all HUD access below goes
        // through this reference.
        hudRef = transform.parent.parent.GetChild(2).gameObject;

        // Shows progress as "N of 165". Level 1 is shown when no level number is stored.
        hudRef.transform.GetComponent<IngameHudHandling>().iqQuestionText.text = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString() + " of 165";

        // Level 97 is the shake level. Squaring the threshold lets it be compared with
        // sqrMagnitude. Seeding the average with the current reading keeps the first frames from
        // counting as a shake.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 97)
        {
            shakeDetectionThreshold *= shakeDetectionThreshold;
            lowPassValue = Input.acceleration;
        }
            

        // For level 91 the location service and compass are started. The heading fields take the
        // current true heading as their starting point.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 91)
        {
            Input.location.Start();
            Input.compass.enabled = true;

            currentHeading = 0;
            totalTurn = 0f;
            startHeading = Input.compass.trueHeading;
            previousHeading = Input.compass.trueHeading;
        }

        hudRef = transform.parent.parent.GetChild(2).gameObject;

        // Levels 105 and 106 read the car's target once here; case "105" measures its arrival
        // against this cached position.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 105)
        {
            carEndPos = carEndRef.transform.position;
        }

        if (PlayerPrefs.GetInt("UnLockLevelNo") == 106)
        {
            carEndPos = carEndRef.transform.position;
        }

        if (PlayerPrefs.GetInt("UnLockLevelNo") == 108)
        {
            Debug.Log(iceCubeStartPos);
       }

        // These levels show the HUD's Ms11Cheat object and clear isIQpause, which CompleteAns set
        // while loading them.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 91 || PlayerPrefs.GetInt("UnLockLevelNo") == 96 || PlayerPrefs.GetInt("UnLockLevelNo") == 102 || PlayerPrefs.GetInt("UnLockLevelNo") == 107)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().Ms11Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }

        // Stop before Play makes the HUD animation restart from its first frame instead of
        // carrying on from wherever it was.
        hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Runs each frame. The branch is chosen by this object's name, which CompleteAns set to the
    /// level number. Most branches end with the same check: once a handler has raised
    /// isNextLevelActive, the next press moves on.
    /// </summary>
    void Update()
    {
        switch (gameObject.name)
        {
            // Levels "91", "79", "96", "87", "92" and "89" read no input here; their puzzles are
            // answered through the public handlers, and Update only waits for the press that moves
            // on.
            case "91":

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "79":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "90":

                // Level "90" is solved by holding both texts at once. The flags are cleared after
                // the answer so it fires once. isLevel88Done is forced false on that frame, and
                // every other frame sets it true.
                if (isTapAllTxt && isTapColorTxt && !isNextLevelActive)
                {
                    Level88RightAns();
                    isTapAllTxt = false;
                    isTapColorTxt = false;
                    isLevel88Done = false;
                }
                else
                {
                    isLevel88Done = true;
                }

                // This level shows the completion panel instead of loading a next prefab. It adds
                // the same 300 to CounterTime, hides the HUD and destroys the current level.
                if (isNextLevelActive && Input.GetMouseButtonDown(0) && isLevel88Done)
                {
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    // Child 6/0 of the panel gets a sprite picked from MSprites by index, and
                    // child 1/0 gets the text of the tempStr preference.
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[14];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);

                    // Destroy takes effect at the end of the frame, so the code below still runs
                    // on this frame.
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);

                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    isLevel88Done = false;
                    // An interstitial is shown unless the adsremoved preference is set.
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    TimeSpan difference;

                    // The minutes since install are worked out only for the log. InstallTime must
                    // hold a number written by DateTime.ToBinary, because Convert.ToInt64 throws
                    // on an empty or non-numeric string.
                    DateTime now = DateTime.Now;
                    long install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    DateTime installDate = DateTime.FromBinary(install);

                    difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);
                    // The rate panel opens on this completion whenever RateUsOnce is still 0.
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            case "95":

                // Each press records the draggable's home and its target. Level89DragObj moves the
                // draggable itself.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel89Started = true;

                    Level89EndPos = Level89dragEnd.transform.position;
                    Level89StartPos = Level89DragStart.transform.position;
                }
                // On release the draggable must lie within 30 units of the target. If so,
                // Level89RightAns snaps it there; otherwise it returns to where the press found
                // it. isLevel89Started keeps a release with no recorded press from being judged.
                if (Input.GetMouseButtonUp(0) && isLevel89Started)
                {
                    if (Vector3.Distance(Level89DragStart.transform.position, Level89EndPos) < 30)
                    {
                        Level89RightAns();
                    }
                    else
                    {
                        Level89DragStart.transform.position = Level89StartPos;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // Same completion sequence as case "90", using MSprites[15].
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[15];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
                        hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    TimeSpan difference;

                    DateTime now = DateTime.Now;
                    long install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    DateTime installDate = DateTime.FromBinary(install);

                    difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }
                break;

            case "93":
                // Swipe test: the press records the object's position, and a release more than 100
                // units away solves the level. Example: a drag from (50, 200) to (50, 320) moves
                // it 120 units and passes.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel90Started = true;

                    Level90StartPos = Level90DragStart.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel90Started && Vector3.Distance(Level90DragStart.transform.position, Level90StartPos) > 100)
                {
                    Level90RightAns();
                }
                else { }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // Here an interstitial follows the move to the next level.
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                }

                break;

            case "96":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "102":
                // Same swipe test with a 130-unit limit. Level92DragObj moves the object only
                // vertically, so only the y change counts: 200 to 300 fails, while 200 to 340 (140
                // units) passes.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel90Started = true;

                    Level90StartPos = Level90DragStart.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel90Started && Vector3.Distance(Level90DragStart.transform.position, Level90StartPos) > 130)
                {
                    Level92RightAns();
                }
                else { }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "88":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // After moving on, the RightAnRef element at child 0/4 that Level93RightAns
                    // switches on is hidden again.
                    CompleteAns();
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
                }
                break;
            case "103":

                // A cut starts only when no drag is under way, so the start point stays at the
                // first press.
                if (Input.GetMouseButtonDown(0) && !isDrage)
                {
                    stPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                    isDrage = true;
                }
                // The release casts a ray from the start point toward the end point, in screen
                // coordinates, reaching only as far as the swipe. Example: a press at (100, 200)
                // and a release at (400, 200) give direction (300, 0, 0) and a reach of 300.
                if (Input.GetMouseButtonUp(0) && isDrage && ropCount < 3)
                {
                    endPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

                    isDrage = false;

                    Ray ray = new Ray(stPosition, endPosition - stPosition);
                    RaycastHit hit;
                    // Only the first collider the ray hits is judged. Black and Pink show their
                    // replacement sprite and cost a life. Red, Blue and Orange count toward the
                    // three.
                    if (Physics.Raycast(ray, out hit, (endPosition - stPosition).magnitude))
                    {
                        if (hit.collider.name == "Black")
                        {
                            transform.GetChild(1).GetComponent<Image>().sprite = Rops[0];
                            LevelWrongAns();

                        }
                        else if (hit.collider.name == "Red" && transform.GetChild(2).GetComponent<Image>().sprite != Rops[1])
                        {
                            // A correct rope counts once: only while it still shows its uncut sprite.
                            ropCount++;
                            transform.GetChild(2).GetComponent<Image>().sprite = Rops[1];
                        }
                        else if (hit.collider.name == "Blue" && transform.GetChild(3).GetComponent<Image>().sprite != Rops[2])
                        {
                            ropCount++;
                            transform.GetChild(3).GetComponent<Image>().sprite = Rops[2];
                        }
                        else if (hit.collider.name == "Pink")
                        {
                            transform.GetChild(4).GetComponent<Image>().sprite = Rops[3];
                            LevelWrongAns();
                        }
                        else if (hit.collider.name == "Orange" && transform.GetChild(5).GetComponent<Image>().sprite != Rops[4])
                        {
                            ropCount++;
                            transform.GetChild(5).GetComponent<Image>().sprite = Rops[4];
                        }
                    }
                }

                // islv94Done lets the delayed answer be scheduled only once. Without it, a new
                // Invoke would be queued every frame while ropCount stays at 3 or more.
                if (ropCount >= 3 && !islv94Done)
                {
                    islv94Done = true;
                    Invoke("Level94RightAns", 1f);
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "97":

                // Shake detection: lowPassValue follows the reading slowly, so the difference from
                // it is the sudden part of the motion.
                acceleration = new Vector3(Input.acceleration.x, Input.acceleration.y, 0);
                lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
                deltaAcceleration = acceleration - lowPassValue;

                // A second test compares the vertical reading alone against a value smoothed one
                // step further.
                Vector3 verticalAcceleration = new Vector3(0, Input.acceleration.y, 0);

                Vector3 filteredValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);

                Vector3 verticalDelta = verticalAcceleration - filteredValue;

                // Example: an average of (0, -1, 0) and a jolt to (2, -1, 0) move the average to
                // about (0.033, -1, 0). The delta of about (1.967, 0, 0) has a sqrMagnitude near
                // 3.87, over 2.25, so it counts.
                if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || verticalDelta.sqrMagnitude >= shakeDetectionThreshold)
                {
                    // No shake counts while the HUD reports isCheatActive, and at most one counts
                    // per instance, since isShakeActive is not set again.
                    if (isShakeActive && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive)
                    {
                        isLevel95Done = true;
                        isShakeActive = false;

                        // Reveals and starts the animation of children 2 onward, and sets child 1
                        // to dustbinImage; that sprite is set again on each pass with the same
                        // value.
                        for (int i = 2; i <= transform.childCount - 1; i++)
                        {
                            transform.GetChild(i).gameObject.SetActive(true);
                            transform.GetChild(i).GetComponent<Animation>().enabled = true;
                            transform.GetChild(1).GetComponent<Image>().sprite = dustbinImage;
                        }
                    }
                }

                // Clearing the flag in the same frame queues a single delayed Level95RightAns.
                // Because the field is public, setting it from outside leads here as well.
                if (isLevel95Done)
                {
                    Debug.Log(PlayerPrefs.GetInt("UnLockLevelNo", 1));
                    Invoke("Level95RightAns", .5f);
                    isLevel95Done = false;
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "104":

                // Puts the root canvas in overlay mode on every frame while this level runs.
                transform.parent.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;

                // The press records the draggable's home and its target.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel90Started = true;

                    Level90EndPos = Level96DragEnd.transform.position;
                    Level90StartPos = Level96DragStart.transform.position;
                }
                // A drop within 50 units of the target only marks the 4 as placed; Level96RightAns
                // judges the level later, together with the tapped digit. A farther drop sends the
                // draggable back.
                if (Input.GetMouseButtonUp(0) && isLevel90Started)
                {
                    if (Vector3.Distance(Level96DragStart.transform.position, Level96DragEnd.transform.position) < 50)
                    {
                        is4Placed = true;
                    }
                    else
                    {
                        Level96DragStart.transform.position = Level90StartPos;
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

            case "87":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "105":

                // While the pedal is held the car moves 4 units right each frame, so its speed
                // follows the frame rate.
                if (isAccOn)
                {
                    carRef.transform.Translate(Vector3.right * 4);
                    Debug.Log(Vector3.Distance(carRef.transform.position, carEndPos));
                }

                // The car arrives at any point within 18 units of the cached target. A step of 4
                // is shorter than the 36-unit span across the target, so a straight pass through
                // it is caught. isCarReached limits the answer to one call.
                if (Vector3.Distance(carRef.transform.position, carEndPos) < 18f && !isCarReached)
                {
                    isAccOn = false;
                    isCarReached = true;
                    Level98RightAns();
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "106":

                // Mirror of case "105": the car moves left and arrives once its x falls below 190.
                if (isAccOn)
                {
                    carRef.transform.Translate(Vector3.left * 4);
                    Debug.Log(carRef.transform.position.x);
                }

                if (carRef.transform.position.x < 190 && !isCarReached)
                {
                    Debug.Log("CarEnter");
                    isAccOn = false;
                    isCarReached = true;
                    Level99RightAns();
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    // Ends with the completion panel, as in case "90", using MSprites[17].
                    islvl100Done = false;
                    hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[17];
                    hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
                    hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
                    hudRef.SetActive(false);
                    Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);

                    hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause();
                    GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
                    sound.name = "LevelCompletion";
                    if (PlayerPrefs.GetInt("adsremoved", 0) == 0)
                    {
                        AppodealWrapper.SharedWrapper.ShowInterstitial();
                    }
                    TimeSpan difference;

                    DateTime now = DateTime.Now;
                    long install = Convert.ToInt64(PlayerPrefs.GetString("InstallTime"));
                    DateTime installDate = DateTime.FromBinary(install);

                    difference = now.Subtract(installDate);
                    Debug.Log("time find  " + difference.TotalMinutes);
                    if (PlayerPrefs.GetInt("RateUsOnce", 0) == 0)
                    {
                        hudRef.transform.GetComponent<IngameHudHandling>().rateUsPanel.SetActive(true);
                    }
                }

                break;

            case "107":

                // The car moves right and arrives once x reaches 900. The pedal engages here only
                // with the device upside down; see OnLevel98AccPointerDown.
                if (isAccOn)
                {
                    carRef.transform.Translate(Vector3.right * 4);
                }
                Debug.Log(carRef.transform.position.x);
                if (carRef.transform.position.x >= 900 && !isCarReached)
                {
                    Debug.Log("Here");
                    isAccOn = false;
                    isCarReached = true;
                    islvl100Done = true;
                    Level100RightAns();
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "108":

                // The car moves left and arrives once x is 300 or less; the pedal has the same
                // upside-down rule.
                if (isAccOn)
                {
                    Debug.Log(carRef.transform.position.x);
                    carRef.transform.Translate(Vector3.left * 4);
                }
                if (carRef.transform.position.x <= 300 && !isCarReached)
                {
                    isAccOn = false;
                    isCarReached = true;
                    islvl100Done = true;
                    Level101RightAns();
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "92":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "112":

                // Drop test with a 50-unit target. A close drop snaps into place and solves; a far
                // one sends the draggable back, and a new press is needed before the next release
                // is judged.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel90Started = true;

                    Level90EndPos = Level96DragEnd.transform.position;
                    Level90StartPos = Level96DragStart.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel90Started)
                {
                    if (Vector3.Distance(Level96DragStart.transform.position, Level90EndPos) < 50)
                    {
                        Level96DragStart.transform.position = Level90EndPos;
                        Level103RightAns();
                    }
                    else
                    {
                        Level96DragStart.transform.position = Level90StartPos;
                        isLevel90Started = false;
                    }
                }

                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }
                break;

            case "94":
                // Tilt scrolling: each frame adds 5% of the sideways reading to the scroll
                // position, clamped to the range 0 to 1. Example: a steady x of 0.5 adds 0.025 a
                // frame, so it takes about 40 frames to cross from one end to the other.
                if (!isTiltActive)
                {
                    r1.GetComponent<ScrollRect>().horizontalNormalizedPosition += Input.acceleration.x * 0.05f;
                    if (r1.GetComponent<ScrollRect>().horizontalNormalizedPosition < 0)
                    {
                        r1.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;
                    }
                    else if (r1.GetComponent<ScrollRect>().horizontalNormalizedPosition > 1)
                    {
                        r1.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1;
                    }
                }
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "89":
                if (isNextLevelActive && Input.GetMouseButtonDown(0))
                {
                    CompleteAns();
                }

                break;

            case "109":

                // The drag runs along x only, because Level96DragObj keeps y for level 109.
                if (Input.GetMouseButtonDown(0)) //mouse button down
                {
                    isLevel90Started = true;

                    Level90EndPos = Level96DragEnd.transform.position;
                    Level90StartPos = Level96DragStart.transform.position;
                }
                if (Input.GetMouseButtonUp(0) && isLevel90Started && !IsInvoking("Level106RightAns"))
                {
                    // This drop target is wider, at 120 units. The answer is delayed 1.2 s so the
                    // ElephantMove animation can play first; a release meanwhile is not a new drop.
                    if (Vector3.Distance(Level96DragStart.transform.position, Level90EndPos) < 120)
                    {
                        Level96DragStart.transform.position = Level90EndPos;
                        transform.GetChild(1).GetComponent<Animation>().Play("ElephantMove");
                        Invoke("Level106RightAns", 1.2f);
                    }
                    else
                    {
                        Level96DragStart.transform.position = Level90StartPos;
                        isLevel90Started = false;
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
        }
    }

    /// <summary>
    /// Moves to the level number that a right-answer handler stored. It loads Levels/N from
    /// Resources, names the instance N so Update picks its branch, and fits it into LevelParentRef.
    /// If no prefab exists at that path, Resources.Load returns null and Instantiate throws.
    /// </summary>
    public void CompleteAns()
    {
        GameObject nextLevel = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
        nextLevel.transform.name = PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString();
        nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform;
        nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1, 1, 1);
        // Zero offsets put the rect's edges on its anchors, so the level fills its parent when the
        // anchors stretch.
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        nextLevel.transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

        // The new level was added as the last child, so child 0 is still the level being left,
        // provided the parent held only that level. Destroy takes effect at the end of the frame.
        Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);

        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);

        isNextLevelActive = false;

        // Sets the HUD's isIQpause again; Start clears it for levels 91, 96, 102 and 107.
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;

        // Each move to the next level adds 300 to CounterTime, the same amount the
        // completion-panel branches add.
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300;
    }

    /// <summary>
    /// Handles any wrong move: plays LooseLife, takes 10 from CounterTime and one from the stored
    /// LifeValue, and shows the new count on HUD child 4/0.
    /// </summary>
    public void LevelWrongAns()
    {

        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LooseLife";

        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime -= 10;

        // Lives are kept in preferences, not in the field. With no stored value GetInt returns 0,
        // so the first miss gives -1 and ends the game.
        lifeCount = PlayerPrefs.GetInt("LifeValue");

        lifeCount--;
        PlayerPrefs.SetInt("LifeValue", lifeCount);

        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();

        // At zero or below, HUD child 8 is shown and OnGameOver runs a second later. Otherwise
        // child 7 shows for a second and OnWrongAnswer hides it.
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
    /// Hides the game-over marker, opens Levelfailed, pauses sound, shows an interstitial unless
    /// adsremoved is set, and plays LevelFail.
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
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LevelFail";

    }

    public void OnWrongAnswer()
    {
        hudRef.transform.GetChild(7).gameObject.SetActive(false);
    }

    /// <summary>
    /// Accepts only if the device reports LandscapeRight at the moment of the call; any other
    /// orientation, FaceUp or Unknown included, is a wrong answer. An accepting handler shows the
    /// answer panel and stores the next level, the timer and isNextLevelActive.
    /// </summary>
    public void Level86RightAns()
    {
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            // The answer text comes from the RightAns node at the current level minus one, so
            // level 1 reads node 0. It must be read before UnLockLevelNo is overwritten below, or
            // the next level's text would show.
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;

            // The next level is 92. CompleteAns reads it on the next press, and IqTimer keeps the
            // HUD counter as it stood at the answer.
            PlayerPrefs.SetInt("UnLockLevelNo", 92);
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

    /// <summary>
    /// Accepts without a check, reveals level child 5 and makes 80 the next level.
    /// </summary>
    public void Level87RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 80);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Pressing sets the flag that case "90" reads each frame.
    /// </summary>
    public void Level88tapAllTxtDown()
    {
        isTapAllTxt = true;
    }

    /// <summary>
    /// Letting go before the level is solved counts as a wrong move, so both texts must be held
    /// together until Update sees them.
    /// </summary>
    public void Level88tapAllTxtUp()
    {
        if (!isNextLevelActive)
            LevelWrongAns();

        isTapAllTxt = false;
    }

    /// <summary>
    /// Pressing sets the second flag read by case "90".
    /// </summary>
    public void Level88tapColorTxtDown()
    {
        isTapColorTxt = true;
    }

    /// <summary>
    /// As with the first text, letting go before the level is solved costs a life.
    /// </summary>
    public void Level88tapColorTxtUp()
    {
        if (!isNextLevelActive)
            LevelWrongAns();

        isTapColorTxt = false;
    }

    /// <summary>
    /// Called from case "90" when both texts are held. It reveals level children 4 and 5 and makes
    /// 91 the next level.
    /// </summary>
    public void Level88RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 91);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(5).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Snaps the draggable onto the target recorded at the press, then makes 96 the next level.
    /// </summary>
    public void Level89RightAns()
    {
        Level89DragStart.transform.position = Level89EndPos;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 96);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel89Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Moves the draggable to the pointer's screen position, with z set to 0.
    /// </summary>
    public void Level89DragObj()
    {
        Level89DragStart.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }

    /// <summary>
    /// Solves the swipe of case "93" and makes 94 the next level. Clearing isLevel90Started stops
    /// later releases from being judged until there is a new press.
    /// </summary>
    public void Level90RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 94);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Moves the swipe object of case "93" to the pointer in both axes.
    /// </summary>
    public void Level90DragObj()
    {
        Level90DragStart.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }

    /// <summary>
    /// Makes 97 the next level, the shake level that Start prepares.
    /// </summary>
    public void Level91RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 97);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Solves the vertical swipe of case "102" and makes 103, the rope level, the next level.
    /// </summary>
    public void Level92RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 103);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Keeps x and follows only the pointer's y, so the swipe in case "102" is vertical.
    /// </summary>
    public void Level92DragObj()
    {
        Level90DragStart.transform.position = new
        Vector3(Level90DragStart.transform.position.x, Input.mousePosition.y, 0);
    }

    /// <summary>
    /// Accepts when the blank holds exactly "R". It also shows RightAnRef child 0/4, which case
    /// "88" hides later, and makes 89 the next level.
    /// </summary>
    public void Level93RightAns()
    {
        if (transform.GetChild(2).GetComponent<Text>().text == "R")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 89);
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

    /// <summary>
    /// The blank takes one letter: a letter is written only into an empty text.
    /// </summary>
    public void Level93FillBlank(string letter)
    {
        if (transform.GetChild(2).GetComponent<Text>().text == string.Empty)
            transform.GetChild(2).GetComponent<Text>().text = letter.ToString();
    }

    /// <summary>
    /// Removes the last character, if any, so a different letter can be written.
    /// </summary>
    public void Level93DeleteAplhabet()
    {
        if (transform.GetChild(2).GetComponent<Text>().text.Length > 0)
            transform.GetChild(2).GetComponent<Text>().text = transform.GetChild(2).GetComponent<Text>().text.Remove(transform.GetChild(2).GetComponent<Text>().text.Length - 1);
    }

    /// <summary>
    /// Invoked a second after the third correct rope; makes 104 the next level.
    /// </summary>
    public void Level94RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 104);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Invoked half a second after the shake; makes 98 the next level.
    /// </summary>
    public void Level95RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 98);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// For level 109 the drag keeps y and follows only x; other levels follow the pointer in both
    /// axes.
    /// </summary>
    public void Level96DragObj()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 109)
        {
            Level96DragStart.transform.position = new Vector3(Input.mousePosition.x, Level96DragStart.transform.position.y, 0);
        }
        else
        {
            Level96DragStart.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        }
    }

    /// <summary>
    /// Replaces child 7's text with the tapped digit, so only the last tap counts.
    /// </summary>
    public void Level96TapNo(string digit)
    {
        transform.GetChild(7).GetComponent<Text>().text = digit;
    }

    /// <summary>
    /// Needs both the digit "4" and the draggable dropped on its target (is4Placed). Makes 105 the
    /// next level.
    /// </summary>
    public void Level96RightAns()
    {
        Debug.Log(is4Placed);
        if (transform.GetChild(7).GetComponent<Text>().text == "4" && is4Placed)
        {
            Debug.Log(is4Placed);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 105);
            PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
            isLevel90Started = false;
            GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
            sound.name = "CorrectAnswer";
        }
        else
        {
            LevelWrongAns();
        }
    }

    /// <summary>
    /// Reveals level child 9 and makes 88 the next level.
    /// </summary>
    public void Level97RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 88);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(9).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Pedal press: for levels 105 and 106 it always engages; for 107 and 108 it engages only when
    /// the device is PortraitUpsideDown at the press. Once engaged it stays on until release,
    /// whatever the orientation later.
    /// </summary>
    public void OnLevel98AccPointerDown()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 105 || PlayerPrefs.GetInt("UnLockLevelNo") == 106)
        {
            isAccOn = true;
        }
        else
        {
            if (PlayerPrefs.GetInt("UnLockLevelNo") == 107 || PlayerPrefs.GetInt("UnLockLevelNo") == 108)
            {
                if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown)
                {
                    isAccOn = true;
                }
                else
                {
                    Debug.Log("Nothing Happned");
                }
            }
            else
            {
                Debug.Log("Nothing Happned");
            }
        }
    }

    /// <summary>
    /// Release stops the car on any of the four car levels; other levels only log.
    /// </summary>
    public void OnLevel98AccPointerUp()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 105 || PlayerPrefs.GetInt("UnLockLevelNo") == 106)
        {
            isAccOn = false;
        }
        else if (PlayerPrefs.GetInt("UnLockLevelNo") == 107 || PlayerPrefs.GetInt("UnLockLevelNo") == 108)
        {
            isAccOn = false;
        }
        else
        {
            Debug.Log("Nothing Happned");
        }
    }

    /// <summary>
    /// Arrival answer for case "105"; makes 106 the next level.
    /// </summary>
    public void Level98RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 106);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as
        GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Arrival answer for case "106"; makes 107 the next level.
    /// </summary>
    public void Level99RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 107);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Arrival answer for case "107"; makes 108 the next level.
    /// </summary>
    public void Level100RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 108);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Arrival answer for case "108"; makes 109 the next level.
    /// </summary>
    public void Level101RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 109);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isLevel90Started = false;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Steps up through TotalNumeric and wraps: an i of 4 or less goes up by one, so 4 becomes 5,
    /// while 5 returns to 0.
    /// </summary>
    public void Level102PlusAlphabet()
    {
        if (i <= TotalNumeric.Length - 2)
        {
            
            i++;
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[i].ToString();
        }
        else
        {
            i = 0;
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[i].ToString();
        }
    }

    /// <summary>
    /// Steps down and wraps: an i of 1 or more goes down by one, while 0 goes to 5, the last index.
    /// </summary>
    public void Level102MinusAlphbet()
    {
        if (i >= 1)
        {
            i--;
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[i].ToString();
        }
        else
        {
            i = TotalNumeric.Length - 1;
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[i].ToString();
        }
    }

    /// <summary>
    /// Accepts when the shown digit is "3"; makes 93 the next level.
    /// </summary>
    public void Level102RightAns()
    {
        if (transform.GetChild(2).GetChild(0).GetComponent<Text>().text == "3")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 93);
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

    /// <summary>
    /// Called after the drop in case "112"; makes 113 the next level.
    /// </summary>
    public void Level103RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 113);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Also sets isTiltActive, which stops tilt scrolling in case "94"; makes 95 the next level.
    /// </summary>
    public void Level104RightAns()
    {
        isTiltActive = true;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 95);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Accepts without a check and makes 90 the next level.
    /// </summary>
    public void Level105RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 90);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }

    /// <summary>
    /// Invoked 1.2 s after the drop in case "109"; makes 110 the next level.
    /// </summary>
    public void Level106RightAns()
    {
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 110);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "CorrectAnswer";
    }
}
