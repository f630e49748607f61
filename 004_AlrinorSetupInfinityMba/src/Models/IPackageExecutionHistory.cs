/*
 * Defines a record of per-package completion results: callers store each package's status,
 * detection result and logfiles, then query failures, logfiles or one entry.
 */
using System.Collections.Generic;

namespace Alrinor.Setup.Infinity.Mba.Models
{
    interface IPackageExecutionHistory
    {
        bool DidAnyFailed { get; }

        bool HasAnyLogfile { get; }

        List<string> GetAllFailed();

        PackageExecutionHistoryEntry GetFirstFailed();

        List<string> GetLogfilesForPackageId(string packageId);

        PackageExecutionHistoryEntry GetPackageExecutionHistoryEntry(string packageId);

        void StoreCompleteStatus(string packageId, SystemErrorCode status, DetectResult detectResult, List<string> logfiles, bool isReebotRequired = false);
    }
}
