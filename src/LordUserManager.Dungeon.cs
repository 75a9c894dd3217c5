/// <summary>
/// The rewards of the dungeon run in progress: what the client expects (set at the start) and what
/// the server gave (set by the result). One of each for the session, refilled by every run.
/// </summary>
public partial class LordUserManager
{
	private readonly DungeonClientReward _dungeonClientReward = new DungeonClientReward();
	private readonly DungeonServerReward _dungeonServerReward = new DungeonServerReward();

	public DungeonClientReward dungeonClientReward { get { return _dungeonClientReward; } }
	public DungeonServerReward dungeonServerReward { get { return _dungeonServerReward; } }
}
