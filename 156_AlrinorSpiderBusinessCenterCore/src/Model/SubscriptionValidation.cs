/*
 * Stores the owner, article number, sales organisation and renewal date expected for a
 * subscription id, with length limits on each string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class SubscriptionValidation
    {
        public const string TableName = "SubscriptionValidations";

        [StringLength(50)]
        public string SubscriptionID { get; set; }
        [StringLength(128)]
        public string ExpectedOwner { get; set; }
        [StringLength(256)]
        public string ExpectedArticleNumber { get; set; }
        [StringLength(128)]
        public string ExpectedSalesOrgName { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no expected renewal date.
        /// </summary>
        public DateTime? ExpectedRenewalDate { get; set; }
    }
}
