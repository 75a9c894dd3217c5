using UnityEngine;

/// <summary>
/// A number on a label that counts to the value it is given, over its duration.
/// </summary>
public class TweenCount : MonoBehaviour
{
	[SerializeField] private UILabel label;
	[SerializeField] private float duration = 1f;

	private int from;
	private int target;
	private int shown;
	private float elapsed;
	private bool counting;

	/// <summary>The number counted to; setting it counts from the number shown.</summary>
	public int value
	{
		get { return target; }
		set
		{
			from = shown;
			target = value;
			elapsed = 0f;
			counting = true;
			if (duration <= 0f)
				Show(target);
		}
	}

	private UILabel Label
	{
		get { return label != null ? label : (label = GetComponent<UILabel>()); }
	}

	private void Update()
	{
		if (!counting)
			return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Show(Mathf.RoundToInt(Mathf.Lerp(from, target, t)));
	}

	private void Show(int number)
	{
		shown = number;
		if (number == target)
			counting = false;
		if (Label != null)
			Label.text = number.ToString();
	}
}
