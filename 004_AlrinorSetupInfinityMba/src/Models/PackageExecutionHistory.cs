/*
 * Keeps an in-memory, append-only list of package completion entries. StoreCompleteStatus logs
 * each result at Error or Standard level and appends an entry; the query members scan that list,
 * treating any ErrorCode other than Success as a failure. Lookups by package id return the first
 * matching entry, so a package stored twice is reported with its earliest status.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Setup.Infinity.Mba.Models
{
    class PackageExecutionHistory : IPackageExecutionHistory
    {
        List<PackageExecutionHistoryEntry> historyEntries = new List<PackageExecutionHistoryEntry>();

        public PackageExecutionHistory()
        {
        }

        public bool DidAnyFailed =>
            historyEntries?.Any(x => x.ErrorCode != SystemErrorCode.Success) ?? false;

        public bool HasAnyLogfile =>
            historyEntries?.FirstOrDefault(x => x.Logfiles.Count > 0) != null;

        /// <summary>
        /// Ids come back in storage order, and an id that failed twice appears twice; nothing
        /// failed gives an empty list, not null.
        /// </summary>
        public List<string> GetAllFailed() =>
            historyEntries?.Where(x => x.ErrorCode != SystemErrorCode.Success).Select(x => x.PackageId).ToList() ?? new List<string>();

        public PackageExecutionHistoryEntry GetFirstFailed() =>
            historyEntries?.FirstOrDefault(x => x.ErrorCode != SystemErrorCode.Success);

        /// <summary>
        /// The logfiles are copied into a new list, so callers may modify it without touching the
        /// entry; an unknown id gives an empty list.
        /// </summary>
        public List<string> GetLogfilesForPackageId(string packageId)
        {
            List<string> logfilesForPackage = new List<string>();
            PackageExecutionHistoryEntry foundEntry = historyEntries.FirstOrDefault(x => x.PackageId == packageId);
            if (foundEntry != null)
                logfilesForPackage.AddRange(foundEntry.Logfiles);
            return logfilesForPackage;
        }

        /// <summary>
        /// string.Equals compares ordinally and case-sensitively, like the == above; null is
        /// returned when no entry matches.
        /// </summary>
        public PackageExecutionHistoryEntry GetPackageExecutionHistoryEntry(string packageId) =>
            historyEntries?.FirstOrDefault(x => string.Equals(x.PackageId, packageId));

        public void StoreCompleteStatus(string packageId, SystemErrorCode status, DetectResult detectResult, List<string> logfiles, bool isReebotRequired = false)
        {
            if (status != SystemErrorCode.Success)
                Logger.Log(LogLevel.Error, string.Format("Store package completion status - failed: id={0}; status={1}; result={2}; isRebootRequired={3}", packageId, status, detectResult, isReebotRequired));
            else
                Logger.Log(LogLevel.Standard, string.Format("Store package completion status - success: id={0}; status={1}; result={2}; isRebootRequired={3}", packageId, status, detectResult, isReebotRequired));

            var completedState = new PackageExecutionHistoryEntry(packageId, status, detectResult, logfiles, isReebotRequired);
            // Earlier entries for the same id are kept, not replaced.
            historyEntries.Add(completedState);
        }
    }
}
