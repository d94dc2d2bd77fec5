/*
 * Holds a replaceable factory for the composition container; Current calls the factory on every
 * read, so SetContainerProvider must run before any access or reading Current throws
 * NullReferenceException.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace SAP.VE.FileTransfer
{
    public delegate CompositionContainer CompContainerProvider();

    public static class CompContainer
    {
        public static CompositionContainer Current
        {
            get { return currentProvider(); }
        }

        public static void SetContainerProvider(CompContainerProvider newProvider)
        {
            currentProvider = newProvider;
        }

        private static CompContainerProvider currentProvider;
    }
}
