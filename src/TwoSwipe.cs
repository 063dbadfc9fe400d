/*
 * Runs two-finger swipe puzzles chosen by the PlayerPrefs value UnLockLevelNo, which is read
 * afresh on each event with 1 as the default. On 53 a finished downward swipe, and on 54 every
 * second finished upward swipe, reports a right answer to the parent's Gameplaythree. On 89,
 * upward swipes over this element lift the parent GameplayFive's ice and note when it is high
 * enough. An upward swipe ending over the element then sets isIceUp, and Update lowers the ice
 * each frame until it reaches the broken ice or falls back to its start.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;

public class TwoSwipe : MonoBehaviour {

	/// <summary>
	/// While true, Update lowers the ice every frame; it is cleared when the ice gets near the
	/// broken ice or back to its start.
	/// </summary>
	private bool isIceUp = false;
	/// <summary>
	/// Set once the ice is more than 150 units from its start; it decides which answer the fall
	/// reports.
	/// </summary>
	private bool isEnoughHeight = false;
	/// <summary>
	/// Counts finished upward swipes on level 54, and the count is kept across gestures.
	/// </summary>
	private int swipeCount = 0;

    void OnEnable(){
		// Subscribe to the event
		EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
	}

	void OnDisable(){
		// Unsubscribe
		UnsubscribeEvent();
	}

	void OnDestroy(){
		// Unsubscribe
		UnsubscribeEvent();
	}

	void UnsubscribeEvent(){
		EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
	}

    void Update(){
        // Each falling frame moves the ice 10 units down, then 5 more if it is still 40 or more
        // from the broken ice, so it drops 15 per frame until it is close.
        if (isIceUp){
            transform.parent.GetComponent<GameplayFive>().iceRef.transform.Translate(Vector3.down * 10);
            Debug.Log(Vector3.Distance(transform.parent.GetComponent<GameplayFive>().iceRef.transform.position, transform.parent.GetComponent<GameplayFive>().brokenIceref.transform.position));
            if (Vector3.Distance(transform.parent.GetComponent<GameplayFive>().iceRef.transform.position, transform.parent.GetComponent<GameplayFive>().brokenIceref.transform.position) < 40){
                // Near the broken ice without enough height, the fall just stops and no answer is
                // reported.
                if (isEnoughHeight) {
                    transform.parent.GetComponent<GameplayFive>().iceRef.SetActive(false);
                    transform.parent.GetComponent<GameplayFive>().brokenIceref.SetActive(true);
                    isEnoughHeight = false;
                    transform.parent.GetComponent<GameplayFive>().Level105RightAns();
                }
                isIceUp = false;
            }else {
                Debug.Log(transform.parent.GetComponent<GameplayFive>().iceCubeStartPos);
                transform.parent.GetComponent<GameplayFive>().iceRef.transform.Translate(Vector3.down * 5);
                // Back at or below its start without enough height: the ice rests at its start
                // and the wrong answer is reported.
                if (!isEnoughHeight && transform.parent.GetComponent<GameplayFive>().iceRef.transform.position.y <= transform.parent.GetComponent<GameplayFive>().iceCubeStartPos.y){
                    transform.parent.GetComponent<GameplayFive>().iceRef.transform.position = transform.parent.GetComponent<GameplayFive>().iceCubeStartPos;
                    isIceUp = false;
                    transform.parent.GetComponent<GameplayFive>().LevelWrongAns();
                }
            }
        }
    }

    // Event function
    private void On_SwipeStart2Fingers( Gesture gesture){
		// Disables this element's Button while a swipe is in progress; it is enabled again only
		// when an upward swipe ends over the element.
		if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 89) {
			transform.GetComponent<Button>().enabled = false;
		}
    }

    // Event function
    private void On_Swipe2Fingers(Gesture gesture){
		if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 89) {
			if (gesture.swipe == EasyTouch.SwipeDirection.Up && gesture.isOverGui) {
                if (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf(transform)) {
                    // Each upward swipe event over the element raises the ice 5 units.
                    transform.parent.GetComponent<GameplayFive>().iceRef.transform.Translate(Vector3.up * 5);
                    if (Vector3.Distance(gameObject.transform.parent.GetComponent<GameplayFive>().iceCubeStartPos,
                        gameObject.transform.parent.GetComponent<GameplayFive>().iceRef.transform.position) > 150)
                    {
                        isEnoughHeight = true;
                    }
				}
			}
		} else {
			if (gesture.swipe == EasyTouch.SwipeDirection.Up && gesture.isOverGui) {                                             
				if (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf(transform)) {
					Debug.Log("UpSide");
				}
			}
		}
		Vector3 endPosition = gesture.GetTouchToWorldPoint(5f);
    }

    // Event function
    private void On_SwipeEnd2Fingers( Gesture gesture){                    //Fires when swipe is completed
		if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 53) {
            if (gesture.swipe == EasyTouch.SwipeDirection.Down)
            {
				Debug.Log (gesture.swipe);
				transform.parent.GetComponent<Gameplaythree> ().Level53RightAnswer ();
			}
		} else if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 54) {
			if (gesture.swipe == EasyTouch.SwipeDirection.Up) {
				swipeCount = swipeCount + 1;
				// The second upward swipe reports the answer and restarts the count.
				if (swipeCount == 2) {
					Debug.Log (gesture.swipe);
					transform.parent.GetComponent<Gameplaythree> ().Level54RightAnswer ();
					swipeCount = 0;
				}
			}
		}  else if (PlayerPrefs.GetInt("UnLockLevelNo", 1) == 89) {
            if (gesture.swipe == EasyTouch.SwipeDirection.Up && gesture.isOverGui)
            {
                if (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf(transform)) {
                    transform.GetComponent<Button>().enabled = true;
                    // Hands control to Update, which lowers the ice from here.
                    isIceUp = true;
                }
            }
        }
    }
}
