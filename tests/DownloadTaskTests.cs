/*
 * Tests the task base's events, status-transition rules, handling of failing listeners and its
 * hold on the server lock count. The lock count is read by locking and unlocking once. Forced
 * collection with finalizers lets a dropped ReferenceCountedObject give its lock back. Event tests
 * attach lambdas that store tuples and compare these with expected tuples. Listener failures are
 * checked in the log file, waiting for its background writer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    /// <summary>
    /// Every test that creates a ReferenceCountedObject stays in this class, so that none runs
    /// beside the lock count test.
    /// </summary>
    public class DownloadTaskTests
    {
        [Fact]
        public void ReferenceCountedObject_HoldsServerLockUntilFinalized()
        {
            var server = CompContainer.Current.GetExportedValue<IComServer>();
            // Collecting first lets finalizers of earlier objects unlock now, so the baseline
            // cannot shift during the test.
            CollectGarbage();
            var before = LockCount(server);

            // While alive the object must add exactly one lock, e.g. a baseline of 2 gives 3.
            Assert.Equal(before + 1, CreateObjectAndCountLocks(server));
            // Once the object is unreachable its finalizer unlocks, which must bring the count
            // back to the baseline.
            CollectGarbage();
            Assert.Equal(before, LockCount(server));
        }

        [Fact]
        public void Events_GiveTaskAndValues_AndAddToGroupHandsTaskToGroup()
        {
            var task = new TestTask();
            object progress = null, status = null, message = null;
            // Each handler boxes its arguments as a value tuple; Assert.Equal then compares
            // element by element.
            task.ProgressChanged += (sender, percentage, received, total, speed) => progress = (sender, percentage, received, total, speed);
            task.StatusChanged += (sender, oldStatus, newStatus) => status = (sender, oldStatus, newStatus);
            task.MessageReported += (sender, text) => message = (sender, text);

            task.ReportProgress(50, 500L, 1000L, 100L);
            task.ChangeStatus(DownloadTaskStatus.Queued, DownloadTaskStatus.Running);
            task.ReportMessage("halfway");

            // The task is cast so the expected tuple has the same element types as the recorded
            // one; otherwise the tuples would not be equal.
            Assert.Equal(((IDownloadTask)task, 50, 500L, 1000L, 100L), progress);
            Assert.Equal(((IDownloadTask)task, DownloadTaskStatus.Queued, DownloadTaskStatus.Running), status);
            Assert.Equal(((IDownloadTask)task, "halfway"), message);

            var group = new TestTaskGroup();
            task.JoinGroup(group);
            // The group must receive exactly one task, the very same instance.
            Assert.Same(task, Assert.Single(group.Tasks));
        }

        /// <summary>
        /// Allowed moves here are NotStarted to Queued, Queued to Running, Running to Finished or
        /// Cancelled, and Finished to itself; every other listed pair must throw.
        /// </summary>
        [Theory]
        [InlineData(DownloadTaskStatus.Running, DownloadTaskStatus.Queued, false)]
        [InlineData(DownloadTaskStatus.Finished, DownloadTaskStatus.Queued, false)]
        [InlineData(DownloadTaskStatus.FinishedWithErrors, DownloadTaskStatus.Queued, false)]
        [InlineData(DownloadTaskStatus.Cancelled, DownloadTaskStatus.Queued, false)]
        [InlineData(DownloadTaskStatus.NotStarted, DownloadTaskStatus.Running, false)]
        [InlineData(DownloadTaskStatus.Finished, DownloadTaskStatus.Running, false)]
        [InlineData(DownloadTaskStatus.FinishedWithErrors, DownloadTaskStatus.Running, false)]
        [InlineData(DownloadTaskStatus.Cancelled, DownloadTaskStatus.Running, false)]
        [InlineData(DownloadTaskStatus.NotStarted, DownloadTaskStatus.Cancelled, false)]
        [InlineData(DownloadTaskStatus.NotStarted, DownloadTaskStatus.Finished, false)]
        [InlineData(DownloadTaskStatus.Queued, DownloadTaskStatus.Finished, false)]
        [InlineData(DownloadTaskStatus.Cancelled, DownloadTaskStatus.Finished, false)]
        [InlineData(DownloadTaskStatus.NotStarted, DownloadTaskStatus.FinishedWithErrors, false)]
        [InlineData(DownloadTaskStatus.Queued, DownloadTaskStatus.FinishedWithErrors, false)]
        [InlineData(DownloadTaskStatus.Cancelled, DownloadTaskStatus.FinishedWithErrors, false)]
        [InlineData(DownloadTaskStatus.NotStarted, DownloadTaskStatus.Queued, true)]
        [InlineData(DownloadTaskStatus.Queued, DownloadTaskStatus.Running, true)]
        [InlineData(DownloadTaskStatus.Running, DownloadTaskStatus.Finished, true)]
        [InlineData(DownloadTaskStatus.Running, DownloadTaskStatus.Cancelled, true)]
        [InlineData(DownloadTaskStatus.Finished, DownloadTaskStatus.Finished, true)]
        public void CheckStatusTransition_ThrowsForForbiddenMovesOnly(DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus, bool allowed)
        {
            var task = new TestTask();
            var error = Record.Exception(() => task.ChangeStatus(oldStatus, newStatus));

            if (allowed)
            {
                Assert.Null(error);
            }
            else
            {
                Assert.IsType<InvalidOperationException>(error);
                // The message must quote the task's Name in single quotes.
                Assert.Contains("'test task'", error.Message);
            }
        }

        [Fact]
        public void Listener_FailingWithComException_IsRemovedAndLogged()
        {
            var task = new TestTask();
            // A fresh GUID makes the logged error line unique to this run.
            var errorText = Guid.NewGuid().ToString();
            int firstCalls = 0, failingCalls = 0, lastCalls = 0;
            DownloadTaskMessageReportedEventHandler failing = (sender, text) =>
            {
                failingCalls++;
                throw new COMException(errorText);
            };
            task.MessageReported += (sender, text) => firstCalls++;
            task.MessageReported += failing;
            task.MessageReported += (sender, text) => lastCalls++;
            task.MessageReported += failing;

            task.ReportMessage("one");
            task.ReportMessage("two");

            // Attached twice and kept, the failing handler would run four times over two reports;
            // two shows it is dropped, while the counting listeners, including the one after it,
            // still run on both.
            Assert.Equal(2, failingCalls);
            Assert.Equal(2, firstCalls);
            Assert.Equal(2, lastCalls);
            // Field 4 of a '#'-separated log line is the severity, which must be ERROR.
            Assert.Contains(LogFiles.WaitForLines(LogFiles.Log, errorText), line => line.Split('#')[4] == "ERROR");
        }

        private static int LockCount(IComServer server)
        {
            // Lock returns the new count, so subtracting one gives the count before this probe,
            // e.g. 4 becomes 3; Unlock then restores it.
            var count = server.Lock() - 1;
            server.Unlock();
            return count;
        }

        /// <summary>
        /// NoInlining keeps the holder local to this frame, so after return it is unreachable and
        /// the next collection can finalize it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CreateObjectAndCountLocks(IComServer server)
        {
            var holder = new ReferenceCountedObject();
            var count = LockCount(server);
            // Keeps the object alive until the count has been read.
            GC.KeepAlive(holder);
            return count;
        }

        private static void CollectGarbage()
        {
            // Finalizers unlock on their own thread, so waiting for them ensures the count is read
            // after they finish.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
