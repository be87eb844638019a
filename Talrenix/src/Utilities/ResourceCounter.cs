using System;
using System.Threading;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Counts the users of a resource, e.g. the background work running for a window.
    /// </summary>
    public class ResourceCounter : IDisposable
    {
        private int _count;

        public void Enter()
        {
            Interlocked.Increment(ref _count);
        }

        public void Exit()
        {
            Interlocked.Decrement(ref _count);
        }

        /// <summary>
        /// Holds nothing to release; it does not wait for the users, since a window closed with
        /// the application never exits its own count.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
