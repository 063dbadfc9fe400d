/*
 * Records from the first microphone and plays it back through asource in a repeating cycle. The
 * cycle records for half a second, then plays. While the clip plays, each frame scans the audio
 * spectrum and logs "success" for every bin above 0.2.
 */
using UnityEngine;

public class BlowEvent : MonoBehaviour
{
	public AudioSource asource;
	public int channel;
	private float[] spectrum;
	public int numSamples;
	bool isReady;
	string[] deviceNames;
	void Start()
	{
		Debug.Log ("hiiiiiiiiiiii"+gameObject.name);

		int i = 0;
		// With no microphone the array is empty, RecordSound never runs, and isReady stays false,
		// so Update does nothing.
		deviceNames = new string[Microphone.devices.Length];
		foreach (string device in Microphone.devices)
		{			
			deviceNames[i] = device;
			i++;
			Debug.Log(deviceNames[0]);
		}

		spectrum = new float[numSamples];

		if (deviceNames.Length > 0) {
			RecordSound(); 
		}

	}
	void Update()
	{

		if (isReady)
		{
			asource.GetSpectrumData(spectrum,channel, FFTWindow.Rectangular);

			for (int i = 0; i < spectrum.Length; i++) {
				if(spectrum[i]>.2f)
				{
					Debug.Log("success");

				}						
			}




		}

	}

	public void RecordSound() 
	{
		isReady = false;
		asource.clip = Microphone.Start(deviceNames[0], false, 1, 44100);                     
		Invoke("NowPlay", 0.5f);
	}
	void NowPlay()
	{
		Microphone.End(deviceNames[0]);
		asource.Play();
		isReady = true;
		// Together with the Invoke in RecordSound, this keeps the record-and-play loop going every
		// half second.
		Invoke("RecordSound", 0.5f);
	}

}
