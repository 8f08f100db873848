/*
 * Runs the src/ scripts through Scene. xUnit makes a new class instance, and so a new Scene, for
 * each test. Each test steps frames with Wait or Act and asserts on clips, blend-shape weights,
 * sounds, the tutorial, the recorder and the background.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests {
	Scene scene = new ();
	string clip => scene.player.animationTarget.clip?.name;
	float[] weights => scene.player.FaceSmileBlink.weights;

	[Fact]
	public void IntroPlaysClip18 () {
		// 72 frames show no clip yet, and 0.1 s more shows Clip18.
		scene.Wait (1.2f);
		Assert.Null (clip);
		scene.Wait (0.1f);
		Assert.Equal ("Clip18", clip);
	}

	[Fact]
	public void ClipButtonsPlayQueueAndClearTheBlink () {
		scene.Wait (1.3f);
		weights[1] = 40;
		scene.Act ("ImranTalking true");
		Assert.Equal ("Clip16", clip);
		Assert.Equal (0, weights[1]);
		scene.Act ("ImranStop");
		scene.Act ("ImranTalking false");
		scene.Act ("PlayAnimation 5 false");
		Assert.Equal ("Clip22", clip);
		// Clips last 2 s, so 2.1 s lets Clip22 end and Clip5 follow.
		scene.Wait (2.1f);
		Assert.Equal ("Clip5", clip);
	}

	[Fact]
	public void SongDanceNeverRepeatsTheLastClip () {
		var sound = SoundManager.Instance;
		sound.imran.Play ();
		scene.Act ("ImranAnimRandom");
		Assert.False (scene.tutorial.activeSelf);
		Assert.True (sound.djButt.isPlaying);
		Assert.False (sound.imran.isPlaying);
		Assert.Contains (sound.startSongTime, new float[] { 3, 4 });
		for (int i = 0; i < 30; i++) {
			int last = scene.player.lastAnimIndex;
			scene.Act ("SongAnimation true");
			Assert.InRange (scene.player.lastAnimIndex, 17, 21);
			Assert.NotEqual (last, scene.player.lastAnimIndex);
		}
	}

	[Fact]
	public void SmileRisesTo80AndFallsTo19 () {
		scene.Act ("Smile");
		Assert.False (scene.tutorial.activeSelf);
		scene.Wait (0.5f);
		Assert.Equal (60, weights[0]);
		scene.Wait (1);
		Assert.Equal (80, weights[0]);
		scene.Act ("Smile");
		scene.Wait (2);
		Assert.Equal (19, weights[0]);
	}

	[Fact]
	public void IdleBlinkStepsBy20OnceNoClipPlays () {
		// Samples the blink weight over 330 single frames (5.5 s) and drops only the leading
		// zeros, so the list starts at the first step.
		var seen = Enumerable.Range (0, 330).Select (i => { scene.Wait (1 / 60f); return weights[1]; }).SkipWhile (weight => weight == 0);
		Assert.Equal (new float[] { 20, 40, 60, 80, 100, 120, 140, 120, 100, 80, 60, 40, 20, 0, -20, -20 }, seen.Take (16));
	}

	[Fact]
	public void RecorderPlaysBackLoweredAfterRecording () {
		scene.Act ("Start Recording");
		Assert.Equal (10, scene.voice.clip.length);
		Assert.Equal (44100, scene.voice.clip.frequency);
		scene.Act ("Play");
		Assert.False (scene.voice.isPlaying);
		scene.Act ("Stop Recording");
		scene.Act ("Play");
		Assert.True (scene.voice.isPlaying);
		Assert.Equal (0.925f, scene.voice.pitch);
	}

	[Fact]
	public void RecorderPicksTheFirstMicrophoneOrLogsNone () {
		var log = new System.IO.StringWriter ();
		// The stub Debug.Log writes to Console, so this captures the log.
		System.Console.SetOut (log);
		// Microphone.devices is static and every Scene reads it, so the test sets it back to the
		// default at the end.
		Microphone.devices = ["USB", "Headset"];
		Assert.Equal ("USB", new Scene ().recorder.deviceName);
		Microphone.devices = [];
		new Scene ();
		Microphone.devices = ["Microphone"];
		Assert.Contains ("Microphone not Connected", log.ToString ());
	}

	[Fact]
	public void BackgroundFitsTheScreenAndSquareStays () {
		scene.Wait (1 / 60f);
		// 1920/1080 comes from the Screen stub.
		Assert.Equal (new Vector3 (1920 / 1080f, 1920 / 1080f, 1), scene.background.localScale);
		scene = new Scene ();
		// A square scale set on a fresh Scene must survive its first frame.
		scene.background.localScale = new Vector3 (2, 2, 1);
		scene.Wait (1 / 60f);
		Assert.Equal (new Vector3 (2, 2, 1), scene.background.localScale);
	}
}
