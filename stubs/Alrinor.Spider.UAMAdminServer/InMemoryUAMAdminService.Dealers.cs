// Stands in for the Spider server's UAM admin service: distribution channels (with the direct
// channel, id 0), their companies, dealers and regions, from the same in-memory store (see
// InMemoryUAMAdminService.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly Dictionary<int, DistributionChannel> _channels = new Dictionary<int, DistributionChannel>
		{
			[DistributionChannel.Direct] = new DistributionChannel { Id = DistributionChannel.Direct, Name = "Direct", Company = new Company { Id = 1, Name = "Direct" } }
		};

		private readonly Dictionary<int, DealerEditDto> _dealers = new Dictionary<int, DealerEditDto>();
		private readonly Dictionary<int, Region> _regions = new Dictionary<int, Region>();

		private IEnumerable<DistributionChannel> Channels(WcfQueryDetails queryDetails) =>
			_channels.Values.Where(x => Matches(x.Name, queryDetails)).OrderBy(x => x.Id);

		public IList<DistributionChannel> GetDistributionChannels(WcfQueryDetails queryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return Page(Channels(queryDetails), queryDetails).Select(Counted).ToList();
		}

		public int GetDistributionChannelsCount(WcfQueryDetails queryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return Channels(queryDetails).Count();
		}

		public DistributionChannel GetDistributionChannelById(int distributionChannelId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _channels.TryGetValue(distributionChannelId, out var channel) ? Counted(channel) : null;
		}

		/// <summary>
		/// Names are unique; each channel gets its own company, which dealers may be sold to.
		/// </summary>
		public int AddDistributionChannel(DistributionChannel distributionChannel, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				UniqueChannelName(distributionChannel);
				distributionChannel.Id = _channels.Keys.Max() + 1;
				distributionChannel.Company = new Company { Id = _channels.Values.Max(x => x.Company.Id) + 1, Name = distributionChannel.Company?.Name };
				_channels.Add(distributionChannel.Id, distributionChannel);
				return distributionChannel.Id;
			}
		}

		public void ModifyDistributionChannel(DistributionChannel distributionChannel, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_channels.TryGetValue(distributionChannel.Id, out var stored)) throw new KeyNotFoundException("No distribution channel " + distributionChannel.Id);
				UniqueChannelName(distributionChannel);
				stored.Name = distributionChannel.Name;
				stored.Description = distributionChannel.Description;
				stored.Mail = distributionChannel.Mail;
				stored.Hotline = distributionChannel.Hotline;
				stored.Company.Name = distributionChannel.Company?.Name;
			}
		}

		/// <summary>
		/// A channel that dealers, users or user groups belong to stays.
		/// </summary>
		public void DeleteDistributionChannel(int distributionChannelId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_dealers.Values.Any(x => x.DistributionChannelId == distributionChannelId))
					throw new SbcFaultException("Dealers belong to the distribution channel", "CannotDeleteDealersExist");
				if (_users.Values.Any(x => x.DistributionChannelId == distributionChannelId))
					throw new SbcFaultException("Users belong to the distribution channel", "CannotDeleteUsersExist");
				if (_groups.Values.Any(x => !x.IsAll && x.DistributionChannelId == distributionChannelId))
					throw new SbcFaultException("User groups belong to the distribution channel", "CannotDeleteUserGroupsExist");
				_channels.Remove(distributionChannelId);
				_themes.RemoveAll(x => x.DistributionChannelId == distributionChannelId);
			}
		}

		private void UniqueChannelName(DistributionChannel channel)
		{
			if (_channels.Values.Any(x => x.Id != channel.Id && string.Equals(x.Name, channel.Name, StringComparison.OrdinalIgnoreCase)))
				throw new SbcFaultException("The distribution channel name is taken", "DistributionChannelNameMustBeUnique");
		}

		private DistributionChannel Counted(DistributionChannel x) => new DistributionChannel
		{
			Id = x.Id, Name = x.Name, Description = x.Description, Mail = x.Mail, Hotline = x.Hotline, Company = x.Company,
			MembersCount = _users.Values.Count(u => (u.DistributionChannelId ?? 0) == x.Id), ServicePackageIds = new List<int>(),
			SubscriptionsCount = _subscriptions.Count(s => _users.TryGetValue(s.UserId, out var u) && (u.DistributionChannelId ?? 0) == x.Id)
		};

		/// <summary>
		/// No package is tied to a distribution channel in the store.
		/// </summary>
		public IList<int> GetServicePackageIDsBySalesOrg(int dcId, string sessionToken)
		{
			SessionUser(sessionToken);
			return new List<int>();
		}

		public MultipleResult<Dealer> GetDealers(WcfQueryDetails queryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _dealers.Values.Where(x => Matches(x.Name, queryDetails)).OrderBy(x => x.Id).ToArray();
				return new MultipleResult<Dealer> { Entries = Page(all, queryDetails).Select(DealerView).ToArray(), TotalCount = all.Length };
			}
		}

		public IDictionary<int, string> GetDealersDictionary(int? distributionChannelId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _dealers.Values.Where(x => distributionChannelId == null || x.DistributionChannelId == distributionChannelId).OrderBy(x => x.Id).ToDictionary(x => x.Id, x => x.Name);
		}

		public Dealer GetDealerById(int dealerId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _dealers.TryGetValue(dealerId, out var dealer) ? DealerView(dealer) : null;
		}

		public int AddDealer(DealerAddDto dealer, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var stored = new DealerEditDto { Id = _dealers.Count == 0 ? 1 : _dealers.Keys.Max() + 1 };
				StoreDealer(stored, dealer);
				_dealers.Add(stored.Id, stored);
				return stored.Id;
			}
		}

		public void ModifyDealer(DealerEditDto dealer, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_dealers.TryGetValue(dealer.Id, out var stored)) throw new KeyNotFoundException("No dealer " + dealer.Id);
				StoreDealer(stored, dealer);
			}
		}

		/// <summary>
		/// A dealer that users or user groups belong to stays.
		/// </summary>
		public void DeleteDealer(int dealerId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_users.Values.Any(x => x.DealerId == dealerId))
					throw new SbcFaultException("Users belong to the dealer", "CannotDeleteUsersExist");
				if (_groups.Values.Any(x => x.DealerId == dealerId))
					throw new SbcFaultException("User groups belong to the dealer", "CannotDeleteUserGroupsExist");
				_dealers.Remove(dealerId);
			}
		}

		/// <summary>
		/// Names are unique; the channel must exist.
		/// </summary>
		private void StoreDealer(DealerEditDto stored, DealerAddDto dealer)
		{
			if (_dealers.Values.Any(x => x.Id != stored.Id && string.Equals(x.Name, dealer.Name, StringComparison.OrdinalIgnoreCase)))
				throw new SbcFaultException("The dealer name is taken", "DealerNameMustBeUnique");
			if (!_channels.ContainsKey(dealer.DistributionChannelId)) throw new KeyNotFoundException("No distribution channel " + dealer.DistributionChannelId);
			stored.Name = dealer.Name;
			stored.Description = dealer.Description;
			stored.DistributionChannelId = dealer.DistributionChannelId;
			stored.Mail = dealer.Mail;
			stored.Hotline = dealer.Hotline;
			stored.SoldToCompanies = dealer.SoldToCompanies ?? new int[0];
		}

		private Dealer DealerView(DealerEditDto x) => new Dealer
		{
			Id = x.Id, Name = x.Name, Description = x.Description, Mail = x.Mail, Hotline = x.Hotline,
			DistributionChannel = x.DistributionChannelId == DistributionChannel.Direct ? null : _channels[x.DistributionChannelId],
			SoldToCompanies = _channels.Values.Select(c => c.Company).Where(c => x.SoldToCompanies.Contains(c.Id)).ToList(),
			MembersCount = _users.Values.Count(u => u.DealerId == x.Id),
			SubscriptionsCount = _subscriptions.Count(s => _users.TryGetValue(s.UserId, out var u) && u.DealerId == x.Id)
		};

		/// <summary>
		/// The companies of the channels (of the one asked for, or all for 0), each with the dealer
		/// that it is sold to.
		/// </summary>
		public SoldToCompanyDto GetSoldToCompanies(int distributionChannelId, WcfQueryDetails wcfQueryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _channels.Values.Where(c => distributionChannelId == 0 || c.Id == distributionChannelId).OrderBy(c => c.Id).Select(c => new SoldToCompanyInfoDto
				{
					Company = c.Company, DealerName = _dealers.Values.FirstOrDefault(d => d.SoldToCompanies.Contains(c.Company.Id))?.Name
				}).Where(x => Matches(x.Company.Name, wcfQueryDetails)).ToArray();
				foreach (var x in all) x.IsInUse = x.DealerName != null;
				return new SoldToCompanyDto { SoldToCompanyList = Page(all, wcfQueryDetails).ToList(), TotalCount = all.Length };
			}
		}

		public MultipleResult<Region> GetRegions(string sessionToken, WcfQueryDetails queryDetails) => GetRegionsInMemory(sessionToken, queryDetails);

		public MultipleResult<Region> GetRegionsInMemory(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _regions.Values.Where(x => Matches(x.Name, queryDetails)).OrderBy(x => x.Id).ToArray();
				return new MultipleResult<Region> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}

		public Region GetRegion(int id, string sessionToken) => GetRegionInMemory(id, sessionToken);

		public Region GetRegionInMemory(int id, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _regions.TryGetValue(id, out var region) ? region : null;
		}

		public Region GetRegionByName(string regionName, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _regions.Values.FirstOrDefault(x => string.Equals(x.Name, regionName, StringComparison.OrdinalIgnoreCase));
		}

		public bool DoesRegionAlreadyExist(string sessionToken, Region region)
		{
			SessionUser(sessionToken);
			lock (_lock) return _regions.Values.Any(x => x.Id != region.Id && string.Equals(x.Name, region.Name, StringComparison.OrdinalIgnoreCase));
		}

		public int AddRegion(Region region, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				region.Id = _regions.Count == 0 ? 1 : _regions.Keys.Max() + 1;
				region.PolygonStatus = region.WcfGeography?.Length > 0 ? PolygonStatus.Available : PolygonStatus.NotAvailable;
				_regions.Add(region.Id, region);
				return region.Id;
			}
		}

		public void ModifyRegion(Region region, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_regions.ContainsKey(region.Id)) throw new KeyNotFoundException("No region " + region.Id);
				region.PolygonStatus = region.WcfGeography?.Length > 0 ? PolygonStatus.Available : PolygonStatus.NotAvailable;
				_regions[region.Id] = region;
			}
		}

		/// <summary>
		/// A region that a package or a subscription names stays.
		/// </summary>
		public void DeleteRegion(int regionId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_packages.Any(p => p.Regions.Any(r => r.Id == regionId)) || _subscriptions.Any(s => s.RegionsIds.Contains(regionId)))
					throw new SbcFaultException("The region is in use", Region.CannotDeleteRegion);
				_regions.Remove(regionId);
			}
		}

		/// <summary>
		/// The map opens on the whole world, with the layers that the user saved in its preferences;
		/// asked with no session, as the sign-in page's public site map asks, on the world alone.
		/// </summary>
		public UserMapsResult GetUserMaps(int userId, string sessionToken)
		{
			lock (_lock)
			{
				var saved = UserOf(sessionToken) != null && _users.TryGetValue(userId, out var user) ? user.Preferences : null;
				return new UserMapsResult
				{
					MapOriginZoom = 2, SiteMapLayers = saved?.SiteMapLayers, RealTimeLayers = saved?.RealTimeLayers, RealTimeClusterLayers = saved?.RealTimeClusterLayers,
					RealTimeCellLayers = saved?.RealTimeCellLayers, LastXposPosition = saved?.LastXposPosition
				};
			}
		}
	}
}
