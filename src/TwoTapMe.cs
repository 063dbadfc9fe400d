/*
 * Gives this object a random material color each time a two-finger simple tap picks it; the
 * handler is added on enable and removed on both disable and destroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class TwoTapMe : MonoBehaviour {

    void OnEnable(){
        //Subscribe to the event
        EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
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
        EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
    }

    // Event function
    private void On_SimpleTap2Fingers(Gesture gesture){
        if (gesture.pickedObject == gameObject){
            RandomColor();
        }
    }

    void RandomColor(){
		// Each channel is drawn independently from 0 to 1, and alpha keeps the Color constructor's
		// default of 1.
		gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range (0f, 1f), 
                                                                       Random.Range (0f,1f),
                                                                       Random.Range (0f,1f));
	}
}
