/*
 * iOS local notifications through the native plugin's controller; scheduling returns the plugin's
 * notification id, which Cancel takes later.
 */
using System;
using SA.Common.Pattern;
using UnityEngine;

namespace IXMERO.Notifications
{
    public class IOSNotification : NotificationService
    {
        public void RequestPermission()
        {
            Singleton<ISN_LocalNotificationsController>.Instance.RequestNotificationPermissions();
        }

        public int Schedule(string message, int delay)
        {
            // Fires delay seconds after the current local time.
            ISN_LocalNotification notification = new ISN_LocalNotification(DateTime.Now.AddSeconds(delay), message, true);
            notification.Schedule();
            return notification.Id;
        }

        /// <summary>
        /// iOS gets a single text, so title and message are joined by a newline; e.g. Gift and
        /// Ready becomes Gift\nReady.
        /// </summary>
        public int Schedule(string title, string message, int delay)
        {
            return Schedule(
                string.Format("{0}\n{1}", title, message), 
                delay
            );
        }

        public void Cancel(int id)
        {
            Singleton<ISN_LocalNotificationsController>.Instance.CancelLocalNotificationById(id);
        }

        public void CancelAll()
        {
            Singleton<ISN_LocalNotificationsController>.Instance.CancelAllLocalNotifications();
        }
    }
}
