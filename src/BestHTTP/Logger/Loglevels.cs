/*
 * Log severity levels, ordered from All (0) up to None (5).
 */
namespace BestHTTP.Logger
{
    public enum Loglevels
    {
        All,
        Information,
        Warning,
        Error,
        Exception,
        None
    }
}
