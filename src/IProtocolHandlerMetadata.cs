/*
 * Exposes a protocol name describing a protocol handler.
 */
using System.ComponentModel.Composition;

namespace SAP.VE.FileTransfer
{
    public interface IProtocolHandlerMetadata
    {
        string ProtocolName { get; }
    }
}
