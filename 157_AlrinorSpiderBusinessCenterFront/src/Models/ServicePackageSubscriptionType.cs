namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Who a product is sold to; numbered as the package form's type list (1 individual, 2 enterprise).
	/// </summary>
	public enum ServicePackageSubscriptionType
	{
		Individual = 1,
		Enterprise
	}
}
