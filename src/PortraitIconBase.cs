using UnityEngine;

/// <summary>
/// A portrait: the icon of whom it shows (a sprite of an icon atlas) and a level label. It counts as added
/// once it shows someone.
/// </summary>
public class PortraitIconBase : MonoBehaviour
{
	[SerializeField] protected UISprite uiIcon;
	[SerializeField] protected UILabel uiLevel;

	private bool _isAdded;

	/// <summary>Whether the portrait shows someone.</summary>
	public bool isAdded
	{
		get { return _isAdded; }
	}

	/// <summary>Shows the icon of the atlas type.</summary>
	protected void ShowIcon(AtlasType atlasType, string spriteName)
	{
		uiIcon.atlas = AtlasManager.GetAtlasAsCreatureIcon(atlasType, spriteName);
		uiIcon.spriteName = spriteName;
		_isAdded = true;
	}

	/// <summary>Shows the level, or hides the label for a level below 1.</summary>
	protected void ShowLevel(int level)
	{
		uiLevel.text = level.ToString();
		uiLevel.gameObject.SetActive(level > 0);
	}
}
