/*
 * Join entity linking a service package to a region, holding both ids and both objects.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	public class ServicePackagesXRegions
	{
		public int ServicePackageId { get; set; }
		public ServicePackages ServicePackage { get; set; }
		public int RegionId { get; set; }
		public Region Region { get; set; }
	}
}
