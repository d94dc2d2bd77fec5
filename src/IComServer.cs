/*
 * ReferenceCountedObject pairs these calls around each object's lifetime.
 */
namespace SAP.VE.FileTransfer
{
    public interface IComServer
    {
        int Lock();
        int Unlock();
    }
}
