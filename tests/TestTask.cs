/*
 * Subclasses the task base with the fixed name "test task" and public methods that forward to its
 * protected event, status and group helpers, so tests can drive them directly.
 */
namespace SAP.VE.FileTransfer.Tests
{
    /// <summary>
    /// A library caller's task, as a protocol handler would write it.
    /// </summary>
    class TestTask : DownloadTaskBase, IDownloadTask
    {
        protected override string Name
        {
            get { return "test task"; }
        }

        public void ReportProgress(int progressPercentage, long bytesReceived, long totalBytesToReceive, long bytesPerSecond)
        {
            FireProgressChanged(progressPercentage, bytesReceived, totalBytesToReceive, bytesPerSecond);
        }

        public void ChangeStatus(DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus)
        {
            // The move is checked first, so a forbidden one throws before any StatusChanged
            // listener runs.
            CheckStatusTransition(oldStatus, newStatus);
            FireStatusChanged(oldStatus, newStatus);
        }

        public void ReportMessage(string message)
        {
            FireMessageReported(message);
        }

        public void JoinGroup(IDownloadTaskGroup group)
        {
            AddToGroup(group);
        }
    }
}
