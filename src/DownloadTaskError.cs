/*
 * Error record whose description text is fixed at construction.
 */
namespace SAP.VE.FileTransfer
{
    public class DownloadTaskError : IDownloadTaskError
    {
        public string Description { get; private set; }

        public DownloadTaskError(string description)
        {
            Description = description;
        }
    }
}
