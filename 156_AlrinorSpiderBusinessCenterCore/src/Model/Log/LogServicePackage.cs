/*
 * Log detail recording a service package's values at logging time. Most fields are nullable so
 * they can be left out, the text fields have length limits, and the link to the log entry is
 * required.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    public class LogServicePackage
    {        
        public int LogId { get; set; }
        public int? ServicePackageId { get; set; }

        [StringLength(256)]
        public string Name { get; set; }
        [StringLength(256)]
        public string ArticleNumber { get; set; }
        public int? Status { get; set; }
        public int? LifeTime { get; set; }
        [StringLength(600)]
        public string Description { get; set; }
        [StringLength(256)]
        public string Pricing { get; set; }
        public int? RegionId { get; set; }
        public bool? AutoSubscription { get; set; }
        public bool? QuotaOverrun { get; set; }
        public long? StartCount { get; set; }
        
        public string Extra { get; set; }

        [Required(AllowEmptyStrings = false)]
        public Log Log { get; set; }

        /// <summary>
        /// Optional navigation to the package; ServicePackageId may be null, so this may be null as
        /// well.
        /// </summary>
        public ServicePackages ServicePackage { get; set; }      
    }
}
