/*
 * Describes one sold-to company row with a nullable Id, a name, a number, an in-use flag and a
 * dealer name.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class SoldToCompanyViewModel
    {
        public int SNo { get; set; }
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public bool IsInUse { get; set; }
        public string DealerName { get; set; }
    }
}
