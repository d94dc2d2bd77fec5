using System.ComponentModel.Composition.Hosting;
using System.Runtime.CompilerServices;

namespace SAP.VE.FileTransfer.Tests
{
    /// <summary>
    /// Composes the container once for the whole test run, as a host does.
    /// </summary>
    static class TestHost
    {
        [ModuleInitializer]
        internal static void Compose()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(CompContainer).Assembly), true);
            CompContainer.SetContainerProvider(() => container);
            container.GetExportedValue<ISettings>().Load();
        }
    }
}
