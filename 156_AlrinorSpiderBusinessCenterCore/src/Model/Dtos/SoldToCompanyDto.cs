/*
 * A list of sold-to companies, each with its dealer name and an in-use flag. TotalCount is held
 * apart from the list, so it can differ from the list's length.
 */
#region using

using System.Collections.Generic;

#endregion

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class SoldToCompanyDto
    {
        public IList<SoldToCompanyInfoDto> SoldToCompanyList { get; set; }

        public int TotalCount { get; set; }
    }

    public sealed class SoldToCompanyInfoDto
    {
        public Company Company { get; set; }

        public string DealerName { get; set; }

        public bool IsInUse { get; set; }
    }
}
