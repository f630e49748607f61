/*
 * Request data naming one distribution channel and a set of service package ids.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class MigrateDistributionChannelCheckServicePackagesViewModel
    {
        public int DcId { get; set; }

        public int[] Packages { get; set; }
    }
}
