/*
 * Computes guide quest progress from all Hidden-type achievements in one pass. It counts the
 * rewarded ones and the rewardable ones still unclaimed, derives the two fractions of the total,
 * sets a last-step flag, and records the first achievement that is rewardable or not yet
 * subjected.
 */
namespace IXMERO.UI.GuideQuest
{
    public static class GuideQuestUtil
    {
        public struct Progress
        {
            public int rewarded;
            public int rewardable;
            public int max;

            public float rewardableProgress;
            public float rewardedProgress;

            public bool isLastStep;

            public Achievement currentAchievement;
        }

        public static Progress GetProgress()
        {
            var progress = new Progress();

            var count = AchievementManager.instance.GetCount(AchievementType.Hidden);

            int rewarded = 0;
            int rewardable = 0;
            for (int i = 0; i < count; i++)
            {
                Achievement curAchievement = AchievementManager.instance.GetAchievementAt(AchievementType.Hidden, i);

                // else-if ensures an achievement that is already rewarded never also counts as
                // rewardable.
                if (curAchievement.isRewarded)
                {
                    rewarded++;
                }
                else if (curAchievement.isRewardable)
                {
                    rewardable++;
                }

                // Only the first achievement that qualifies is kept; later matches are skipped.
                if (progress.currentAchievement == null)
                {
                    if (curAchievement.isRewardable || !curAchievement.isSubjected)
                    {
                        progress.currentAchievement = curAchievement;
                    }
                }
            }

            progress.rewarded = rewarded;
            progress.rewardable = rewardable;
            progress.max = count;

            // With a count of zero, both divisions are 0f/0f and give NaN. That makes isLastStep
            // false, because NaN >= 1 is false.
            progress.rewardableProgress = (float)(rewarded + rewardable) / (float)count;
            progress.rewardedProgress = (float)rewarded / (float)count;

            // For example, with max 10, rewarded 9 and rewardable 1: 9 >= 9, 1 <= 1 and (9+1)/10 =
            // 1, so the flag is true. With 10 rewarded and 0 rewardable, it is also true.
            progress.isLastStep = (progress.rewarded >= progress.max-1) && (progress.rewardable <= 1) && (progress.rewardableProgress >= 1.0f);

            return progress;
        }
    }
}
