/*
 * Delegate signatures for events raised by download tasks, task groups and the download manager.
 * Each passes the sender first, and status events carry both the old and the new status.
 */
namespace SAP.VE.FileTransfer
{
    public delegate void DownloadTaskGroupStatusChangedEventHandler(IDownloadTaskGroup taskGroup, DownloadTaskGroupStatus oldStatus, DownloadTaskGroupStatus newStatus);
    public delegate void DownloadTaskGroupCreatedEventHandler(IDownloadManager downloadManager, IDownloadTaskGroup taskGroup);
    public delegate void DownloadTaskCreatedEventHandler(IDownloadManager downloadManager, IDownloadTask task);
    public delegate void DownloadTaskMessageReportedEventHandler(IDownloadTask task, string message);
    /// <summary>
    /// Byte counts and rate are long, so sizes beyond int's roughly 2 GB limit fit.
    /// </summary>
    public delegate void DownloadTaskProgressChangedEventHandler(IDownloadTask task, int progressPercentage, long bytesReceived, long totalBytesToReceive, long bytesPerSecond);
    public delegate void DownloadTaskStatusChangedEventHandler(IDownloadTask task, DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus);
}
