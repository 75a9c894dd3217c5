/// <summary>
/// The game's sounds. Nothing is heard here (the engine plays no sound).
/// </summary>
public partial class SoundManager
{
	public static void PlayTouchSound(UITouchSoundType type)
	{
	}
}
