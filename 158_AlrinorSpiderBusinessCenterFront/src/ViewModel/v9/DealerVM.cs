/*
 * Response shapes for dealers: DealersVM wraps an array of DealerVM, each with contact details, a
 * sales organisation id and the names of sold-to companies.
 */
using System.Collections.Generic;

using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class DealersVM
    {
        public DealerVM[] Dealers { get; set; }
    }

    public sealed class DealerVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int SalesOrgId { get; set; }

        public string Mail { get; set; }

        public string Hotline { get; set; }

        public IList<string> SoldToCompaniesNames { get; set; }
    }
}
