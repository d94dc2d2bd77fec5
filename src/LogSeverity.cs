/*
 * Ordered from most to least severe, because LogBase compares them numerically. Each Description
 * is the text written to log lines.
 */
using System.ComponentModel;

namespace SAP.VE.FileTransfer
{
    public enum LogSeverity
    {
        [Description("NONE")]
        None,

        [Description("FATAL")]
        Fatal,

        [Description("ERROR")]
        Error,

        [Description("WARNING")]
        Warning,

        [Description("INFO")]
        Info,

        [Description("DEBUG")]
        Debug
    }
}
