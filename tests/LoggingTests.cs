/*
 * Writes GUID-tagged messages through Logger and Tracer and checks which file receives them, under
 * the shipped levels Warning for the log and Debug for the trace. The unique text lets each test
 * find its own line.
 */
using System;
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LoggerWrite_AtLogLevel_LandsAsOneLineInLogAndTrace()
        {
            var message = Guid.NewGuid().ToString();
            Logger.Write(LogSeverity.Warning, "LoggingTests", message);

            foreach (var fileName in new[] { LogFiles.Log, LogFiles.Trace })
            {
                // Fields are '#'-separated: index 4 holds the severity, 12 the component, 20 the
                // calling thread's id and 23 the message.
                var fields = Assert.Single(LogFiles.WaitForLines(fileName, message)).Split('#');
                Assert.Equal("WARNING", fields[4]);
                Assert.Equal("LoggingTests", fields[12]);
                Assert.Equal(Environment.CurrentManagedThreadId.ToString(), fields[20]);
                Assert.Equal(message, fields[23]);
            }
        }

        [Fact]
        public void LoggerWrite_AboveLogLevel_LandsInTraceOnly()
        {
            var message = Guid.NewGuid().ToString();
            Logger.Write(LogSeverity.Info, "LoggingTests", message);

            Assert.Single(LogFiles.WaitForLines(LogFiles.Trace, message));
            // Info is filtered from the log, which is set to Warning, but kept by the trace, which
            // is set to Debug.
            LogFiles.AssertNotInLog(message);
        }

        [Fact]
        public void TracerWrite_LandsInTraceOnly()
        {
            var message = Guid.NewGuid().ToString();
            Tracer.Write(LogSeverity.Error, "LoggingTests", message);

            Assert.Single(LogFiles.WaitForLines(LogFiles.Trace, message));
            LogFiles.AssertNotInLog(message);
        }

        [Fact]
        public void LoggerWrite_None_IsRefused()
        {
            Assert.Throws<ArgumentException>("severity", () => Logger.Write(LogSeverity.None, "LoggingTests", "none"));
        }
    }
}
