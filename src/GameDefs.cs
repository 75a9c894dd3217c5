using System;
using UnityEngine;

/// <summary>
/// The game's fixed settings, read from the settings asset "DefineResources/GameDefs" (a JSON
/// text in data/Resources) the first time one is asked for. A setting the asset does not give
/// takes no effect: the direction bonus factor 1, the co-operative intimacy bonus 0, no recharge
/// products, the application's version, every language of the build.
/// </summary>
public static class GameDefs
{
	[Serializable]
	private class Settings
	{
		public float bonusDirectionFactor = 1f;
		public float coopOffenseIntimacyBonusFactor = 0f;
		public int[] dungeonLeftCountRechargeCost = new int[0];
		public string gameVersion;
		public VALRITOLanguage[] enabledLanguages;
		public string nativePlatformOptionFilePath = "nativePlatformOption";
	}

	private static Settings _settings;

	private static Settings settings
	{
		get
		{
			if (_settings == null)
			{
				TextAsset asset = Resources.Load("DefineResources/GameDefs", typeof(TextAsset)) as TextAsset;
				_settings = asset == null ? new Settings() : JsonUtility.FromJson<Settings>(asset.text);
			}
			return _settings;
		}
	}

	/// <summary>
	/// The damage factor of an attack from the side or the rear of the target.
	/// </summary>
	public static float BonusDirectionFactor { get { return settings.bonusDirectionFactor; } }

	/// <summary>
	/// What a co-operative attack between close heroes adds to the co-operation factor.
	/// </summary>
	public static float CoopOffenseIntimacyBonusFactor { get { return settings.coopOffenseIntimacyBonusFactor; } }

	/// <summary>
	/// The shop product that recharges a dungeon's clears, by how many recharges were bought before.
	/// </summary>
	public static int[] DungeonLeftCountRechargeCost { get { return settings.dungeonLeftCountRechargeCost; } }

	public static string GameVersion
	{
		get { return string.IsNullOrEmpty(settings.gameVersion) ? Application.version : settings.gameVersion; }
	}

	public static VALRITOLanguage[] enabledLanguages
	{
		get
		{
			if (settings.enabledLanguages == null || settings.enabledLanguages.Length == 0)
			{
				VALRITOLanguage[] all = new VALRITOLanguage[(int)VALRITOLanguage.Max];
				for (int i = 0; i < all.Length; i++)
					all[i] = (VALRITOLanguage)i;
				settings.enabledLanguages = all;
			}
			return settings.enabledLanguages;
		}
	}

	public static string nativePlatformOptionFilePath { get { return settings.nativePlatformOptionFilePath; } }
}
