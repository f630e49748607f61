/*
 * Declares the audit log for service packages. LogInfo records a package's full state for an
 * action, and each of the other calls records one changed value as an old and new pair, together
 * with the package id, the package name and the user who made the change.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IServicePackagesAuditLog
    {
		void LogInfo(LogAction action, int servicePackageId, string servicePackageName,  string articleNumber, ServicePackageStatus status, ServicePackageLifetime lifeTime, string description, string pricing, int regionId, bool autoSubscription, bool quotaOverrun,long startCount, int createdByUserId);

		void LogQuotaChange(int servicePackageId, string servicePackageName, long oldLimit, long newLimit, int modifiedByUserId);

		void LogLifetimeChange(int servicePackageId, string servicePackageName, ServicePackageLifetime oldLifetime, ServicePackageLifetime newLifetime, int modifiedByUserId);

        /// <summary>
        /// Each quota side pairs a nullable QuotaCode with its value, so a change to or from a
        /// missing code can still be logged.
        /// </summary>
        void LogQuotaTypeChange(int servicePackageId, string servicePackageName, (QuotaCode? QuotaCode, long Value) oldQuota, (QuotaCode? QuotaCode, long Value) newQuota, int modifiedByUserId);

        void LogMaxConsumersChange(int servicePackageId, string servicePackageName, int oldValue, int newValue, int modifiedByUserId);

        void LogPriceChange(int servicePackageId, string servicePackageName, string oldValue, string newValue, int modifiedByUserId);

        void LogProductModification(int servicePackageId, string servicePackageName, string productName, LogAction logAction, int modifiedByUserId);        
    }
}
