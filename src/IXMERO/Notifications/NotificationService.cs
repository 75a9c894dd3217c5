namespace IXMERO.Notifications
{
    /// <summary>
    /// Schedules and cancels the device's local notices; Schedule returns the id that Cancel takes.
    /// </summary>
    public interface NotificationService
    {
        void RequestPermission();
        int Schedule(string message, int delay);
        int Schedule(string title, string message, int delay);
        void Cancel(int id);
        void CancelAll();
    }
}
