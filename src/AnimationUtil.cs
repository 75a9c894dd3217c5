/*
 * Restarts every tweener on a game object from its beginning, playing forward or backward.
 */
using UnityEngine;

public static class AnimationUtil
{
	public static void PlayTween(GameObject go, bool forward)
	{
		foreach (UITweener tween in go.GetComponents<UITweener>())
		{
			tween.ResetToBeginning();
			tween.Play(forward);
		}
	}
}
