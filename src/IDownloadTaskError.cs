/*
 * Exposes one read-only text property describing a task error.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadTaskError
    {
        string Description { get; }
    }
}
