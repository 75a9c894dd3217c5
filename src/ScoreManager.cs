/// <summary>
/// The score of the dungeon run in play: the points and the monsters killed, counted from the
/// start of each run.
/// </summary>
public class ScoreManager
{
	static ScoreManager _instance;

	public static ScoreManager instance { get { return _instance ?? (_instance = new ScoreManager()); } }

	public int score;
	public int killCount;

	public void Clear()
	{
		score = 0;
		killCount = 0;
	}
}
