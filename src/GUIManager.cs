/*
 * Stores the most recently awoken GUIManager in Instance, and TutorialOff hides its tutorial
 * object.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	private static GUIManager instance;
	public static GUIManager Instance { get { return instance; } }
	public GameObject tutorial;
	void Awake()
	{
		instance=this;
	}
	public void TutorialOff()
	{
		tutorial.SetActive (false);
	}
}
