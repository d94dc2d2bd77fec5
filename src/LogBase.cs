/*
 * Shared base for Logger and Tracer. It creates the log folder on construction, filters entries by
 * a severity threshold and hands accepted ones to a background file writer. Subclasses set
 * SeverityLevel and call Start with a file name.
 */
using System;
using System.IO;

namespace SAP.VE.FileTransfer
{
    public abstract class LogBase
    {
        protected LogSeverity SeverityLevel { get; set; }

        protected LogBase()
        {
            Directory.CreateDirectory(LogFolder);
        }

        protected void Start(string filename)
        {
            logWriter.Start(Path.Combine(LogFolder, filename));
        }

        bool CheckSeverityLevel(LogSeverity level)
        {
            // Lower enum values are more severe. With a Warning threshold, Error (2 <= 3) passes
            // and Debug (5) is dropped; with None (0), every real severity is dropped.
            return level <= SeverityLevel;
        }

        protected void WriteLog(LogSeverity level, string location, string message)
        {
            if (CheckSeverityLevel(level))
                logWriter.Write(new LogEntry(level, location, message));
        }

        /// <summary>
        /// "Low" is appended to the local application data folder name, followed by the company,
        /// component and Logs subfolders.
        /// </summary>
        private static readonly string LogFolder = Path.Combine(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Low"), Path.Combine(Constants.CompanyName, Path.Combine(Constants.ComponentName, "Logs")));

        private readonly LogFileWriter logWriter = new LogFileWriter();
    }
}
