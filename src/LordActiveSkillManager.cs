using System.Collections.Generic;

/// <summary>
/// The lord's active skills: the one chosen for battle, and the skills a dungeon clear has just
/// opened, which the lobby directs (shows) to the player.
/// </summary>
public class LordActiveSkillManager
{
	private static LordActiveSkillManager _instance;

	public static LordActiveSkillManager instance
	{
		get { return _instance ?? (_instance = new LordActiveSkillManager()); }
	}

	private readonly List<int> _newSkillIds = new List<int>();

	public int selectedBattleSkillID = -1;

	/// <summary>
	/// A dungeon was cleared: each active skill that dungeon opens is taken as new, and the lord's
	/// listeners hear that a skill opened. A dungeon id of -1 (none cleared) opens nothing.
	/// </summary>
	public void ProcessNewLordSkillDirection(int clearDungeonId)
	{
		if (Global.IsInvalidValue(clearDungeonId))
			return;

		if (ActiveDataManager.instance == null)
			return;

		bool isOpened = false;
		foreach (ActiveData data in ActiveDataManager.instance.data)
		{
			if (data.openDungeon != clearDungeonId || _newSkillIds.Contains(data.activeId))
				continue;

			_newSkillIds.Add(data.activeId);
			isOpened = true;
		}

		if (isOpened)
			EventGenerator.instance.LordEvent(LordEventType.OpenSkill);
	}
}
