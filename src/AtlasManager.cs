using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprite atlases, by name: the prefab Resources/Atlas/&lt;name&gt; (an object with a UIAtlas), loaded
/// once. An AtlasType names the atlas of its name; an atlas table row names its atlas (AtlasTable.atlasName).
/// Art is not shipped: a name with no prefab gets a blank atlas of its name.
/// </summary>
public class AtlasManager
{
	public const string AtlasFolder = "Atlas/";

	private static AtlasManager _instance;

	private static AtlasManager instance
	{
		get { return _instance ?? (_instance = new AtlasManager()); }
	}

	private readonly Dictionary<string, UIAtlas> loaded = new Dictionary<string, UIAtlas>();

	private static UIAtlas GetAtlas(string atlasName)
	{
		Dictionary<string, UIAtlas> loaded = instance.loaded;
		UIAtlas atlas;
		if (loaded.TryGetValue(atlasName, out atlas) && atlas != null)
			return atlas;
		atlas = Resources.Load<UIAtlas>(AtlasFolder + atlasName);
		if (atlas == null)
		{
			GameObject blank = new GameObject(atlasName);
			Object.DontDestroyOnLoad(blank);
			atlas = blank.AddComponent<UIAtlas>();
		}
		loaded[atlasName] = atlas;
		return atlas;
	}

	public static UIAtlas GetAtlasSelf(AtlasType type)
	{
		return GetAtlas(type.ToString());
	}

	/// <summary>The atlas of the type that holds the creature icon (all of the type's icons are in its atlas).</summary>
	public static UIAtlas GetAtlasAsCreatureIcon(AtlasType type, string spriteName)
	{
		return GetAtlasSelf(type);
	}

	/// <summary>
	/// The atlas of the atlas table row that a display value names (its index value, e.g. "1203"); null when
	/// no row has it (SpriteManager.GetSpriteAsAtlasTableDisplay gives the row's sprite).
	/// </summary>
	public static UIAtlas GetAtlasAsAtalsTableSprite(string display)
	{
		AtlasTable row = GetAtlasTable(display);
		if (row == null || string.IsNullOrEmpty(row.atlasName))
			return null;
		return GetAtlas(row.atlasName);
	}

	public static UIAtlas GetAtlasAsShopData(ShopData shopData)
	{
		return shopData != null ? GetAtlasAsAtalsTableSprite(shopData.display) : null;
	}

	public static AtlasTable GetAtlasTable(string display)
	{
		int indexValue;
		if (string.IsNullOrEmpty(display) || !int.TryParse(display.Trim(), out indexValue))
		{
			Debug.LogWarning("AtlasManager: no atlas table index in \"" + display + "\"");
			return null;
		}
		AtlasTable row = AtlasTableManager.instance != null ? AtlasTableManager.GetAtlasTableAtIndexValue(indexValue) : null;
		if (row == null)
			Debug.LogWarning("AtlasManager: no atlas table row " + indexValue);
		return row;
	}
}
