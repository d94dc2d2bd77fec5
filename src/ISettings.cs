/*
 * Settings source; Logger and Tracer read their severity thresholds from it when they are first
 * created.
 */
namespace SAP.VE.FileTransfer
{
    public interface ISettings
    {
        LogSeverity LoggerSeverityLevel { get; }
        LogSeverity TracerSeverityLevel { get; }
        int MaxParallelDownloadTaskCount { get; }
        int MaxDownloadRedirectionCount { get; }

        void Load();
    }
}
