using UnityEngine;
using System.Collections;

public class AF_Sample_BGScript : MonoBehaviour {

	
	/// <summary>
	/// Static so that pressed() can flag a press from anywhere. Update consumes the flag and starts
	/// one coroutine per press.
	/// </summary>
	static bool isPressed = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isPressed)
		{
			StartCoroutine(PressAnim());
			isPressed = false;
		}
		
	}
	
	public static void pressed()
	{
		isPressed = true;
	}
	
	IEnumerator PressAnim()
	{
		yield return new WaitForSeconds(3.5f);
	}
	
}
