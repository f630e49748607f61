/*
 * Quota definition with a required code, a start count, an optional auto top-up, and threshold and
 * value kept as text, linked to its counters and to service packages.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class Quota
    {
        /// <summary>
        /// Parameter names, each equal to the property it refers to.
        /// </summary>
        public const string CodeParameter = "Code";

        public const string StartCountParameter = "StartCount";

        public const string QuotaValueParameter = "QuotaValue";

        public const string ThresholdParameter = "Threshold";

        /// <summary>
        /// Sentinel -1 marking an unlimited quota; treat it as a flag, not as a count.
        /// </summary>
        public const long XposUnlimitedQuota = -1;

        public Quota()
        {
            // Both lists start empty so that children can be added without null checks.
            this.QuotaCount = new List<QuotaCount>();
            this.ServicePackages = new List<ServicePackages>();
        }

        public int Id { get; set; }

        /// <summary>
        ///  Gets or sets Quota code.
        /// </summary>
        [Required]
        public QuotaCode Code { get; set; }

        public long StartCount { get; set; }

        public int? AutoTopUp { get; set; }

        [NotForWcf]
        public IList<QuotaCount> QuotaCount { get; set; }

        [NotForWcf]
        public IList<ServicePackages> ServicePackages { get; set; }

        public string Threshold { get; set; }

        public string QuotaValue { get; set; }
    }
}
