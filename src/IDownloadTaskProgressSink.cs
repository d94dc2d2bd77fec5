namespace SAP.VE.FileTransfer
{
    /// <summary>
    /// Event source interface of DownloadTaskBase: one method for each of its events.
    /// </summary>
    public interface IDownloadTaskProgressSink
    {
        void ProgressChanged(IDownloadTask task, int progressPercentage, long bytesReceived, long totalBytesToReceive, long bytesPerSecond);
        void StatusChanged(IDownloadTask task, DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus);
        void MessageReported(IDownloadTask task, string message);
    }
}
