/*
 * Converts SpiderProduct records between the WCF contract class and the core class of the same
 * name, for single items, lists and core paged results bound for WCF. Nearly every property is
 * copied as it is, so both classes must keep matching names and types for these fields. The one
 * exception is CoordinateReferenceSystem, which is handed to
 * SpiderCoordinateReferenceSystemExtensions so that its nested Type enum is converted too. The
 * list and paged overloads reuse the single-item methods, so null handling is the same at every
 * level.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SpiderProductExtensions
	{
		#region SpiderProduct

		public static BusinessCenter.Core.Model.SpiderProduct ToCoreModel(this WCFInterfaces.SpiderProduct wcfModel)
		{
			// Null in gives null out; the list overload relies on this to map null elements to
			// null entries.
			if (wcfModel == null) return null;

			var coreModel = new BusinessCenter.Core.Model.SpiderProduct
			{
				Authentication = wcfModel.Authentication,
				AutoSelectCell = wcfModel.AutoSelectCell,
				CodeSmoothing = wcfModel.CodeSmoothing,
				ColorCode = wcfModel.ColorCode,
				CoordinateSystem = wcfModel.CoordinateSystem,
				DataChannel = wcfModel.DataChannel,
				DistanceForChanging = wcfModel.DistanceForChanging,
				FallbackDistance = wcfModel.FallbackDistance,
				FallbackOnDistance = wcfModel.FallbackOnDistance,
				FallbackOnNetworkOff = wcfModel.FallbackOnNetworkOff,
				Format = wcfModel.Format,
				HostName = wcfModel.HostName,
				IsActive = wcfModel.IsActive,
				MaxDistProvidingCorrections = wcfModel.MaxDistProvidingCorrections,
				MaxDistProvidingCorrectionsEnabled = wcfModel.MaxDistProvidingCorrectionsEnabled,
				NavigationSystem = wcfModel.NavigationSystem,
				NetName = wcfModel.NetName,
				NtripMountPoint = wcfModel.NtripMountPoint,
				ProductId = wcfModel.ProductId,
				ProductName = wcfModel.ProductName,
				RTKHostName = wcfModel.RTKHostName,
				SendNullAntenna = wcfModel.SendNullAntenna,
				SiteName = wcfModel.SiteName,
				TcpPort = wcfModel.TcpPort,
				Type = wcfModel.Type,
				CoordinateReferenceSystem = wcfModel.CoordinateReferenceSystem.ToCoreModel()
			};

			return coreModel;
		}

		public static IList<BusinessCenter.Core.Model.SpiderProduct> ToCoreModel(this IList<WCFInterfaces.SpiderProduct> wcfModels)
		{
			if (wcfModels == null) return null;

			var coreModels = wcfModels.Select(m => m.ToCoreModel()).ToList();

			return coreModels;
		}
		
		public static WCFInterfaces.SpiderProduct ToWcfModel(this BusinessCenter.Core.Model.SpiderProduct coreModel)
		{
			if (coreModel == null) return null;

			// Keep this property list in step with ToCoreModel above. A field added to only one of
			// the two methods keeps its default value after a round trip.
			var wcfModel = new WCFInterfaces.SpiderProduct
			{
				Authentication = coreModel.Authentication,
				AutoSelectCell = coreModel.AutoSelectCell,
				CodeSmoothing = coreModel.CodeSmoothing,
				ColorCode = coreModel.ColorCode,
				CoordinateSystem = coreModel.CoordinateSystem,
				DataChannel = coreModel.DataChannel,
				DistanceForChanging = coreModel.DistanceForChanging,
				FallbackDistance = coreModel.FallbackDistance,
				FallbackOnDistance = coreModel.FallbackOnDistance,
				FallbackOnNetworkOff = coreModel.FallbackOnNetworkOff,
				Format = coreModel.Format,
				HostName = coreModel.HostName,
				IsActive = coreModel.IsActive,
				MaxDistProvidingCorrections = coreModel.MaxDistProvidingCorrections,
				MaxDistProvidingCorrectionsEnabled = coreModel.MaxDistProvidingCorrectionsEnabled,
				NavigationSystem = coreModel.NavigationSystem,
				NetName = coreModel.NetName,
				NtripMountPoint = coreModel.NtripMountPoint,
				ProductId = coreModel.ProductId,
				ProductName = coreModel.ProductName,
				RTKHostName = coreModel.RTKHostName,
				SendNullAntenna = coreModel.SendNullAntenna,
				SiteName = coreModel.SiteName,
				TcpPort = coreModel.TcpPort,
				Type = coreModel.Type,
				CoordinateReferenceSystem = coreModel.CoordinateReferenceSystem.ToWcfModel()
			};

			return wcfModel;
		}

		public static IList<WCFInterfaces.SpiderProduct> ToWcfModel(this IList<BusinessCenter.Core.Model.SpiderProduct> coreModels)
		{
			if (coreModels == null) return null;

			var wcfModels = coreModels.Select(m => m.ToWcfModel()).ToList();

			return wcfModels;
		}

		public static MultipleResult<WCFInterfaces.SpiderProduct> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SpiderProduct> coreModel)
		{
			if (coreModel == null) return null;

			// Entries must not be null, as Select throws on a null source; TotalCount is copied on
			// its own and is not recounted from Entries.
			var wcfModel = new MultipleResult<WCFInterfaces.SpiderProduct>()
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};

			return wcfModel;
		}

		#endregion SpiderProduct
	}
}
