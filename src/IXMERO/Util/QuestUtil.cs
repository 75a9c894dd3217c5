/*
 * Picks up to two mercenary creature instance ids for an expedition from game friends. Each slot
 * starts at -1, and that is returned unchanged when the tutorial dungeon list is active or
 * auto-selection is off.
 */
using System.Collections.Generic;

namespace IXMERO.Util
{
    public static class QuestUtil
    {
        private const int mercenaryCount = 2;

        public static long[] GetMercenaries()
        {
            long[] result = new long[mercenaryCount];
            for (int i = 0; i < mercenaryCount; ++i)
            {
                result[i] = -1;
            }

            if (!FriendManager.instance.isTutorialDungeonList && GameConfig.instance.autoSelectExpeditionMercenary)
            {
                List<FriendInfo> eligibleList = new List<FriendInfo>();

                var friendList = FriendManager.instance.GetFriendList(FriendType.Game);
                for (int i = 0; i < friendList.Count; ++i)
                {
                    var curFriend = friendList[i];
                    // Skips friends with a positive limit count and friends already attached to an
                    // expedition.
                    var limitCount = LimitCountManager.instance.GetLimitCount(LimitCountType.ExpeditionMercenary, curFriend.userId);
                    if (limitCount > 0)
                    {
                        continue;
                    }
                    if (ExpeditionManager.instance.GetExpeditionFromFriendID(curFriend.userId) != null)
                    {
                        continue;
                    }

                    eligibleList.Add(friendList[i]);
                }

                // Remaining friends are ordered by the DecreaseGradeTypes comparer before the
                // first two are taken.
                eligibleList.Sort(new FriendSort.DecreaseGradeTypes());
                // Slots with no eligible friend stay -1. For example, one eligible friend gives
                // that friend's first creature instance id followed by -1.
                for (int i = 0; i < mercenaryCount; ++i)
                {
                    if (eligibleList.Count > i)
                    {
                        result[i] = eligibleList[i].firstCreatureData.instanceId;
                    }
                }
            }

            return result;
        }
    }
}
