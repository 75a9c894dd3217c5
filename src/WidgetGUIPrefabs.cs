using UnityEngine;

/// <summary>
/// The holder of the widget prefabs the screens copy (list rows, icons, popups), created with the interface
/// and never shown: its prefab names each one (a Resources path, e.g. "GUI/Widget/OptionLanguageListItem").
/// The screens that copy a widget add its field in a partial file of their own.
/// </summary>
public partial class WidgetGUIPrefabs : WindowGUI
{
	[SerializeField] private OptionLanguageListItem _optionLanguageListItem;
	[SerializeField] private PortraitIconAsConstume _constumeIconPrefab;

	public OptionLanguageListItem optionLanguageListItem
	{
		get { return _optionLanguageListItem; }
	}

	public PortraitIconAsConstume constumeIconPrefab
	{
		get { return _constumeIconPrefab; }
	}
}
