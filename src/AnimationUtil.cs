using UnityEngine;

public static class AnimationUtil
{
	/// <summary>Plays the object's tweens from their start, forward or in reverse.</summary>
	public static void PlayTween(GameObject go, bool forward)
	{
		foreach (UITweener tween in go.GetComponents<UITweener>())
		{
			tween.ResetToBeginning();
			tween.Play(forward);
		}
	}
}
