using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TALTEREL.Controller.Process;
using Xunit;

namespace Controller.Tests
{
    /// <summary>
    /// 001: the worker pool the firmware update runs its devices in raises Finished once a batch has ended.
    /// </summary>
    public class MultiThreadingProcessTests
    {
        [Fact]
        public void ItemsEndingTogether_RaiseFinishedOnce()
        {
            var finished = new int[200];
            for (int batch = 0; batch < finished.Length; batch++)
            {
                int index = batch;
                var process = new MultiThreadingProcess();
                // The items end at the same moment, once all are queued.
                var together = new Barrier(9);
                process.ThreadStarted += data => together.SignalAndWait();
                process.Finished += (o, e) => Interlocked.Increment(ref finished[index]);
                process.Start(Enumerable.Range(0, 8).Cast<object>().ToList());
                together.SignalAndWait();
                Assert.True(SpinWait.SpinUntil(() => 0 < Volatile.Read(ref finished[index]), 10000));
            }
            // Time for a late second Finished of the last batches.
            Thread.Sleep(500);
            Assert.Equal(0, finished.Count(count => count != 1));
        }

        [Fact]
        public void ItemsEndingAsTheyAreQueued_RaiseFinishedOnce_AfterTheLast()
        {
            for (int batch = 0; batch < 200; batch++)
            {
                var process = new MultiThreadingProcess();
                int started = 0, finished = 0, startedAtFinish = -1;
                process.ThreadStarted += data => Interlocked.Increment(ref started);
                process.Finished += (o, e) =>
                {
                    if (Interlocked.Increment(ref finished) == 1) startedAtFinish = Volatile.Read(ref started);
                };
                process.Start(Enumerable.Range(0, 8).Cast<object>().ToList());
                Assert.True(SpinWait.SpinUntil(() => 0 < Volatile.Read(ref finished), 10000));
                Assert.Equal(8, startedAtFinish);
            }
        }
    }
}
