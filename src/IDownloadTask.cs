/*
 * Declares a memberless interface; tests use it as the event sender type.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadTask
    {
    }
}
