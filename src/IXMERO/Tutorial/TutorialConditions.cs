/*
 * Static checks on tutorial progress that combine dungeon clear state with the clear flag of the
 * Equipment tutorial.
 */
namespace IXMERO.Tutorial
{
    public static class TutorialConditions
    {
        public static bool IsReadyForEquipmentTutorial()
        {
            // True only when dungeon 1052688 is cleared, dungeon 1052704 is not, and the Equipment
            // tutorial is not cleared.
            return DungeonManager.instance.isClearDungeon(1052688, false) &&
                !DungeonManager.instance.isClearDungeon(1052704, false)   &&
                !TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Equipment);
        }

        public static bool PreventPackagePopups()
        {
            // Same as the check above, without requiring dungeon 1052688 to be cleared.
            return !TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Equipment) && 
                !DungeonManager.instance.isClearDungeon(1052704, false);
        }
    }
}
