namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Relations between service packages and distribution channels.
	/// </summary>
	public class ServicePackagesXDistributionChannels
	{
		/// <summary>
		/// Gets or sets the unique identifier of the service package.
		/// </summary>
		public int ServicePackageId { get; set; }

		/// <summary>
		/// Gets or sets the service package.
		/// </summary>
		public ServicePackages ServicePackage { get; set; }

		/// <summary>
		/// Gets or sets the unique identifier of the distribution channel.
		/// </summary>
		public int DistributionChannelId { get; set; }

		/// <summary>
		/// Gets or sets the distribution channel.
		/// </summary>
		public DistributionChannel DistributionChannel { get; set; }
	}
}
