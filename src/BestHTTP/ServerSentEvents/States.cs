namespace BestHTTP.ServerSentEvents
{
    /// <summary>
    /// Describes the state of an EventSource instance.
    /// </summary>
    public enum States
    {
        /// <summary>
        /// The connection has not yet been established.
        /// </summary>
        Initial,

        /// <summary>
        /// The EventSource is in the process of making the connection.
        /// </summary>
        Connecting,

        /// <summary>
        /// The connection is open and events can be received.
        /// </summary>
        Open,

        /// <summary>
        /// The connection was closed but the plugins make prepared to reconnect in the Retry Delay time.
        /// </summary>
        Retrying,

        /// <summary>
        /// The connection has been closed and the EventSource is still alive to send messages through it.
        /// </summary>
        Closing,

        /// <summary>
        /// The EventSource was closed and no further communications can be made.
        /// It's final state.
        /// </summary>
        Closed,
    }
}
