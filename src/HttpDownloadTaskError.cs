/*
 * Adds an integer code next to the description; both are fixed at construction.
 */
namespace SAP.VE.FileTransfer
{
    public class HttpDownloadTaskError : DownloadTaskError, IHttpDownloadTaskError
    {
        public int Code { get; private set; }

        public HttpDownloadTaskError(int code, string description)
            : base(description)
        {
            Code = code;
        }
    }
}
