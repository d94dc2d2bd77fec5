using System.ComponentModel.Composition;
using System.Threading;

namespace SAP.VE.FileTransfer
{
    /// <summary>
    /// Keeps the server's lock count; Unlock also runs on the finalizer thread.
    /// </summary>
    [Export(typeof(IComServer))]
    public class ComServer : IComServer
    {
        public int Lock()
        {
            return Interlocked.Increment(ref lockCount);
        }

        public int Unlock()
        {
            return Interlocked.Decrement(ref lockCount);
        }

        private int lockCount;
    }
}
