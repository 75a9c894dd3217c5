/*
 * On touch, pauses the character's Animation component and scales the child named movement along
 * ResourceManager's touch curve from a coroutine. When the curve ends, it resets the scale and
 * resumes the clip that was playing.
 */
using UnityEngine;
using System.Collections;

public class TouchAnimationController : MonoBehaviour
{
	private CharacterAsset charAsset;
	private Vector3 orgLocalScale = Vector3.zero;
	private float accumTime = -1;
	private float endTime;
	private bool isActAnimation;
	private GameObject hudGo;
	private Transform creatureBody;
	private string resumeAniName;
	Animation anim;
	
	void Awake()
	{
		anim = GetComponent<Animation>();
		
		charAsset = gameObject.GetComponent<Character>().assets as CharacterAsset;
		orgLocalScale = transform.localScale;
		
		Keyframe[] keys = ResourceManager.instance.characterTouchCurve.keys;
		// The time of the curve's last key marks when the coroutine finishes.
		endTime = keys[keys.Length - 1].time;
		
		hudGo = charAsset.hud.gameObject;
		creatureBody = transform.FindChild("movement");
	}
	
	public void StartTouchAnimation ()
	{
		// A touch while the effect is already running is ignored.
		if (isActAnimation)
			return;
		
		// Remembers the first clip found playing so it can be resumed; if none is playing, the
		// default clip plays afterward.
		resumeAniName = null;
		foreach (AnimationState state in anim)
		{
			if (state != null)
			{
				if (anim.IsPlaying(state.name))
				{
					resumeAniName = state.name;
					break;
				}
			}
		}
		
		accumTime = 0;
		isActAnimation = true;
		
		anim.enabled = false;
		anim.Stop();
		
		StartCoroutine (IEStartCharacterAnimarion ());
	}

	IEnumerator IEStartCharacterAnimarion ()
	{
		// Time advances a fixed 0.045 times the configured time scale each frame rather than by
		// real frame time, so the effect's length depends on the frame rate.
		float fixedSizeTime = 0.045f * GameConfig.instance.timeScale;
		while (true)
		{
			accumTime += fixedSizeTime;
			float scaleRatio = ResourceManager.instance.characterTouchCurve.Evaluate (accumTime);
			
			if (creatureBody != null)
				creatureBody.localScale = Vector3.one * scaleRatio;

			if (accumTime >= endTime)
			{
				// 크기 보정.
				if (creatureBody != null)
					creatureBody.localScale = Vector3.one;
				if (string.IsNullOrEmpty(resumeAniName))
				{
					anim.Play();
				}
				else
				{
					anim.Play(resumeAniName);
				}
				anim.enabled = true;
				
				isActAnimation = false;
				// The component disables itself once the touch effect has finished.
				enabled = false;
				
				break;
			}

			yield return null;
		}
	}
}
