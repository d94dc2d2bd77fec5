/*
 * Extends the task error interface with a read-only integer code.
 */
namespace SAP.VE.FileTransfer
{
    public interface IHttpDownloadTaskError : IDownloadTaskError
    {
        int Code { get; }
    }
}
