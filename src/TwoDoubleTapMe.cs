/*
 * Recolors this object's material at random when a two-finger double tap picks it, subscribing on
 * enable and unsubscribing on both disable and destroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class TwoDoubleTapMe : MonoBehaviour {

    void OnEnable(){
        //Subscribe to the event
        EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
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
        EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
    }

    // Event function
    private void On_DoubleTap2Fingers( Gesture gesture){
		// The event is global, so each instance checks that it was the one picked.
		if (gesture.pickedObject == this.gameObject) {
			this.gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range (0f, 1f), Random.Range (0f,1f), Random.Range (0f,1f));
		}
    }
}
