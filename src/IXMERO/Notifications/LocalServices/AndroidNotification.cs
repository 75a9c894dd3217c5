/*
 * Android local notifications through the native plugin's notification manager; each schedule call
 * returns the manager's id for a later Cancel.
 */
using UnityEngine;
using SA.Common.Pattern;

namespace IXMERO.Notifications.LocalServices
{
    public class AndroidNotification : NotificationService
    {
        public void RequestPermission()
        {
            // Not needed for Android
        }

        /// <summary>
        /// Without a title, the app's product name is shown as the title.
        /// </summary>
        public int Schedule(string message, int delay)
        {
            return Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(
                Application.productName,
                message,
                delay
            );
        }

        public int Schedule(string title, string message, int delay)
        {
            return Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(
                title,
                message,
                delay
            );
        }

        /// <summary>
        /// Takes an id returned by either Schedule overload.
        /// </summary>
        public void Cancel(int id)
        {
            Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(id);
        }

        public void CancelAll()
        {
            Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
        }
    }
}
