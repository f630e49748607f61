/*
 * Holds one process parsed by ClmXmlLogReader from a Process element: path, PID, name and type.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Alrinor.Setup.Infinity.Mba.ClmXmlLog
{
    class ClmBlockingProcessInfo
    {
        public string Path { get; set; }

        public int ProcessId { get; set; }

        public string ProcessName { get; set; }

        public string ProcessType { get; set; }
    }
}
