/*
 * Immutable log record stamped with the local time and managed thread id of the thread that
 * creates it, not the thread that later writes it to disk.
 */
using System;
using System.Threading;

namespace SAP.VE.FileTransfer
{
    public class LogEntry
    {
        public LogEntry(LogSeverity severity, string location, string message)
        {
            // None is rejected, so every entry carries a severity with a printable description.
            if (severity == LogSeverity.None)
                throw new ArgumentException(string.Format("The severity argument cannot have value {0}.", severity), "severity");

            DateTime = DateTime.Now;
            Severity = severity;
            Location = location;
            Message = message;
            ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public DateTime DateTime { get; private set; }
        public LogSeverity Severity { get; private set; }
        public string Location { get; private set; }
        public string Message { get; private set; }
        public Int32 ThreadId { get; private set; }
    }
}
