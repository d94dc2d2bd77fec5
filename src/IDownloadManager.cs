/*
 * Declares an interface with no members in the library's namespace.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadManager
    {
    }
}
