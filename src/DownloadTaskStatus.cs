/*
 * Six task states; tests allow NotStarted, Queued, Running, then Finished or Cancelled.
 */
namespace SAP.VE.FileTransfer
{
    public enum DownloadTaskStatus
    {
        NotStarted,
        Queued,
        Running,
        Finished,
        FinishedWithErrors,
        Cancelled
    }
}
