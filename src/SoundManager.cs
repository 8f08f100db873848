/*
 * Stores the most recently awoken SoundManager in Instance, and DjButtTap plays its djButt source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;
	public static SoundManager Instance { get { return instance; } }
	public AudioSource djButt, imran;
	public float startSongTime;
	void Awake()
	{
		instance=this;
	}
	public void DjButtTap()
	{
		djButt.Play ();
	}
}
