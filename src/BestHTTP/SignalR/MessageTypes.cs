using System;

namespace BestHTTP.SignalR
{
    public enum MessageTypes
    {        
        /// <summary>
        /// The first three values have no summary; their letter codes are documented only from
        /// Result on.
        /// </summary>
        KeepAlive,

        Data,

        Multiple,

        /// <summary>
        /// Representing: R received from the server
        /// </summary>
        Result,
        
        /// <summary>
        /// Representing: E received from the server
        /// </summary>
        Failure,
        
        /// <summary>
        /// Representing: H received from the server
        /// </summary>
        MethodCall,
        
        /// <summary>
        /// Representing: P received from the server
        /// </summary>
        Progress
    }
}
