/*
 * Quota counter for display, with code, total and available kept as text.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class QuotaCounter
    {
        public string Code { get; set; }

        public string Total { get; set; }

        public string Available { get; set; }
    }
}
