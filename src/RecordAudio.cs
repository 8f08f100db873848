using UnityEngine;

public class RecordAudio : MonoBehaviour {

	[SerializeField]
	public string deviceName;
	AudioSource source;
	public int recordingLength = 10;

	float startTime, endTime;
	
	//This function sets up our audio source and checks for an attached microphone
	void OnEnable () {
		
		//Check if there is at least one microphone connected
		if(Microphone.devices.Length <= 0)
		{
			//Log a message at the console if there isn't
			Debug.Log("Microphone not Connected");
		}
		else //At least one microphone is present
		{
			// Always uses the first microphone listed.
			deviceName = Microphone.devices[0];
			
			
		}
		
		Debug.Log (deviceName);
		
		//Get the audio source from the object
		source = GetComponent<AudioSource>();
		
	}


	void Start () {

	}
	
	void Update () {
	
	}


	
	//This function will handle the start and end of recording from a microphone device
	public void StartRecording()
	{
		// Looping recording into a 10-second 44100 Hz clip; once full, it overwrites from the
		// start.
		source.clip = Microphone.Start(deviceName, true, recordingLength, 44100);
		startTime = Time.timeSinceLevelLoad;
	}
	public void EndRecording () {


		// Stops the device; the clip keeps what was recorded.
		Microphone.End(deviceName);


    }




	public void PlayAudio(){

		// A pitch below 1 lowers the voice and also slows playback.
		source.pitch = 0.925f;
		source.Play();
	}
	
	void OnGUI()
	{
		//Create Buttons for our 3 functions
		if (!Microphone.IsRecording(deviceName) && GUI.Button(new Rect(20,20,300,50),"Play"))
		{
			PlayAudio();
		}

		if(GUI.Button(new Rect(20,200,300,50),"Start Recording"))
		{
			StartRecording();
		}
		
		if(GUI.Button(new Rect(20,300,300,50),"Stop Recording"))
		{
			EndRecording();
		}
	}
	
	
}
