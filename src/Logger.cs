/*
 * Lazily created singleton that writes to FileTransfer.log and also forwards every message to
 * Tracer. The nested class with an empty static constructor delays creation until the first Write
 * call.
 */
using System.ComponentModel.Composition;

namespace SAP.VE.FileTransfer
{
    public class Logger : LogBase
    {
        static Logger Instance
        {
            get { return Nested._instance; }
        }

        Logger()
        {
            // The container provider must be set, and an ISettings export must exist, before the
            // first Write.
            var settings = CompContainer.Current.GetExportedValue<ISettings>();

            SeverityLevel = settings.LoggerSeverityLevel;

            Start("FileTransfer.log");
        }

        public static void Write(LogSeverity level, string location, string message)
        {
            Instance.WriteLog(level, location, message);
            Tracer.Write(level, location, message);
        }

        class Nested
        {
            static Nested() { }

            internal static readonly Logger _instance = new Logger();
        }
    }
}
