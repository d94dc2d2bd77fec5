/*
 * Locks the IComServer on construction and unlocks it in the finalizer, so the server counts live
 * objects until the garbage collector finalizes them.
 */
namespace SAP.VE.FileTransfer
{
    public class ReferenceCountedObject
    {
        public ReferenceCountedObject()
        {
            var comServer = CompContainer.Current.GetExportedValue<IComServer>();
            comServer.Lock();
        }

        ~ReferenceCountedObject()
        {
            // Exceptions are swallowed because an exception escaping a finalizer ends the process.
            try
            {
                var comServer = CompContainer.Current.GetExportedValue<IComServer>();
                comServer.Unlock();
            }
            catch (System.Exception)
            { }
        }
    }
}
