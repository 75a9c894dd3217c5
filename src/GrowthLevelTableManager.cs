public class GrowthLevelTableManager
{
    // 최대 레벨 99
    public const int MaxGrowthLevel = 99;

    /// <summary>
    /// Cumulative exp to reach a level is the sum of k*1000 for k=1..level, e.g. level 3 gives
    /// 1000+2000+3000 = 6000. Zero or negative levels give 0.
    /// </summary>
    public static int GetNeededExpUntilLevel(int level)
    {
        if (level <= 0)
        {
            return 0;
        }

        // 이전 레벨까지의 누적 필요경험치 구한 후 레벨 * 1000 을 더 해주어
        // 누적을 구하기
        return GetNeededExpUntilLevel(level - 1) + level * 1000;
    }

    /// <summary>
    /// Equals level * 1000, e.g. level 4 needs 4000 more.
    /// </summary>
    public static int GetNeededExpForNextLevel(int level)
    {
        return GetNeededExpUntilLevel(level) - GetNeededExpUntilLevel(level - 1);
    }

    /// <summary>
    /// 현재 레벨에서 경험치를 올려서 몇 레벨이 되는지 계산
    /// </summary>
    /// <param name="currentExp">현재 남아있는 경험치</param>
    /// <param name="gainedExp">획득 경험치</param>
    public static int CaculateLevel(int currentExp, int gainedExp)
    {
        // Levels start at 1, so zero or negative total exp stays at level 1.
        int level = 1;
        int remainExp = currentExp + gainedExp;
        // Example: 2500 total exp subtracts 1000 (level 2), then 2000 (leaves -500, no raise),
        // giving level 2.
        while (remainExp > 0)
        {
            // 경험치 = 1000, 1레벨, 레벨업에 필요한 경험치1000
            // 과정=> 1000 빼주고, 아직 레벨업에 필요한 경험치가 0이거나 남아있다면 Level++
            if (level >= MaxGrowthLevel)
            {
                return level;
            }

            remainExp -= GetNeededExpForNextLevel(level);

            // 남은 경험치가 0이거나, 1이상이라면 Level++
            if (remainExp >= 0)
            {
                level++;
            }
        }

        return level;
    }
}
