// Stands in for the Spider server's UAM admin service: service packages and products, from the
// same in-memory store (see InMemoryUAMAdminService.cs). The host sets up the first ones (AddPackage,
// AddProduct); the frontend reads them and adds, edits and deletes packages and products.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<ServicePackageIndexDto> _packages = new List<ServicePackageIndexDto>();
		private readonly List<Product> _products = new List<Product>();

		/// <summary>
		/// When each package's picture was last changed, for GetPictureByArticleId.
		/// </summary>
		private readonly Dictionary<int, DateTime> _pictureDates = new Dictionary<int, DateTime>();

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

		/// <summary>
		/// A product added through the frontend (a custom product) gets the next id.
		/// </summary>
		public void AddProduct(Product product, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				product.Id = _products.Count == 0 ? 1 : _products.Max(x => x.Id) + 1;
				_products.Add(product);
				LinkProduct(product);
			}
		}

		public void ModifyProduct(Product product, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var index = _products.FindIndex(x => x.Id == product.Id);
				if (index < 0) throw new KeyNotFoundException("No product " + product.Id);
				_products[index] = product;
				LinkProduct(product);
			}
		}

		/// <summary>
		/// A product that a package holds stays.
		/// </summary>
		public void DeleteProduct(int productId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_packages.Any(x => x.Members != null && x.Members.Any(m => m.Id == productId)))
					throw new SbcFaultException("The product is part of a package", Product.CannotDeleteProduct);
				_products.RemoveAll(x => x.Id == productId);
			}
		}

		/// <summary>
		/// The packages that the product names hold it, the others don't.
		/// </summary>
		private void LinkProduct(Product product)
		{
			foreach (var package in _packages)
			{
				package.Members = (package.Members ?? new List<ServicePackageIndexMember>()).Where(m => m.Id != product.Id).ToList();
				if ((product.ServicePackagesIds ?? new int[0]).Contains(package.Id))
					package.Members.Add(Member(product));
			}
		}

		private static ServicePackageIndexMember Member(Product p) => new ServicePackageIndexMember
		{
			Id = p.Id, ProductName = p.ProductName, ProductHostName = p.HostName, ProductType = p.ProductType, Status = p.Status
		};

		public MultipleResult<ServicePackageIndexDto> GetServicePackages(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _packages.Where(x => Matches(x.Name + " " + x.ArticleNumber, queryDetails)).ToArray();
				return new MultipleResult<ServicePackageIndexDto> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// A copy, as GetUser hands out.
		/// </summary>
		public ServicePackageIndexDto GetServicePackage(int servicePackageId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return Copy(_packages.FirstOrDefault(x => x.Id == servicePackageId));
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

		/// <summary>
		/// Names are unique (the frontend checks them first).
		/// </summary>
		public int AddServicePackage(ServicePackageCreateDto servicePackage, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var package = new ServicePackageIndexDto { Id = _packages.Count == 0 ? 1 : _packages.Max(x => x.Id) + 1 };
				StorePackage(package, servicePackage);
				_packages.Add(package);
				return package.Id;
			}
		}

		public void ModifyServicePackage(ServicePackageEditDto servicePackage, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				StorePackage(_packages.FirstOrDefault(x => x.Id == servicePackage.Id) ?? throw new KeyNotFoundException("No package " + servicePackage.Id), servicePackage);
		}

		private void StorePackage(ServicePackageIndexDto package, ServicePackageCreateDto x)
		{
			if (_packages.Any(p => p.Id != package.Id && string.Equals(p.Name, x.Name, StringComparison.OrdinalIgnoreCase)))
				throw new SbcFaultException("The package name is taken", "ServicePackageNameMustBeUnique");
			package.Status = x.Status;
			package.Name = x.Name;
			package.ArticleNumber = x.ArticleNumber;
			package.Lifetime = x.Lifetime;
			package.Description = x.Description;
			package.Pricing = x.Pricing;
			if (!(package.Picture ?? new byte[0]).SequenceEqual(x.Picture ?? new byte[0])) _pictureDates[package.Id] = DateTime.Now;
			package.Picture = x.Picture;
			package.AutoSubscription = x.AutoSubscription;
			package.QuotaOverRun = x.QuotaOverRun;
			package.QuotaLimit = x.QuotaLimit;
			package.Quota = x.QuotaCode == QuotaCode.Invalid ? null : new Quota { Code = x.QuotaCode };
			package.RegionsPerSubscription = x.RegionsPerSubscription;
			package.RestrictionType = x.RestrictionType;
			package.EnableQuotaAggregation = x.EnableQuotaAggregation;
			package.EnableSmartRoverConnection = x.EnableSmartRoverConnection;
			package.IsEnterprise = x.IsEnterprise;
			package.DistributionChannelIds = (x.DistributionChannelIds ?? new int[0]).ToList();
			package.MaxConsumers = x.MaxConsumers;
			package.MaxSimultaneousConsumerConnections = x.MaxSimultaneousConsumerConnections;
			package.Members = _products.Where(p => (x.Products ?? new int[0]).Contains(p.Id)).Select(Member).ToList();
			package.Regions = _regions.Values.Where(r => (x.RegionsIds ?? new int[0]).Contains(r.Id)).ToList();
		}

		public ServicePackageIndexDto GetServicePackageByName(string name, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _packages.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public ServicePackageIndexDto GetServicePackageByArticleNumber(string articleNumber, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _packages.FirstOrDefault(x => string.Equals(x.ArticleNumber, articleNumber, StringComparison.OrdinalIgnoreCase));
		}

		public bool PackageHasAnySubscription(int servicePackageId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.Any(x => x.ServicePackageId == servicePackageId) || _groupSubscriptions.Any(x => x.ServicePackageId == servicePackageId);
		}

		/// <summary>
		/// A package that subscriptions hold stays.
		/// </summary>
		public void DeleteServicePackage(int servicePackageId, string sessionToken)
		{
			if (PackageHasAnySubscription(servicePackageId, sessionToken))
				throw new SbcFaultException("The package has subscriptions", ServicePackageIndexDto.CannotDeleteServicePackage);
			lock (_lock) _packages.RemoveAll(x => x.Id == servicePackageId);
		}

		/// <summary>
		/// The seeded products are of type Spider, which the frontend asks for as SpiderProduct (163
		/// numbers the two apart).
		/// </summary>
		public Product GetProductById(string sessionToken, int productId, ProductType? onlyThisType = null)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _products.FirstOrDefault(x => x.Id == productId && (onlyThisType == null || x.ProductType == onlyThisType
					|| (onlyThisType == ProductType.SpiderProduct && x.ProductType == ProductType.Spider)));
		}

		public IList<ServicePackageIndexDto> GetOnlyServicePackagesByProductId(int productId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _packages.Where(x => x.Members != null && x.Members.Any(m => m.Id == productId)).ToList();
		}

		/// <summary>
		/// The products of the packages that the session's user holds an active subscription to.
		/// </summary>
		public MultipleResult<Product> GetProductsByCredentialId(WcfQueryDetails queryDetails, string sessionToken)
		{
			var user = SessionUser(sessionToken);
			lock (_lock)
			{
				var packageIds = _subscriptions.Where(x => x.UserId == user.Id && x.Status == SubscriptionStatus.Active).Select(x => x.ServicePackageId).ToList();
				var productIds = _packages.Where(x => packageIds.Contains(x.Id)).SelectMany(x => x.Members ?? new List<ServicePackageIndexMember>()).Select(x => x.Id).ToList();
				var all = _products.Where(x => productIds.Contains(x.Id)).ToArray();
				return new MultipleResult<Product> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// The regions of the packages that are restricted to regions.
		/// </summary>
		public IList<Region> GetRegionsWithRegionalRestriction(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var ids = _packages.Where(x => x.RestrictionType == ServicePackageRestrictionType.Region).SelectMany(x => x.Regions ?? new List<Region>()).Select(x => x.Id).ToList();
				return _regions.Values.Where(x => ids.Contains(x.Id)).OrderBy(x => x.Id).ToList();
			}
		}

		public IList<Region> GetRegionsWithPolygons(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _regions.Values.OrderBy(x => x.Id).ToList();
		}

		public IList<Region> GetRegionsWithPolygonsByIds(int[] regionIds, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _regions.Values.Where(x => (regionIds ?? new int[0]).Contains(x.Id)).OrderBy(x => x.Id).ToList();
		}

		/// <summary>
		/// The package's picture when it was changed after ifModifiedSince (the caller's copy), else
		/// null.
		/// </summary>
		public byte[] GetPictureByArticleId(int articleId, DateTime ifModifiedSince, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _pictureDates.TryGetValue(articleId, out var changed) && changed > ifModifiedSince ? _packages.FirstOrDefault(x => x.Id == articleId)?.Picture : null;
		}

		/// <summary>
		/// A package's SmartRover certificates are saved only under a SmartNet licence
		/// (UpdateSmartRovers), which the stand-in never reports: the store holds none.
		/// </summary>
		public IList<SmartRoverDto> GetSmartRoversForArticle(int servicePackageId, string sessionToken)
		{
			SessionUser(sessionToken);
			return new List<SmartRoverDto>();
		}

		/// <summary>
		/// Reads the certificate's client (common name), company (organization) and thumbprint. Its
		/// chain must end in the SmartRover root of the network's maker, which the stand-in does not
		/// hold, so no certificate is valid; what is no certificate is reported as such.
		/// </summary>
		public SmartRoverCertificateValidationResultDto ValidateSmartRoverCertificate(byte[] certificate, string sessionToken)
		{
			SessionUser(sessionToken);
			X509Certificate2 read;
			try
			{
				read = X509CertificateLoader.LoadCertificate(certificate ?? new byte[0]);
			}
			catch (CryptographicException)
			{
				return new SmartRoverCertificateValidationResultDto { ValidationResult = SmartRoverCertificateValidationResultType.NoCertificate };
			}
			using (read)
				return new SmartRoverCertificateValidationResultDto
				{
					ValidationResult = SmartRoverCertificateValidationResultType.RootOrParentInvalid, ClientName = read.GetNameInfo(X509NameType.SimpleName, false),
					CompanyName = read.SubjectName.EnumerateRelativeDistinguishedNames().FirstOrDefault(x => x.GetSingleElementType().Value == "2.5.4.10")?.GetSingleElementValue(),
					Thumbprint = read.Thumbprint
				};
		}

		/// <summary>
		/// The products of the old network server, one candidate per name, with whether the new
		/// server holds that name (and either server more than one) and the packages holding it.
		/// </summary>
		public ProductMigrateCandidateResult GetMigrationProducts(string sessionToken, WcfQueryDetails queryDetails, string hostnameOld, string hostnameNew)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var onNew = ProductsOn(hostnameNew).ToList();
				var all = ProductsOn(hostnameOld).GroupBy(x => x.ProductName, StringComparer.OrdinalIgnoreCase).Where(g => Matches(g.Key, queryDetails)).OrderBy(g => g.Key)
					.Select(g => new ProductMigrateCandidate
					{
						ProductName = g.Key, OldHasDuplicates = g.Count() > 1, ExistsOnNew = onNew.Any(x => string.Equals(x.ProductName, g.Key, StringComparison.OrdinalIgnoreCase)),
						NewHasDuplicates = onNew.Count(x => string.Equals(x.ProductName, g.Key, StringComparison.OrdinalIgnoreCase)) > 1, RTKType = g.First().RTProductType,
						RTKFormat = g.First().Format, Articles = _packages.Where(p => p.Members.Any(m => g.Any(x => x.Id == m.Id))).Select(p => p.ArticleNumber).ToList()
					}).ToArray();
				return new ProductMigrateCandidateResult { Products = Page(all, queryDetails).ToList(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// Each product of the old network server moves to the new one, in the packages that hold
		/// it too.
		/// </summary>
		public void MigrateProducts(string sessionToken, string hostnameOld, string hostnameNew)
		{
			SessionUser(sessionToken);
			lock (_lock)
				foreach (var product in ProductsOn(hostnameOld).ToList())
				{
					product.HostName = hostnameNew;
					foreach (var package in _packages) package.Members = package.Members.Select(m => m.Id == product.Id ? Member(product) : m).ToList();
				}
		}

		private IEnumerable<Product> ProductsOn(string hostName) => _products.Where(x => string.Equals(x.HostName, hostName, StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// Null when each package is sold in the distribution channel (a package that names no
		/// channel is sold in all), else the ids of those that are not, then the message type.
		/// </summary>
		public string CheckPackagesInDc(string sessionToken, int[] packages, int distributionChannelId)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var missing = _packages.Where(x => (packages ?? new int[0]).Contains(x.Id) && x.DistributionChannelIds != null && x.DistributionChannelIds.Any()
					&& !x.DistributionChannelIds.Contains(distributionChannelId)).Select(x => x.Id).ToList();
				return missing.Count == 0 ? null : string.Join(";", missing) + ",PackagesNotInDistributionChannel";
			}
		}

		/// <summary>
		/// Whether a package of the channel (or, for none, of any channel) subscribes new users.
		/// </summary>
		public bool HasAutoSubscriptionPackages(int? distributionChannelId = null)
		{
			lock (_lock)
				return _packages.Any(x => x.AutoSubscription && (distributionChannelId == null || x.DistributionChannelIds == null || !x.DistributionChannelIds.Any()
					|| x.DistributionChannelIds.Contains(distributionChannelId.Value)));
		}
	}
}
