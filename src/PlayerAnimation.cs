/*
 * Plays a character's animation clips and drives its face blend shapes: shape 0 is the smile and
 * shape 1 is the blink. Each public play method first zeroes the blink shape, then picks a clip by
 * index from the clip array. Update eases the smile toward its toggled state and, once no clip is
 * playing and the idle timer has run out, steps a blink cycle. Awake stores a static instance for
 * other scripts to use.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
	private static PlayerAnimation instance;
	public static PlayerAnimation Instance { get { return instance; } }
	public AnimationClip[] ImranKhanAnim;
	public Animation animationTarget;
	public int lastAnimIndex;
	public SkinnedMeshRenderer FaceSmileBlink;
	public float idleCount;
	public int smile, blink;
	private bool blinking;
	public bool smiling;
	void Awake()
	{
		instance=this;
	}
	public void ImranStop() {
		blink=0;
		FaceSmileBlink.SetBlendShapeWeight (1, blink);
		animationTarget.Play(ImranKhanAnim [22].name);
	}

	/// <summary>
	/// When immediate is true the talking clip restarts; otherwise it starts only if nothing is playing.
	/// </summary>
	public void ImranTalking(bool immediate)
	{
		blink=0;
		FaceSmileBlink.SetBlendShapeWeight (1, blink);
		if (immediate) 
		animationTarget.Play(ImranKhanAnim [16].name);
		else if (!animationTarget.isPlaying)
			animationTarget.Play(ImranKhanAnim [16].name);
	}
	public void ImranAnimRandom()
	{
		GUIManager.Instance.TutorialOff ();
		if (!SoundManager.Instance.djButt.isPlaying)
			SoundManager.Instance.DjButtTap ();
		SongAnimation (true);
		// The integer overload of Random.Range excludes its maximum, so this is 3 or 4.
		SoundManager.Instance.startSongTime= Random.Range (3, 5);
	}
	public void PlayAnimation(int index , bool immediate)
	{
		blink=0;
		FaceSmileBlink.SetBlendShapeWeight (1, blink);
		if (immediate) 
		animationTarget.Play(ImranKhanAnim [index].name);
		else 
		animationTarget.PlayQueued (ImranKhanAnim [index].name);

		lastAnimIndex = index;
	}
	public void SongAnimation(bool immediate)
	{
		blink=0;
		FaceSmileBlink.SetBlendShapeWeight (1, blink);
		if (immediate || !animationTarget.isPlaying)
		{
			// This picks a clip from 17 to 21, since 22 is excluded. It rerolls until the result
			// differs from lastAnimIndex, so the same dance clip never plays twice in a row.
			int i=Random.Range(17,22);
			while (i==lastAnimIndex)
				i=Random.Range(17,22);
			PlayAnimation(i,true);
		}
		if (SoundManager.Instance.imran.isPlaying)
			SoundManager.Instance.imran.Stop ();
	}

	void Intro()
	{
		PlayAnimation (18, true);
	}

	// Use this for initialization
	void Start () {
		Invoke ("Intro" , 1.25f);
		idleCount= 5f;
		smile= 0;
		blink= 0;
		blinking= true;
	}

	public void Smile()
	{
		GUIManager.Instance.TutorialOff ();
		smiling =! smiling;
	}

	// Update is called once per frame
	void Update () {

		//facialExpression
		if (smiling && smile < 80) {
			// From 0, the smile reaches 80 after 40 frames. It falls by 1 per frame and stops at
			// 19, because the check is >= 20.
			smile += 2;
				FaceSmileBlink.SetBlendShapeWeight (0, smile);
		}
		else if (!smiling && smile >= 20) {
			smile -= 1;
				FaceSmileBlink.SetBlendShapeWeight (0, smile);
		}

		// idleAnimation
		idleCount -= Time.deltaTime;
		if (!animationTarget.isPlaying && idleCount <= 0f) 
		{
			if (blinking) 
			blink += 20;
			else 
			blink -= 20;

			// One blink runs 0, 20 … 140, turns at 140 (>= 125), falls to -20, then waits 0.25 to
			// 4 seconds before the next.
			FaceSmileBlink.SetBlendShapeWeight (1, blink);
			if (blink >= 125) 
			blinking = false;
			else if(blink <= -10)
			{
				blinking =true;
				idleCount=Random.Range(.25f,4f);
			}
		}
		else
		{
		
		}
	
	}
}
