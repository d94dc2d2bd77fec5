/*
 * Writes log entries to one file from a background thread. Write enqueues an entry and sets an
 * auto-reset event; the thread wakes, opens the file for appending, drains the whole queue and
 * closes the file again. Entries written before Start stay queued and are drained as soon as the
 * thread starts, because the event stays set until a wait consumes it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace SAP.VE.FileTransfer
{
    internal class LogFileWriter
    {
        public void Start(string fullPath)
        {
            this.fullPath = fullPath;
            // As a background thread it does not keep the process alive, so entries still queued
            // at exit are not written.
            var loggingThread = new Thread(Run) { IsBackground = true };
            loggingThread.Start();
        }

        public void Write(LogEntry logEntry)
        {
            queue.Enqueue(logEntry);
            queueHasItems.Set();
        }

        private void Run()
        {
            // WaitOne with no timeout returns true each time it wakes, so this loop runs for the
            // life of the process.
            while (queueHasItems.WaitOne())
                WriteLogs();
        }

        private void WriteLogs()
        {
            StreamWriter writer = null;
            // If the file cannot be opened, for example while another writer holds it, the entries
            // stay queued and are retried on the next signal.
            try
            {
                writer = new StreamWriter(fullPath, true);
            }
            catch (IOException)
            {
                return;
            }

            using (writer)
            {
                LogEntry logEntry;
                while (queue.TryDequeue(out logEntry))
                {
                    // A line that fails to write is dropped, and the rest of the batch continues.
                    try
                    {
                        writer.WriteLine(FormatLogEntry(logEntry));
                    }
                    catch (IOException) { }
                }

                writer.Flush();
            }
        }

        /// <summary>
        /// Reuses one StringBuilder. It is called only from WriteLogs on the writer thread, so no
        /// lock is taken.
        /// </summary>
        private string FormatLogEntry(LogEntry entry)
        {
            stringBuilder.Length = 0;
            // Builds one line that starts with a '#' delimiter, followed by these fields: version,
            // timestamp, UTC offset, severity, fixed and empty fields, a new GUID, location,
            // thread id, "PLAIN" and the message. Field positions are fixed, so adding or removing
            // an Append shifts every later field.
            stringBuilder.Append(Delimiter);
            stringBuilder.Append("2.0");
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(entry.DateTime.ToString("yyyy MM dd HH:mm:ss:fff"));
            stringBuilder.Append(Delimiter);
            // "zzz" gives the local UTC offset, for example +02:00.
            stringBuilder.Append(entry.DateTime.ToString("zzz"));
            stringBuilder.Append(Delimiter);
            // Gives the Description text, for example Warning becomes WARNING.
            stringBuilder.Append(entry.Severity.GetDescription());
            stringBuilder.Append(Delimiter);
            stringBuilder.Append("/Application");
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(Guid.NewGuid().ToString("B"));
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(entry.Location);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(entry.ThreadId);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append("PLAIN");
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(EmptyString);
            stringBuilder.Append(Delimiter);
            stringBuilder.Append(entry.Message);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Empty fields are written as two double quotes rather than left blank.
        /// </summary>
        private const string EmptyString = "\"\"";
        private const string EmptyNumber = "-1";
        private const string Delimiter = "#";

        private string fullPath;
        private readonly ConcurrentQueue<LogEntry> queue = new ConcurrentQueue<LogEntry>();
        private readonly StringBuilder stringBuilder = new StringBuilder();
        /// <summary>
        /// Several Write calls before the thread wakes collapse into one signal. That is enough,
        /// because WriteLogs drains every queued entry.
        /// </summary>
        private readonly AutoResetEvent queueHasItems = new AutoResetEvent(false);
    }
}
