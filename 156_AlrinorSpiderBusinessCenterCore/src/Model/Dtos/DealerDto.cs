/*
 * Dealer input models: edit adds an id to the add fields, sold-to companies are given as an
 * integer array, and the update model adds a modified flag to its base's user ids.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public class DealerAddDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int DistributionChannelId { get; set; }
        public string Mail { get; set; }
        public string Hotline { get; set; }
        public int[] SoldToCompanies { get; set; }
    }

    public sealed class DealerEditDto : DealerAddDto
    {
        public int Id { get; set; }
    }

    public class DealerUpdateDto : EntityModifiedDto
    {
        public bool IsDealerModified { get; set; }
    }
}
