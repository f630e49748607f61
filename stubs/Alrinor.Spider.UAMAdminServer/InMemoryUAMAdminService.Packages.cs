// Stands in for the Spider server's UAM admin service: service packages and products, from the
// same in-memory store (see InMemoryUAMAdminService.cs). They are set up by the host (AddPackage,
// AddProduct); the frontend reads them.
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<ServicePackageIndexDto> _packages = new List<ServicePackageIndexDto>();
		private readonly List<Product> _products = new List<Product>();

		public ServicePackageIndexDto AddPackage(string name, string articleNumber)
		{
			lock (_lock)
			{
				var package = new ServicePackageIndexDto
				{
					Id = _packages.Count + 1, Name = name, ArticleNumber = articleNumber, Status = ServicePackageStatus.ActiveAndPublished,
					Lifetime = ServicePackageLifetime.OneYear, Members = new List<ServicePackageIndexMember>(), Regions = new List<Region>()
				};
				_packages.Add(package);
				return package;
			}
		}

		public Product AddProduct(string productName, string hostName)
		{
			lock (_lock)
			{
				var product = new Product { Id = _products.Count + 1, ProductName = productName, HostName = hostName, ProductType = ProductType.Spider, Status = ProductStatus.Active };
				_products.Add(product);
				return product;
			}
		}

		public MultipleResult<ServicePackageIndexDto> GetServicePackages(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _packages.Where(x => Matches(x.Name + " " + x.ArticleNumber, queryDetails)).ToArray();
				return new MultipleResult<ServicePackageIndexDto> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}

		public ServicePackageIndexDto GetServicePackage(int servicePackageId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _packages.FirstOrDefault(x => x.Id == servicePackageId);
		}

		public MultipleResult<Product> GetProducts(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _products.Where(x => Matches(x.ProductName + " " + x.HostName, queryDetails)).ToArray();
				return new MultipleResult<Product> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}
	}
}
