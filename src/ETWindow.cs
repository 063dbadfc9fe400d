using UnityEngine;
using HedgehogTeam.EasyTouch;

public class ETWindow : MonoBehaviour{

	bool drag = false;


	void OnEnable(){
		// Subscribe to the events
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	/// <summary>
	/// Handlers are removed when the window is disabled, as it is before it is destroyed, so each
	/// enable subscribes them once.
	/// </summary>
	void OnDisable(){
		// Unsubscribe
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	// Event function
	void On_TouchStart( Gesture gesture){
		// Cleared on every new touch so that a touch starting elsewhere never drags this window.
		drag = false;

		if (gesture.isOverGui){
			if (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf( transform)){
				// Moves the window to the end of its parent's children, so it draws above its
				// siblings.
				transform.SetAsLastSibling();
				drag = true;
			}
		}
	}

	// Event function
	void On_TouchDown( Gesture gesture){
		if (gesture.isOverGui){
            if (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf(transform)){
                if (drag){
                    transform.position += (Vector3)gesture.deltaPosition;
                }
			}
		}
	}

}
