/*
 * Accepts work items for execution and can be stopped.
 */
using System.ComponentModel.Composition;

namespace SAP.VE.FileTransfer
{
    public interface IWorkItemDispatcher
    {
        void EnqueueWorkItem(IWorkItem workItem);
        void Stop();
    }
}
