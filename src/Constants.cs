/*
 * Names that LogBase combines into the log folder path.
 */
namespace SAP.VE.FileTransfer
{
    public static class Constants
    {
        public const string CompanyName = "SAP";
        public const string ComponentName = "SAP 3D Visual Enterprise FileTransfer 1.0";
    }
}
