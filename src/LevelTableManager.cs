/// <summary>
/// Creature experience by job level and level: the five level tables (LevelTable1Manager for job
/// level 1 ... LevelTable5Manager for 5), each with one row per level and the total experience for
/// each growth type.
/// </summary>
public static class LevelTableManager
{
	private static LevelTable[] GetTable(int jobLevelIndex)
	{
		switch (jobLevelIndex)
		{
			case 0: return LevelTable1Manager.instance != null ? LevelTable1Manager.instance.data : null;
			case 1: return LevelTable2Manager.instance != null ? LevelTable2Manager.instance.data : null;
			case 2: return LevelTable3Manager.instance != null ? LevelTable3Manager.instance.data : null;
			case 3: return LevelTable4Manager.instance != null ? LevelTable4Manager.instance.data : null;
			case 4: return LevelTable5Manager.instance != null ? LevelTable5Manager.instance.data : null;
		}

		return null;
	}

	/// <summary>
	/// The total experience that ends a level (0-based) at a job level (0-based) for a growth type;
	/// levelExp is what the level itself takes (its total less the level before's). -1 and 0 when
	/// the table has no such level or growth type.
	/// </summary>
	public static int GetMaxExpAtLevel(int jobLevelIndex, int levelIndex, GrowthType growthType, out int levelExp)
	{
		levelExp = 0;
		LevelTable[] table = GetTable(jobLevelIndex);
		int expIndex = (int)growthType - 1;
		if (table == null || levelIndex < 0 || levelIndex >= table.Length)
			return -1;

		int maxExp = GetExp(table[levelIndex], expIndex);
		if (maxExp < 0)
			return -1;

		int prevExp = levelIndex > 0 ? GetExp(table[levelIndex - 1], expIndex) : 0;
		levelExp = maxExp - System.Math.Max(prevExp, 0);
		return maxExp;
	}

	private static int GetExp(LevelTable row, int expIndex)
	{
		if (row == null || row.exps == null || expIndex < 0 || expIndex >= row.exps.Length)
			return -1;

		return row.exps[expIndex];
	}
}
