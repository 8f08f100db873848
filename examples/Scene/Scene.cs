// Does Unity's part for the scripts in src/.
using System;
using System.Linq;
using UnityEngine;

public class Scene {
	public PlayerAnimation player;
	public GameObject tutorial = new ();
	public AudioSource voice;
	public RecordAudio recorder;
	public Transform background;

	public Scene () {
		// Drops the scripts and pending Invoke calls left by any earlier scene; the Time clock is
		// not reset.
		Engine.Clear ();
		var character = new GameObject ();
		// AddComponent sends Awake and OnEnable at once, before the fields below are set; Start
		// waits for the first frame.
		player = character.AddComponent<PlayerAnimation> ();
		// Clips Clip0 to Clip22, each lasting 2 seconds.
		player.ImranKhanAnim = Enumerable.Range (0, 23).Select (i => new AnimationClip { name = "Clip" + i, length = 2 }).ToArray ();
		player.animationTarget = character.AddComponent<Animation> ();
		player.animationTarget.clips = player.ImranKhanAnim;
		player.FaceSmileBlink = character.AddComponent<SkinnedMeshRenderer> ();
		var managers = new GameObject ();
		var sound = managers.AddComponent<SoundManager> ();
		sound.djButt = managers.AddComponent<AudioSource> ();
		sound.imran = managers.AddComponent<AudioSource> ();
		// Both sources share one 3-second clip.
		sound.imran.clip = sound.djButt.clip = new AudioClip { length = 3 };
		managers.AddComponent<GUIManager> ().tutorial = tutorial;
		var recorderObject = new GameObject ();
		voice = recorderObject.AddComponent<AudioSource> ();
		recorder = recorderObject.AddComponent<RecordAudio> ();
		var backgroundObject = new GameObject ();
		backgroundObject.transform.localScale = new Vector3 (1, 2, 1);
		background = backgroundObject.AddComponent<ScalingBackground> ().transform;
	}

	public void Wait (float seconds) {
		// Runs round(seconds * 60) frames of 1/60 s each, so 1.2 gives 72 frames.
		for (int i = (int)Math.Round (seconds * 60); i > 0; i--) Engine.Frame ();
	}

	public void Act (string action) {
		var words = action.Split (' ');
		var method = typeof (PlayerAnimation).GetMethod (words[0]);
		// A name that is neither "wait" nor a public PlayerAnimation method runs one frame in
		// which the whole action is the clicked button text. A method call runs no frame and
		// converts each following word to its parameter type, so "PlayAnimation 5 false" passes 5
		// and false.
		if (words[0] == "wait") Wait (float.Parse (words[1]));
		else if (method == null) Engine.Frame (action);
		else method.Invoke (player, method.GetParameters ().Select ((p, i) => Convert.ChangeType (words[i + 1], p.ParameterType)).ToArray ());
	}

	public override string ToString () {
		var animation = player.animationTarget;
		var sound = SoundManager.Instance;
		// The stub's isPlaying getter can switch to a queued clip, and it is read after the clip
		// name has been read.
		return $"clip {animation.clip?.name} {(animation.isPlaying ? "playing" : "stopped")}, smile {player.smile}, blink {player.blink}, tutorial {(tutorial.activeSelf ? "shown" : "hidden")}, DJ {(sound.djButt.isPlaying ? "on" : "off")}, startSongTime {sound.startSongTime}, background {background.localScale.x:0.00}x{background.localScale.y:0.00}, mic {(Microphone.IsRecording (recorder.deviceName) ? "on" : "off")}, voice {(voice.isPlaying ? "at pitch " + voice.pitch : "silent")}";
	}

	static void Main (string[] args) {
		var scene = new Scene ();
		// Each argument is one action, and the state is printed after each one.
		foreach (var action in args) {
			scene.Act (action);
			Console.WriteLine (action + ": " + scene);
		}
	}
}
