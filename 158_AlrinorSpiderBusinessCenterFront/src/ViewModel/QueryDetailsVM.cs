/*
 * Turns paging and id-filter input into a WcfQueryDetails; the constructor and Default both start
 * at offset 0, limit int.MaxValue and no ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
    public sealed class QueryDetailsVM
    {
        [DefaultValue(0)]
        public int Offset { get; set; }

        [DefaultValue(int.MaxValue)]
        public int Limit { get; set; }

        [DefaultValue(new string[] { })]
        public string[] Ids { get; set; }

        public QueryDetailsVM()
        {
            Offset = 0;
            Limit = int.MaxValue;
            Ids = Array.Empty<string>();
        }

        internal WcfQueryDetails ToWcfQueryDetails()
        {
            // Ids that fail int.TryParse become -1, so ["7","x"] gives IdFilter [7, -1]; details,
            // filter and ordering are always off or empty.
            var details = new WcfQueryDetails
            {
                PageSize = Limit,
                SkipSize = Offset,
                WithDetails = false,
                FilterString = String.Empty,
                OrderBy = String.Empty,
                IdFilter = Array.ConvertAll(Ids, s => int.TryParse(s, out var id) ? id : -1)
            };

            var allIdsAreInvalid = details.IdFilter.All(x => x == -1);
            // All is true for an empty sequence, hence the length check; when every id fails to
            // parse, e.g. ["a","b"], the numeric filter is cleared and ExtraBag carries
            // "ObjectIds" = "a,b" instead.
            if (Ids.Length > 0 && allIdsAreInvalid)
            {
                details.IdFilter = Array.Empty<int>();
                details.ExtraBag = new Dictionary<string, object>
                {
                    { "ObjectIds", string.Join(",", Ids) },
                };
            }

            return details;
        }

        internal static readonly QueryDetailsVM Default = new QueryDetailsVM
        {
            Limit = int.MaxValue,
            Offset = 0,
            Ids = Array.Empty<string>(),
        };
    }
}
