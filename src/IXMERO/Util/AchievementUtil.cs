/*
 * For each entry flagged permanent, converts its hex code to a number, marks that achievement as
 * subjected and queues the result with the notification manager. Notify is called once at the end,
 * and only if something was queued. A null or empty list does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IXMERO.Util
{
    public static class AchievementUtil
    {
        public static void ProcessPermanentAchievements(List<PermanentAchieve> achievements)
        {
            bool notified = false;
            if (achievements != null)
            {
                foreach (var achievement in achievements)
                {
                    if (achievement.permanent_achieve)
                    {
                        SystemNotificationManager.instance.Enqueue(
                            AchievementManager.instance.SetAchievementToSubjected(
                                DataFunc.ConvertHexU32(achievement.acv_permanent_code)));
                        notified = true;
                    }
                }
            }
            if (notified) SystemNotificationManager.instance.Notify();
        }
    }
}
