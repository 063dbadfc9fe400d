using UnityEngine;

// use this script with a toggle on the UI
// To slip UI / 3D for exclusion or compatibility mode for the PickedUIElement Event
public class UICompatibility : MonoBehaviour {

    /// <summary>
    /// Hook to a Toggle's bool event; the toggle state goes straight to EasyTouch.
    /// </summary>
    public void SetCompatibility(bool value){
		HedgehogTeam.EasyTouch.EasyTouch.SetUICompatibily(value);
	}
}
