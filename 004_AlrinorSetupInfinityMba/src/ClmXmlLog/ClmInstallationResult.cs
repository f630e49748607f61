/*
 * Carries the parsed log result; BlockingProcesses starts as an empty list so the reader can
 * append to it.
 */
using System.Collections.Generic;

namespace Alrinor.Setup.Infinity.Mba.ClmXmlLog
{
    class ClmInstallationResult
    {
        public List<ClmBlockingProcessInfo> BlockingProcesses { get; set; } = new List<ClmBlockingProcessInfo>();

        public int ExitCode { get; set; }

        public bool IsRebootRequired { get; set; }

        public string Message { get; set; }
    }
}
