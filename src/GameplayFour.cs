/*
 * Runs a set of tap, drag, swipe, scratch and timing puzzle levels, each a prefab whose GameObject
 * name picks its branch in Update's switch. UI event handlers set flags or move objects, and then
 * Update or the handler checks the win condition. A RightAns method then shows the HUD's answer
 * panel, writes the next level number into the UnLockLevelNo preference, saves IqTimer and sets
 * isNextLevelActive. The next mouse press either calls CompleteLevelAns, which loads the prefab
 * named by UnLockLevelNo and destroys the current one, or, in four branches, opens the
 * level-complete panel instead. Wrong answers go through LevelWrongAns, which spends a stored
 * life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Methods reach the HUD's IngameHudHandling through hudRef with a GetComponent call each time, so
/// hudRef must be set by Start before any handler or Update branch runs.
/// </summary>
public class GameplayFour : MonoBehaviour {
    #region Variables
    /// <summary>
    /// Assigned only by the first instance whose Start runs; later instances leave it pointing at
    /// that first one, and nothing in this class clears it.
    /// </summary>
    public static GameplayFour gamePlay4Instance;
    /// <summary>
    /// Values cycled by Level67PlusAlphabet and Level67MinusAlphbet when UnLockLevelNo is not 80;
    /// angleIndex indexes it from 0 to 5.
    /// </summary>
    private int[] NumericAngle = { 0, 30, 45, 60, 75, 90 };
    /// <summary>
    /// Values cycled by the same two methods when UnLockLevelNo is 80; numberIndex indexes it, and
    /// Leve70RightAnswer accepts the shown text "5".
    /// </summary>
    private int[] TotalNumeric = { 0, 1, 2, 3, 4, 5, 6 };
    public Texture2D texture;
    public Texture2D t2;
    /// <summary>
    /// Pixel buffer: first the copy of t2 used to fill the scratch texture, then each brush
    /// stroke's readback of every texture pixel.
    /// </summary>
    private Color32[] pix;
    public RawImage img;
    /// <summary>
    /// Radius in texture pixels of the erase brush in lv71Drag and lv79Drag; with 5, each call
    /// clears a patch 11 pixels across.
    /// </summary>
    public int brushWidth = 5;
    private Vector3 Level81StartPos, Level81EndPos, dragTria1EndPos, dragTria2EndPos, dragTria3EndPos;
    public GameObject hudRef, Level69dragBox1, Level69dragBox2, Level69dragBox3, Level69dragBoxend1, Level69dragBoxend2, Level69dragBoxend3, Level74CloudOne, Level74CloudTwo, Level75dragEnd;
    public GameObject Level81DragStartObj, Level81DragEndObj, dragTria1End, dragTria2End, dragTria3End, adsMS3, RateUsPanel, adsMS11;
    bool isLevel69Started, isLevel80Started, isTri1Fit, isTri2Fit, isTri3Fit, isTri4Fit, isTri5Fit, isTri6Fit,
        islvl80Done, isLevel85Started;
    GameObject angleObj;
    public static bool isRotateStart;
    bool isLevel74Started, isCloud1Drag, isCloud2Drag;
    Vector3 stPosition, endPosition, Level69startBox1, Level69startBox2, Level69startBox3, Level69EndBox1, Level69EndBox2, Level69EndBox3, CloudOnePos, CloudTwoPos,
        Level75EndPos;
    public Sprite[] Rops;
    public int cnt71Level, cnt79Level;
    private float posx, posy;
    bool isLv71Done, isLv74Done, isLv79Done, islvl85done;
    bool isNextLevelActive, isTapLevel72btn, isTapLevel72txt, isTapBtnOne, isTapBtnTwo, isTapBtnThree;
    bool isLevel81Started, isLevel69Box1, isLevel69Box2, isLevel69Box3, isSunTap, isMoonTap, isStartTap, islv84NotDone;
    bool isLevel76Started, isDrage;
    bool isLevel77Done;
    /// <summary>
    /// Seconds spent idle in the "85" branch; it is public, so it shows in the Inspector.
    /// </summary>
    public float doNothingTimer;

    /// <summary>
    /// Exact tap order for the "84" branch; ascendingIndex points at the next value expected, and
    /// all 7 values must match in turn.
    /// </summary>
    private int[] asceValue = { 91, 95, -1, 100, -100, 20, 0 };
    /// <summary>
    /// Buttons hidden by Level76AsecndingGo and reactivated together when the "84" sequence breaks;
    /// nothing in this class clears the list, so a later mismatch reactivates every button hidden
    /// since the level began.
    /// </summary>
    private List<GameObject> tappedNumeric = new List<GameObject>();
    /// <summary>
    /// garbageCount counts pieces dropped by Level75OnDrag, and childIndex is the loop counter for
    /// the rope children in "71". numberIndex and angleIndex are positions in TotalNumeric and
    /// NumericAngle, while ascendingIndex and tappedValue drive the "84" sequence check.
    /// </summary>
    private int garbageCount, childIndex, numberIndex, angleIndex = 0, ascendingIndex, tappedValue;
    /// <summary>
    /// lifeCount starts at 5, but LevelWrongAns overwrites it from the LifeValue preference before
    /// using it.
    /// </summary>
    private int lifeCount = 5, ropCount;
    private float textTimer;
    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start () {
        if (gamePlay4Instance == null)
        {
            gamePlay4Instance = this;
        }

        // The HUD is taken as child 2 of this object's grandparent, so the level must sit two
        // levels below that object; CompleteLevelAns keeps this shape by parenting each new level
        // under LevelParentRef.
        hudRef = transform.parent.parent.GetChild(2).gameObject;

		// Reads UnLockLevelNo with default 1, so a stored 70 shows "70 of 165".
		hudRef.transform.GetComponent<IngameHudHandling> ().iqQuestionText.text = PlayerPrefs.GetInt ("UnLockLevelNo", 1).ToString() + " of 165";

        // Start tests the stored level number while OnDestroy tests the object name; the two agree
        // because CompleteLevelAns names each new level after UnLockLevelNo. The scratch levels
        // get a fresh 2048x1536 texture filled from t2, so t2 must hold exactly 2048*1536 pixels
        // for SetPixels32, and erasing never touches t2 itself.
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 67 || PlayerPrefs.GetInt("UnLockLevelNo") == 72)
        {
            pix = t2.GetPixels32();
            texture = new Texture2D(2048, 1536);
            texture.SetPixels32(pix);
            texture.Apply();
            // Shows the writable copy in the RawImage so brush strokes appear on screen.
            img.texture = texture;
        }
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 82)
        {
            // Caches the bin position once; Level75OnDrag compares against it, so that handler
            // works only on a level that started with UnLockLevelNo 82.
            Level75EndPos = Level75dragEnd.transform.position;
        }
        if (PlayerPrefs.GetInt("UnLockLevelNo") == 71 || PlayerPrefs.GetInt("UnLockLevelNo") == 76 || 
            PlayerPrefs.GetInt("UnLockLevelNo") == 81 || PlayerPrefs.GetInt("UnLockLevelNo") == 86)
        {
            // These four levels switch on the HUD's Ms11Cheat object and clear isIQpause.
            hudRef.transform.GetComponent<IngameHudHandling>().Ms11Cheat.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        }
        // Stop followed by Play restarts the HUD animation from its start, even if it was still
        // playing.
        hudRef.transform.GetChild(1).GetComponent<Animation>().Stop();
        hudRef.transform.GetChild(1).GetComponent<Animation>().Play();
    }

	// The scratch levels' texture was made in Start for this level alone, so it goes with it.
	void OnDestroy () {
		// The name stays the level the object was created as, even after a RightAns method has
		// moved UnLockLevelNo on.
		if (gameObject.name == "67" || gameObject.name == "72") {
			Destroy (texture);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Branches on the object's name, the level number it was created with; a name without a
		// case does nothing per frame.
		switch (this.gameObject.name)
		{
		case "68":
			// "68" cycles the hint text: "Faster" for textTimer 1 to 2 and "Speedly" for 2 to 3.
			// At 3 it shows "Quickly" and resets the timer to 0, so "Quickly" stays until the next
			// full second passes. The text stops changing once isNextLevelActive is set.
			textTimer += Time.deltaTime;
			if (textTimer >= 1 && !isNextLevelActive) {
				transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "Faster";
				if (textTimer >= 2) {
					transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "Speedly";
				}
				if (textTimer >= 3) {
					transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "Quickly";
					textTimer = 0;
				}
			}
			// After a right answer, the next press loads the next level; this branch and several
			// others also request an interstitial unless the adsremoved preference is non-zero.
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}
				}
			}
			break;
		case "78":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}
				}
			}
			break;
		case "74":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "58":
			// "58" drags three boxes onto three targets; every press re-reads the current box and
			// target positions, and releases are ignored until the first press.
			if (Input.GetMouseButtonDown (0)) {
				isLevel69Started = true;
				Level69startBox1 = Level69dragBox1.transform.position;
				Level69EndBox1 = Level69dragBoxend1.transform.position;

				Level69startBox2 = Level69dragBox2.transform.position;
				Level69EndBox2 = Level69dragBoxend2.transform.position;

				Level69startBox3 = Level69dragBox3.transform.position;
				Level69EndBox3 = Level69dragBoxend3.transform.position;
			}
			if(Input.GetMouseButtonUp(0) && isLevel69Started ){
				// On release, any box within 50 units of its target snaps onto it and stays
				// counted. The units are those of Input.mousePosition, because Level69OnDrag1 to 3
				// place the boxes at the raw pointer position. The level is accepted once all
				// three flags are set.
				if (Vector3.Distance (Level69dragBox1.transform.position, Level69EndBox1) < 50f) {
					Level69dragBox1.transform.position = Level69EndBox1;
					isLevel69Box1 = true;
				}

				if (Vector3.Distance (Level69dragBox2.transform.position, Level69EndBox2) < 50f) {
					Level69dragBox2.transform.position = Level69EndBox2;
					isLevel69Box2 = true;
				}

				if (Vector3.Distance (Level69dragBox3.transform.position, Level69EndBox3) < 50f) {
					Level69dragBox3.transform.position = Level69EndBox3;
					isLevel69Box3 = true;
				}
				if (isLevel69Box1 && isLevel69Box2 && isLevel69Box3) {
					Level69RightAns();
				}
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "80":
			// "80", "75", "70" and "85" finish without CompleteLevelAns. They hide the answer
			// panel and show the level-complete panel with a branch-specific sprite (index 12
			// here) and the tempStr preference. They then add 300 to CounterTime, hide the HUD,
			// destroy the current level and pause sound; no next level is loaded.
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {
					hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive(true);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(6).GetChild(0).GetComponent<Image>().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[12];
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString("tempStr");
					hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
					hudRef.SetActive(false);
					// Destroy is deferred to the end of the frame, so the rest of this block still
					// runs on this object.
					Destroy(hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild(0).gameObject);
					hudRef.transform.GetComponent<IngameHudHandling>().OnSoundPause ();
					GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
					sound.name = "LevelCompletion";
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}

					TimeSpan difference;
					DateTime now = DateTime.Now;
					// InstallTime must hold a DateTime.ToBinary value stored as a decimal string,
					// or Convert.ToInt64 throws; the elapsed minutes are only logged.
					long install  = Convert.ToInt64 (PlayerPrefs.GetString ("InstallTime"));
					DateTime installDate = DateTime.FromBinary(install);

					difference = now.Subtract (installDate);


					Debug.Log ("time find  " + difference.TotalMinutes);
					// The rate prompt opens on each such completion until the RateUsOnce
					// preference becomes non-zero.
					if (PlayerPrefs.GetInt ("RateUsOnce", 0) == 0) {
						hudRef.transform.GetComponent<IngameHudHandling> ().rateUsPanel.SetActive (true);				
					}
				}
			}
			break;
		case "67":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "75":
			// Level72BtnTap sets the two flags in the required order. When both are set the level
			// is solved, and clearing them at once keeps Level72RightAns from running again next
			// frame.
			if (isTapLevel72btn && isTapLevel72txt) {
				Level72RightAns ();
				isTapLevel72btn = false;
				isTapLevel72txt = false;
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {
					hudRef.transform.GetComponent<IngameHudHandling> ().RightAnRef.SetActive (false);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive (true);
					// Same completion sequence as the "80" branch, with sprite index 11.
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (6).GetChild (0).GetComponent<Image> ().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[11];
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ("tempStr");
					hudRef.transform.GetComponent<IngameHudHandling> ().CounterTime += 300f;
					hudRef.SetActive (false);
					Destroy (hudRef.transform.GetComponent<IngameHudHandling> ().LevelParentRef.transform.GetChild (0).gameObject);
					hudRef.transform.GetComponent<IngameHudHandling> ().OnSoundPause ();
					GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
					sound.name = "LevelCompletion";
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}

					TimeSpan difference;
					DateTime now = DateTime.Now;
					long install  = Convert.ToInt64 (PlayerPrefs.GetString ("InstallTime"));
					DateTime installDate = DateTime.FromBinary(install);
					difference = now.Subtract (installDate);
						
					Debug.Log ("time find  " + difference.TotalMinutes);
					if (PlayerPrefs.GetInt ("RateUsOnce", 0) == 0) {
						hudRef.transform.GetComponent<IngameHudHandling> ().rateUsPanel.SetActive (true);				
					}
				}
			}
			break;
		case "81":
			// "81" reactivates the HUD's Level6RightAnsRefBtn and refreshes the life text on every
			// frame while this level exists.
			hudRef.transform.GetComponent<IngameHudHandling>().Level6RightAnsRefBtn.SetActive(true);
			hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "77":
			// "77" is solved only while both clouds are held at once (the OnCloud Down/Up flags)
			// and their centres are more than 300 units apart. Child 3 is hidden straight away,
			// and isLv74Done makes the 1-second delayed Level74RightAns fire only once.
			if (isCloud1Drag && isCloud2Drag && Vector3.Distance(Level74CloudOne.transform.position, Level74CloudTwo.transform.position) > 300f && !isLv74Done) {
				isLv74Done = true;
				transform.GetChild (3).gameObject.SetActive (false);
				Invoke ("Level74RightAns", 1f);
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ){	
					CompleteLevelAns ();
				}
			}
			break;
		case "82":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {
					CompleteLevelAns ();
				}
			}
			break;
		case "84":
			// A tap handler sets isLevel76Started and this branch consumes it, so taps are checked
			// at most once per frame. Example: after 91 and 95, ascendingIndex is 2; tapping 100
			// instead of -1 resets it to 0, costs a life and shows every hidden button again.
			// Seven correct taps in a row reach asceValue.Length and solve the level.
			if (isLevel76Started) {
				if (tappedValue == asceValue[ascendingIndex]) {
					ascendingIndex++;
					if (ascendingIndex == asceValue.Length) {
						ascendingIndex = 0;	
						Level76RightAns ();
					}
				}else if(tappedValue != asceValue[ascendingIndex]) {
					ascendingIndex = 0;				
					LevelWrongAns ();
					foreach (GameObject GO in tappedNumeric) {
						GO.SetActive (true);
					}
				}
				isLevel76Started = false;
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "83":
			// "83" is solved while all three Level77 buttons are held together. isLevel77Done is
			// false only in the frame the answer is accepted, so a press in that same frame cannot
			// also skip to the next level; afterwards the else branch sets it true on every frame.
			if (isTapBtnOne && isTapBtnTwo && isTapBtnThree && !isNextLevelActive) {
				Level77RightAns ();
				isTapBtnOne = false;
				isLevel77Done = false;
			} else {
				isLevel77Done = true;
			}
			if (isNextLevelActive)
			{
				if (Input.GetMouseButtonDown (0) && isLevel77Done) {	
					CompleteLevelAns ();
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}
				}
			}
			break;
		case "69":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {
					CompleteLevelAns ();
				}
			}
			break;
		case "72":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "86":
			// "86" caches the three target positions on each press. On release, the piece last
			// dragged (angleObj) is tested. Pieces "2" and "3" count once they are more than 420
			// and 400 units from the first target. Pieces "4", "5" and "6" must end within 30
			// units of their own targets, then snap there and stop taking raycasts, so they can no
			// longer be grabbed.
			if (Input.GetMouseButtonDown (0)) {
				isLevel80Started = true;
				dragTria1EndPos = dragTria1End.transform.position;
				dragTria2EndPos = dragTria2End.transform.position;
				dragTria3EndPos = dragTria3End.transform.position;
			}
			if (Input.GetMouseButtonUp (0) && isLevel80Started) {
				// angleObj is null until a piece has been dragged, so a release before that only
				// re-checks the combined flags.
				if (angleObj != null) {
					if (Vector3.Distance (angleObj.transform.position, dragTria1EndPos) > 420f && angleObj.transform.name == "2") {
						Debug.Log ("1");
						isTri2Fit = true;
						Debug.Log (Vector3.Distance (angleObj.transform.position, dragTria1EndPos));
					}
					if (Vector3.Distance (angleObj.transform.position, dragTria1EndPos) > 400f && angleObj.transform.name == "3") {
						Debug.Log ("2");
						isTri3Fit = true;
						Debug.Log (Vector3.Distance (angleObj.transform.position, dragTria1EndPos));
					}
					if (Vector3.Distance (angleObj.transform.position, dragTria1EndPos) < 30f && angleObj.transform.name == "4") {
						Debug.Log ("3");
						angleObj.transform.position = dragTria1EndPos;
						angleObj.transform.GetComponent<Image> ().raycastTarget = false;	
						isTri4Fit = true;
					}
					if (Vector3.Distance (angleObj.transform.position, dragTria2EndPos) < 30f && angleObj.transform.name == "5") {
						Debug.Log ("4");
						angleObj.transform.position = dragTria2EndPos;
						angleObj.transform.GetComponent<Image> ().raycastTarget = false;	
						isTri5Fit = true;
					}
					if (Vector3.Distance (angleObj.transform.position, dragTria3EndPos) < 30f && angleObj.transform.name == "6") {
						Debug.Log ("5");
						angleObj.transform.position = dragTria3EndPos;
						angleObj.transform.GetComponent<Image> ().raycastTarget = false;	
						isTri6Fit = true;
					}
				}
				// Once pieces "2" and "3" are out of the way, children 6, 7 and 8 become raycast
				// targets again, unless they are already fitted.
				if (isTri2Fit && isTri3Fit) {
					if (!isTri4Fit) {
						transform.GetChild(6).GetComponent<Image>().raycastTarget = true;
					}
					if (!isTri5Fit) {
						transform.GetChild(7).GetComponent<Image>().raycastTarget = true;
					}
					if (!isTri6Fit) {
						transform.GetChild(8).GetComponent<Image>().raycastTarget = true;
					}
				}
				// With all five flags set, the button at the grandparent's child 0 is disabled
				// until Level80RightAns re-enables it; islvl80Done keeps the zero-delay Invoke
				// from being queued twice.
				if (isTri2Fit && isTri3Fit && isTri4Fit && isTri5Fit && isTri6Fit && !islvl80Done) {
					islvl80Done = true;
					transform.parent.parent.GetChild (0).GetComponent<Button> ().enabled = false;
					Invoke ("Level80RightAns", 0);
				}
			}

			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ){	
					CompleteLevelAns ();
				}
			}
			break;
		case "76":
			// "76" records the start position on every press. On release, the object either lies
			// within 50 units of the target and the level is solved, or it returns to where the
			// press began.
			if (Input.GetMouseButtonDown (0)) {
				isLevel81Started = true;
				Level81EndPos = Level81DragEndObj.transform.position;
				Level81StartPos = Level81DragStartObj.transform.position;
			}
			if (Input.GetMouseButtonUp (0) && isLevel81Started) {
				if (Vector3.Distance (Level81DragStartObj.transform.position, Level81EndPos) < 50f) {
					Level81RightAns ();
				} else {
					Level81DragStartObj.transform.position = Level81StartPos;
				}
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0)) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "70":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {
					hudRef.transform.GetComponent<IngameHudHandling> ().RightAnRef.SetActive (false);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive (true);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (6).GetChild (0).GetComponent<Image> ().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[10];
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ("tempStr");
					hudRef.transform.GetComponent<IngameHudHandling> ().CounterTime += 300f;
					hudRef.SetActive (false);
					Destroy (hudRef.transform.GetComponent<IngameHudHandling> ().LevelParentRef.transform.GetChild (0).gameObject);
					hudRef.transform.GetComponent<IngameHudHandling> ().OnSoundPause ();
					GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
					sound.name = "LevelCompletion";
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}

					TimeSpan difference;
					DateTime now = DateTime.Now;
					long install  = Convert.ToInt64 (PlayerPrefs.GetString ("InstallTime"));
					DateTime installDate = DateTime.FromBinary(install);
					difference = now.Subtract (installDate);
						
					Debug.Log ("time find  " + difference.TotalMinutes);
					if (PlayerPrefs.GetInt ("RateUsOnce", 0) == 0) {
						hudRef.transform.GetComponent<IngameHudHandling> ().rateUsPanel.SetActive (true);				
					}
				}
			}
			break;
		case "73":
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}
				}
			}
			break;
		case "71":
			// "71" turns the press and release screen points into a 3D physics ray exactly as long
			// as the swipe, so RaycastAll hits only colliders placed in screen-pixel coordinates
			// around z 0. Exactly 5 hits, not 5 or more, counts as a cut.
			if (Input.GetMouseButtonDown (0) && !isDrage) {
				stPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
				isDrage = true;
			}
			if (Input.GetMouseButtonUp (0) && isDrage) {
				endPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
				isDrage = false;
				Ray ray = new Ray (stPosition, endPosition - stPosition);
				RaycastHit[] hits;
				hits = Physics.RaycastAll (ray, (endPosition - stPosition).magnitude);
				Debug.Log (hits.Length);
				if (hits.Length == 5) {
					// Children 1 to childCount-1 take Rops[childIndex-1] and play their animation,
					// so Rops needs at least childCount-1 sprites; child 0 is left alone. The
					// answer follows 1 second later.
					for (childIndex = 1; childIndex <= transform.childCount - 1; childIndex++) {
						transform.GetChild(childIndex).GetComponent<Image>().sprite = Rops[childIndex-1];
						transform.GetChild(childIndex).GetComponent<Animation>().enabled = true;
						transform.GetChild(childIndex).GetComponent<Animation>().Play();
					}
					Invoke ("Level84RightAns", 1f);
				}
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {	
					CompleteLevelAns ();
				}
			}
			break;
		case "85":
			// "85" is solved by waiting: doNothingTimer grows while isLevel85Started is false. At
			// 3.5 s the button at child 2 stops responding, and at 5 s the level is solved once,
			// if the HUD's cheat is not active. While the cheat is active the timer is held at 0;
			// otherwise the else branch lets it run on.
			if (!isLevel85Started) {
				doNothingTimer += Time.deltaTime;
			}
			if (doNothingTimer >= 3.5f) {
				transform.GetChild (2).GetComponent<Button>().enabled = false;
			}
			if (doNothingTimer >= 5f && !hudRef.transform.GetComponent<IngameHudHandling>().isCheatActive && !islvl85done) {
				islvl85done = true;
				Level85RightAns ();
				isLevel85Started = true;
			} else if (hudRef.transform.GetComponent<IngameHudHandling> ().isCheatActive) {
				doNothingTimer = 0;
				isLevel85Started = true;
				Debug.Log (doNothingTimer);
			}else{
				isLevel85Started = false;
			}
			if (isNextLevelActive) {
				if (Input.GetMouseButtonDown (0) ) {
					hudRef.transform.GetComponent<IngameHudHandling> ().RightAnRef.SetActive (false);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.SetActive (true);
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (6).GetChild (0).GetComponent<Image> ().sprite = hudRef.transform.GetComponent<IngameHudHandling>().MSprites[13];
					hudRef.transform.GetComponent<IngameHudHandling>().LevelCompleteref.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ("tempStr");
					hudRef.transform.GetComponent<IngameHudHandling> ().CounterTime += 300f;
					hudRef.SetActive (false);
					Destroy (hudRef.transform.GetComponent<IngameHudHandling> ().LevelParentRef.transform.GetChild (0).gameObject);
					hudRef.transform.GetComponent<IngameHudHandling> ().OnSoundPause ();
					GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
					sound.name = "LevelCompletion";
					if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
						AppodealWrapper.SharedWrapper.ShowInterstitial ();
					}

					TimeSpan difference;
					DateTime now = DateTime.Now;
					long install  = Convert.ToInt64 (PlayerPrefs.GetString ("InstallTime"));
					DateTime installDate = DateTime.FromBinary(install);
					difference = now.Subtract (installDate);
						
					Debug.Log ("time find  " + difference.TotalMinutes);
					if (PlayerPrefs.GetInt ("RateUsOnce", 0) == 0) {
						hudRef.transform.GetComponent<IngameHudHandling> ().rateUsPanel.SetActive (true);				
					}
				}
			}
			break;
		}
	}
		
	#endregion

	#region LevelCommon Methods
	/// <summary>
	/// Costs one life: subtracts 10 from CounterTime, decrements LifeValue in preferences and shows
	/// the new value. If LifeValue was never stored, GetInt returns 0, so the count becomes -1 and
	/// the game-over path follows. With no lives left, HUD child 8 is shown and OnGameOver runs
	/// after 1 second; otherwise child 7 is shown and OnWrongAnswer runs after 1 second.
	/// </summary>
	public void LevelWrongAns()
    {
        GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
        sound.name = "LooseLife";
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime -= 10f;
        lifeCount = PlayerPrefs.GetInt("LifeValue");
        lifeCount--;
        PlayerPrefs.SetInt("LifeValue", lifeCount);
        hudRef.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("LifeValue").ToString();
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
    /// Loads the prefab named by UnLockLevelNo from Resources "Levels/", names it with the same
    /// number, parents it under LevelParentRef and zeroes its offsets. It then destroys
    /// LevelParentRef's first child, which is the current level as long as that is the only earlier
    /// child. It also hides the answer panel, clears isNextLevelActive, sets isIQpause and adds 300
    /// to CounterTime. The caller's RightAns must already have changed UnLockLevelNo, or the same
    /// level loads again.
    /// </summary>
    public void CompleteLevelAns()
    {
		GameObject nextLevel = Instantiate(Resources.Load("Levels/" + PlayerPrefs.GetInt("UnLockLevelNo", 1).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
		nextLevel.transform.name = PlayerPrefs.GetInt ("UnLockLevelNo", 1).ToString ();
		nextLevel.transform.parent = hudRef.transform.GetComponent<IngameHudHandling> ().LevelParentRef.transform;
		nextLevel.transform.localPosition = Vector3.zero;
        nextLevel.transform.localScale = new Vector3(1f,1f,1f);
        // Zero offsetMax and offsetMin put the level's edges exactly on its anchors inside
        // LevelParentRef.
        nextLevel.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0f,0f);
		nextLevel.transform.GetComponent<RectTransform> ().offsetMin = new Vector2 (0f, 0f); 
		Destroy (hudRef.transform.GetComponent<IngameHudHandling>().LevelParentRef.transform.GetChild (0).gameObject);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(false);
		isNextLevelActive = false;
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = true;
        hudRef.transform.GetComponent<IngameHudHandling>().CounterTime += 300f;
	}
	/// <summary>
	/// Runs 1 second after LevelWrongAns runs out of lives: it swaps the HUD's child 8 for the
	/// Levelfailed panel, pauses sound, requests an interstitial unless ads are removed, and plays
	/// the fail sound.
	/// </summary>
	public void OnGameOver()
	{
        hudRef.transform.GetChild(8).gameObject.SetActive(false);
        hudRef.transform.GetComponent<IngameHudHandling>().Levelfailed.SetActive(true);
		hudRef.transform.GetComponent<IngameHudHandling> ().OnSoundPause ();
		if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
			AppodealWrapper.SharedWrapper.ShowInterstitial ();
		}
		GameObject sound = Instantiate(Resources.Load("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "LevelFail";
	}
	/// <summary>
	/// Hides the indicator that LevelWrongAns showed a second earlier.
	/// </summary>
	public void OnWrongAnswer()
	{
		hudRef.transform.GetChild(7).gameObject.SetActive(false);
	}
	#endregion

	#region 66
	/// <summary>
	/// Each RightAns method follows this pattern: show the answer panel and fill it from the
	/// RightAns XML entry for the current level. It then overwrites UnLockLevelNo with the next
	/// level, saves CounterTime as IqTimer, clears isIQpause and sets isNextLevelActive. The lookup
	/// must come before SetInt because it indexes ChildNodes by UnLockLevelNo minus 1; a stored 66
	/// reads node 65. This one also shows child 3 and moves on to 69.
	/// </summary>
	public void Level66RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 69);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(3).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 67_Plus
	/// <summary>
	/// Steps the shown value forward with wrap-around. When UnLockLevelNo is 80 it moves through
	/// TotalNumeric in child 2's text, otherwise through NumericAngle in child 5's text. From angle
	/// index 5 (90), the next press shows 0.
	/// </summary>
	public void Level67PlusAlphabet()
	{
        if(PlayerPrefs.GetInt("UnLockLevelNo",1) == 80)
        {
            // The condition numberIndex <= Length-2 means numberIndex reaches at most 6 before it
            // wraps.
            if (numberIndex <= TotalNumeric.Length - 2)
            {
                numberIndex++;
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[numberIndex].ToString();              
            }
            else
            {
                numberIndex = 0;
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[numberIndex].ToString();
            }
        }
        else
        {
            // The same bound lets angleIndex reach 5, the last index, before it wraps to 0.
            if(angleIndex <= NumericAngle.Length - 2)
            {
                angleIndex++;
                transform.GetChild(5).GetChild(0).GetComponent<Text>().text = NumericAngle[angleIndex].ToString();
            }
            else
            {
                angleIndex = 0;
                transform.GetChild(5).GetChild(0).GetComponent<Text>().text = NumericAngle[angleIndex].ToString();
            }
           
        }
	}
    /// <summary>
    /// Steps backwards on the same targets; from index 0 it wraps to the last entry, 6 for the
    /// numbers and 90 for the angles.
    /// </summary>
    public void Level67MinusAlphbet()
    {
        if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 80)
        {
            if (numberIndex >= 1)
            {
                numberIndex--;
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[numberIndex].ToString();

            }
            else
            {
                numberIndex = TotalNumeric.Length - 1;
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = TotalNumeric[numberIndex].ToString();

            }
        }
        else
        {
            if (angleIndex >= 1)
            {
                angleIndex--;
                transform.GetChild(5).GetChild(0).GetComponent<Text>().text = NumericAngle[angleIndex].ToString();

            }
            else
            {
                angleIndex = NumericAngle.Length - 1;
                transform.GetChild(5).GetChild(0).GetComponent<Text>().text = NumericAngle[angleIndex].ToString();
            }

        }
    }
	/// <summary>
	/// Moves on to 79 and shows child 6.
	/// </summary>
	public void Level67RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 79);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(6).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 68_Rate
    /// <summary>
    /// Appends the tapped letter to child 1's text, with no length limit.
    /// </summary>
    public void Level68FillBlank(string letter)
    {
        transform.GetChild(1).GetComponent<Text>().text += letter.ToString();
    }
    public void Level68DeleteAplhabet()
    {
        // The length check makes a delete on empty text do nothing.
        if (transform.GetChild(1).GetComponent<Text>().text.Length > 0)
        {
            transform.GetChild(1).GetComponent<Text>().text = transform.GetChild(1).GetComponent<Text>().text.Remove(transform.GetChild(1).GetComponent<Text>().text.Length - 1);
        }
    }
    /// <summary>
    /// Compares the typed text with "DAYRATE" exactly, case included; anything else costs a life
    /// and leaves the typed text in place. On success it moves on to 75.
    /// </summary>
    public void Level68RightAns()
    {
        if (transform.GetChild(1).GetComponent<Text>().text == "DAYRATE")
        {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 75);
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
    #endregion

	#region 69_Colour
	/// <summary>
	/// Accepted from the "58" branch once all three boxes are placed; moves on to 59.
	/// </summary>
	public void Level69RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 59);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	/// <summary>
	/// The three drag handlers take the position straight from Input.mousePosition with z 0, so box
	/// positions are in screen pixels, the same units as the 50-unit snap test in Update.
	/// </summary>
	public void Level69OnDrag1()
	{
        Level69dragBox1.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	}
	public void Level69OnDrag2()
	{
		Level69dragBox2.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	}
	public void Level69OnDrag3()
	{
		Level69dragBox3.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	}
	#endregion

	#region 70
	/// <summary>
	/// Accepted when child 2 shows "5", the text Level67PlusAlphabet writes for TotalNumeric index
	/// 5; anything else costs a life. On success it moves on to 81.
	/// </summary>
	public void Leve70RightAnswer()
	{
		if (transform.GetChild(2).GetChild(0).GetComponent<Text>().text == "5")
		{
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt("UnLockLevelNo", 81);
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
	#endregion

	#region 71_Joke
	/// <summary>
	/// Erase brush: maps the pointer from screen to the 2048x1536 texture, so x 540 on a 1080-wide
	/// screen becomes 1024. For each column offset x up to brushWidth, it clears rows up to
	/// ceil(sqrt(brushWidth² − x²)), mirrored into four quadrants. With brushWidth 5, the rows
	/// reach 5, 5, 5, 4, 3 and 0 for x from 0 to 5.
	/// </summary>
	public void lv71Drag()
	{
        cnt71Level = 0;
		posx = Input.mousePosition.x / Screen.width * 2048;
		posy = Input.mousePosition.y / Screen.height * 1536;
		int centerX = (int)posx; 
		int centerY = (int)posy;

		for (int x = 0; x <= brushWidth; x++) {
			int maxY = (int)Mathf.Ceil (Mathf.Sqrt((brushWidth * brushWidth) - (x * x)));
			for (int y = 0; y <= maxY; y++) {

				int right = centerX + x;
				int left = centerX - x;
				int top = centerY + y;
				int bottom = centerY - y;
				texture.SetPixel (right, top, new Color32 (255, 255, 255, 0));
				texture.SetPixel (left, top, new Color32 (255, 255, 255, 0));
				texture.SetPixel (right, bottom, new Color32 (255, 255, 255, 0));
				texture.SetPixel (left, bottom, new Color32 (255, 255, 255, 0));


			}
		}

		// Apply uploads the changed pixels so the RawImage shows them; every pixel is then read
		// back and the fully transparent ones are counted.
		texture.Apply ();
		pix = texture.GetPixels32 ();

        for (int i = 0; i < pix.Length; i++)
        {
            if (pix[i].a == 0)
            {
                cnt71Level++;
            }
        }
		// The level is solved once fewer than 220 pixels keep any alpha, meaning the count exceeds
		// 2048*1536 − 220; isLv71Done makes this fire once. On success it moves on to 68.
		if (cnt71Level > pix.Length - 220 && !isLv71Done) {
			Level71RightAns ();
			isLv71Done = true;
            Debug.Log("Success");
		}
	}
	public void Level71RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 68);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 72_Favorate
	/// <summary>
	/// Order puzzle: tap "redbtn" once, then "circleTxt" once. A second "redbtn", a second
	/// "circleTxt" or "circleTxt" before "redbtn" each cost a life, and other names are ignored.
	/// Update's "75" branch sees both flags and accepts.
	/// </summary>
	public void Level72BtnTap(GameObject btn)
	{
		if (btn.transform.name == "redbtn") {
			if (isTapLevel72btn) {
				LevelWrongAns ();
			} else {
				isTapLevel72btn = true;
			}
		} else if (btn.transform.name == "circleTxt") {
			if (isTapLevel72txt) {
				LevelWrongAns ();
			} else if (isTapLevel72btn) {
				isTapLevel72txt = true;
			} else {
				LevelWrongAns ();
			}
		}
	}
	/// <summary>
	/// Moves on to 76 when Update's "75" branch sees both taps.
	/// </summary>
	public void Level72RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
                PlayerPrefs.SetInt ("UnLockLevelNo", 76);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 73
	/// <summary>
	/// Moves on to 82 and shows child 7.
	/// </summary>
	public void Level73RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 82);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(7).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 74_BicycleClouds
	/// <summary>
	/// The four cloud handlers only track whether each cloud is being held; Update's "77" branch
	/// combines both flags with the distance between the clouds.
	/// </summary>
	public void OnCloudOneDown()
	{
		isCloud1Drag = true;
	}
	public void OnCloudOneUp()
	{
		isCloud1Drag = false;
	}
	public void OnCloudTwoDown()
	{
		isCloud2Drag = true;
	}
	public void OnCloudTwoUp()
	{
		isCloud2Drag = false;
	}
	/// <summary>
	/// Runs 1 second after the "77" condition, through Invoke; moves on to 78.
	/// </summary>
	public void Level74RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 78);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 75_Garbage
	/// <summary>
	/// Called by Level75OnDrag at the sixth piece; moves on to 83.
	/// </summary>
	public void Level75RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 83);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	/// <summary>
	/// Moves the piece to the pointer on each drag event and destroys it once it comes within 100
	/// units of Level75EndPos. The sixth piece solves the level and resets the count to 0.
	/// </summary>
	public void Level75OnDrag(GameObject garbage)
	{
		garbage.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		if (Vector3.Distance (garbage.transform.position, Level75EndPos) < 100f) {
			Destroy (garbage);
			garbageCount++;
			if (garbageCount == 6) {
				Level75RightAns ();
				garbageCount = 0;
			}
		}
	}
	#endregion

	#region 76_Asscending
	/// <summary>
	/// Reached from Update's "84" branch after seven correct taps; moves on to 85.
	/// </summary>
	public void Level76RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 85);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	/// <summary>
	/// Stores the tapped number for Update to check; if two taps land in one frame, only the last
	/// one is checked.
	/// </summary>
	public void Level76AsecndingOrder(int value)
	{
		tappedValue = value;
		Debug.Log (tappedValue);
		isLevel76Started = true;
	}
	/// <summary>
	/// Hides the tapped button and remembers it, so a broken sequence can bring it back.
	/// </summary>
	public void Level76AsecndingGo(GameObject button)
	{
		tappedNumeric.Add (button);
		button.SetActive (false);
		isLevel76Started = true;
	}
	#endregion

	#region 77_Rotate
	/// <summary>
	/// Moves on to 84 and clears all three hold flags, so Update's "83" check stops matching.
	/// </summary>
	public void Level77RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 84);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        isTapBtnOne = false;
		isTapBtnTwo = false;
		isTapBtnThree = false;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";

	}
	/// <summary>
	/// Down handlers mark a button as held. Any release before the level is solved costs a life, so
	/// all three buttons must be pressed together and held until Update accepts.
	/// </summary>
	public void Level77tapFirstBtnDown(){
		isTapBtnOne = true;
	}
	public void Level77tapFirstBtnUp(){
        if (!isNextLevelActive)
        {
            LevelWrongAns();
        }
        isTapBtnOne = false;
	}
	public void Level77tapSecondBtnDown(){
		isTapBtnTwo = true;
	}
	public void Level77tapSecondBtnUp(){
        if (!isNextLevelActive)
        {
            LevelWrongAns();
        }
        isTapBtnTwo = false;
	}
	public void Level77tapThirdBtnDown(){
		isTapBtnThree = true;
	}
	public void Level77tapThirdBtnUp(){
        if (!isNextLevelActive)
        {
            LevelWrongAns();
        }
        isTapBtnThree = false;
	}
	#endregion

	#region 78
	/// <summary>
	/// Moves on to 70.
	/// </summary>
	public void Level78RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 70);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 79
	/// <summary>
	/// Same brush and pixel count as lv71Drag, but with a looser bar: solved once fewer than 800
	/// pixels keep any alpha.
	/// </summary>
	public void lv79Drag()
	{
		cnt79Level = 0;
		posx = Input.mousePosition.x / Screen.width * 2048;
		posy = Input.mousePosition.y / Screen.height * 1536;
		int centerX = (int)posx;
		int centerY = (int)posy;

		for (int x = 0; x <= brushWidth; x++) {
			int maxY = (int)Mathf.Ceil (Mathf.Sqrt((brushWidth * brushWidth) - (x * x)));
			for (int y = 0; y <= maxY; y++) {
				int right = centerX + x;
				int left = centerX - x;
				int top = centerY + y;
				int bottom = centerY - y;
				texture.SetPixel (right, top, new Color32 (255, 255, 255, 0));
				texture.SetPixel (left, top, new Color32 (255, 255, 255, 0));
				texture.SetPixel (right, bottom, new Color32 (255, 255, 255, 0));
				texture.SetPixel (left, bottom, new Color32 (255, 255, 255, 0));
			}
		}

		texture.Apply ();
		pix = texture.GetPixels32 ();

		for (int p = 0; p < pix.Length; p++)
		{
			if (pix[p].a == 0)
			{
				cnt79Level++;
			}
		}
		if (cnt79Level > pix.Length - 800 && !isLv79Done) {
			Level79RightAns ();
			isLv79Done = true;
			Debug.Log("Success");
		}
	}
	/// <summary>
	/// Moves on to 73 after lv79Drag's threshold is met.
	/// </summary>
	public void Level79RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 73);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 81_Balancingnumericphrases
	/// <summary>
	/// Snaps the dragged object onto the target recorded at the last press and moves on to 77. It
	/// also clears isLevel81Started, so later releases in "76" are ignored.
	/// </summary>
	public void Level81RightAns()
	{
		Level81DragStartObj.transform.position = Level81EndPos;
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 77);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		isLevel81Started = false;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	/// <summary>
	/// Follows the pointer in raw screen coordinates, which matches the 50-unit release test in
	/// Update.
	/// </summary>
	public void Level81OnDrag()
	{
        Level81DragStartObj.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

	}
	#endregion

	#region 82
	/// <summary>
	/// Moves on to 71 and shows child 2.
	/// </summary>
	public void Level82RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 71);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        transform.GetChild(2).gameObject.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 83_Addition
	/// <summary>
	/// Checks that Sun, Moon and Star have all been tapped; if not, it costs a life and clears all
	/// three flags, so all three must be tapped again. On success it moves on to 74.
	/// </summary>
	public void Level83RightAns()
	{
		if (isSunTap && isMoonTap && isStartTap) {
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
            hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
            PlayerPrefs.SetInt ("UnLockLevelNo", 74);
            PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
            hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
            isNextLevelActive = true;
			GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
			sound.name = "CorrectAnswer";
		} else {
			LevelWrongAns ();
			isSunTap = false;
			isMoonTap = false;
			isStartTap = false;
		}
	}
	/// <summary>
	/// Each recognised name reveals its own child (6, 7 or 8) and sets its flag; repeat taps change
	/// nothing.
	/// </summary>
	public void Level83TapObj(GameObject tapObj)
	{
		if (tapObj.transform.name == "Sun") {
            transform.GetChild(6).gameObject.SetActive(true);
            isSunTap = true;
		} else if (tapObj.transform.name == "Moon") {
            transform.GetChild(7).gameObject.SetActive(true);
            isMoonTap = true;
		} else if (tapObj.transform.name == "Star") {
            transform.GetChild(8).gameObject.SetActive(true);
            isStartTap = true;
		} else {
			Debug.Log ("No Tap");
		}
	}
	#endregion

	#region 84_NumericalSymmetry
	/// <summary>
	/// Runs 1 second after a five-hit swipe in "71"; moves on to 72.
	/// </summary>
	public void Level84RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt ("UnLockLevelNo", 72);
        PlayerPrefs.SetFloat ("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion

	#region 80_Looking Mirror
	/// <summary>
	/// Reached through Invoke from "86"; moves on to 87 and re-enables the grandparent's child 0
	/// button that the branch disabled.
	/// </summary>
	public void Level80RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 87);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
        transform.parent.parent.GetChild(0).GetComponent<Button>().enabled = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	/// <summary>
	/// Horizontal drag: keeps the piece's y and takes x from the pointer. Both drag handlers store
	/// the piece in angleObj, so the release check in Update tests the piece moved last.
	/// </summary>
	public void Level80DragObjH(GameObject triA)
	{
		angleObj = triA;
		angleObj.transform.position = new Vector3(Input.mousePosition.x,angleObj.transform.position.y, 0);
	}
	/// <summary>
	/// Free drag in both axes, straight from the pointer's screen position.
	/// </summary>
	public void Level80DragObjV(GameObject triB)
	{
		angleObj = triB;
		angleObj.transform.position = new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0);
	}
	#endregion

	#region 85_Time
	/// <summary>
	/// Reached once the "85" idle timer hits 5 seconds without the cheat; moves on to 86.
	/// </summary>
	public void Level85RightAns()
	{
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.SetActive(true);
        hudRef.transform.GetComponent<IngameHudHandling>().RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = hudRef.transform.GetComponent<IngameHudHandling>().RightAns.FirstChild.ChildNodes[PlayerPrefs.GetInt("UnLockLevelNo", 1) - 1].ChildNodes[0].InnerText;
        PlayerPrefs.SetInt("UnLockLevelNo", 86);
        PlayerPrefs.SetFloat("IqTimer", hudRef.transform.GetComponent<IngameHudHandling>().CounterTime);
        hudRef.transform.GetComponent<IngameHudHandling>().isIQpause = false;
        isNextLevelActive = true;
		GameObject sound = Instantiate (Resources.Load ("SoundPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		sound.name = "CorrectAnswer";
	}
	#endregion
}
