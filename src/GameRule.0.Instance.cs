using UnityEngine;

// The same lazy instance that GameRule.cs defines; only while GameRule.cs is not built yet. Drop this
// file when GameRule.cs comes into the build. (Its name sorts before GameRule.2.cs, which declares
// `instance` too, so that while those partials are in src/ but left out, the duplicate is reported
// in theirs and this one stays in the build.)
public partial class GameRule : MonoBehaviour
{
	static GameRule _instance;

	/// <summary>
	/// Found lazily in the scene and cached; null when no GameRule exists.
	/// </summary>
	public static GameRule instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameRule)) as GameRule;
			}
			return _instance;
		}
	}
}
