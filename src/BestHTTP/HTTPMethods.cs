namespace BestHTTP
{
    /// <summary>
    /// Possible options within an HTTPRequest
    /// </summary>
    public enum HTTPMethods : byte { Get, Head, Post, Put, Delete, Patch }
}
