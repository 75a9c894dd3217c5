/*
 * Holds one AndroidNotification, created once, and hands the same instance to every caller.
 */
using IXMERO.Notifications.LocalServices;

namespace IXMERO.Notifications
{
    public class Local
    {
        private static NotificationService instance = new AndroidNotification();

        public static NotificationService GetInstance()
        {
            return instance;
        }
    }
}
