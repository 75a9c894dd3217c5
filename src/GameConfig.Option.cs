using UnityEngine;

/// <summary>
/// The general options, each the index of the toggle chosen in its row of the option window (sound
/// 0 off / 1 on, quality and frame 0 low to 2 high, ...), kept in PlayerPrefs; the account's link
/// and the inspect server's flag.
/// </summary>
public partial class GameConfig
{
	public int optoinSoundBGM
	{
		get
		{
			return PlayerPrefs.GetInt("optionSoundBGM", 1);
		}
		set
		{
			PlayerPrefs.SetInt("optionSoundBGM", value);
		}
	}

	public int optionSoundEffect
	{
		get
		{
			return PlayerPrefs.GetInt("optionSoundEffect", 1);
		}
		set
		{
			PlayerPrefs.SetInt("optionSoundEffect", value);
		}
	}

	public int optionGraphicQuality
	{
		get
		{
			return PlayerPrefs.GetInt("optionGraphicQuality", 2);
		}
		set
		{
			PlayerPrefs.SetInt("optionGraphicQuality", value);
		}
	}

	public int optionGraphicFrame
	{
		get
		{
			return PlayerPrefs.GetInt("optionGraphicFrame", 2);
		}
		set
		{
			PlayerPrefs.SetInt("optionGraphicFrame", value);
		}
	}

	public int optionDungeonUI
	{
		get
		{
			return PlayerPrefs.GetInt("optionDungeonUI", 0);
		}
		set
		{
			PlayerPrefs.SetInt("optionDungeonUI", value);
		}
	}

	public int optionScene
	{
		get
		{
			return PlayerPrefs.GetInt("optionScene", 0);
		}
		set
		{
			PlayerPrefs.SetInt("optionScene", value);
		}
	}

	public int optionShake
	{
		get
		{
			return PlayerPrefs.GetInt("optionShake", 1);
		}
		set
		{
			PlayerPrefs.SetInt("optionShake", value);
		}
	}

	/// <summary>True when the lord's NPA account is linked to a platform account (Google or Facebook), not a guest.</summary>
	public static bool isAccountRegistered
	{
		get
		{
			return npaLoginType == NPA.NPLoginType.NPLoginTypeGooglePlus || npaLoginType == NPA.NPLoginType.NPLoginTypeFacebook;
		}
	}

	/// <summary>True while connected to an inspect server, which has no server choice.</summary>
	public bool isInspectServer = false;
}
