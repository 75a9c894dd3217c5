using UnityEngine;

/// <summary>
/// A portrait: the icon of whom it shows (a sprite of an icon atlas) and a level label. It counts as added
/// once it shows someone. The level label shows a level above 0 unless it is hidden (HideLevelOnOff).
/// </summary>
public class PortraitIconBase : MonoBehaviour
{
	[SerializeField] protected UISprite uiIcon;
	[SerializeField] protected UILabel uiLevel;

	private bool _isAdded;
	private int _level;
	private bool _isLevelHidden;

	public bool isAdded
	{
		get { return _isAdded; }
	}

	protected void ShowIcon(AtlasType atlasType, string spriteName)
	{
		UpdateDisplayAtIcon(AtlasManager.GetAtlasAsCreatureIcon(atlasType, spriteName), spriteName);
	}

	public void UpdateDisplayAtIcon(UIAtlas atlas, string spriteName)
	{
		uiIcon.atlas = atlas;
		uiIcon.spriteName = spriteName;
		_isAdded = true;
	}

	protected void ShowLevel(int level)
	{
		_level = level;
		uiLevel.text = level.ToString();
		uiLevel.gameObject.SetActive(level > 0 && !_isLevelHidden);
	}

	public void UpdateDisplayAtLevel(int level)
	{
		ShowLevel(level);
	}

	public void HideLevelOnOff(bool hide)
	{
		_isLevelHidden = hide;
		uiLevel.gameObject.SetActive(_level > 0 && !hide);
	}
}
