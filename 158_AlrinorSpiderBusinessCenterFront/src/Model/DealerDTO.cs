/*
 * Holds a dealer's identity, contact details and owning sales organization id, plus a list of the
 * names of companies it sold to.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class DealerDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int SalesOrgId { get; set; }

        public string Mail { get; set; }

        public string Hotline { get; set; }

        public List<string> SoldToCompaniesNames { get; set; }
    }
}
