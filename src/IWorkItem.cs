/*
 * Named unit of work with a cancellation flag and a Run entry point.
 */
using System.ComponentModel.Composition;

namespace SAP.VE.FileTransfer
{
    public interface IWorkItem
    {
        string Name { get; }
        bool IsCancelled { get; }

        void Run();
    }
}
