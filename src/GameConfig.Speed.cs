public partial class GameConfig
{
	/// <summary>
	/// How fast the game's own timed motions run (1 is normal speed).
	/// </summary>
	public float timeScale = 1f;
}
