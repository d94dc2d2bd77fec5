/*
 * Reads four values from an XML file beside the assembly into properties that only Load sets.
 * Until Load runs they hold their defaults, and each call rereads every element.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Linq;

namespace SAP.VE.FileTransfer
{
    /// <summary>
    /// Reads the settings from Settings.xml beside the assembly.
    /// </summary>
    [Export(typeof(ISettings))]
    public class Settings : ISettings
    {
        public LogSeverity LoggerSeverityLevel { get; private set; }
        public LogSeverity TracerSeverityLevel { get; private set; }
        public int MaxParallelDownloadTaskCount { get; private set; }
        public int MaxDownloadRedirectionCount { get; private set; }

        public void Load()
        {
            // The path is built from the assembly's location, not the working directory, and
            // XDocument.Load throws if the file is absent.
            var root = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), FileName)).Root;

            // Text must match a LogSeverity name exactly; a missing element casts to null and
            // Enum.Parse throws.
            LoggerSeverityLevel = (LogSeverity)Enum.Parse(typeof(LogSeverity), (string)root.Element("LoggerSeverityLevel"));
            TracerSeverityLevel = (LogSeverity)Enum.Parse(typeof(LogSeverity), (string)root.Element("TracerSeverityLevel"));
            // The int cast parses the element text and throws on a missing element or non-integer
            // text.
            MaxParallelDownloadTaskCount = (int)root.Element("MaxParallelDownloadTaskCount");
            MaxDownloadRedirectionCount = (int)root.Element("MaxDownloadRedirectionCount");
        }

        private const string FileName = "Settings.xml";
    }
}
