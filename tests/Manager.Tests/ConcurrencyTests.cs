/*
 * Checks a counting semaphore's timed wait, release and count setter, and a countdown latch that
 * frees a waiter at zero and refuses to go below it; the waiting cases run a second thread and
 * join it with a 5-second limit.
 */
using System;
using System.Threading;
using CountdownLatches;
using CountingSemaphores;
using Xunit;

namespace Manager.Tests
{
	public class ConcurrencyTests
	{
		[Fact]
		public void SemaphoreTimesOutWithoutUnitsAndTakesOneAfterRelease()
		{
			var semaphore = new CountingSemaphore(0);
			Assert.False(semaphore.TryWait(20));
			Assert.Equal(0, semaphore.Count);

			var waiter = new Thread(() => semaphore.TryWait(5000));
			waiter.Start();
			// Spins until the waiter is blocked, so the release goes to it; the waiter takes that
			// unit, which is why Count is 0 again afterwards.
			while (semaphore.GetWaiterCount() == 0)
				Thread.Sleep(1);
			semaphore.Release();
			Assert.True(waiter.Join(5000));
			Assert.Equal(0, semaphore.Count);
		}

		[Fact]
		public void SemaphoreCountRejectsNegativeAndRaisingItAdmitsThatMany()
		{
			var semaphore = new CountingSemaphore(1);
			Assert.Throws<ArgumentOutOfRangeException>(() => semaphore.Count = -1);
			semaphore.Count = 3;
			Assert.True(semaphore.TryWait(10));
			Assert.True(semaphore.TryWait(10));
			Assert.True(semaphore.TryWait(10));
			Assert.False(semaphore.TryWait(10));
		}

		[Fact]
		public void LatchReleasesAWaiterAtZeroAndRefusesToGoBelowIt()
		{
			var latch = new CountdownLatch(2);
			Assert.False(latch.WaitForZero(10));

			bool reached = false;
			var waiter = new Thread(() => reached = latch.WaitForZero(5000));
			waiter.Start();
			Thread.Sleep(50);
			// Subtracting 2 takes the count from 2 to 0, which is expected to let WaitForZero on
			// the other thread return true.
			latch = latch - 2;
			Assert.True(waiter.Join(5000));
			Assert.True(reached);

			Assert.Throws<ArgumentOutOfRangeException>(() => latch--);
		}
	}
}
