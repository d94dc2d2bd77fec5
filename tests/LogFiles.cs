using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    /// <summary>
    /// Reads FileTransfer.log and FileTransfer.trc, waiting for the writer threads.
    /// </summary>
    static class LogFiles
    {
        public const string Log = "FileTransfer.log";
        public const string Trace = "FileTransfer.trc";

        public static string[] WaitForLines(string fileName, string message)
        {
            var stopAt = DateTime.UtcNow.AddSeconds(10);
            string[] lines;
            while ((lines = Lines(fileName, message)).Length == 0 && DateTime.UtcNow < stopAt)
                Thread.Sleep(20);
            return lines;
        }

        /// <summary>
        /// Writes a marker to the log after the message would have been queued; once the marker
        /// is written, so is everything queued before it.
        /// </summary>
        public static void AssertNotInLog(string message)
        {
            var marker = Guid.NewGuid().ToString();
            Logger.Write(LogSeverity.Error, "LogFiles", marker);
            Assert.NotEmpty(WaitForLines(Log, marker));
            Assert.Empty(Lines(Log, message));
        }

        private static string[] Lines(string fileName, string message)
        {
            var path = Path.Combine(Folder, fileName);
            if (!File.Exists(path))
                return new string[0];
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(Environment.NewLine).Where(line => line.Contains(message)).ToArray();
        }

        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "Low", Constants.CompanyName, Constants.ComponentName, "Logs");
    }
}
