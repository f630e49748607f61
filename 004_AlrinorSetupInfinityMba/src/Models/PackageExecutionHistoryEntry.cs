/*
 * Holds the outcome of running one package: its id, error code, detection result, whether a reboot
 * is needed and the paths of its log files.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    using System.Collections.Generic;

    internal class PackageExecutionHistoryEntry
    {
        /// <summary>
        /// The property cannot be reassigned, but the list itself stays mutable, so entries can
        /// still be added after construction.
        /// </summary>
        public List<string> Logfiles { get; } = new List<string>();

        public PackageExecutionHistoryEntry(string packageId, SystemErrorCode errorCode, DetectResult detectResult,
            IEnumerable<string> logFiles,
            bool isRebootRequired = false)
        {
            this.PackageId = packageId;
            this.ErrorCode = errorCode;
            this.DetectResult = detectResult;

            // A null sequence leaves the list empty instead of throwing.
            if (logFiles != null)
            {
                this.Logfiles.AddRange(logFiles);
            }

            this.IsRebootRequired = isRebootRequired;
        }

        public DetectResult DetectResult { get; }

        public SystemErrorCode ErrorCode { get; }

        public bool IsRebootRequired { get; }

        public string PackageId { get; }
    }
}
