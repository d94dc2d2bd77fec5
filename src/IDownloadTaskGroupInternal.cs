/*
 * DownloadTaskBase.AddToGroup casts groups to this to register a task.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadTaskGroupInternal
    {
        void AddTask(IDownloadTask task);
    }
}
