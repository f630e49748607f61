/*
 * Flat row describing one user in over-consumption results: identity and names, company, dealer
 * and distribution channel names, privileges, subscription count, registration and last login
 * dates, and maximum simultaneous access.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    public sealed class OverConsumptionResultUser
    {
        public int Id { get; set; }

        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime? RegistrationDate { get; set; }

        public string Company { get; set; }

        public string DealerName { get; set; }

        public string DistributionChannelName { get; set; }

        public UserPrivileges Privileges { get; set; }

        public int SubsCount { get; set; }

        public DateTime? LastLogin { get; set; }

        public int MaxSimultaneousAccess { get; set; }
    }
}
