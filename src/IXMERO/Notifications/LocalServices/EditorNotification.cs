/*
 * Logs notification calls to the Unity console instead of scheduling anything.
 */
using UnityEngine;
using System;

namespace IXMERO.Notifications.LocalServices
{
    public class EditorNotification : NotificationService
    {
        public void RequestPermission()
        {
            // Unnecessary
        }

        public int Schedule(string message, int delay)
        {
            Debug.Log(
                "Notification Scheduled: " + 
                string.Format("Delay:{0}\n{1}", delay, message)
            );
            
            // Random ids from 0 to int.MaxValue - 1 are not recorded, so Cancel only logs whatever
            // id it gets, and two schedules can return the same id.
            return UnityEngine.Random.Range(0, int.MaxValue);
        }

        public int Schedule(string title, string message, int delay)
        {
            Debug.Log(
                "Notification Scheduled: " + 
                string.Format("Delay:{0}\n<b>{1}</b> {2}", delay, title, message)
            );
            return UnityEngine.Random.Range(0, int.MaxValue);
        }

        public void Cancel(int id)
        {
            Debug.Log(string.Format("Notification {0} canceled", id));
        }

        public void CancelAll()
        {
            Debug.Log("Canceled all notifications");
        }
    }
}
