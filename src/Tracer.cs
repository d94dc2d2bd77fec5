/*
 * Uses the same lazy singleton pattern as Logger, but writes to FileTransfer.trc with its own
 * TracerSeverityLevel threshold, so the two files can filter at different levels.
 */
namespace SAP.VE.FileTransfer
{
    public class Tracer : LogBase
    {
        static Tracer Instance
        {
            get { return Nested._instance; }
        }

        Tracer()
        {
            var settings = CompContainer.Current.GetExportedValue<ISettings>();

            SeverityLevel = settings.TracerSeverityLevel;

            Start("FileTransfer.trc");
        }

        public static void Write(LogSeverity level, string location, string message)
        {
            Instance.WriteLog(level, location, message);
        }

        class Nested
        {
            /// <summary>
            /// The empty static constructor keeps the type from being marked beforefieldinit, so
            /// _instance is built on first access.
            /// </summary>
            static Nested() { }

            internal static readonly Tracer _instance = new Tracer();
        }
    }
}
