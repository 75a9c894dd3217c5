using UnityEngine;

public partial class SoundManager
{
	/// <summary>A sound effect of the interface, played at the object, from the sounds of the directory.</summary>
	public static void PlaySFX(UISoundType type, GameObject owner, SoundDirectoryType directory)
	{
	}
}
