/*
 * Holds one period's subscription metrics, with every rate and count nullable so that a missing
 * figure stays distinct from zero.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.ComponentModel.DataAnnotations;

    public class KPIMonthly
    {
        [StringLength(6)]
        public string Period { get; set; }

        public double? ChurnRate { get; set; }

        public double? RetentionRate { get; set; }

        public int? NoOfSubscribers { get; set; }

        public double? NoOfSubscribersP { get; set; }
    }
}
