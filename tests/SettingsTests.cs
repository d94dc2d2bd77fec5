/*
 * Loads the settings file through the composed container and checks all four shipped values.
 */
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void Load_GivesShippedValues()
        {
            var settings = CompContainer.Current.GetExportedValue<ISettings>();
            // Loading again rereads the file into the same properties.
            settings.Load();

            Assert.Equal(LogSeverity.Warning, settings.LoggerSeverityLevel);
            Assert.Equal(LogSeverity.Debug, settings.TracerSeverityLevel);
            Assert.Equal(4, settings.MaxParallelDownloadTaskCount);
            Assert.Equal(5, settings.MaxDownloadRedirectionCount);
        }
    }
}
