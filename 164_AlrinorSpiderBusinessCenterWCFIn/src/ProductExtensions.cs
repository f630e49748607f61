/*
 * Maps products between the WCF contract and the core model. Each direction creates a new object
 * and assigns the same 34 members. ProductType, Status and CoordinateReferenceSystem go through
 * their own extension methods, and the other 31 are assigned directly. The single and list mappers
 * return null for null input, and the MultipleResult overload converts each entry into an array
 * while copying TotalCount as it is.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class ProductExtensions
	{
		public static coreModel.Product ToCoreModel(this Product wcfModel)
		{
			if (wcfModel == null) return null;
			// Directly assigned members such as RTProductType, TCPPort and ServicePackagesIds must
			// be assignable between the two models. Only ProductType, not RTProductType, is
			// converted by a mapper.
			return new coreModel.Product() {
				Id = wcfModel.Id,
				ProductUniqueID = wcfModel.ProductUniqueID,
				ProductType = wcfModel.ProductType.ToCoreModel(),
				NetName = wcfModel.NetName,
				ProductName = wcfModel.ProductName,
				HostName = wcfModel.HostName,
				RTKProxy = wcfModel.RTKProxy,
				RTProductName = wcfModel.RTProductName,
				RTProductType = wcfModel.RTProductType,
				SiteName = wcfModel.SiteName,
				DataChannel = wcfModel.DataChannel,
				Authentication = wcfModel.Authentication,
				Format = wcfModel.Format,
				GNSS = wcfModel.GNSS,
				TCPPort = wcfModel.TCPPort,
				MountPoint = wcfModel.MountPoint,
				Description = wcfModel.Description,
				Metadata = wcfModel.Metadata,
				Status = wcfModel.Status.ToCoreModel(),
				MaxDistProvidingCorrections = wcfModel.MaxDistProvidingCorrections,
				MaxDistProvidingCorrectionsEnabled = wcfModel.MaxDistProvidingCorrectionsEnabled,
				FallbackOnNetworkOff = wcfModel.FallbackOnNetworkOff,
				FallbackOnDistance = wcfModel.FallbackOnDistance,
				SendNullAntenna = wcfModel.SendNullAntenna,
				CoordinateSystem = wcfModel.CoordinateSystem,
				FallbackDistance = wcfModel.FallbackDistance,
				CodeSmoothing = wcfModel.CodeSmoothing,
				AutoSelectCell = wcfModel.AutoSelectCell,
				DistanceForChanging = wcfModel.DistanceForChanging,
				ServicePackagesIds = wcfModel.ServicePackagesIds,
				ColorCode = wcfModel.ColorCode,
				NetworkServerId = wcfModel.NetworkServerId,
				RegionId = wcfModel.RegionId,
				CoordinateReferenceSystem = wcfModel.CoordinateReferenceSystem.ToCoreModel(),
			};
		}

		/// <summary>
		/// A null list gives null. A list of, for example, 5 products gives a new list of 5
		/// converted products, with null elements kept as null.
		/// </summary>
		public static IList<coreModel.Product> ToCoreModel(this IList<Product> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static Product ToWcfModel(this coreModel.Product coreModel)
		{
			if (coreModel == null) return null;
			// Lists the members in the same order as ToCoreModel above. A member missing from
			// either block is lost when a product goes from core to WCF and back.
			return new Product() {
				Id = coreModel.Id,
				ProductUniqueID = coreModel.ProductUniqueID,
				ProductType = coreModel.ProductType.ToWcfModel(),
				NetName = coreModel.NetName,
				ProductName = coreModel.ProductName,
				HostName = coreModel.HostName,
				RTKProxy = coreModel.RTKProxy,
				RTProductName = coreModel.RTProductName,
				RTProductType = coreModel.RTProductType,
				SiteName = coreModel.SiteName,
				DataChannel = coreModel.DataChannel,
				Authentication = coreModel.Authentication,
				Format = coreModel.Format,
				GNSS = coreModel.GNSS,
				TCPPort = coreModel.TCPPort,
				MountPoint = coreModel.MountPoint,
				Description = coreModel.Description,
				Metadata = coreModel.Metadata,
				Status = coreModel.Status.ToWcfModel(),
				MaxDistProvidingCorrections = coreModel.MaxDistProvidingCorrections,
				MaxDistProvidingCorrectionsEnabled = coreModel.MaxDistProvidingCorrectionsEnabled,
				FallbackOnNetworkOff = coreModel.FallbackOnNetworkOff,
				FallbackOnDistance = coreModel.FallbackOnDistance,
				SendNullAntenna = coreModel.SendNullAntenna,
				CoordinateSystem = coreModel.CoordinateSystem,
				FallbackDistance = coreModel.FallbackDistance,
				CodeSmoothing = coreModel.CodeSmoothing,
				AutoSelectCell = coreModel.AutoSelectCell,
				DistanceForChanging = coreModel.DistanceForChanging,
				ServicePackagesIds = coreModel.ServicePackagesIds,
				ColorCode = coreModel.ColorCode,
				NetworkServerId = coreModel.NetworkServerId,
				RegionId = coreModel.RegionId,
				CoordinateReferenceSystem = coreModel.CoordinateReferenceSystem.ToWcfModel(),
			};
		}

		/// <summary>
		/// Returns a new List, so adding to or removing from it does not change the core list
		/// passed in.
		/// </summary>
		public static IList<Product> ToWcfModel(this IList<coreModel.Product> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

    public static MultipleResult<Product> ToWcfModel(this coreModel.MultipleResult<coreModel.Product> coreModel)
			{
			// TotalCount is copied unchanged, so a result with 20 entries can report 500 products
			// in total.
			return coreModel == null ? null : new MultipleResult<Product>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};
		}
	}
}
