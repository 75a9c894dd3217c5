/*
 * Combinable byte flags choosing which statistics to query; All sets all eight bits.
 */
using System;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 1,
        Cache = 2,
        Cookies = 4,
        All = 0xFF
    }
}
