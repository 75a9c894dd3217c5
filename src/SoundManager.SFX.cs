/*
 * Adds PlaySFX to SoundManager, taking sound type, owner and directory.
 */
using UnityEngine;

public partial class SoundManager
{
	public static void PlaySFX(UISoundType type, GameObject owner, SoundDirectoryType directory)
	{
	}
}
