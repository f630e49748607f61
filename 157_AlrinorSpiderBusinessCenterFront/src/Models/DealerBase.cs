/*
 * Dealer data shapes. DealerBase holds the shared fields; DealerOverview adds list counts, and
 * DealerViewModel adds support contacts and the distribution channel id used for editing.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class DealerBase
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Holds ids, while the SoldToCompany text fields carry display values.
        /// </summary>
        public int[] SoldToCompanies { get; set; }

        public string SoldToCompanyName { get; set; }

        public string SoldToCompanyNumber { get; set; }

        public string SoldToCompanyToolTip { get; set; }

        public string DistributionChannelName { get; set; }
    }

    public sealed class DealerOverview : DealerBase
    {
        public int SNo { get; set; }

        public int MembersCount { get; set; }

        public int SubscriptionsCount { get; set; }
    }

    public sealed class DealerViewModel : DealerBase
    {
        public string SupportMail { get; set; }

        public string SupportHoline { get; set; }

        public int DistributionChannelId { get; set; }
    }
}
