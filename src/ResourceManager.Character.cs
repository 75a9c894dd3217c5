using UnityEngine;

/// <summary>
/// The scene's resource holder and the character curves it keeps.
/// </summary>
public partial class ResourceManager
{
	private static ResourceManager _instance;

	public static ResourceManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ResourceManager>();
				if (_instance == null)
					_instance = new GameObject("ResourceManager").AddComponent<ResourceManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The scale of a touched character's body over time (TouchAnimationController); flat at 1 until the
	/// art gives one.
	/// </summary>
	[SerializeField] private AnimationCurve _characterTouchCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));

	public AnimationCurve characterTouchCurve
	{
		get { return _characterTouchCurve; }
	}
}
