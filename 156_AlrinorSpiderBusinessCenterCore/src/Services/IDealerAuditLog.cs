/*
 * Declares one audit call for a dealer change, taking the action, the dealer's details, who
 * modified it and when, and its sold-to companies.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IDealerAuditLog
    {
        void LogInfo(LogAction action, int dealerId, string name, string description, int distributionChannelId,
            string mail, string hotLine, int modifiedBy, DateTime lastModified,string[] soldToCompanies);
    }
}
