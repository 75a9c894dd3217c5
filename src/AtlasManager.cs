using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprite atlases, by type: the prefab Resources/Atlas/&lt;AtlasType&gt; (an object with a UIAtlas), loaded
/// once. Art is not shipped: a type with no prefab gets a blank atlas of its name.
/// </summary>
public class AtlasManager
{
	public const string AtlasFolder = "Atlas/";

	private static AtlasManager _instance;

	private static AtlasManager instance
	{
		get { return _instance ?? (_instance = new AtlasManager()); }
	}

	private readonly Dictionary<AtlasType, UIAtlas> loaded = new Dictionary<AtlasType, UIAtlas>();

	/// <summary>The atlas of the type.</summary>
	public static UIAtlas GetAtlasSelf(AtlasType type)
	{
		Dictionary<AtlasType, UIAtlas> loaded = instance.loaded;
		UIAtlas atlas;
		if (loaded.TryGetValue(type, out atlas) && atlas != null)
			return atlas;
		atlas = Resources.Load<UIAtlas>(AtlasFolder + type);
		if (atlas == null)
		{
			GameObject blank = new GameObject(type.ToString());
			Object.DontDestroyOnLoad(blank);
			atlas = blank.AddComponent<UIAtlas>();
		}
		loaded[type] = atlas;
		return atlas;
	}

	/// <summary>The atlas of the type that holds the creature icon (all of the type's icons are in its atlas).</summary>
	public static UIAtlas GetAtlasAsCreatureIcon(AtlasType type, string spriteName)
	{
		return GetAtlasSelf(type);
	}
}
