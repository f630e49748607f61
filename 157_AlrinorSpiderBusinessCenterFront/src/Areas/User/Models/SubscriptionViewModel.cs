namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    using System;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public sealed class SubscriptionViewModel
    {
		public string SubscriptionId
		{
			get; set;
		}
		public int ArticleId
		{
			get; set;
		}
		/// <summary>
		/// Gets or sets the remaining days to go.
		/// </summary>
		/// <value>The days to go.</value>
		public double DaysToGo
		{
			get; set;
		}
		/// <summary>
		/// Gets and sets the Alrinor SAP article number
		/// </summary>
		public string ArticleNumber
		{
			get; set;
		}
		public string UserName
		{
			get; set;
		}
		public string Company
		{
			get; set;
		}

        public string PackageName
        {
            get;
            set;
        }
		/// <summary>
		/// Gets or sets the remaining quota.
		/// </summary>
		/// <value>The remaining quota.</value>
		public Int64 Remaining
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the quota limit.
		/// </summary>
		/// <value>The quota limit.</value>
		public Int64 ConsumptionLimit
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the start date.
		/// </summary>
		/// <value>The start date.</value>
		public DateTime StartDate
		{
			get; set;
        }
		/// <summary>
		/// Gets or sets the expiry date.
		/// </summary>
		/// <value>The expiry date.</value>
		public DateTime ExpiryDate
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the renew date.
		/// </summary>
		/// <value>The renew date.</value>
		public DateTime RenewalDate
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		public SubscriptionStatus Status
		{
			get; set;
		}
		/// <summary>
		/// Only code in this assembly can set this flag.
		/// </summary>
		public bool HasRtkProduct
		{
			get;
			internal set;
		}
	}
}
