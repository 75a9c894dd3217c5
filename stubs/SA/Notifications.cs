// Stand-in for Stan's Assets' Android native notifications (SA.Common.Pattern.Singleton and
// AndroidNotificationManager): the device is not there, so a scheduled notice is only kept in a list until
// it is cancelled; nothing is shown.
using System.Collections.Generic;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : class, new()
    {
        static T _instance;
        public static T Instance { get { return _instance ?? (_instance = new T()); } }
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
