/*
 * Tells whether a redirect from a source URL to a target URL is permitted.
 */
namespace SAP.VE.FileTransfer
{
    public interface IDownloadContext
    {
        bool AllowAnyUrlRedirection { get; }

        bool IsAllowedUrlRedirection(string sourceUri, string targetUri);
    }
}
