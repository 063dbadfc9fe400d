using UnityEngine;
using UnityEngine.UI;
public class CreditsRoll : MonoBehaviour {
	public ScrollRect cr;
	// Use this for initialization
	void Start () {
		cr.verticalNormalizedPosition = 1;
	}
	
	// Update is called once per frame
	void Update () {
	    if(cr.verticalNormalizedPosition>0)
		{
			// The step is fixed per frame, not per second: 0.001 per frame, so about 1000 frames
			// from top to bottom.
			cr.verticalNormalizedPosition-=0.001f;
		}
	}
}
