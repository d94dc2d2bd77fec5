/*
 * Declares a memberless interface, implemented by the test group class.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadTaskGroup
    {
    }
}
