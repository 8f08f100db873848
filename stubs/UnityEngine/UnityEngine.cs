// A stand-in for the Unity engine and its Microphone (a device): the members src/ calls, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Rect { public Rect (float x, float y, float width, float height) { } }
	public class Transform { public Vector3 localScale = new (1, 1, 1); }
	public class AnimationClip { public string name; public float length; }
	public class AudioClip { public float length; public int frequency; }

	public class GameObject {
		public Transform transform = new ();
		public bool activeSelf = true;
		internal List<Component> components = new ();
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour script) Engine.Add (script);
			return component;
		}
		public void SetActive (bool value) => activeSelf = value;
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.components.OfType<T> ().FirstOrDefault ();
	}
	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.timeSinceLevelLoad + time));
	}
	public class SkinnedMeshRenderer : Component {
		public float[] weights = new float[2];
		public void SetBlendShapeWeight (int index, float value) => weights[index] = value;
	}
	public class Animation : Component {
		public AnimationClip[] clips;
		public AnimationClip clip;
		AnimationClip queued;
		float end;
		public bool isPlaying {
			get {
				// A queued clip takes over only when isPlaying is read after the current clip
				// ends, and its time counts from that end, unlike Unity, which switches on its
				// own.
				if (queued != null && Time.timeSinceLevelLoad >= end) { clip = queued; queued = null; end += clip.length; }
				return Time.timeSinceLevelLoad < end;
			}
		}
		public void Play (string name) {
			clip = clips.First (c => c.name == name);
			queued = null;
			end = Time.timeSinceLevelLoad + clip.length;
		}
		public void PlayQueued (string name) { if (isPlaying) queued = clips.First (c => c.name == name); else Play (name); }
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;
		float end;
		public bool isPlaying => Time.timeSinceLevelLoad < end;
		public void Play () => end = Time.timeSinceLevelLoad + clip.length / pitch;
		public void Stop () => end = 0;
	}
	public static class Microphone {
		public static string[] devices = (Environment.GetEnvironmentVariable ("MICROPHONES") ?? "Microphone").Split (',', StringSplitOptions.RemoveEmptyEntries);
		/// <summary>
		/// One recording flag serves every device name, unlike Unity, which tracks each device.
		/// </summary>
		static bool recording;
		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency) {
			recording = devices.Length > 0;
			return new AudioClip { length = lengthSec, frequency = frequency };
		}
		public static void End (string deviceName) => recording = false;
		public static bool IsRecording (string deviceName) => recording;
	}
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
	public static class Random {
		static System.Random random = new ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}
	/// <summary>
	/// Every frame lasts exactly 1/60 s, unlike Unity's measured frame time.
	/// </summary>
	public static class Time { public static float deltaTime = 1 / 60f, timeSinceLevelLoad; }
	public static class Screen { public static int width = 1920, height = 1080; }
	public static class GUI {
		public static string clicked;
		/// <summary>
		/// Returns true when the text matches the action clicked this frame, whatever the position,
		/// unlike Unity, which tests a real click inside the rectangle.
		/// </summary>
		public static bool Button (Rect position, string text) => text == clicked;
	}

	public static class Engine {
		static List<MonoBehaviour> scripts = new ();
		static int started;
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new ();
		static void Send (object target, string method) => target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
		internal static void Add (MonoBehaviour script) {
			scripts.Add (script);
			Send (script, "Awake");
			Send (script, "OnEnable");
		}
		public static void Clear () {
			scripts.Clear ();
			invokes.Clear ();
			started = 0;
		}
		public static void Frame (string click = null) {
			Time.timeSinceLevelLoad += Time.deltaTime;
			for (; started < scripts.Count; started++) Send (scripts[started], "Start");
			foreach (var call in invokes.FindAll (c => c.due <= Time.timeSinceLevelLoad)) {
				invokes.Remove (call);
				Send (call.target, call.method);
			}
			scripts.ForEach (script => Send (script, "Update"));
			GUI.clicked = click;
			scripts.ForEach (script => Send (script, "OnGUI"));
		}
	}
}
