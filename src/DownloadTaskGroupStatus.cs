/*
 * Declares an enum type that defines no named values.
 */
namespace SAP.VE.FileTransfer
{
    public enum DownloadTaskGroupStatus
    {
    }
}
