/*
 * Declares quota counter operations keyed by order number: reading counters with credentials,
 * resetting them, and adding a 64-bit value for one QuotaCode, with the acting user id on reset
 * and increase.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IQuotasRepository
    {
        IList<QuotaCounter> GetQuotaCountsByOrderNumber(string orderNumberString, UserCredentials credentials);

        void ResetQuotaCountByOrder(string orderNumber, int createdByUserId);

        void IncreaseQuotaCount(string orderNumber, QuotaCode quotaCode, Int64 valueToAdd, int createdByUserId);

        int AddQuotaTypeUnitTestsOnly(Quota quotaType);
    }
}
