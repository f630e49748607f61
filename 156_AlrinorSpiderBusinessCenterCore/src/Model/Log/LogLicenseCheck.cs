namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Logging(Request) of license check  
    /// </summary>
    public class LogLicenseCheck
    {
        /// <summary>
        /// Key shared with the owning Log entry; UserId is always set, PackageId may be null when
        /// no package was checked.
        /// </summary>
        public int LogId { get; set; }

        public int UserId { get; set; }

        public int? PackageId { get; set; }

        // ReSharper disable HeapView.ObjectAllocation.Possible
        [Required(AllowEmptyStrings = false)]

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }
    }
}
