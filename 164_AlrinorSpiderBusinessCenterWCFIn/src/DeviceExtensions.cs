/*
 * Converts devices in both directions between the WCF contract type and Core.Model.Device, for
 * single objects, lists and MultipleResult pages. DeviceType and MobileDevicePlatform go through
 * their own extension converters. All other members are assigned field by field: user, company,
 * contact and device identifiers, firmware and sensor values, and LastUpdateDateTime.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class DeviceExtensions
	{
		/// <summary>
		/// A null device maps to null; otherwise all seventeen members are set. A member added to
		/// either type needs a line here and in ToWcfModel, or it is silently left at its default.
		/// </summary>
		public static BusinessCenter.Core.Model.Device ToCoreModel(this Device wcfModel)
		{
			return wcfModel == null
						? null
						: new BusinessCenter.Core.Model.Device
						{
							Id = wcfModel.Id,
							DeviceType = wcfModel.DeviceType.ToCoreModel(),
						    MobileDevicePlatform = wcfModel.MobileDevicePlatform.ToCoreModel(),
							UserId = wcfModel.UserId,
							UserName = wcfModel.UserName,
							CompanyId = wcfModel.CompanyId,
							CompanyName = wcfModel.CompanyName,
							DeviceInfo = wcfModel.DeviceInfo,
							Notification = wcfModel.Notification,
							LastUpdateDateTime = wcfModel.LastUpdateDateTime,
							EmailAddress = wcfModel.EmailAddress,
							FirstName = wcfModel.FirstName,
							LastName = wcfModel.LastName,
							RoverFirmware = wcfModel.RoverFirmware,
							RoverSerialNo = wcfModel.RoverSerialNo,
							AlrinorSensorHardwareId = wcfModel.AlrinorSensorHardwareId,
							AlrinorSensorSerialNumber = wcfModel.AlrinorSensorSerialNumber
						};
		}

		/// <summary>
		/// Builds a new List through the single-device overload; an empty list gives an empty list.
		/// </summary>
		public static IList<BusinessCenter.Core.Model.Device> ToCoreModel(this IList<Device> wcfModels)
		{
			return wcfModels == null
			           ? null
			           : wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		/// <summary>
		/// Mirrors ToCoreModel with the same seventeen members, and converts the two nested members
		/// back through ToWcfModel.
		/// </summary>
		public static Device ToWcfModel(this BusinessCenter.Core.Model.Device coreModel)
		{
			return coreModel == null
						? null
						: new Device
						{
							Id = coreModel.Id,
							DeviceType = coreModel.DeviceType.ToWcfModel(),
                            MobileDevicePlatform = coreModel.MobileDevicePlatform.ToWcfModel(),
							UserId = coreModel.UserId,
							UserName = coreModel.UserName,
							CompanyId = coreModel.CompanyId,
							CompanyName = coreModel.CompanyName,
							DeviceInfo = coreModel.DeviceInfo,
							Notification = coreModel.Notification,
							LastUpdateDateTime = coreModel.LastUpdateDateTime,
							EmailAddress = coreModel.EmailAddress,
							FirstName = coreModel.FirstName,
							LastName = coreModel.LastName,
							RoverFirmware = coreModel.RoverFirmware,
							RoverSerialNo = coreModel.RoverSerialNo,
							AlrinorSensorHardwareId = coreModel.AlrinorSensorHardwareId,
							AlrinorSensorSerialNumber = coreModel.AlrinorSensorSerialNumber
						};
		}

		public static IList<Device> ToWcfModel(this IList<BusinessCenter.Core.Model.Device> coreModels)
		{
			return coreModels == null
			           ? null
			           : coreModels.Select(m => m.ToWcfModel()).ToList();
		}

        /// <summary>
        /// TotalCount passes through unchanged, so it may differ from the number of converted
        /// Entries. A null Entries makes Select throw.
        /// </summary>
        public static MultipleResult<Device> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Device> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<Device>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
	}
}
