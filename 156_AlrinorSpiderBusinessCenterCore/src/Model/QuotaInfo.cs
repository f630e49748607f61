/*
 * Total and remaining epochs, plus a flag that allows one last request.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class QuotaInfo
    {
        public long TotalEpochs { get; set; }

        public long RemainingEpochs { get; set; }

        public bool AllowLastRequest { get; set; }
    }
}
