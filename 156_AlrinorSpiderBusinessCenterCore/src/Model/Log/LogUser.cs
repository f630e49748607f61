namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Audit record of a user change; the string limits match the user fields so snapshots are not
    /// cut short.
    /// </summary>
    public class LogUser
    {
        /// <summary>
        /// Key shared with the owning Log entry.
        /// </summary>
        public int LogId { get; set; }

        public int? UserId { get; set; }

        /// <summary>
        /// Gets or sets the first name
        /// </summary>
        [StringLength(64)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name
        /// </summary>
        [StringLength(64)]
        public string LastName { get; set; }

        public int? Status { get; set; }

        public int? Privileges { get; set; }


        /// <summary>
        /// Gets or sets the email
        /// </summary>
        [StringLength(65)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// No length limit is declared here, unlike the name, email and GPU id fields.
        /// </summary>
        public string DialInAuthentication { get; set; }

        public string HostAddress { get; set; }

        /// <summary>
        /// Gets or sets the gpu id
        /// </summary>
        [StringLength(80)]
        public string GPUID1 { get; set; }


        /// <summary>
        ///  Gets or sets the gpu id
        /// </summary>
        [StringLength(80)]
        public string GPUID2 { get; set; }

        public int? CompanyId { get; set; }

        public int? MaxSimAccess { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// Gets or sets the Log
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public Log Log { get; set; }

        /// <summary>
        /// Navigation to the logged user; stays null when UserId is null.
        /// </summary>
        public User User { get; set; }
    }
}
