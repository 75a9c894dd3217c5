// Stand-in for how BestHTTP hands its results to Unity's main thread: work finished on background threads is
// queued and run at the start of the next engine frame (UnityEngine.Player.beforeFrame).
using System;
using System.Collections.Concurrent;

namespace BestHTTP
{
    internal static class MainThread
    {
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

        static MainThread() { UnityEngine.Player.beforeFrame += Drain; }

        /// <summary>Hooks the frame loop; called on the main thread before any background work starts.</summary>
        internal static void Ensure() { }

        internal static void Post(Action action) { queue.Enqueue(action); }

        static void Drain()
        {
            for (int n = queue.Count; n > 0 && queue.TryDequeue(out var action); n--)
            {
                try { action(); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }
    }
}
