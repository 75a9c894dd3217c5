// Stand-in for Stan's Assets' native notifications (SA.Common.Pattern.Singleton, AndroidNotificationManager and
// the iOS ISN_LocalNotificationsController / ISN_LocalNotification): the device is not there, so a scheduled
// notice is only kept in a list until it is cancelled; nothing is shown.
using System;
using System.Collections.Generic;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : class, new()
    {
        static T _instance;
        public static T Instance { get { return _instance ?? (_instance = new T()); } }
        public static bool IsDestroyed { get { return false; } }
    }
}

public class AndroidNotificationManager
{
    public class Notice
    {
        public int id;
        public string title, message;
        public int delay;
    }

    public readonly Dictionary<int, Notice> scheduled = new Dictionary<int, Notice>();
    int lastId;

    public int ScheduleLocalNotification(string title, string message, int delay)
    {
        lastId++;
        scheduled[lastId] = new Notice { id = lastId, title = title, message = message, delay = delay };
        return lastId;
    }

    public void CancelLocalNotification(int id) { scheduled.Remove(id); }

    public void CancelAllLocalNotifications() { scheduled.Clear(); }
}

public class ISN_LocalNotificationsController
{
    public readonly Dictionary<int, ISN_LocalNotification> scheduled = new Dictionary<int, ISN_LocalNotification>();
    /// <summary>
    /// This asks nothing; on iOS the call prompts the player to allow notifications.
    /// </summary>
    public void RequestNotificationPermissions() { }
    public void CancelLocalNotificationById(int id) { scheduled.Remove(id); }
    public void CancelAllLocalNotifications() { scheduled.Clear(); }
}

public class ISN_LocalNotification
{
    static int lastId;

    public int Id { get; private set; }
    public DateTime fireDate;
    public string message;

    /// <summary>
    /// useSound is ignored, as nothing is ever delivered.
    /// </summary>
    public ISN_LocalNotification(DateTime fireDate, string message, bool useSound)
    {
        Id = ++lastId;
        this.fireDate = fireDate;
        this.message = message;
    }

    public void Schedule()
    {
        SA.Common.Pattern.Singleton<ISN_LocalNotificationsController>.Instance.scheduled[Id] = this;
    }
}
