using System;
using System.ComponentModel.Composition.Hosting;
using System.Threading;

namespace SAP.VE.FileTransfer.Example
{
    /// <summary>
    /// The host's part: composes the container, loads the settings and writes one log entry.
    /// Usage: Example SEVERITY MESSAGE...
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Thread-safe, since finalizers reach the container from their own thread.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(CompContainer).Assembly), true);
            CompContainer.SetContainerProvider(() => container);
            container.GetExportedValue<ISettings>().Load();

            Logger.Write((LogSeverity)Enum.Parse(typeof(LogSeverity), args[0]), "Example", string.Join(" ", args, 1, args.Length - 1));

            // The log writer runs on a background thread; entries still queued at exit are lost.
            Thread.Sleep(1000);
        }
    }
}
