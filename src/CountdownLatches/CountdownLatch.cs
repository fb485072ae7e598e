/*
 * Keeps a non-negative count behind a private lock object, and callers block in WaitForZero until
 * the count reaches zero, when the private setter wakes them all. The count changes only through
 * the ++, --, + and - operators. Each operator takes the lock and assigns through the setter, so
 * the range check and the wake-up live in one place. Each operator changes and returns the same
 * instance.
 */
namespace CountdownLatches
{
    /// <summary>
    /// A countdown latch.
    /// </summary>
    class CountdownLatch
    {

        /// <summary>
        /// Serves as both the lock and the monitor that WaitForZero sleeps on. Being private, no
        /// outside code can pulse it.
        /// </summary>
        object syncRoot;
        long count;

        /// <summary>
        /// Default constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CountdownLatch()
            : this(0)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CountdownLatch(int initialCount)
        {
            syncRoot = new object();
            count = initialCount;
        }

        /// <summary>
        /// Get/Set the current count.
        /// </summary>
        public long Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return count; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                // A decrement from 0 computes -1 and throws here, so the count stays at 0.
                if (value < 0) throw new System.ArgumentOutOfRangeException("count must be non-negative");
                // Skips the lock and any pulse when nothing changes, for example when adding 0.
                if (value == count) return;

                lock (syncRoot)
                {
                    count = value;
                    // PulseAll, not Pulse, because every waiter must see zero, not just one.
                    if (count == 0)
                    {
                        // Reaching zero wakes every waiter.
                        System.Threading.Monitor.PulseAll(syncRoot);
                    }
                }
            }
        }
        /// <summary>
        /// Wait with a timeout until the count drops to 0.
        /// </summary>
        /// <returns>True iif count reached 0.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool WaitForZero(int millisecondsTimeout)
        {
            lock (syncRoot)
            {
                if (count == 0) return true;
                // Wait releases the lock while blocked. It returns false if the timeout elapses
                // before a pulse, and a timeout of -1 waits without limit.
                return System.Threading.Monitor.Wait(syncRoot, millisecondsTimeout);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CountdownLatch operator --(CountdownLatch latch) { lock (latch.syncRoot) { latch.Count--; } return latch; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CountdownLatch operator ++(CountdownLatch latch) { lock (latch.syncRoot) { latch.Count++; } return latch; }

        /// <summary>
        /// For example, when the count is 3, subtracting 3 sets it to 0 and wakes the waiters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CountdownLatch operator +(CountdownLatch latch, int amount) { lock (latch.syncRoot) { latch.Count += amount; } return latch; }

        /// <summary>
        /// Subtracting more than the count, such as 3 from 2, throws and leaves the count at 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CountdownLatch operator -(CountdownLatch latch, int amount) { lock (latch.syncRoot) { latch.Count -= amount; } return latch; }
    }
}
