namespace CountingSemaphores
{
    /// <summary>
    /// A counting semaphore.
    /// </summary>
    class CountingSemaphore
    {
        /// <summary>
        /// Every change to count and waiters happens while this object is locked, and Wait and
        /// Pulse use it as the monitor.
        /// </summary>
        object syncRoot;
        long count;
        int waiters;

        /// <summary>
        /// Creates the semaphore with the given initial count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CountingSemaphore(int initialCount)
        {
            syncRoot = new object();
            count = initialCount;
        }

        /// <summary>
        /// Get/Set the current count.
        /// </summary>
        internal long Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return count; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // A negative value is rejected before the lock is taken. Setting the value the
                // count already has returns without locking or pulsing.
                if (value < 0) throw new System.ArgumentOutOfRangeException("count must be non-negative");
                if (value == count) return;

                lock (syncRoot)
                {
                    if (count < value)
                    {
                        // Signal enough pending entries to accomodate for the difference
                        while (count < value)
                        {
                            // Each pulse wakes at most one waiting thread, so the count rises by
                            // one per pulse. For example, raising 2 to 5 pulses three times.
                            System.Threading.Monitor.Pulse(syncRoot);
                            count++;
                        }
                    }
                    else
                    {
                        // Void any pending entries due to the new smaller count
                        count = value;
                    }
                }
            }
        }

        /// <summary>
        /// Number of threads waiting to acquire.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetWaiterCount()
        {
            // This is read without the lock, so it is only a snapshot and may be out of date as
            // soon as it returns.
            return waiters;
        }

        /// <summary>
        /// Atomically wait for a signal or timeout, then decrement.
        /// A timeout of zero or less waits indefinitely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryWait(int millisecondsTimeout)
        {
            // Acquired = does not timeout

            bool acquired;

            lock (syncRoot)
            {
                acquired = false;

                if (count > 0)
                {
                    // Acquired & not timed out
                    acquired = true;
                }
                else
                {
                    // Wait for a new entry.
                    try
                    {
                        waiters++;
                        // A timeout of zero or less waits with no limit, so this branch always
                        // reports acquired once the count is positive.
                        if (millisecondsTimeout <= 0)
                        {
                            while (count <= 0) System.Threading.Monitor.Wait(syncRoot);
                            acquired = true;
                        }
                        else
                        {
                            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                            while (count <= 0)
                            {
                                long remaining = millisecondsTimeout - watch.ElapsedMilliseconds;
                                if (remaining <= 0 || !System.Threading.Monitor.Wait(syncRoot, (int)remaining)) break;
                            }
                            acquired = count > 0;
                        }
                    }
                    finally
                    {
                        // This runs in the finally block so the waiter count stays accurate even
                        // if Wait throws.
                        waiters--;
                    }
                }

                // The count goes down only when acquired. A timed-out wait leaves it unchanged.
                if (acquired) count--;
            }

            return acquired;
        }

        /// <summary>
        /// Atomically increment and pulse any waiters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Release()
        {

            lock (syncRoot)
            {
                count++;
                // This wakes one waiter, matching the single unit just added.
                System.Threading.Monitor.Pulse(syncRoot);
            }
        }
    }
}
