/*
 * Checks that GetDescription maps Warning to WARNING and gives null for the undefined value 99.
 */
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    public class EnumExtensionTests
    {
        [Fact]
        public void GetDescription_GivesDescriptionTextOrNullForUnnamedValue()
        {
            Assert.Equal("WARNING", LogSeverity.Warning.GetDescription());
            Assert.Null(((LogSeverity)99).GetDescription());
        }
    }
}
