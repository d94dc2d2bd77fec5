/*
 * Creates a download task from a URI and a local folder path.
 */
namespace SAP.VE.FileTransfer
{
    public interface IProtocolHandler
    {
        IDownloadTask CreateDownloadTask(string uri, string localFolder);
    }
}
