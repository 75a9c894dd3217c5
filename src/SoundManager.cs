/// <summary>
/// The game's sounds. Nothing is heard here (the engine plays no sound).
/// </summary>
public partial class SoundManager
{
	/// <summary>The sound of a touch on a button or popup.</summary>
	public static void PlayTouchSound(UITouchSoundType type)
	{
	}
}
