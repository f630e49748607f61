namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Who a product is sold to.
	/// </summary>
	public enum ServicePackageSubscriptionType
	{
		Individual,
		Enterprise
	}
}
